/*
 * Drives a falling bird. It plays its clip when it starts, then again at random intervals between
 * minInterval and maxIntercal seconds, but only while the SoundsActive preference is 1 (the
 * default when unset). Update sets the Animator's isFalling flag while vertical velocity is below
 * -1.5. The first collision marks the bird grounded and freezes its Rigidbody rotation, and later
 * contacts keep it frozen.
 */
using UnityEngine;
using System.Collections;

public class Bird : MonoBehaviour 
{
	private bool isAnimationPlaying;
	private bool isDecrease;
	private int channelNo;
	private float Persen;
	private float nextAnimationCheck;

	private float nextIdleChangeTime = 100;
	public float minInterval=5f;//Min
	public float maxIntercal=15f;//Max
	void Start()
	{
		if(PlayerPrefs.GetInt("SoundsActive",1)==1)
		{
			GetComponent<AudioSource>().PlayOneShot(Clip);
		}
		
		// With the defaults 5 and 15, a start at Time.time 2 schedules the first repeat somewhere
		// between 7 and 17.
		NextPlay=Time.time+Random.Range(minInterval,maxIntercal);
	}

    float originalValue;
	float nextBlinkingTime;
	bool isIncrease;
	bool isDeCrease;
	bool isGrounded;
	
	public AudioClip Clip;
	float NextPlay;
	void OnCollisionEnter(Collision collision) 
	{
		// Only the first collision gets past this line, because nothing in this class clears
		// isGrounded.
		if(isGrounded) return;

		isGrounded = true;
		GetComponent<Rigidbody>().freezeRotation=true;
		
		int Val=Random.Range(0,3);

		nextIdleChangeTime = Random.Range(5f,10f) + Time.time;
        GetComponent<Rigidbody>().freezeRotation=true;
	}
	void OnCollisionStay(Collision collisionInfo)
	{
        GetComponent<Rigidbody>().freezeRotation=true;
	}
	void Update() 
	{
		if(GetComponent<Rigidbody>().velocity.y<-1.5f)
		{
			GetComponent<Animator>().SetBool("isFalling",true);
			// Returning here holds back the sound timer while the bird falls. If NextPlay passes
			// mid-fall, the clip plays on the first frame the bird is no longer falling.
			return;
		}else{
			GetComponent<Animator>().SetBool("isFalling",false);
		}

		if(NextPlay<Time.time)
		{
			if(PlayerPrefs.GetInt("SoundsActive",1)==1)
			{
				GetComponent<AudioSource>().PlayOneShot(Clip);
			}

			NextPlay=Time.time+Random.Range(minInterval,maxIntercal);
		}
	}


	void ChangeIdelAnimation()
	{
	}

	IEnumerator FreezRoation()
	{
		yield return new WaitForSeconds(0.5f);
	}
}
