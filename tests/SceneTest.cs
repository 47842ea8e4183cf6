using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (events, instances, PlayerPrefs): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene at time 0.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		ScoreFlash.pushed.Clear();
		MyRandomSystem.RandomReset();
		UnityEngine.Random.InitState(7);
	}

	protected static AudioClip Clip(string name) => new AudioClip { name = name };

	protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);

	protected static GameObject Solid(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Collider>();
		return g;
	}
}
