/*
 * Connects the settings view to the application. Registration logs a settings-view event and
 * relays navigation, mute and logout to the bus. It also asks for the current Facebook user id so
 * the view can set its account toggle. A login request adds a one-shot LOGGIN_ERROR listener
 * before dispatching FBEvent.LOGIN, and a failure switches the toggle back off; success is not
 * handled here.
 */
using UnityEngine;

using Branono;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class ParametersMediator : EventMediator {
	public ParametersMediator() {}
	
	[Inject]
	public ParametersView view { get; set; }
	
	override public void OnRegister() {
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.SETTINGS_VIEW, null, -1);
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.AddListener(ParametersEvent.MUTE, onMute);
		view.dispatcher.AddListener(FBEvent.LOGIN, onLoggin);
		view.dispatcher.AddListener(FBEvent.LOGOUT, onLogout);
		view.Initialize();
		dispatcher.AddListener(UserEvent.REFRESH_FBUID, getFbuidCallback);
		dispatcher.Dispatch(UserEvent.GET_FBUID);
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.RemoveListener(ParametersEvent.MUTE, onMute);
		view.dispatcher.RemoveListener(FBEvent.LOGIN, onLoggin);
		view.dispatcher.RemoveListener(FBEvent.LOGOUT, onLogout);
		dispatcher.RemoveListener(FBEvent.LOGGIN_ERROR, loginError);
		view.Remove();
	}
	
	private void getFbuidCallback(IEvent evt) {
		// REFRESH_FBUID is handled once per registration. Its payload must be a string and is
		// passed unchanged to ChangeAUIDState.
		dispatcher.RemoveListener(UserEvent.REFRESH_FBUID, getFbuidCallback);
		view.ChangeAUIDState((string)evt.data);
	}
	
	private void onLoggin() {	
		dispatcher.AddListener(FBEvent.LOGGIN_ERROR, loginError);
		dispatcher.Dispatch(FBEvent.LOGIN);
	}

	private void loginError() {
		dispatcher.RemoveListener(FBEvent.LOGGIN_ERROR, loginError);
		view.checkAUID.State = false;
	}

	private void onLogout() {
		dispatcher.Dispatch(FBEvent.LOGOUT);
	}
	
	private void onChangeView(IEvent evt) {
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}	

	private void onMute() {
		dispatcher.Dispatch(ParametersEvent.MUTE);
	}
}
