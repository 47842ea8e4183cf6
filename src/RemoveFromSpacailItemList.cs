using UnityEngine;

public class RemoveFromSpacailItemList : MonoBehaviour 
{
    bool isFirstCollisionFinished;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter(Collision collision)
	{
        // On any collision, removes this object from SpacialItemSpawner's list if it is there.
        if (!isFirstCollisionFinished && SpacialItemSpawner.Instance.ItemsInList.Exists(m=>m==gameObject))
        {
            SpacialItemSpawner.Instance.ItemsInList.Remove(gameObject);
        }
    }
}
