/*
 * Removes the cross-selling popup: it destroys the CrossSelling child of the context view,
 * re-enables every UIButton under that view, tracks the close and reports CLOSED. When the current
 * campaign has reached its display cap, it then asks for initialization again.
 */
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.context.api;

using Boomlagoon.JSON;

using System;
using Branono;


public class CrossSellingCloseCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject ContextView {get;set;}

	[Inject]
	public CrossSellingModel Model {get;set;}


	public override void Execute ()
	{
		GameObject container = ContextView.transform.FindChild("CrossSelling").gameObject;
		UnityEngine.Object.Destroy (container);
		
		ActivateAll ();
		TrackClose ();

		dispatcher.Dispatch (CrossSellingResponseEvent.CLOSED);

		// Redispatch request event if model is in capping
		if (Model.CurrentCampaign.CappingDisplay > 0 && Model.CurrentCampaign.CountDisplay >= Model.CurrentCampaign.CappingDisplay)
		{
			// A CappingDisplay of 0 never triggers this; with CappingDisplay 3 the request fires
			// once CountDisplay reaches 3.
			dispatcher.Dispatch(CrossSellingRequestEvent.INITIALIZE);
		}
	}

	private void ActivateAll ()
	{
		// Enables every button below the context view, whatever state each had before.
		UIButton[] buttons = ContextView.transform.GetComponentsInChildren<UIButton>();
		foreach (UIButton button in buttons)
		{
			button.isEnabled = true;
		}
	}

	private void TrackClose ()
	{
		ServiceLocator.Instance.Insights.TrackEvent(11003);
	}
}
