/*
 * Connects StartView to the shared event dispatcher. On register it listens for best-score and
 * friend-to-beat events, relays the view's CHANGE_VIEW, initializes the view and requests a friend
 * to beat. A null reply asks for the best score instead. A non-null reply shows the friend and
 * drops both listeners, so later best-score refreshes no longer reach the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;


public class StartMediator : EventMediator 
{
	[Inject]
	public StartView view {get;set;}
	
	public override void OnRegister ()
	{
		// Listeners are added before GET_FRIEND_TO_BEAT is dispatched, so a reply sent during that
		// dispatch is caught.
		dispatcher.AddListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		dispatcher.AddListener(UserEvent.FRIEND_TO_BEAT, onShowFriendToBeat);
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		
		view.Initialize();
		dispatcher.Dispatch(UserEvent.GET_FRIEND_TO_BEAT);
	}
	
	public override void OnRemove()
	{
		dispatcher.RemoveListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		dispatcher.RemoveListener(UserEvent.FRIEND_TO_BEAT, onShowFriendToBeat);
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		
		view.Remove();
	}
	
	private void onShowFriendToBeat(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
	{
		if(evt.data == null)
		{
			dispatcher.Dispatch(UserEvent.GET_BEST_SCORE);
		}
		else
		{
			dispatcher.RemoveListener(UserEvent.FRIEND_TO_BEAT, onShowFriendToBeat);
			dispatcher.RemoveListener(UserEvent.REFRESH_BEST_SCORE, onRefreshBestScore);
		
			view.ShowFriendToBeat((Boomlagoon.JSON.JSONObject)evt.data);
		}
	}
	
	private void onRefreshBestScore(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
	{
		// evt.data must be a boxed int; a zero and a nonzero best score send different insight
		// events, and the view is updated either way.
		if((int)evt.data == 0)
		{
			Branono.ServiceLocator.Instance.Insights.TrackEvent(30000);
		}
		else
		{
			Branono.ServiceLocator.Instance.Insights.TrackEvent(150010);
		}
		view.ShowBestScore((int)evt.data);
	}
	
	private void onChangeView(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
	{
		// Forwards the view's local request onto the shared dispatcher with the same target id.
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}
}
