/*
 * Holds per-item data (coin gain, messages, sounds, star value) and a static registry of active
 * items. OnEnable adds the GameObject to items, and OnDisable removes it and stops this
 * component's coroutines. About one frame after enabling, Partical is spawned at the item. The
 * fall sound plays only on the first collision, and only while sounds are on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemsAttribute : MonoBehaviour 
{
	public int CoinGain = 1;
	public string messageCollected = string.Empty;
	public string messageMissed = string.Empty;
    public AudioClip CollectSound;
    public AudioClip FallSound;
    public GameObject Partical;
    bool isFinishPlaySound;
    public float StarValues;
    /// <summary>
    /// A static list shared by every item. A disabled item leaves it, and an item enabled again
    /// rejoins it.
    /// </summary>
    public static List<GameObject> items = new List<GameObject>();
   
	public IEnumerator ThrowMe(float speed)
	{
		
		// Waits about a frame and then checks this, since the item may be destroyed before the
		// force lands. The force is speed along Z, with a random Y from 0 to speed.
		yield return new WaitForSeconds(Time.deltaTime);
		if (this)
		{
			GetComponent<Rigidbody>().AddForce(0, Random.Range(0, speed), speed);
		}
	}
    void OnEnable()
    {
        items.Add(gameObject);
        StartCoroutine(ChangeCollision());
        StartCoroutine(spawnPartical());
    }

    IEnumerator spawnPartical()
    {
        yield return new WaitForSeconds(Time.deltaTime);
        if (Partical)
        {
            Instantiate(Partical, transform.position, Quaternion.identity);
        }
    }
    void OnDisable()
    {
        items.Remove(gameObject);
        StopAllCoroutines();
    }
    void OnCollisionEnter(Collision collision)
    {
        if (!isFinishPlaySound && PlayerPrefs.GetInt("SoundsActive",1)==1)
        {
            
            if (FallSound) 
            {
                // FindObjectOfType plays on whichever AudioSource Unity finds, which need not be
                // on this object.
                FindObjectOfType<AudioSource>().PlayOneShot(FallSound);
            }
            isFinishPlaySound = true;
        }
    }
    IEnumerator ChangeCollision()
    {
        yield return new WaitForSeconds(1f);
        if(GetComponent<Rigidbody>())
        {
        }
    }
}
