/*
 * Asks the ad service to show the banner and logs that the command ran.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class ShowBannerCommand : Command
{
	public ShowBannerCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("ShowBannerCommand: Execute.");

    	ServiceLocator.Instance.MoPub.ShowBanner();
	}
}
