/*
 * Drives a login attempt from the connect view. A login click registers temporary success and
 * failure listeners, then dispatches FBEvent.LOGIN on the bus. Whichever outcome fires first
 * removes both listeners, so one click gets one reaction: success requests the bottom popup, and
 * failure only logs. OnRemove clears these listeners too, so a login still pending when the view
 * goes away reaches nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

using Facebook;
using Branono.Services;
using Boomlagoon.JSON;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class FacebookConnectMediator : EventMediator {
	public FacebookConnectMediator() {}
	
	[Inject]
	public FacebookConnectView view { get; set; }
	
	override public void OnRegister() {
		view.dispatcher.AddListener(FBEvent.LOGIN, onLogin);
		view.Initialize();
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(FBEvent.LOGIN, onLogin);
		dispatcher.RemoveListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
		dispatcher.RemoveListener(FBEvent.LOGGIN_ERROR, loginError);
		view.Remove();
	}
	
	private void onLogin() {		
		dispatcher.AddListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
		dispatcher.AddListener(FBEvent.LOGGIN_ERROR, loginError);
		dispatcher.Dispatch( FBEvent.LOGIN);
	}
	
	private void userIsLoggedIn() {		
		dispatcher.RemoveListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
		dispatcher.RemoveListener(FBEvent.LOGGIN_ERROR, loginError);
		dispatcher.Dispatch(NavigationEvent.SET_BOTTOM_POPUP);
	}
	
	private void loginError() {
		dispatcher.RemoveListener(FBEvent.IS_LOGGED_IN, userIsLoggedIn);
		dispatcher.RemoveListener(FBEvent.LOGGIN_ERROR, loginError);
		Debug.Log("Login Error");
	}
}
