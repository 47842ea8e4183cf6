// Stand-ins for the outside assets the scripts call: NGUI's UILabel (text), ScoreFlash (Push shows
// the message) and ScoreFlash's example projectile WorldSpaceMessagesCSharp. Not those assets' code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	[SerializeField] string mText = string.Empty;

	public string text
	{
		get => mText;
		set
		{
			if (mText != value) Console.WriteLine($"[label] {gameObject.name}: {value}");
			mText = value;
		}
	}
}

public class ScoreFlash : MonoBehaviour
{
	public static readonly List<string> pushed = new List<string>();

	public static void Push(string message)
	{
		pushed.Add(message);
		Console.WriteLine($"[flash] {message}");
	}
}

public class WorldSpaceMessagesCSharp : MonoBehaviour { }
