/*
 * Connects the best-score view to the application event bus. Registration subscribes to the view's
 * navigation and share clicks, asks for the best score, and shows the value that comes back. A
 * plain view change dispatches SHARE_MY_BEST_SCORE with false before navigating. A share click
 * tracks an analytics event, dispatches it with true and returns to the start view.
 */
using UnityEngine;

using Branono;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class BestScoreMediator : EventMediator {
	public BestScoreMediator() {}
	
	[Inject]
	public BestScoreView view { get; set; }
	
	override public void OnRegister() {
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.dispatcher.AddListener(FBEvent.OG, onSendOg);
		view.Initialize();
		dispatcher.AddListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		// The REFRESH_BEST_SCORE listener is attached before GET_BEST_SCORE is sent, so a reply
		// dispatched synchronously is not missed.
		dispatcher.Dispatch(UserEvent.GET_BEST_SCORE);	
	}
	
	override public void OnRemove() {
		dispatcher.RemoveListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.dispatcher.RemoveListener(FBEvent.OG, onSendOg);
		view.Remove();
	}
	
	// REFRESH_BEST_SCORE callback
	private void onRefreshBestScore(IEvent evt) {		
		// The listener removes itself, so only the first REFRESH_BEST_SCORE after registration
		// updates the view. The payload must be a boxed int.
		dispatcher.RemoveListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		view.ShowBestScore((int)evt.data);
	}
	
	private void onChangeView(IEvent evt) {	
		dispatcher.Dispatch(UserEvent.SHARE_MY_BEST_SCORE, false);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}	
	
	private void onSendOg() {
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.BEST_SCORE_SHARING_CLICK, null, -1);
		dispatcher.Dispatch(UserEvent.SHARE_MY_BEST_SCORE, true);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, StartView.ID);
	}
}
