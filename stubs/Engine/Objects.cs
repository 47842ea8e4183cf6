// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and the Inspector attributes), written from the calls the game's scripts make. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
	/// <summary>
	/// The height argument is dropped in this stub, unlike Unity, where SpaceAttribute keeps it in
	/// its height field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's null rule: a destroyed object equals null and is false.
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Instantiate(original, position, rotation);
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();
		public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public bool activeInHierarchy => inScene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			Attach(transform);
			if (inScene) Engine.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		/// <summary>Creates the component; Awake and OnEnable run at once while the object is active.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This stub searches inactive children as well, unlike Unity, whose GetComponentInChildren
		/// skips inactive objects unless told to include them.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Writes straight to the console in this stub, unlike Unity, where print logs through
		/// Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(c => c.owner == this && c.name == methodName);
		public void StopAllCoroutines() => Engine.StopCoroutines(c => c.owner == this);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>Positions follow the parent by translation only; rotation is world rotation.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Keeps the world position, as Unity's parent setter does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
	}
}
