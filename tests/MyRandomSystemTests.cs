/*
 * Checks MyRandomSystem's static number helpers by drawing long runs and testing the sequences
 * they form. It then checks band picking on a loaded instance with level-1 settings. Keyed values
 * persist between calls until RandomReset clears them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MyRandomSystemTests : SceneTest
{
	[Fact]
	public void NumberHelpersKeepTheirRulesAndAnEmptyRangeGivesItsEnd()
	{
		// A range whose two ends are equal yields that number.
		Assert.Equal(4, MyRandomSystem.GetRandomNumber(4, 4));
		Assert.Equal(2.5f, MyRandomSystem.GetRandomNumber(2.5f, 2.5f));
		Assert.Equal(4, MyRandomSystem.GetRandomNumber(4, 4, "same"));
		Assert.Equal(4, MyRandomSystem.GetRandomNumber(4, 4, 1, "same"));
		// Draws from 0 to 3 stay within 0..2 and never repeat back to back, keyed or not;
		// GetRandomNoList follows the same rule.
		List<int> plain = Enumerable.Range(0, 30).Select(i => MyRandomSystem.GetRandomNumber(0, 3)).ToList();
		List<int> named = Enumerable.Range(0, 30).Select(i => MyRandomSystem.GetRandomNumber(0, 3, "lane")).ToList();
		List<float> split = MyRandomSystem.GetRandomNoList(0, 1, 30);
		Assert.All(plain.Zip(plain.Skip(1)).Concat(named.Zip(named.Skip(1))), p => Assert.NotEqual(p.First, p.Second));
		Assert.All(split.Zip(split.Skip(1)), p => Assert.NotEqual(p.First, p.Second));
		Assert.All(plain.Concat(named), v => Assert.InRange(v, 0, 2));

		List<int> noRepeat = Enumerable.Range(0, 30).Select(i => MyRandomSystem.GetRandomNumber(0, 2, 0, "row")).ToList();
		Assert.All(noRepeat.Zip(noRepeat.Skip(1)), p => Assert.NotEqual(p.First, p.Second));
		// With "req", 7 turns up within four calls; with "gap" and 2, every three consecutive
		// results hold a 7.
		Assert.Contains(7, Enumerable.Range(0, 4).Select(i => MyRandomSystem.GetRandomNumber(0, 100, 5, "req", 7, 3)));
		List<int> required = Enumerable.Range(0, 60).Select(i => MyRandomSystem.GetRandomNumber(0, 10, 5, "gap", 7, 2)).ToList();
		Assert.All(Enumerable.Range(0, 58), i => Assert.Contains(7, required.GetRange(i, 3)));
		// A third argument of 1 lets a value repeat, but no three in a row are the same.
		List<int> pairs = Enumerable.Range(0, 40).Select(i => MyRandomSystem.GetRandomNumber(0, 2, 1, "pair")).ToList();
		Assert.True(pairs.Zip(pairs.Skip(1)).Count(p => p.First == p.Second) > 1);
		Assert.All(Enumerable.Range(0, 38), i => Assert.Equal(2, pairs.GetRange(i, 3).Distinct().Count()));

		List<int> unique = MyRandomSystem.GetUniqueRandomInRange(0, 5, 3);
		Assert.Equal(3, unique.Distinct().Count());
		// Three unique values from 0 to 2 cannot be had, so the list is empty; 10 from 0 to 10
		// always comes back full.
		Assert.Empty(MyRandomSystem.GetUniqueRandomInRange(0, 2, 3));
		Assert.All(Enumerable.Range(0, 20).Select(i => MyRandomSystem.GetUniqueRandomInRange(0, 10, 10)), l => Assert.Equal(10, l.Count));
		// SequenceNext counts up from 0 and wraps after 2.
		Assert.Equal(new[] { 0, 1, 2, 0 }, Enumerable.Range(0, 4).Select(i => MyRandomSystem.SequenceNext(0, 3, "seq")));

		MyRandomSystem.setFloatValue(1, "speed");
		MyRandomSystem.setFloatValue(2, "speed");
		Assert.Equal(2, MyRandomSystem.getFloatValue("speed"));
		Assert.Equal(0, MyRandomSystem.getFloatValue("unknown"));
		MyRandomSystem.RandomReset();
		Assert.Equal(0, MyRandomSystem.getFloatValue("speed"));
	}

	[Fact]
	public void GetFrequentPicksEachBandUntilItsMaxCanSpawnAndThenStillReturns()
	{
		MyRandomSystem system = Engine.Load<MyRandomSystem>("Random", r => r.RandomSettings = System.Enum.GetValues<enumSpawnFrequent>()
			.Select(f => new clsRandomSettings { requency = f, LevelNo = 1, MaxCanSpawn = 1 }).ToList());
		Engine.Frame();
		// With MaxCanSpawn 1, five picks give five different bands, and a sixth still returns,
		// leaving LoopCount at 0.
		List<enumSpawnFrequent> picked = Enumerable.Range(0, 5).Select(i => MyRandomSystem.getFrequent(1)).ToList();
		Assert.Equal(5, picked.Distinct().Count());
		MyRandomSystem.getFrequent(1);
		Assert.Equal(0, MyRandomSystem.LoopCount);

		// With unlimited spawns and nextDelay 3, two picks in a row differ, and getFrequentRow(5)
		// gives Rare.
		system.RandomSettings.ForEach(s => { s.MaxCanSpawn = -1; s.nextDelay = 3; });
		MyRandomSystem.RandomReset();
		enumSpawnFrequent first = MyRandomSystem.getFrequent(1);
		Assert.NotEqual(first, MyRandomSystem.getFrequent(1));
		Assert.Equal(enumSpawnFrequent.Rare, MyRandomSystem.getFrequentRow(5));
	}
}
