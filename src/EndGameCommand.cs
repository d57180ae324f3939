/*
 * Handles the end of a game, with the final score carried as the event data. It records the score
 * and counts the game toward the interstitial schedule. On a new best score it also flags both
 * rankings for reload and uploads the score. It then switches to the end view, the best-score view
 * or the friend-beaten view.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Boomlagoon.JSON;

using Branono;

public class EndGameCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }
	
	[Inject]
	public IRanking Ranking { get; set; }

	public EndGameCommand()
	{
	}
	
	public override void Execute()
	{
		// if it is the first game, register the event
		if(user.BestScore == 0)
			ServiceLocator.Instance.Insights.TrackEvent(30002);
		
		string idView = EndView.ID;
		
		// clean memory
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		// increment notation count
		user.NotationCount++;
		
		// Runs before the score is stored and depends only on InterParts.
		this.showInterstitial();
		
		user.LastScore = (int)this.evt.data;
		if (user.LastScore > user.BestScore)
		{
			// store best score
			user.BestScore = user.LastScore;
			
			// ensure update ranking
			Ranking.NeedGlobalReloaded = true;
			Ranking.NeedFriendsReloaded = true;
			
			this.dispatcher.Dispatch (RankingEvent.SEND_BEST_SCORE);
			
			// if a friend was beaten, show the dedicated view
			if(user.Fbuid != string.Empty)
			{
				JSONObject js = user.GetBeatFriend();
				// A null result from GetBeatFriend means no friend was passed, so the plain
				// best-score view is shown.
				idView = js == null ? BestScoreView.ID : FriendBeatenView.ID; 
				
				ServiceLocator.Instance.Insights.TrackEvent(js != null ? 50001 : 50002, 
				                                            Branono.InsightsGameplayDatasBuilder.Build(user.LastScore));
			}
			else
			{
				idView = BestScoreView.ID;
			}
		}
		else
		{
			ServiceLocator.Instance.Insights.TrackEvent(50000,
			                                            Branono.InsightsGameplayDatasBuilder.Build(user.LastScore));						            
		}
		
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, idView);
	}

	/// <summary>
	/// Counts played games up to CountPartsToShowInter and asks for an interstitial to be preloaded
	/// when the count reaches one below that limit. StartGameCommand then shows it once the count
	/// equals the limit. Example: with a limit of 5, the load is requested when the counter reaches
	/// 4.
	/// </summary>
	private void showInterstitial()
	{
		// add a part played
		if(user.InterParts < NavigationConfig.Instance.CountPartsToShowInter)
		{
			user.InterParts++;
		}
		
		if(user.InterParts == (NavigationConfig.Instance.CountPartsToShowInter-1))
		{
			dispatcher.Dispatch(MoPubEvent.LOAD_INTERSTITIAL);
		}
	}
}
