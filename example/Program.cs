// Example host: does the host's part of Unity for the Game scene. It builds the scene in code from
// the game's real classes, with blank placeholders for art and sounds, and plays one round on the
// stand-in engine. Physics landing rule: a thrown item lands one second after it appears, in turn in
// the basket and on the ground; a special item lands one second after it appears on an item in play
// (on the ground when there is none) and stays there.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

Engine.Reset();
UnityEngine.Random.InitState(1);
AudioClip Clip(string name) => new AudioClip { name = name };
GameObject Point(float x)
{
	GameObject point = new GameObject("SpawnPoint");
	point.transform.position = new Vector3(x, 6, -4);
	return point;
}

Engine.Load<CameraShake>("Main Camera", c => c.transform.localPosition = new Vector3(0, 3, -10)).gameObject.AddComponent<Camera>();

// Special items: an enemy, a good bird, a hippo with an animated child and a bird.
GameObject Special(string name)
{
	GameObject prefab = Engine.Prefab(name);
	prefab.AddComponent<Collider>();
	prefab.AddComponent<Rigidbody>();
	prefab.AddComponent<AudioSource>();
	prefab.AddComponent<RemoveFromSpacailItemList>();
	return prefab;
}
GameObject enemy = Special("Enemy"), goodBird = Special("GoodBird"), hippo = Special("Hippo"), bird = Special("Bird");
EnemieScript enemyScript = enemy.AddComponent<EnemieScript>();
enemyScript.eatCookies = Clip("munch");
enemyScript.destroyeSound = Clip("enemy-poof");
enemyScript.DestroyeEffice = Engine.Prefab("Smoke");
enemy.AddComponent<Animator>();
goodBird.AddComponent<GoodBirdScript>().CoinDestroyerPartical = Engine.Prefab("Feathers");
Hippo hippoScript = hippo.AddComponent<Hippo>();
hippoScript.EarthQuickSound = Clip("earthquake");
hippoScript.JumpSound = Clip("hippo-jump");
GameObject hippoModel = Engine.Prefab("HippoModel");
hippoModel.AddComponent<Animator>();
hippoModel.transform.parent = hippo.transform;
bird.AddComponent<Bird>().Clip = Clip("cry");
bird.AddComponent<Animator>();

RefereneObject reference = Engine.Load<RefereneObject>("RefereneObject", r =>
{
	r.SpawnPoints = new List<GameObject> { Point(-2), Point(0), Point(2) };
	r.SpacailItems = new List<GameObject> { enemy, goodBird, hippo, bird };
});
reference.gameObject.AddComponent<AudioSource>();

Engine.Load<MyRandomSystem>("MyRandomSystem", r => r.RandomSettings = Enum.GetValues<enumSpawnFrequent>()
	.Select(f => new clsRandomSettings { requency = f, LevelNo = 1, MaxCanSpawn = f == enumSpawnFrequent.veryRare ? 3 : -1 }).ToList());

GameObject Thrown(string name, int gain, string collected, string missed, float stars)
{
	GameObject prefab = Engine.Prefab(name);
	prefab.tag = name;
	prefab.AddComponent<Collider>();
	prefab.AddComponent<Rigidbody>();
	ItemsAttribute item = prefab.AddComponent<ItemsAttribute>();
	item.CoinGain = gain;
	item.messageCollected = collected;
	item.messageMissed = missed;
	item.StarValues = stars;
	item.CollectSound = Clip("collect-" + name);
	item.FallSound = Clip("fall");
	item.Partical = Engine.Prefab("Sparkle");
	return prefab;
}
GameObject rain = Thrown("RainCloud", 1, "Coin rain!", string.Empty, 0);
rain.AddComponent<RainCoins>().numberOfCoins = 4;

