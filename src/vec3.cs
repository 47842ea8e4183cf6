using System;

/// <summary>
/// Saved x, y and z of a position or rotation (bean.cs); Common.GetVector makes a Vector3 of it.
/// </summary>
[Serializable]
public class vec3
{
	public float x;
	public float y;
	public float z;
}
