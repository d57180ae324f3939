/*
 * Initializes the Facebook adapter with the event's FacebookInitData. If the adapter is already
 * initialized, it calls that data's completion callback directly so callers still receive it.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Branono.Services;

public class FBInitCommand : EventCommand 
{
	[Inject]
	public IFacebookAdapter facebook { get; set; }

	public FBInitCommand()
	{
	}
	
	public override void Execute()
	{
		if (!facebook.IsInitialized)
		{
			facebook.Init(this.evt.data as FacebookInitData);
		}
		else 
		{
			(this.evt.data as FacebookInitData).OnInitComplete();
		}
	}
}
