/*
 * An enemy that lives for five seconds, turned 180 degrees about Y. When it touches an item
 * carrying ItemsAttribute, it plays its eat sound and destroys that item after 0.5 to 1.5 seconds.
 * While it touches items its Animator look flags are cleared; otherwise LookingAround is set. When
 * its time runs out it spawns Parical if one is set and destroys itself half a second later. On
 * disable it plays destroyeSound through RefereneObject's audio source and spawns DestroyeEffice.
 */
using UnityEngine;
using System.Collections;

public class EnemieScript : MonoBehaviour 
{
	[HideInInspector]
	public GameObject CoinDestroyerPartical;
	[HideInInspector]
	public GameObject Parical;

	float DestroyTime;
	bool stop;
	
	/// <summary>
	/// Holds the enemy that started most recently, since each Start overwrites it.
	/// </summary>
	public static EnemieScript instance;
	public AudioClip eatCookies;
	public AudioClip destroyeSound;
	public GameObject DestroyeEffice;
	void Start () 
	{
		DestroyTime = 5 + Time.time;
		instance=this;
		transform.rotation =  Quaternion.Euler(new Vector3(0,180,0));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stop)return;

		if(DestroyTime<Time.time)
		{
			if (Parical != null)
			{
				Instantiate(Parical, transform.position, Quaternion.identity);
				Destroy(gameObject,0.5f);
				// stop keeps Update from spawning the particle again during the 0.5 s delayed
				// destruction.
				stop=true;
			}
			else
			{
				Destroy(gameObject);
			}

		}
	}


	void OnCollisionEnter(Collision collision) 
	{
		// Each contact point starts its own coroutine and sound, so a hit with several contacts on
		// one item plays the sound several times.
		foreach (ContactPoint contact in collision.contacts) 
		{
			ItemsAttribute Attribute = contact.otherCollider.GetComponent<ItemsAttribute>();
			if(Attribute)
			{	
				StartCoroutine(destroyerCoins(contact.otherCollider));
				if(PlayerPrefs.GetInt("SoundsActive",1)==1 && eatCookies)
				{
					GetComponent<AudioSource>().PlayOneShot(eatCookies);
				}
			}

		}
	}
	
	void OnCollisionStay(Collision collisionInfo) 
	{
		foreach (ContactPoint contact in collisionInfo.contacts) 
		{
			ItemsAttribute Attribute = contact.otherCollider.GetComponent<ItemsAttribute>();
			if(Attribute)
			{	
				
				GetComponent<Animator>().SetBool("LookingAround",false);
				GetComponent<Animator>().SetBool("Thrwing",false);
				GetComponent<Animator>().SetBool("UpsetLooking",false);
			}
			else
			{
				
				GetComponent<Animator>().SetBool("LookingAround",true);
			}
			
		}
	}
	
	IEnumerator destroyerCoins(Collider c)
	{
		yield return new WaitForSeconds(Random.Range(0.5f,1.5f));
		if (CoinDestroyerPartical)
		{

			// c compares equal to null once the item is destroyed during the wait, for example by
			// the coroutine of another contact point.
			if(c!=null)
			{
				Destroy(c.gameObject);
			}
		}
		else
		{
			if(c!=null)
			{
                Destroy(c.gameObject);
            }
		}

	}

	void OnDisable()
	{

		if (destroyeSound && PlayerPrefs.GetInt("SoundsActive",1)==1) 
		{
			if(RefereneObject.Instance.GetComponent<AudioSource>())
			{
				RefereneObject.Instance.GetComponent<AudioSource>().PlayOneShot (destroyeSound);
			}

		}	
		if (DestroyeEffice) 
		{
			Instantiate(DestroyeEffice,transform.position,Quaternion.identity);	
		}
		StopCoroutine("destroyerCoins");
	}

}
