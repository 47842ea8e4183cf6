using System;

/// <summary>
/// A level target: Required items with this tag, shown in the HUD as DisplayName.
/// </summary>
[Serializable]
public class clsCollectItem
{
	public string tag;
	public string DisplayName;
	public int Required;
}

/// <summary>
/// How many items with this tag have been caught so far.
/// </summary>
[Serializable]
public class clsCollectedItems
{
	public string tag;
	public int Count;
}
