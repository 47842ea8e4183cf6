using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the level's targets and score.
/// </summary>
public class SpawnManager : MonoBehaviour
{
	public static SpawnManager instance;
	public List<clsCollectItem> ItemsToCollect = new List<clsCollectItem>();
	public List<clsCollectedItems> collectedItems = new List<clsCollectedItems>();
	public int CoinsToCollect = 50;
	public int coinsOwn;
	public int totlCoinSoFarCollected;
	public float starTotl;
	public bool isGameFinish;
}
