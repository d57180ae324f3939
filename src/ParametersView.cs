/*
 * Settings screen. Two checkboxes reflect the stored FX preference and the account state. The
 * social page buttons send a tracking event before opening their URLs, and checkbox actions are
 * turned into MUTE, LOGIN or LOGOUT dispatches.
 */
using UnityEngine;
using Navigation;

public class ParametersView : BasicView
{
    public static string ID = "ParametersView";
    
    public CheckBox checkFX;   
    public CheckBox checkAUID;
    
    public override void Initialize()
    {
        UILabel title = transform.Find("Title").GetComponent<UILabel>();
        title.color = NavigationConfig.Instance.TitleColor;
        
        // Only a stored value of exactly 1 counts as on. A missing key reads as 0, so FX starts
        // unchecked.
        checkFX.State = PlayerPrefs.GetFloat("FX") == 1 ? true : false;
        
        // Starts unchecked until ChangeAUIDState is called.
        checkAUID.State = false;
    }


    public override void Remove()
    {
        Destroy(checkFX);
        Destroy(checkAUID);
    }
    
    
    public void ChangeAUIDState(string fbuid)
    {
        // Any non-empty uid checks the box, and an empty string unchecks it. A null uid is not
        // equal to string.Empty, so it also checks the box.
        checkAUID.State = (fbuid == string.Empty) ? false : true;
    }
    
    
    public void OpenFacebookPage()
    {
		Branono.ServiceLocator.Instance.Insights.TrackEvent(40020,null,-1);
        Application.OpenURL(NavigationConfig.Instance.FacebookPage);
    }
    
    
    public void OpenTwitterPage()
    {
		Branono.ServiceLocator.Instance.Insights.TrackEvent(40021,null,-1);
        Application.OpenURL(NavigationConfig.Instance.TwitterPage);
    }
    
    
    public void ChangeFXState()
    {
        dispatcher.Dispatch(ParametersEvent.MUTE);
    }
    
    
    public void ChangeAcountState()
    {
        // A checked box dispatches LOGOUT and an unchecked one dispatches LOGIN.
        dispatcher.Dispatch(checkAUID.State ? FBEvent.LOGOUT : FBEvent.LOGIN);
    }
    
    
    public void ShowSplash()
    {
        ChangeView(SplashView.ID);
    }
}
