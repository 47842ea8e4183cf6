/*
 * Builds the Game scene from the game's own scripts and checks how they act together. Level loads
 * the shared pieces (random settings, the reference with two spawn points, the spawn manager with
 * its targets, the HUD labels and the basket) and runs one frame, and Item makes catchable
 * objects. Tests then use Engine.Collide for contacts and Engine.Run or Engine.Frame to pass time,
 * and read the results off the manager, labels, flash list and AudioSources.
 */
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Game scene's own parts joined as the example host joins them.</summary>
public class GameTests : SceneTest
{
	/// <summary>
	/// Set by Level, which every test calls first; xUnit makes a new instance per test, so these
	/// never carry over.
	/// </summary>
	RefereneObject reference;
	SpawnManager manager;
	ItemsCollecter basket;
	UILabel coins, collected, apples;
	GameObject particle;

	/// <summary>
	/// Spawn points sit at height 5 with the given x; tests that spawn items or coins check that
	/// each lands at x -5 or 5.
	/// </summary>
	static GameObject Point(float x)
	{
		GameObject point = new GameObject("SpawnPoint");
		point.transform.position = new Vector3(x, 5, 0);
		return point;
	}

	void Level()
	{
		Engine.Load<MyRandomSystem>("Random", r => r.RandomSettings = Enum.GetValues<enumSpawnFrequent>().Select(f => new clsRandomSettings { requency = f, LevelNo = 1 }).ToList());
		reference = Engine.Load<RefereneObject>("Reference", r => r.SpawnPoints = new List<GameObject> { Point(-5), Point(5) });
		// Enemy destroy sounds are read from this AudioSource, not from the enemy's own.
		reference.gameObject.AddComponent<AudioSource>();
		// Targets are 5 coins and 2 Apples; the level-finish test meets them with catches worth 5
		// and 1.
		manager = Engine.Load<SpawnManager>("SpawnManager", m => { m.CoinsToCollect = 5; m.ItemsToCollect.Add(new clsCollectItem { tag = "Apple", DisplayName = "Apple", Required = 2 }); });
		coins = new GameObject("Coins").AddComponent<UILabel>();
		collected = new GameObject("Collected").AddComponent<UILabel>();
		apples = new GameObject("Apples").AddComponent<UILabel>();
		Engine.Load<GUIUpdate>("HUD", h => { h.CurrentCoinsLable = coins; h.CollectedCoins = collected; h.ItemsList.Add(apples); h.Partical = particle = new GameObject("CoinParticle"); });
		basket = Engine.Load<ItemsCollecter>("Basket", b => { b.ScoreFlash = new GameObject("ScoreFlash"); b.SF2 = new GameObject("SF2"); b.AuClip = Clip("basket"); b.Coins = Engine.Prefab("Coin"); });
		basket.gameObject.AddComponent<AudioSource>();
		basket.gameObject.AddComponent<Collider>();
		Engine.Frame();
	}

	static ItemsAttribute Item(string tag, int gain, string message = "")
	{
		ItemsAttribute item = Engine.Load<ItemsAttribute>(tag, a => { a.CoinGain = gain; a.messageCollected = message; a.StarValues = 1; a.CollectSound = Clip("collect"); });
		item.gameObject.tag = tag;
		item.gameObject.AddComponent<Collider>();
		item.gameObject.AddComponent<Rigidbody>().useGravity = false;
		return item;
	}

