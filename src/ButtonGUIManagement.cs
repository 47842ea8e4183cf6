/*
 * Runs a UI button's click according to buttonType: Home and Restart reset Time.timeScale to 1
 * before loading a scene, because timeScale carries over, while Pause and Resume freeze or
 * unfreeze time and swap which button shows.
 */
using UnityEngine;

public class ButtonGUIManagement : MonoBehaviour {
	public GameObject PauseButton;
	public GameObject ResumeButton;
	public enumButtonType buttonType;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnClick(){
		print ("Button Click");
		switch (buttonType) {
		case enumButtonType.Home:
			Time.timeScale=1;
			Application.LoadLevel("Entry_Page");
			break;
		case enumButtonType.Pause:
			Time.timeScale=0;
			ResumeButton.SetActive(true);
			PauseButton.SetActive(false);
			break;
		case enumButtonType.Resume:
			Time.timeScale=1;
			PauseButton.SetActive(true);
			ResumeButton.SetActive(false);
			break;
		case enumButtonType.Restart:
			Time.timeScale=1;
			Application.LoadLevel("Game");
			break;
		}
	}
}
