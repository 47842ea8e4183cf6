/*
 * A scene-wide holder of object lists, reached through the static Instance that Start sets. Other
 * scripts read its SpawnPoints and its AudioSource, so they depend on this Start having run.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefereneObject : MonoBehaviour 
{
	public static RefereneObject Instance;
	public List<GameObject> ReferenceObject=new List<GameObject>();
	public List<GameObject> SpawnPoints=new List<GameObject>();
    public List<GameObject> SpacailItems = new List<GameObject>();
	void Start()
	{
		Instance=this;
	}
	
	void Update()
	{
	
	}
	
}
