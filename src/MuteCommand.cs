/*
 * Turns the sound off or on: PlayerPrefs "FX" between 1 and 0, the listener's volume and the
 * audio engine's effects follow it.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class MuteCommand : Command
{
	public override void Execute()
	{
		float fx = PlayerPrefs.GetFloat("FX") == 1 ? 0 : 1;

		PlayerPrefs.SetFloat("FX", fx);
		AudioListener.volume = fx;
		AudioEngine.Instance.MuteSound = fx == 0;
	}
}
