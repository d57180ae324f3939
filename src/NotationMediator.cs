/*
 * Tracks an analytics event for the rating prompt when registered. It then relays the view's
 * navigation requests (with their target) and its request to open the rate view to the bus,
 * removing both listeners when the view goes away.
 */
using UnityEngine;

using Branono;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class NotationMediator : EventMediator {
	public NotationMediator() {}
	
	[Inject]
	public NotationView view { get; set; }
	
	override public void OnRegister() {
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.LEVEL_END_NOTATION_VIEW, null, -1);
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.AddListener(RateEvent.SHOW_RATE_VIEW, onShowRateView);
		view.Initialize();
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.RemoveListener(RateEvent.SHOW_RATE_VIEW, onShowRateView);
		view.Remove();
	}
	
	private void onChangeView(IEvent evt) {
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}
	
	private void onShowRateView() {
		dispatcher.Dispatch(RateEvent.SHOW_RATE_VIEW);
	}
}
