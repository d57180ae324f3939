/*
 * Per-frame driver that lets the audio engine destroy finished effect sources.
 */
using UnityEngine;

public class AudioUpdate : MonoBehaviour 
{
	public AudioUpdate(){
	}

    public void Update()
    {
		AudioEngine.Instance.update();
    }
}
