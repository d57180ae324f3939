/*
 * Feeds the ranking view with a global and a friends top 20. Each list is cached when it arrives,
 * and only the list matching the selected tab is drawn. Registration asks whether the Facebook
 * friends list is ready, then requests the global ranking. Friends are requested once the list is
 * available, or on switching to an empty friends tab. Switching tabs clears all 20 rows and
 * rebuilds from the cache.
 */
using UnityEngine;

using Branono.Services;
using Boomlagoon.JSON;
using System.Collections.Generic;

using Facebook;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class RankingMediator : EventMediator {
	private Dictionary<string, RankingVO> globalRanking;
	private Dictionary<string, RankingVO> friendsRanking;
	/// <summary>
	/// Holds the selected tab, "global" or "friends". Starting at "global" makes the first
	/// global-tab request a no-op.
	/// </summary>
	private string currentRankingType = "global";


	public RankingMediator() {}
	
	[Inject]
	public RankingView view { get; set; }
	
	override public void OnRegister() 
	{
		dispatcher.AddListener(FBEvent.FRIENDS_LIST_STATE,  onFriendsListstate);	
		dispatcher.Dispatch(FBEvent.GET_FRIENDS_LIST_STATE);
		dispatcher.AddListener(RankingEvent.REFRESH_GLOBAL_TOP_20, showGlobalTop20);	
		dispatcher.AddListener(RankingEvent.REFRESH_FRIENDS_TOP_20, showFriendTop20);
		view.dispatcher.AddListener(RankingEvent.GET_GLOBAL_TOP_20, getGlobalRanking );
		view.dispatcher.AddListener(RankingEvent.GET_FRIENDS_TOP_20, getFriendsRanking );
		view.Initialize();
		dispatcher.Dispatch(RankingEvent.GET_GLOBAL_TOP_20);
	}
	
	override public void OnRemove() {
		dispatcher.RemoveListener(FBEvent.FRIENDS_LIST_READY, onFriendsListReady);
		dispatcher.RemoveListener(RankingEvent.REFRESH_GLOBAL_TOP_20, showGlobalTop20);	
		dispatcher.RemoveListener(RankingEvent.REFRESH_FRIENDS_TOP_20, showFriendTop20);
		view.dispatcher.RemoveListener(RankingEvent.GET_GLOBAL_TOP_20, getGlobalRanking );
		view.dispatcher.RemoveListener(RankingEvent.GET_FRIENDS_TOP_20, getFriendsRanking );
		view.Remove();
	}


	
	private void onFriendsListstate(IEvent evt)
	{
		dispatcher.RemoveListener(FBEvent.FRIENDS_LIST_STATE,  onFriendsListstate);	
		// A false state waits for FRIENDS_LIST_READY. True means the list is already there, so the
		// friends ranking is requested at once.
		if(! (bool)evt.data )
		{			
			dispatcher.AddListener(FBEvent.FRIENDS_LIST_READY, onFriendsListReady);
		}
		else
		{						
			onFriendsListReady();
		}
	}
	
	private void buildRanking(Dictionary<string, RankingVO> rankingLib)
	{
		// Ranks are numbered from 1 in the order the dictionary enumerates its entries. Three
		// entries therefore become rows 1, 2 and 3.
		int currentIndex = 1;
		foreach ( KeyValuePair<string, RankingVO> ranking in rankingLib ) {
			view.BuildRankingItem(ranking.Value, currentIndex );
			currentIndex++;
		}
	}
	
	private void getGlobalRanking() 
	{
		if( currentRankingType == "global" ) 
		{
			return;
		}
		currentRankingType = "global";
		for(int indexList = 1; indexList <= 20; indexList++)
		{
			view.ResetRankingItem(indexList);
		}
		if(globalRanking == null)
		{
			return;
		}
		buildRanking(globalRanking);
	}
	
	private void getFriendsRanking()
	{
		if( currentRankingType == "friends" ) 
		{
			return;
		}
		currentRankingType = "friends";
		for(int indexList = 1; indexList <= 20; indexList++)
		{
			view.ResetRankingItem(indexList);
		}
		// With no cached friends list, another request is sent, and the rows stay empty until
		// showFriendTop20 fills them.
		if(friendsRanking == null)
		{
			dispatcher.Dispatch(RankingEvent.GET_FRIENDS_TOP_20);
			return;
		}
		buildRanking(friendsRanking);
	}
	
	// GLOBAL_RANKING callback
	private void showGlobalTop20(IEvent evt) {	
		globalRanking = (Dictionary<string, RankingVO>)evt.data;
		if(currentRankingType != "global")
		{
			return;
		}
		
		for(int indexList = 1; indexList <= 20; indexList++)
		{
			view.ResetRankingItem(indexList);
		}
		
		buildRanking(globalRanking);
	}
	
	// REFRESH_FRIENDS_TOP_20 callback
	private void showFriendTop20(IEvent evt) {		
		// The cache is updated even while the global tab is shown, so a later switch draws it
		// without a new request.
		friendsRanking = (Dictionary<string, RankingVO>)evt.data;
		if(currentRankingType == "friends")
		{
			buildRanking(friendsRanking);
		}
	}
	
	private void onFriendsListReady()
	{
		dispatcher.Dispatch(RankingEvent.GET_FRIENDS_TOP_20);
	}
}
