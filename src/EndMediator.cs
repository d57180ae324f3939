/*
 * Shows the final score on the end view. Registration subscribes to REFRESH_SCORE before
 * dispatching GET_SCORE, so a synchronous reply is still caught. A navigation request from the
 * view first dispatches SHARE_MY_SCORE and then forwards the target view.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class EndMediator : EventMediator {
	public EndMediator() {}
	
	[Inject]
	public EndView view { get; set; }
	
	override public void OnRegister() {
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.Initialize();
		
		dispatcher.AddListener(UserEvent.REFRESH_SCORE, onRefreshScore);
		dispatcher.Dispatch(UserEvent.GET_SCORE);	
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.Remove();
	}
	
	// REFRESH_SCORE callback
	private void onRefreshScore(IEvent evt) {		
		// This is a one-shot listener: later REFRESH_SCORE events are ignored. The data is cast to
		// int.
		dispatcher.RemoveListener(UserEvent.REFRESH_SCORE, onRefreshScore);
		view.ShowScore((int)evt.data);
	}
	
	private void onChangeView(IEvent evt) {	
		dispatcher.Dispatch(UserEvent.SHARE_MY_SCORE);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}	
}
