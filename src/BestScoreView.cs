/*
 * Builds the best-score screen. Initialize wires click, hover and press handlers on the skip and
 * share buttons, sets their starting colors, optionally swaps the icon texture and fills the share
 * caption from a localized template. Skip switches to the start view through ChangeView, and share
 * dispatches FBEvent.OG. ShowBestScore and ShowSplash are called from outside, and Remove detaches
 * the handlers before destroying the referenced objects.
 */
using System;
using UnityEngine;

public class BestScoreView : Navigation.BasicView
{	
	public static string ID = "BestScoreView";
	public GameObject BtnSkip;
    public GameObject BtnShare;
    public UILabel BestScoreLabel;
    public UILabel OgLabel;
	
	private UISprite btnShareBg;
	private UISprite btnSkipBg;
	
	public override void Initialize () 
	{
		
		// Hover and press share one handler per button, so the flag NGUI passes (true on enter or
		// down, false on leave or up) picks the highlight or normal color.
		UIEventListener.Get(BtnSkip).onClick += onSkipClick;
		UIEventListener.Get(BtnSkip).onHover += changeSkipButtonState;
		UIEventListener.Get(BtnSkip).onPress += changeSkipButtonState;
		
		btnSkipBg = BtnSkip.GetComponent<UISprite>();
		btnSkipBg.color = ColorUtils.HexToColor("9de0c1");
		
		btnShareBg = BtnShare.GetComponent<UISprite>();
		btnShareBg.color = NavigationConfig.Instance.FacebookNormalColor;
		
        UIEventListener.Get(BtnShare).onClick += onShareClick;
		UIEventListener.Get(BtnShare).onHover += changeFacebookButtonState;
		UIEventListener.Get(BtnShare).onPress += changeFacebookButtonState;
		
		// The child named "Icon" is only looked up when a texture is configured; otherwise the
		// scene's texture stays.
		if(NavigationConfig.Instance.BestScoreIcon != null)
		{
			UITexture icon = transform.FindChild("Icon").GetComponent<UITexture>();
			icon.mainTexture = NavigationConfig.Instance.BestScoreIcon;
		}
		
        // The localized string keeps the %game_name% placeholder, which is then replaced with the
        // configured game name.
        string text = Branono.ServiceLocator.Instance.Localization.Get("I have just reached a new highscore in %game_name%");
        OgLabel.text = text.Replace("%game_name%", NavigationConfig.Instance.GameName);
    }
	
	public override void Remove()
	{
		// Detaches the same six handlers Initialize attached, before the objects are destroyed.
		UIEventListener.Get(BtnSkip).onClick -= onSkipClick;
		UIEventListener.Get(BtnSkip).onHover -= changeSkipButtonState;
		UIEventListener.Get(BtnSkip).onPress -= changeSkipButtonState;
		
		UIEventListener.Get(BtnShare).onClick -= onShareClick;
		UIEventListener.Get(BtnShare).onHover -= changeFacebookButtonState;
		UIEventListener.Get(BtnShare).onPress -= changeFacebookButtonState;
		
		Destroy(BtnSkip);
		Destroy(BtnShare);
		Destroy(BestScoreLabel);
		Destroy(OgLabel);
	}
	
	private void changeSkipButtonState (GameObject go, bool state)
	{
		btnSkipBg.color = ColorUtils.HexToColor(state ? "85f3f9" : "00c4ce");
	}
	
	private void changeFacebookButtonState (GameObject go, bool state)
	{
		btnShareBg.color = state ? 	NavigationConfig.Instance.FacebookHoverColor : 
									NavigationConfig.Instance.FacebookNormalColor;
	}
	
	private void onSkipClick (GameObject go)
    {
        ChangeView(StartView.ID);
    }

    private void onShareClick (GameObject go)
    {
		dispatcher.Dispatch(FBEvent.OG);
    }

    public void ShowSplash()
    {
        ChangeView(SplashView.ID);
    }

    public void ShowBestScore(int bestScore)
    {
        BestScoreLabel.text = bestScore.ToString();
    }
}
