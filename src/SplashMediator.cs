/*
 * Handles leaving the splash view, logging each navigation request as a splash-view event. In the
 * web player, going to the start view first requires a Facebook login, and navigation continues
 * only when IS_LOGGED_IN arrives. Resuming the application (OnApplicationPause with false)
 * requests cross-selling initialization again.
 */
using UnityEngine;

using Branono;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class SplashMediator : EventMediator {
	public SplashMediator() {}
	
	[Inject]
	public SplashView view { get; set; }
	
	override public void OnRegister() {
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.Initialize();
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.Remove();
	}
	
	private void OnApplicationPause(bool pauseStatus) 
	{
		if(!pauseStatus)
		{
			dispatcher.Dispatch(CrossSellingRequestEvent.INITIALIZE);
		}
	}
	
	private void onChangeView(IEvent evt) {	
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.SPLASH_VIEW, null, -1);
		if ((string)evt.data == StartView.ID && Application.isWebPlayer) {
			dispatcher.AddListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
			dispatcher.Dispatch(FBEvent.LOGIN);
		} else {
			dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
		}
	}
	
	private void userIsLoggedIn() {
		// The listener is removed first, so a later login elsewhere does not trigger this
		// navigation again.
		dispatcher.RemoveListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, StartView.ID);
	}
}
