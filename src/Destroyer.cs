using UnityEngine;

public class Destroyer : MonoBehaviour
{

	void OnCollisionEnter(Collision collision)
	{

		ItemsAttribute item = collision.collider.GetComponent<ItemsAttribute> ();
		if (item != null) 
		{
			// The missed message is read from the object that hit the ground, the one destroyed.
			if(item.messageMissed!=string.Empty)
			{
				MyEventDelegate.FlashScoreMessage(item.messageMissed);
			}
		}
		
		Destroy(collision.collider.gameObject);
	}
}
