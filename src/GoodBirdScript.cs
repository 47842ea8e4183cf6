/*
 * A helper bird that lives for five seconds and knocks items away. On its first contact with an
 * ItemsAttribute item it disables that item's EnemieScript, if it has one. After 0.5 to 1.5
 * seconds it spawns CoinDestroyerPartical at the item and pushes the item along negative Z. When
 * its time ends it destroys the particles it spawned, spawns Parical if one is set, and removes
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GoodBirdScript : MonoBehaviour 
{
	[HideInInspector]
	public GameObject CoinDestroyerPartical;
	[HideInInspector]
	public GameObject Parical;

	float DestroyTime;
	bool stop;

	public static GoodBirdScript instance;
	
	bool isParticalSpawn;
	List<GameObject> ParticalList=new List<GameObject>();
	void Start () 
	{
		DestroyTime = 5 + Time.time;
		instance=this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stop)return;

		if(DestroyTime<Time.time)
		{
			if (Parical != null)
			{
				foreach(GameObject OBJ in ParticalList)
				{
					if(OBJ)Destroy(OBJ);
				}

				Instantiate(Parical, transform.position, Quaternion.identity);
				Destroy(gameObject,0.5f);
				stop=true;
			}
			else
			{
				foreach(GameObject OBJ in ParticalList)
				{
					if(OBJ)Destroy(OBJ);
				}
				Destroy(gameObject);
			}

		}
	}


	void OnCollisionEnter(Collision collision) 
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			ItemsAttribute Attribute = contact.otherCollider.GetComponent<ItemsAttribute>();
			if(Attribute)
			{
                if (contact.otherCollider.GetComponent<EnemieScript>()) contact.otherCollider.GetComponent<EnemieScript>().enabled=false;
				StartCoroutine(destroyerCoins(contact.otherCollider));
				// break means only the first item contact of a collision is handled.
				break;
			}
			
		}
	}
	
	IEnumerator destroyerCoins(Collider c)
	{
		yield return new WaitForSeconds(Random.Range(0.5f,1.5f));
		// The item may be destroyed during the wait. If it is gone, or has no Rigidbody, neither
		// the particle nor the force is applied.
		if (c && c.GetComponent<Rigidbody>())
		{
			if(CoinDestroyerPartical){

				ParticalList.Add(Instantiate(CoinDestroyerPartical,c.transform.position,Quaternion.identity));
			}		
			c.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, Random.Range(-250, -300)));
		}
		
	}
}
