/*
 * Scripts a one-off hippo sequence. Start triggers a jump animation and pushes the Rigidbody up
 * and toward negative z. The first collision after that push freezes physics, plays a sound if
 * enabled and starts every CameraShake found at Start with this script's settings. Two seconds
 * later the hippo rolls along -transform.forward on a hand-driven arc, and two seconds after that
 * MyEventDelegate.ItemGain(5) is called.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class Hippo : MonoBehaviour {
	[HideInInspector]
	public bool isStartingMoving;
	float nextMove;
	public float MoveSpeed=3;
	public float radius = 5.0F;
	public AudioClip EarthQuickSound , JumpSound;
	Vector3 JumpVector;
	bool isStartJump;
	private List<CameraShake> cameraShakes = new List<CameraShake> ();
	public float power=6;
	public float shakeAmount=0.45f;
	public float shake =  0.8f ;
	bool isStartShake;
	bool isStartFinalJump;
	float JumpHeight = 5;
	float speed =  8.0f;
	void Start()
	{
		StartCoroutine(JumpHippo());
		cameraShakes = FindObjectsOfType<CameraShake> ().ToList ();
	}
	IEnumerator JumpHippo(){
        
		GetComponentInChildren<Animator>().SetTrigger("JumpForward");
		yield return new WaitForSeconds(Time.deltaTime*3);
        GetComponent<Rigidbody>().AddForce(new Vector3 (0,10,-20));
		isStartShake=true;

	}



	void Update()
	{
		if(isStartingMoving)
			GetComponent<Rigidbody>().MovePosition(transform.position + (new Vector3 (0,0,MoveSpeed)) * Time.deltaTime);
		if(isStartFinalJump)
		{
			Vector3 jumpmove = -transform.forward * speed * Time.deltaTime;
			jumpmove += JumpVector*Time.deltaTime;
			// Gravity of 10 per second squared on the hand-driven arc: JumpVector.y starts at
			// JumpHeight 5, so the arc turns down after 0.5 s.
			JumpVector.y -= 10*Time.deltaTime;

			transform.position +=jumpmove;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// isStartShake is set only after the launch force, so only the first collision after it
		// runs the landing; clearing it keeps later contacts from restarting it.
		if(isStartShake)
		{
			isStartShake=false;
			GetComponent<Rigidbody>().isKinematic=true;
			if(PlayerPrefs.GetInt("SoundsActive",1)==1)
				GetComponent<AudioSource>().PlayOneShot(EarthQuickSound);
			foreach(CameraShake cam in cameraShakes)
			{
				cam.shakeAmount=shakeAmount;
				cam.shake=shake;
				cam.isStartShake=true;
			}
			StartCoroutine(StartTheJump());
		}
	}

	IEnumerator StartTheJump(){
		yield return new WaitForSeconds(2);
		isStartFinalJump=true;
		JumpVector.y=JumpHeight;
		GetComponentInChildren<Animator>().SetTrigger("RolleForwerd1");
		yield return new WaitForSeconds(2);
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			GetComponent<AudioSource>().PlayOneShot(JumpSound);
		}
		// Granted whatever the sound setting.
		MyEventDelegate.ItemGain(5);
	}

	IEnumerator startMoving(){
		yield return new WaitForSeconds(5);
		isStartingMoving=true;
		GetComponent<Rigidbody>().useGravity=false;
	}
}