	[Fact]
	public void CaughtItemReachesTheTotalsHudAndFlashAndEveryCaughtObjectIsCountedAndDestroyed()
	{
		Level();
		// MusicActive 0 does not silence effects: the collect and basket clips still play below,
		// and only SoundsActive 0 later does.
		PlayerPrefs.SetInt("MusicActive", 0);
		ItemsAttribute apple = Item("Apple", 3, "Yum");
		Engine.Collide(basket.gameObject, apple.gameObject);
		Assert.Equal(3, manager.totlCoinSoFarCollected);
		Assert.Equal(3, manager.coinsOwn);
		Assert.Equal("3 / 5", collected.text);
		Assert.Equal("3", coins.text);
		Assert.Equal(new[] { "+ 3", "Yum" }, ScoreFlash.pushed);
		Assert.Equal(1, manager.starTotl);
		Assert.Equal(new[] { "collect", "basket" }, basket.GetComponent<AudioSource>().played.Select(c => c.name));
		Engine.Frame();
		// Removal shows only after the next frame; a destroyed Object converts to false.
		Assert.False(apple);
		// Name, four spaces, then caught/required: 1 of the 2 Apples.
		Assert.Equal("Apple    1/2", apples.text);
		Assert.True(particle.activeSelf);
		Engine.Run(2);
		Assert.False(particle.activeSelf);

		GameObject bird = Solid("Bird"), diamond = Solid("Diamond");
		bird.tag = "Bird";
		diamond.tag = "diamond";
		// With SoundsActive 0 the bird and diamond catches add no clips, so played stays at 2.
		PlayerPrefs.SetInt("SoundsActive", 0);
		Engine.Collide(basket.gameObject, bird);
		Engine.Collide(basket.gameObject, diamond);
		Engine.Frame();
		Assert.False(bird);
		Assert.False(diamond);
		// Bird and diamond have their own counters and add no coins, so the total stays 3; the
		// bird also enters manager.collectedItems.
		Assert.Equal(1, basket.BiredCount);
		Assert.Equal(1, basket.DimaonCount);
		Assert.Equal(1, manager.collectedItems.Find(c => c.tag == "Bird").Count);
		Assert.Equal(3, manager.totlCoinSoFarCollected);
		Assert.Equal(2, basket.GetComponent<AudioSource>().played.Count);

		// Cake is not among ItemsToCollect, yet its coins count: 3 + 1 + 1 = 5.
		Engine.Collide(basket.gameObject, Item("Cake", 1).gameObject);
		Engine.Collide(basket.gameObject, Item("Cake", 1).gameObject);
		Assert.Equal(5, manager.totlCoinSoFarCollected);
	}

	[Fact]
	public void GroundDestroysWhatHitsItAndFlashesThatItemsMissedMessage()
	{
		Level();
		GameObject ground = Solid("Ground");
		ground.AddComponent<Destroyer>();
		// Only the first Apple gets a messageMissed, so one flash is pushed although both are
		// destroyed.
		ItemsAttribute apple = Item("Apple", 1), plain = Item("Apple", 1);
		apple.messageMissed = "Missed!";
		Engine.Collide(ground, apple.gameObject);
		Engine.Collide(ground, plain.gameObject);
		Engine.Frame();
		Assert.Equal(new[] { "Missed!" }, ScoreFlash.pushed);
		Assert.False(apple);
		Assert.False(plain);
	}

