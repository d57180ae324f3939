/*
 * Pre-game screen that shows either a friend to beat or the player's best score, and changes to
 * GameView on play. ShowFriendToBeat fills the title, score and avatar, and hides the character
 * picture and best-score label. ShowBestScore sets the title and label but does not show those
 * hidden objects again.
 */
using UnityEngine;
using Navigation;
using Boomlagoon.JSON;

// *** Code Example ***

public class StartView : BasicView
{
	public static string ID = "StartView";

    public UITexture Purplz;

    public GameObject BtnPlay;

    public UILabel BestScoreLabel;
    public UILabel Title;

    public UILabel FriendScore;
    public FacebookAvatarLoader Friend;

    public override void Initialize()
    {
        if (NavigationConfig.Instance.PurplzScorePopup != null)
        {
            Purplz.mainTexture = NavigationConfig.Instance.PurplzScorePopup;

			// The texture is sized to its own pixel dimensions, as in the other views.
			Purplz.width = NavigationConfig.Instance.PurplzScorePopup.width;
			Purplz.height = NavigationConfig.Instance.PurplzScorePopup.height;
        }             


        UIEventListener.Get(BtnPlay).onClick += onPlayGame;
    }


    public override void Remove()
    {
        UIEventListener.Get(BtnPlay).onClick -= onPlayGame;

        Destroy(Purplz);
        Destroy(BtnPlay);
        Destroy(BestScoreLabel);
        Destroy(Title);
        Destroy(FriendScore);
        Destroy(Friend);
    }


    private void onPlayGame(GameObject go)
    {
        ChangeView(GameView.ID);
    }


    public void ShowNotation()
    {
        ChangeView(NotationView.ID);
    }


    public void ShowSplash()
    {
        ChangeView(SplashView.ID);
    }


    public void ShowFriendToBeat(JSONObject friend)
    {
        // Title is the localized "Beat" followed by a space and the friend's first name.
        Title.text = Branono.ServiceLocator.Instance.Localization.Get("Beat") + " " +friend.GetString("first_name");
        FriendScore.color = NavigationConfig.Instance.ScoreColor;
        FriendScore.text = friend.GetNumber("score").ToString();

        // The avatar is requested at size 300, while the beaten screen uses 100.
        Friend.Load(friend.GetString("id"), 300);

        NGUITools.SetActive(Purplz.gameObject, false);
        NGUITools.SetActive(BestScoreLabel.gameObject, false);
    }


    public void ShowBestScore(int bestScore)
    {
        // A best score of 0 selects the "Set a new score" prompt. Any other value, negatives
        // included, selects "Beat your Bestscore:" and the number goes in the label.
        Title.text = Branono.ServiceLocator.Instance.Localization.Get(bestScore == 0 ? "Set a new score" : "Beat your Bestscore:");

        BestScoreLabel.text = bestScore.ToString();
    }
}
