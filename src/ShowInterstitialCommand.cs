/*
 * Shows the loaded interstitial.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class ShowInterstitialCommand : Command
{
	public override void Execute()
	{
		Debug.Log("ShowInterstitialCommand: Execute.");

		// Relies on LoadInterstitialCommand having asked MoPub to load an interstitial first.
		ServiceLocator.Instance.MoPub.ShowInterstitial();
	}
}
