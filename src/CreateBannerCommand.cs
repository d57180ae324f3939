/*
 * Asks the ad service to create a banner, then records analytics event 190010 for it.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class CreateBannerCommand : Command
{
	public CreateBannerCommand()
	{
	}
	
	public override void Execute()
	{
		ServiceLocator.Instance.MoPub.CreateBanner();
		
		ServiceLocator.Instance.Insights.TrackEvent(190010);
	}
}
