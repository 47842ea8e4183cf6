using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps one special item (enemy, good bird, hippo, bird) in play: while the level is not finished
/// and ItemsInList holds no live object, it drops a random RefereneObject.SpacailItems entry at a
/// random spawn point every SpawnInterval seconds. RemoveFromSpacailItemList frees the slot on landing.
/// </summary>
public class SpacialItemSpawner : MonoBehaviour
{
	public static SpacialItemSpawner Instance;
	public List<GameObject> ItemsInList = new List<GameObject>();
	public float SpawnInterval = 3;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		StartCoroutine(SpawnSpacialItems());
	}

	IEnumerator SpawnSpacialItems()
	{
		while (true)
		{
			yield return new WaitForSeconds(SpawnInterval);
			if (SpawnManager.instance.isGameFinish) yield break;
			ItemsInList.RemoveAll(m => m == null);
			if (ItemsInList.Count > 0) continue;
			List<GameObject> SP = RefereneObject.Instance.SpawnPoints;
			List<GameObject> items = RefereneObject.Instance.SpacailItems;
			ItemsInList.Add(Instantiate(items[Random.Range(0, items.Count)], SP[Random.Range(0, SP.Count)].transform.position, Quaternion.identity));
		}
	}
}
