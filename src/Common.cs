/*
 * Holds the rarity levels used to tag spawnable items, and turns a vec3 into a Unity Vector3 by
 * copying its x, y and z.
 */
using UnityEngine;

public class Common 
{	
	public enum enumRarity{VeryOften,Often,Normal,Rare,VeryRare}

	public static Vector3 GetVector(vec3 val)
	{
		return new Vector3(val.x, val.y, val.z);
	}
}
