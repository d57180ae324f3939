/*
 * Has the ServiceLocator's MoPub service load an interstitial, the one ShowInterstitialCommand
 * later shows.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class LoadInterstitialCommand : Command
{
	public LoadInterstitialCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("LoadInterstitialCommand: Execute.");
		
		ServiceLocator.Instance.MoPub.LoadInterstitial();
	}
}
