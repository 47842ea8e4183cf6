// Stand-in for UnityEngine's physics, sound, animation, rendering, PlayerPrefs, Application and WWW,
// with the members the scripts call. Each keeps what happened where a test can read it, and what a
// player would see or hear is written as one console line. Not Unity.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	/// <summary>A frame moves a non-kinematic body by its velocity, with gravity when useGravity. No collision detection.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;

		/// <summary>Changes the velocity by force / mass over one physics step.</summary>
		public void AddForce(Vector3 force) => velocity += force / mass * Engine.FrameStep;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void MovePosition(Vector3 position) => transform.position = position;

		internal void Step(float deltaTime)
		{
			if (isKinematic) return;
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * deltaTime;
			transform.position += velocity * deltaTime;
		}
	}

	public class Collider : Component { }

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public readonly Collider collider;
		public readonly ContactPoint[] contacts;

		internal Collision(Collider other)
		{
			collider = other;
			contacts = new[] { new ContactPoint { otherCollider = other } };
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			Console.WriteLine($"[sound] {clip?.name} ({gameObject.name})");
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetBool(string name, bool value)
		{
			if (GetBool(name) != value) Console.WriteLine($"[animation] {gameObject.name} {name} = {value}");
			bools[name] = value;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			Console.WriteLine($"[animation] {gameObject.name} {name}");
		}
	}

	public class Camera : Behaviour { }

	public class Texture2D : Object
	{
		public readonly byte[] data;
		public Texture2D(byte[] data) { this.data = data; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
		public Texture2D GetTexture(string name) => textures.GetValueOrDefault(name);

		public void SetTexture(string name, Texture2D value)
		{
			textures[name] = value;
			Console.WriteLine($"[shown] {name} = {value?.name}");
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName, openedURL;

		/// <summary>Unloads the scene at the end of the frame and records the level name.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in Engine.objects) if (g.transform.parent == null) Object.Destroy(g);
			Console.WriteLine($"[level] {name}");
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine($"[open] {url}");
		}
	}

	/// <summary>
	/// A real HTTP GET (HttpClient, which honours http_proxy). It completes inside the constructor,
	/// so the frame waits for it; `yield return www` then resumes on the next frame.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string error, text;
		public readonly Texture2D texture;

		public WWW(string url)
		{
			try
			{
				using HttpResponseMessage response = http.GetAsync(url).GetAwaiter().GetResult();
				byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}");
				text = Encoding.UTF8.GetString(body);
				texture = new Texture2D(body) { name = url };
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
