using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the level's targets and score, finishes the level once they are met, and until then
/// throws an item of the band MyRandomSystem.getFrequent picks every SpawnInterval seconds.
/// Its OnEnable must run before GUIUpdate's: the HUD reads the total in the same ItemGain raise.
/// </summary>
public class SpawnManager : MonoBehaviour
{
	public static SpawnManager instance;
	public List<Item> Items = new List<Item>();
	public List<clsCollectItem> ItemsToCollect = new List<clsCollectItem>();
	public List<clsCollectedItems> collectedItems = new List<clsCollectedItems>();
	public int CoinsToCollect = 50;
	public int coinsOwn;
	public int totlCoinSoFarCollected;
	public float starTotl;
	public bool isGameFinish;
	public int LevelNo = 1;
	public float SpawnInterval = 1;
	public float ThrowSpeed = 300;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		MyEventDelegate.onItemGain += new MyEventDelegate.UpdateItemGainDelegate(ItemGain);
		MyEventDelegate.onItemCollectedType += new MyEventDelegate.CollectedItemTypeDelegate(ItemCollected);
	}

	void OnDisable()
	{
		MyEventDelegate.onItemGain -= new MyEventDelegate.UpdateItemGainDelegate(ItemGain);
		MyEventDelegate.onItemCollectedType -= new MyEventDelegate.CollectedItemTypeDelegate(ItemCollected);
	}

	void Start()
	{
		StartCoroutine(SpawnItems());
	}

	void ItemGain(int value)
	{
		totlCoinSoFarCollected += value;
		coinsOwn += value;
		MyEventDelegate.gainTotal(coinsOwn);
		CheckGameFinish();
	}

	void ItemCollected(string tag)
	{
		clsCollectedItems CI = collectedItems.Find(m => m.tag == tag);
		if (CI == null)
		{
			CI = new clsCollectedItems();
			CI.tag = tag;
			collectedItems.Add(CI);
		}
		CI.Count++;
		CheckGameFinish();
	}

	void CheckGameFinish()
	{
		if (isGameFinish || totlCoinSoFarCollected < CoinsToCollect) return;
		foreach (clsCollectItem item in ItemsToCollect)
		{
			clsCollectedItems CI = collectedItems.Find(m => m.tag == item.tag);
			if (CI == null || CI.Count < item.Required) return;
		}
		isGameFinish = true;
		MyEventDelegate.GameOver();
	}

	IEnumerator SpawnItems()
	{
		while (true)
		{
			yield return new WaitForSeconds(SpawnInterval);
			if (isGameFinish) yield break;
			// Common.enumRarity and enumSpawnFrequent share their order.
			Common.enumRarity band = (Common.enumRarity)MyRandomSystem.getFrequent(LevelNo);
			List<Item> bandItems = Items.FindAll(m => m.SpawningFrequency == band);
			if (bandItems.Count == 0) continue;
			GameObject SP = RefereneObject.Instance.SpawnPoints[MyRandomSystem.GetRandomNumber(0, RefereneObject.Instance.SpawnPoints.Count)];
			GameObject item = Instantiate(bandItems[Random.Range(0, bandItems.Count)].SpawnItem, SP.transform.position, SP.transform.rotation);
			ItemsAttribute attribute = item.GetComponent<ItemsAttribute>();
			if (attribute)
			{
				attribute.StartCoroutine(attribute.ThrowMe(ThrowSpeed));
			}
		}
	}
}
