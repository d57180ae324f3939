/*
 * Turns the initialize request into a RETRIEVE_DATAS request on the same dispatcher, with no other
 * work.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.context.api;

using Boomlagoon.JSON;

using Branono;


public class CrossSellingInitCommand : EventCommand
{
	[Inject]
	public CrossSellingModel Model {get;set;}


	public override void Execute ()
	{
		dispatcher.Dispatch (CrossSellingRequestEvent.RETRIEVE_DATAS);
	}
}
