using UnityEngine;

public class Cannon : MonoBehaviour {
	/// <summary>
	/// Start and Update are empty, so this class only holds this Inspector value.
	/// </summary>
	public float CannonIntervel=5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
