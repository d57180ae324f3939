using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class LoadIntertstitialCommand : Command
{
	public LoadIntertstitialCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("LoadIntertstitialCommand: Execute.");
		
		ServiceLocator.Instance.MoPub.LoadInterstitial();
	}
}
