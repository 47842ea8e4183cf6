using UnityEngine;

/// <summary>
/// Catching an object with this component makes ItemsCollecter rain numberOfCoins coins.
/// </summary>
public class RainCoins : MonoBehaviour
{
	public int numberOfCoins = 5;
}
