/*
 * Shakes its object (the camera) for a moment once enabled, then puts it back and disables itself.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float duration = 0.5f;
	public float amount = 0.1f;

	private Vector3 origin;
	private float endTime;

	void OnEnable()
	{
		origin = transform.localPosition;
		endTime = Time.time + duration;
	}

	void Update()
	{
		if (Time.time < endTime)
		{
			amount = -amount;
			transform.localPosition = origin + new Vector3(amount, -amount, 0);
		}
		else
		{
			transform.localPosition = origin;
			enabled = false;
		}
	}
}
