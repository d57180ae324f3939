/*
 * Forwards the Facebook API request data carried by the event to the injected adapter, ignoring
 * events whose data is not FacebookApiData.
 */
using UnityEngine;

using strange.extensions.command.impl;
using Boomlagoon.JSON;
using Branono.Services;
using Branono.Utils;
using Facebook;

public class FBApiCommand : EventCommand
{
	[Inject]
	public IFacebookAdapter facebook { get; set; }
	
	public FBApiCommand()
	{
	}
	
	public override void Execute()
	{
		FacebookApiData apiData = this.evt.data as FacebookApiData ;
		if (apiData != null)
		{
			this.facebook.Api ( apiData ) ;
		}
	}
}
