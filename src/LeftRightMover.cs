using UnityEngine;

public class LeftRightMover : MonoBehaviour {
	float moveDistance;
	public float distance=3;
	public float speed=5;
	// Use this for initialization
	void Start () {
		moveDistance=transform.position.x+distance;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// x swings from start+distance to 5 units beyond and back once every 10 seconds.
		transform.position=new Vector3(moveDistance+Mathf.PingPong(Time.time,5),transform.position.y,transform.position.z);
	}
}
