using UnityEngine;

public class Destroyer : MonoBehaviour
{

	void OnCollisionEnter(Collision collision)
	{

		ItemsAttribute item = transform.GetComponent<ItemsAttribute> ();
		if (item != null) 
		{
			// The missed message is read from this object's own ItemsAttribute, while the object
			// that hit it is the one destroyed.
			if(item.messageMissed!=string.Empty)
			{
				MyEventDelegate.FlashScoreMessage(item.messageMissed);
			}
		}
		
		Destroy(collision.collider.gameObject);
	}
}
