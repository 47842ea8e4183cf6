using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the special items (enemy, good bird, hippo, bird) in play.
/// </summary>
public class SpacialItemSpawner : MonoBehaviour
{
	public static SpacialItemSpawner Instance;
	public List<GameObject> ItemsInList = new List<GameObject>();
}