	[Fact]
	public void HippoLandingShakesEveryCameraThenRollsAndGrantsFiveCoinsWithSoundsOffToo()
	{
		Level();
		CameraShake[] cameras = { Engine.Load<CameraShake>("Main Camera"), Engine.Load<CameraShake>("GUI Camera") };
		GameObject prefab = Engine.Prefab("Hippo");
		prefab.AddComponent<Collider>();
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<AudioSource>();
		Hippo hippoPrefab = prefab.AddComponent<Hippo>();
		hippoPrefab.EarthQuickSound = Clip("quake");
		hippoPrefab.JumpSound = Clip("jump");
		GameObject model = Engine.Prefab("Model");
		model.AddComponent<Animator>();
		// Parented before Instantiate so the copied hippo carries a copied Model, where
		// GetComponentInChildren finds the Animator whose triggers are checked.
		model.transform.parent = prefab.transform;
		Hippo hippo = Object.Instantiate(hippoPrefab, Vector3.zero, Quaternion.identity);
		AudioSource audio = hippo.GetComponent<AudioSource>();
		Animator animator = hippo.GetComponentInChildren<Animator>();
		Engine.Run(0.2f);
		Assert.Equal(new[] { "JumpForward" }, animator.triggers);

		// One contact with the ground makes the body kinematic, plays the quake clip and starts
		// both camera shakes.
		Engine.Collide(hippo.gameObject, Solid("Ground"));
		Assert.True(hippo.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("quake", audio.played.Single().name);
		Assert.All(cameras, c => Assert.True(c.isStartShake));
		// Sounds go off before the roll, so only the quake clip is ever played, while the 5 coins
		// still arrive.
		PlayerPrefs.SetInt("SoundsActive", 0);
		Engine.Run(2.1f);
		Assert.Equal(new[] { "JumpForward", "RolleForwerd1" }, animator.triggers);
		Assert.True(hippo.transform.position.z < 0);
		Engine.Run(2);
		Assert.Single(audio.played);
		Assert.Equal(5, manager.totlCoinSoFarCollected);
	}

	[Fact]
	public void LevelFinishesOnceCoinsAndItemTargetsAreMetAndLaterCatchesOnlyHideTheFlash()
	{
		Level();
		int overs = 0;
		// onGameover is static, so the handler is removed before asserting to keep it from
		// outliving this test.
		MyEventDelegate.GameOverDelegate over = () => overs++;
		MyEventDelegate.onGameover += over;
		// An Apple worth 5 meets the coin target but gives only 1 of 2 Apples, so the level goes
		// on.
		Engine.Collide(basket.gameObject, Item("Apple", 5).gameObject);
		Engine.Run(0.4f);
		Assert.False(manager.isGameFinish);
		Engine.Collide(basket.gameObject, Item("Apple", 1).gameObject);
		MyEventDelegate.onGameover -= over;
		Assert.True(manager.isGameFinish);
		Assert.Equal(1, overs);

		Engine.Run(0.4f);
		// A catch after the finish leaves the item alive, hides the basket's ScoreFlash and SF2,
		// and adds no coins: the total stays 5 + 1 = 6.
		ItemsAttribute late = Item("Apple", 1);
		Engine.Collide(basket.gameObject, late.gameObject);
		Engine.Frame();
		Assert.True(late);
		Assert.False(basket.ScoreFlash.activeSelf);
		Assert.False(basket.SF2.activeSelf);
		Assert.Equal(6, manager.totlCoinSoFarCollected);
	}

	[Fact]
	public void ItemsOfTheBandGetFrequentPicksAppearAtSpawnPointsAreThrownAndStopWhenTheLevelEnds()
	{
		Level();
		foreach (Common.enumRarity band in Enum.GetValues<Common.enumRarity>())
		{
			GameObject prefab = Engine.Prefab(band.ToString());
			prefab.AddComponent<ItemsAttribute>();
			prefab.AddComponent<Rigidbody>();
			manager.Items.Add(new Item { SpawnItem = prefab, SpawningFrequency = band });
		}
		Engine.Run(5.5f);
		Assert.Equal(5, ItemsAttribute.items.Count);
		// Each recorded pick's numberOfTimeSpawn matches the copies of its band; F is cast to
		// enumRarity to get the band's prefab name.
		foreach (MyRandomSystem.strSettings picked in MyRandomSystem.HoldSettings)
			Assert.Equal(picked.numberOfTimeSpawn, ItemsAttribute.items.Count(i => i.name == ((Common.enumRarity)picked.F).ToString()));
		Assert.All(ItemsAttribute.items, i => Assert.Contains(i.transform.position.x, new[] { -5f, 5f }));
		Assert.All(ItemsAttribute.items, i => Assert.Equal(6, i.GetComponent<Rigidbody>().velocity.z, 3));

		// Raising the events directly meets the 5-coin and 2-Apple targets, after which 3 s pass
		// with no new item.
		MyEventDelegate.ItemGain(5);
		MyEventDelegate.CollectedItemType("Apple");
		MyEventDelegate.CollectedItemType("Apple");
		Engine.Run(3);
		Assert.Equal(5, ItemsAttribute.items.Count);
	}

	[Fact]
	public void OneSpecialItemIsInPlayAtATimeAndItsFirstLandingFreesTheSlot()
	{
		Level();
		GameObject special = Engine.Prefab("Special");
		special.AddComponent<Collider>();
		special.AddComponent<RemoveFromSpacailItemList>();
		reference.SpacailItems.Add(special);
		SpacialItemSpawner spawner = Engine.Load<SpacialItemSpawner>("SpacialItemSpawner", s => s.SpawnInterval = 1);
		Engine.Run(3.5f);
		// One special at a time: a new one waits while ItemsInList holds one.
		Assert.Equal(1, Count("Special"));
		GameObject first = spawner.ItemsInList.Single();
		// The first landing takes the item off ItemsInList while it stays in the scene, so a
		// second one appears within 1.1 s.
		Engine.Collide(first, Solid("Ground"));
		Assert.Empty(spawner.ItemsInList);
		Engine.Run(1.1f);
		Assert.Equal(2, Count("Special"));
		// Destroying the listed item frees the slot as well: another takes its place, the count is
		// back at 2 and the list's single entry is live.
		Object.Destroy(spawner.ItemsInList.Single());
		Engine.Run(1.1f);
		Assert.Equal(2, Count("Special"));
		Assert.True(spawner.ItemsInList.Single());
	}

	[Fact]
	public void CatchingRainCoinsDropsItsCoinsAtSpawnPointsAFewTenthsLater()
	{
		Level();
		RainCoins rain = Engine.Load<RainCoins>("Rain", r => r.numberOfCoins = 3);
		rain.gameObject.AddComponent<Collider>();
		Engine.Collide(basket.gameObject, rain.gameObject);
		// Coins come later: none by 0.18 s after the catch, all 3 by 0.42 s.
		Engine.Run(0.18f);
		Assert.Equal(0, Count("Coin"));
		Engine.Run(0.24f);
		Assert.Equal(3, Count("Coin"));
		Assert.All(Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Coin"), t => Assert.Contains(t.position.x, new[] { -5f, 5f }));
	}

	[Fact]
	public void EnemyMunchesItemsItLandsOnLeavesAfterFiveSecondsAndSoundsItsRemovalThroughTheReference()
	{
		Level();
		EnemieScript Enemy(GameObject particle)
		{
			EnemieScript e = Engine.Load<EnemieScript>("Enemy", x => { x.eatCookies = Clip("munch"); x.destroyeSound = Clip("poof"); x.DestroyeEffice = Engine.Prefab("Effect"); x.Parical = particle; });
			e.gameObject.AddComponent<AudioSource>();
			e.gameObject.AddComponent<Collider>();
			return e;
		}
		// The two enemies differ only in Parical, null or a Smoke prefab; the one with a particle
		// leaves later, as timed below.
		EnemieScript enemy = Enemy(null), slow = Enemy(Engine.Prefab("Smoke"));
		ItemsAttribute apple = Item("Apple", 1);
		Engine.Frame();
		Engine.Collide(enemy.gameObject, apple.gameObject);
		Assert.Equal("munch", enemy.GetComponent<AudioSource>().played.Single().name);
		Engine.Run(0.45f);
		Assert.True(apple);
		Engine.Run(1.1f);
		Assert.False(apple);

		// At 5.05 s after contact the plain enemy is gone, its poof is heard on the reference and
		// one Effect is made; the other has shown Smoke and goes by 5.65 s, adding a second
		// Effect.
		Engine.Run(3.5f);
		Assert.False(enemy);
		Assert.True(slow);
		Assert.Equal(1, Count("Smoke"));
		Assert.Equal("poof", reference.GetComponent<AudioSource>().played.Single().name);
		Assert.Equal(1, Count("Effect"));
		Engine.Run(0.6f);
		Assert.False(slow);
		Assert.Equal(2, Count("Effect"));
	}

	[Fact]
	public void GoodBirdKnocksTouchedItemsBackDisablesAnEnemyOnThemAndClearsItsParticlesWhenItLeaves()
	{
		Level();
		GoodBirdScript bird = Engine.Load<GoodBirdScript>("GoodBird", b => b.CoinDestroyerPartical = Engine.Prefab("Feathers"));
		bird.gameObject.AddComponent<Collider>();
		ItemsAttribute apple = Item("Apple", 1);
		// EnemieScript sits on the apple itself, so touching the apple disables that enemy.
		EnemieScript enemy = apple.gameObject.AddComponent<EnemieScript>();
		enemy.destroyeSound = Clip("poof");
		Engine.Frame();
		Engine.Collide(bird.gameObject, apple.gameObject);
		Assert.False(enemy.enabled);
		Assert.Equal("poof", reference.GetComponent<AudioSource>().played.Single().name);
		Engine.Run(1.6f);
		// By 1.6 s the apple moves back along z at between -5 and -6, with one Feathers particle
		// present.
		Assert.InRange(apple.GetComponent<Rigidbody>().velocity.z, -6, -5);
		Assert.Equal(1, Count("Feathers"));
		Engine.Run(3.5f);
		Assert.False(bird);
		Assert.Equal(0, Count("Feathers"));
		Assert.True(apple);
	}
}
