/*
 * Shows the end-of-game score screen. Initialize optionally swaps in a configured popup texture
 * and wires the continue button, which switches to the start view. ShowScore and ShowSplash are
 * driven from outside, and Remove unsubscribes before destroying.
 */
using UnityEngine;

public class EndView : Navigation.BasicView
{	
	public static string ID = "EndView";
	
	public GameObject BtnContinue;
	
	public UITexture Purplz;
	
	public UILabel ScoreLabel;
	
	public override void Initialize ()
	{
		if(NavigationConfig.Instance.PurplzScorePopup != null)
		{
			Purplz.mainTexture = NavigationConfig.Instance.PurplzScorePopup;
			// Sizes the widget to the texture's pixel dimensions so the image isn't stretched.
			Purplz.width = NavigationConfig.Instance.PurplzScorePopup.width;
			Purplz.height = NavigationConfig.Instance.PurplzScorePopup.height;
		}
		
		UIEventListener.Get(BtnContinue).onClick += onClickContinue;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnContinue).onClick -= onClickContinue;
		
		Destroy(BtnContinue);
		Destroy(Purplz);
		Destroy(ScoreLabel);
	}
	
	private void onClickContinue (GameObject go)
	{
		ChangeView(StartView.ID);
	}
	
	public void ShowSplash()
	{
		ChangeView(SplashView.ID);
	}
	
	public void ShowScore(int score)
	{
		ScoreLabel.text = score.ToString();
	}
}
