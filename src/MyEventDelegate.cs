/*
 * A static event hub. Each public method raises its matching event when it has subscribers and
 * does nothing otherwise, so senders need no reference to listeners. Handlers run synchronously,
 * in subscription order, inside the raising call. Static events hold their delegates beyond any
 * one object's life, so subscribers such as GUIUpdate unsubscribe when disabled.
 */
using UnityEngine;

public class MyEventDelegate : MonoBehaviour 
{

	public delegate void SpawnItemDelegate(Vector3 position);
	public static event SpawnItemDelegate onSpawnItems;

	public delegate void UpdateItemGainDelegate(int value);
	public static event UpdateItemGainDelegate onItemGain;

    public delegate void UpdateGainTotlaDelegate(int value);
    public static event UpdateGainTotlaDelegate onGainTotal;

    public delegate void coinSpawnIndicatorDelegate(int value);
    public static event coinSpawnIndicatorDelegate onCoinSpawnIndicator;

    public delegate void ScoreFlashEventDelegate(string message);
    public static event ScoreFlashEventDelegate onScoreFlash;

    public delegate void CollectedItemTypeDelegate(string tag);
    public static event CollectedItemTypeDelegate onItemCollectedType;

    public delegate void GameOverDelegate();
    public static event GameOverDelegate onGameover;

    public static void SpawnItems(Vector3 position)
    {
        // An event with no subscribers is null, and invoking it would throw a
        // NullReferenceException.
        if (onSpawnItems != null)
        {
            onSpawnItems(position);
        }
    }

    public static void ItemGain(int value)
    {
        if (onItemGain != null)
        {
            onItemGain(value);
        }
    }

    public static void gainTotal(int value)
    {
        if (onGainTotal != null)
        {
            onGainTotal(value);
        }
    }

    public static void CoinSpawnIndicator(int value)
    {
        if (onCoinSpawnIndicator != null)
        {
            onCoinSpawnIndicator(value);
        }
    }

    public static void FlashScoreMessage(string message)
    {
        if (onScoreFlash != null)
        {
            onScoreFlash(message);
        }
    }

    public static void CollectedItemType(string tag)
    {
        if (onItemCollectedType != null)
        {
            onItemCollectedType(tag);
        }
    }

    public static void GameOver()
    {
        if (onGameover != null)
        {
            onGameover();
        }
    }
}
