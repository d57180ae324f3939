/*
 * At game start, sends an analytics event that depends on whether a best score exists and frees
 * unused assets. It shows the interstitial and resets the counter once the game counter has
 * reached the limit and an ad is ready.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class StartGameCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }

	public StartGameCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("==> Start Game <==");

		ServiceLocator.Instance.Insights.TrackEvent(user.BestScore == 0 ? 
		                                            30001 : 45000);

		Resources.UnloadUnusedAssets();
		
		// check inter
		if(user.InterParts == NavigationConfig.Instance.CountPartsToShowInter && ServiceLocator.Instance.MoPub.InterstitialReady)
		{
			user.InterParts = 0;
			dispatcher.Dispatch(MoPubEvent.SHOW_INTERSTITIAL);
		}
	}
}
