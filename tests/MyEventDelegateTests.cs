/*
 * Checks that each static MyEventDelegate event, raised through its matching static method,
 * reaches a subscribed handler with its argument, and that raising with no handlers does nothing.
 * The handlers log into one list, so the assert also fixes the order of the seven raises.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MyEventDelegateTests : SceneTest
{
	[Fact]
	public void EachRaiseReachesItsListenersAndNothingHappensWithoutAny()
	{
		// Raised before any handler is attached: these calls must return without effect.
		MyEventDelegate.SpawnItems(Vector3.zero);
		MyEventDelegate.CoinSpawnIndicator(1);

		List<string> heard = new List<string>();
		MyEventDelegate.SpawnItemDelegate spawn = p => heard.Add("spawn " + p.x);
		MyEventDelegate.UpdateItemGainDelegate gain = v => heard.Add("gain " + v);
		MyEventDelegate.UpdateGainTotlaDelegate total = v => heard.Add("total " + v);
		MyEventDelegate.coinSpawnIndicatorDelegate indicator = v => heard.Add("indicator " + v);
		MyEventDelegate.ScoreFlashEventDelegate flash = m => heard.Add("flash " + m);
		MyEventDelegate.CollectedItemTypeDelegate type = t => heard.Add("type " + t);
		MyEventDelegate.GameOverDelegate over = () => heard.Add("over");
		MyEventDelegate.onSpawnItems += spawn;
		MyEventDelegate.onItemGain += gain;
		MyEventDelegate.onGainTotal += total;
		MyEventDelegate.onCoinSpawnIndicator += indicator;
		MyEventDelegate.onScoreFlash += flash;
		MyEventDelegate.onItemCollectedType += type;
		MyEventDelegate.onGameover += over;
		MyEventDelegate.SpawnItems(new Vector3(4, 0, 0));
		MyEventDelegate.ItemGain(2);
		MyEventDelegate.gainTotal(3);
		MyEventDelegate.CoinSpawnIndicator(5);
		MyEventDelegate.FlashScoreMessage("hi");
		MyEventDelegate.CollectedItemType("Bird");
		MyEventDelegate.GameOver();
		// All handlers come off before the assert, because the events are static and would outlive
		// this test if it failed.
		MyEventDelegate.onSpawnItems -= spawn;
		MyEventDelegate.onItemGain -= gain;
		MyEventDelegate.onGainTotal -= total;
		MyEventDelegate.onCoinSpawnIndicator -= indicator;
		MyEventDelegate.onScoreFlash -= flash;
		MyEventDelegate.onItemCollectedType -= type;
		MyEventDelegate.onGameover -= over;
		Assert.Equal(new[] { "spawn 4", "gain 2", "total 3", "indicator 5", "flash hi", "type Bird", "over" }, heard);
	}
}
