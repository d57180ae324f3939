/*
 * Handles a click on the cross-selling campaign: it requests the popup to close, tracks the click,
 * then opens the current campaign's RedirectURL with Application.OpenURL.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.context.api;

using Boomlagoon.JSON;

using Branono;


public class CrossSellingClickCommand : EventCommand
{
	[Inject]
	public CrossSellingModel Model {get;set;}


	public override void Execute ()
	{
		dispatcher.Dispatch (CrossSellingRequestEvent.CLOSE);
		TrackClick ();
		Application.OpenURL (Model.CurrentCampaign.RedirectURL);
	}

	private void TrackClick ()
	{
		ServiceLocator.Instance.Insights.TrackEvent(11002);
	}
}
