/*
 * Asks the ad service to hide the banner and logs that the command ran.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class HideBannerCommand : Command
{
	public HideBannerCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("HideBannerCommand: Execute.");

    	ServiceLocator.Instance.MoPub.HideBanner();
	}
}
