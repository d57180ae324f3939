/*
 * Fills the friend-beaten view with the user's profile and the last beaten friend. Both are
 * requested on registration after their REFRESH listeners are attached. These listeners stay for
 * the whole registration, so every refresh redraws the view. Leaving the view dispatches
 * NOTIFY_MY_BEAT_FRIEND before navigating. The share button instead tracks an analytics click,
 * requests SHARE_BEAT_A_FRIEND and returns to the start view.
 */
using UnityEngine;

using Facebook;
using Branono;
using Branono.Services;
using Boomlagoon.JSON;
using System.Collections.Generic;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class FriendBeatenMediator : EventMediator {
	public FriendBeatenMediator() {}
	
	[Inject]
	public FriendBeatenView view { get; set; }
	
	override public void OnRegister() {
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.dispatcher.AddListener(FBEvent.OG, onShareFriendBeat);	
		view.Initialize();
		dispatcher.AddListener(UserEvent.REFRESH_USER_PROFILE, showUserProfile);
		dispatcher.AddListener(UserEvent.REFRESH_LAST_BEAT_FRIEND, showBeatFriend);
		dispatcher.Dispatch( UserEvent.GET_USER_PROFILE );
		dispatcher.Dispatch( UserEvent.GET_LAST_BEAT_FRIEND );
	}
	
	override public void OnRemove() {
		dispatcher.RemoveListener(UserEvent.REFRESH_USER_PROFILE, showUserProfile);
		dispatcher.RemoveListener(UserEvent.REFRESH_LAST_BEAT_FRIEND, showBeatFriend);
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);	
		view.dispatcher.RemoveListener(FBEvent.OG, onShareFriendBeat);	
		view.Remove();
	}
	
	private void onChangeView(IEvent evt) {
		dispatcher.Dispatch(UserEvent.NOTIFY_MY_BEAT_FRIEND);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}
	
	private void showUserProfile(IEvent evt)
	{
		// Both refresh payloads must be JSONObject instances, or the cast throws.
		view.showUserProfile( (JSONObject)evt.data );	
	}

	private void showBeatFriend(IEvent evt) {		
		view.ShowBeatFriend((JSONObject)evt.data);
	}
	
	private void onShareFriendBeat() {
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.FRIEND_BEATEN_SHARING_CLICK, null, -1);
		dispatcher.Dispatch(UserEvent.SHARE_BEAT_A_FRIEND);
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, StartView.ID);
	}
}
