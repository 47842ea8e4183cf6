using UnityEngine;

public class ClickMeDeactivate : MonoBehaviour {

	// Use this for initialization
	public int numberOfClick=2;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Tests SpawnManager.instance every frame; the branch body is empty.
		if(SpawnManager.instance){

		}
	}
}
