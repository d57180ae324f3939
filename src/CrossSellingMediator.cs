/*
 * Relays the cross-selling view's click and close requests onto the application bus. Each handler
 * removes its own listener before re-dispatching, so each request is relayed at most once per
 * registration.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class CrossSellingMediator : EventMediator
{
	public CrossSellingMediator()
	{
		
	}

	[Inject]
	public CrossSelling View { get; set; }

	public override void OnRegister()
	{
		// Init runs before the listeners are attached, so anything the view raises during Init is
		// not relayed.
		View.Init();
		View.dispatcher.AddListener(CrossSellingRequestEvent.CLICK, OnClickH);
		View.dispatcher.AddListener(CrossSellingRequestEvent.CLOSE, OnCloseH);
	}

	private void OnClickH()
	{
		View.dispatcher.RemoveListener(CrossSellingRequestEvent.CLICK, OnClickH);
		dispatcher.Dispatch(CrossSellingRequestEvent.CLICK);
	}

	private void OnCloseH()
	{
		View.dispatcher.RemoveListener(CrossSellingRequestEvent.CLOSE, OnCloseH);
		dispatcher.Dispatch(CrossSellingRequestEvent.CLOSE);
	}
}
