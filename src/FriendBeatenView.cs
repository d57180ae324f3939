/*
 * Fills a result screen that compares the player with a friend. showUserProfile fills the upper
 * label and the player avatar, and ShowBeatFriend fills the lower label, the localized description
 * and the friend avatar. The skip button changes to StartView and the share button dispatches
 * FBEvent.OG. Hover and press on both buttons recolour their sprites through the references cached
 * in Initialize, so those handlers depend on Initialize having run first.
 */
using UnityEngine;
using Navigation;
using Boomlagoon.JSON;

public class FriendBeatenView : BasicView
{
    public static string ID = "FriendBeatenView";
    
    public GameObject BtnSkip;
    public GameObject BtnShare;
    public UILabel LabelUp;
    public UILabel LabelDown;
    public UILabel Description;
    public FacebookAvatarLoader MeAvatar;
    public FacebookAvatarLoader FriendAvatar;

    private UISprite btnShareBg;
    private UISprite btnSkipBg;
    
    public override void Initialize()
    {
        UIEventListener.Get(BtnSkip).onClick += onSkipClick;
        UIEventListener.Get(BtnSkip).onHover += changeSkipButtonState;
        UIEventListener.Get(BtnSkip).onPress += changeSkipButtonState;
        btnSkipBg = BtnSkip.GetComponent<UISprite>();
        // Idle colour for the skip button. It differs from the colour that changeSkipButtonState
        // applies when state is false, so once the first hover or press ends, the button shows
        // 00c4ce.
        btnSkipBg.color = ColorUtils.HexToColor("9de0c1");

        btnShareBg = BtnShare.GetComponent<UISprite>();
        btnShareBg.color = NavigationConfig.Instance.FacebookNormalColor;

        UIEventListener.Get(BtnShare).onClick += onShareClick;
        UIEventListener.Get(BtnShare).onHover += changeFacebookButtonState;
        UIEventListener.Get(BtnShare).onPress += changeFacebookButtonState;
        
        if (NavigationConfig.Instance.FriendBeatenIcon != null)
        {
            UITexture icon = transform.FindChild("Icon").GetComponent<UITexture>();
            icon.mainTexture = NavigationConfig.Instance.FriendBeatenIcon;
        }
    }


    public override void Remove()
    {
        UIEventListener.Get(BtnSkip).onClick -= onSkipClick;
        UIEventListener.Get(BtnSkip).onHover -= changeSkipButtonState;
        UIEventListener.Get(BtnSkip).onPress -= changeSkipButtonState;
        
        UIEventListener.Get(BtnShare).onClick -= onShareClick;
        UIEventListener.Get(BtnShare).onHover -= changeFacebookButtonState;
        UIEventListener.Get(BtnShare).onPress -= changeFacebookButtonState;
        
        Destroy(BtnSkip);
        Destroy(BtnShare);
        Destroy(LabelUp);
        Destroy(LabelDown);
        Destroy(Description);
        Destroy(MeAvatar);
        Destroy(FriendAvatar);
    }


	/// <summary>
	/// Receives both onHover and onPress events: true (hovering or pressed) gives 85f3f9, and false
	/// gives 00c4ce.
	/// </summary>
	private void changeSkipButtonState(GameObject go, bool state)
    {
        btnSkipBg.color = ColorUtils.HexToColor(state ? "85f3f9" : "00c4ce");
    }


    /// <summary>
    /// Switches between the configured hover and normal colours, using the same true/false meaning
    /// as the skip button.
    /// </summary>
    private void changeFacebookButtonState(GameObject go, bool state)
    {
        btnShareBg.color = state ? NavigationConfig.Instance.FacebookHoverColor : NavigationConfig.Instance.FacebookNormalColor;
    }


    private void loadUserPicture (JSONObject user, FacebookAvatarLoader avatar)
    {
        // Requests the picture for the JSON "id" string at size 100, so the user object must carry
        // an "id" field.
        avatar.Load(user.GetString("id"), 100);
    }


    private void onSkipClick(GameObject go)
    {
        ChangeView(StartView.ID);
    }
    
    
    private void onShareClick(GameObject go)
    {
        dispatcher.Dispatch(FBEvent.OG);
    }


    public void ShowSplash()
    {
        ChangeView(SplashView.ID);
    }
    
    
    public void showUserProfile(JSONObject user)
    {
        // Name and score go on two lines, so first_name "X" with score 42 reads "X\n42".
        LabelUp.text = user.GetString("first_name") + "\n" + user.GetNumber("score");

        loadUserPicture(user, MeAvatar);
    }
    
    
    public void ShowBeatFriend(JSONObject friend)
    {
		// The localized template has two placeholders: the game name is substituted first, then
		// the friend's first name, and the result is assigned to Description.
		string description = Branono.ServiceLocator.Instance.Localization.Get("I have just beaten %firstname_friend% in %game_name%");
		description = description.Replace("%game_name%", NavigationConfig.Instance.GameName);
		Description.text = description.Replace("%firstname_friend%", friend.GetString("first_name"));
		
        // Uses the same two-line name and score layout as the player's label, placed in the lower
        // slot.
        LabelDown.text = friend.GetString("first_name") + "\n" + friend.GetNumber("score");

        loadUserPicture(friend, FriendAvatar);
    }
}
