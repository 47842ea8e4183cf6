/*
 * Jitters the camera's local position around where it sat when enabled while isStartShake is set,
 * counting shake down by decreaseFactor per second; at zero it restores that position and refills
 * shake from its Awake value.
 */
using UnityEngine;
public class CameraShake : MonoBehaviour {
	public Transform camTransform;
	public float shakeAmount=0.7f;
	public float shake;
	public float decreaseFactor = 1.0f;
	Vector3 originalPos;
	public bool isStartShake;
	float tempShake;
	void Awake()
	{
		this.tempShake = this.shake;
		if (camTransform == null)
		{
			camTransform = GetComponent<Transform>();
		}    
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}
	void Update(){
		if(!isStartShake){
			return;
		}
				if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			isStartShake=false;
			shake=tempShake;
			camTransform.localPosition = originalPos;
		}
	}
}
