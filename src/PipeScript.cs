/*
 * MonoBehaviour whose start, per-frame and 2D trigger callbacks are all empty.
 */
using UnityEngine;

public class PipeScript : MonoBehaviour
{

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter2D (Collider2D coll)
	{

	}

	void OnTriggerExit2D (Collider2D coll)
	{

	}
}