// The SpawnManager comes before the HUD: the HUD reads its total inside the same ItemGain raise.
SpawnManager manager = Engine.Load<SpawnManager>("SpawnManager", m =>
{
	m.CoinsToCollect = 25;
	m.ItemsToCollect.Add(new clsCollectItem { tag = "Apple", DisplayName = "Apple", Required = 4 });
	m.ItemsToCollect.Add(new clsCollectItem { tag = "diamond", DisplayName = "Diamond", Required = 1 });
	m.Items.Add(new Item { SpawnItem = Thrown("Apple", 1, string.Empty, "Missed an apple", 0.5f), SpawningFrequency = Common.enumRarity.VeryOften });
	m.Items.Add(new Item { SpawnItem = Thrown("Cookie", 2, "Cookie!", string.Empty, 1), SpawningFrequency = Common.enumRarity.Often });
	m.Items.Add(new Item { SpawnItem = Thrown("Cake", 3, "Cake!", "Lost the cake", 1), SpawningFrequency = Common.enumRarity.Normal });
	m.Items.Add(new Item { SpawnItem = rain, SpawningFrequency = Common.enumRarity.Rare });
	m.Items.Add(new Item { SpawnItem = Thrown("diamond", 5, "A diamond!", string.Empty, 3), SpawningFrequency = Common.enumRarity.VeryRare });
});
Engine.Load<SpacialItemSpawner>("SpacialItemSpawner", s => s.SpawnInterval = 4);

ItemsCollecter basket = Engine.Load<ItemsCollecter>("Basket", b =>
{
	b.AuClip = Clip("basket");
	b.Coins = Thrown("Coin", 1, string.Empty, string.Empty, 0);
	b.ScoreFlash = new GameObject("ScoreFlash");
	b.SF2 = new GameObject("SF2");
});
basket.gameObject.AddComponent<AudioSource>();
basket.gameObject.AddComponent<Collider>();
GameObject ground = new GameObject("Ground");
ground.AddComponent<Collider>();
ground.AddComponent<Destroyer>();

UILabel Label(string name) => new GameObject(name).AddComponent<UILabel>();
Engine.Load<GUIUpdate>("HUD", h =>
{
	h.CurrentCoinsLable = Label("Coins owned");
	h.CollectedCoins = Label("Coins collected");
	h.ItemsList = new List<UILabel> { Label("Apples"), Label("Diamonds") };
	h.Partical = new GameObject("CoinParticle");
});

ButtonGUIManagement Button(enumButtonType type) => Engine.Load<ButtonGUIManagement>(type + "Button", b => b.buttonType = type);
ButtonGUIManagement pause = Button(enumButtonType.Pause), resume = Button(enumButtonType.Resume);
pause.PauseButton = resume.PauseButton = pause.gameObject;
pause.ResumeButton = resume.ResumeButton = resume.gameObject;
resume.gameObject.SetActive(false);

Engine.Load<PlanePoster>("Poster", p => p.UserId = "player").gameObject.AddComponent<Renderer>();
MyEventDelegate.onGameover += () => Console.WriteLine("[level] finished");

// The round.
Dictionary<GameObject, float> appeared = new Dictionary<GameObject, float>();
bool Due(GameObject g)
{
	if (!appeared.TryAdd(g, Time.time) && Time.time - appeared[g] >= 1)
	{
		appeared[g] = float.MaxValue;
		return true;
	}
	return false;
}
int landings = 0;
bool paused = false;
while (!manager.isGameFinish && Time.time < 120)
{
	Engine.Frame();
	if (!paused && Time.time >= 20)
	{
		paused = true;
		Console.WriteLine("[click] Pause");
		pause.SendMessage("OnClick");
		Engine.Run(2);
		Console.WriteLine($"[paused] game time still {Time.time:0.00}; [click] Resume");
		resume.SendMessage("OnClick");
	}
	foreach (GameObject item in ItemsAttribute.items.Where(i => i.GetComponent<RemoveFromSpacailItemList>() == null).ToList())
		if (Due(item)) Engine.Collide(landings++ % 2 == 0 ? basket.gameObject : ground, item);
	foreach (GameObject special in SpacialItemSpawner.Instance.ItemsInList.ToList())
	{
		if (!special || !Due(special)) continue;
		GameObject under = ItemsAttribute.items.FirstOrDefault(i => appeared.GetValueOrDefault(i) < float.MaxValue);
		Console.WriteLine($"[lands] {special.name} on {(under ? under.name : ground.name)}");
		special.GetComponent<Rigidbody>().velocity = Vector3.zero;
		special.GetComponent<Rigidbody>().useGravity = false;
		Engine.Collide(special, under ? under : ground);
	}
}
Console.WriteLine(manager.isGameFinish ? $"[end] level finished at {Time.time:0.0} s" : "[end] time is up");
