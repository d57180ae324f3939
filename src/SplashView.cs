/*
 * Entry screen. Configured textures, when present, replace the background and header. The play
 * button changes to StartView and the parameters button to ParametersView. Hover and press on the
 * parameters button switch its sprite between the configured pressed and normal colours, starting
 * from normal.
 */
using UnityEngine;
using Navigation;

public class SplashView : BasicView
{
    public static string ID = "SplashView";
    
    public UITexture Background;
    public UITexture Header;
    public GameObject BtnPlay;
    public GameObject BtnParameters;

    
    public override void Initialize()
    {
        if (NavigationConfig.Instance.BgSplashView != null)
        {
            Background.mainTexture = NavigationConfig.Instance.BgSplashView;
			// Only the width is set, to 1136. The height keeps the widget's prefab value.
			Background.width = 1136;
        }
        
        if (NavigationConfig.Instance.HeaderSplashView != null)
        {
            Header.mainTexture = NavigationConfig.Instance.HeaderSplashView;
            // The header takes the texture's own pixel size.
            Header.width = NavigationConfig.Instance.HeaderSplashView.width;
            Header.height = NavigationConfig.Instance.HeaderSplashView.height;
        }
        
        UIEventListener.Get(BtnPlay).onClick += onClickPlay;
        
        UIEventListener.Get(BtnParameters).onClick += onClickParameters;
        UIEventListener.Get(BtnParameters).onHover += onPressParameters;
        UIEventListener.Get(BtnParameters).onPress += onPressParameters;
        // The starting colour matches what onPressParameters restores when state is false.
        BtnParameters.GetComponent<UISprite>().color = NavigationConfig.Instance.ParamsbuttonColor;
    }


    public override void Remove()
    {
        UIEventListener.Get(BtnPlay).onClick -= onClickPlay;
        
        UIEventListener.Get(BtnParameters).onClick -= onClickParameters;
        UIEventListener.Get(BtnParameters).onHover -= onPressParameters;
        UIEventListener.Get(BtnParameters).onPress -= onPressParameters;
        
        Destroy(Background);
        Destroy(Header);
        Destroy(BtnPlay);
        Destroy(BtnParameters);
    }


    private void onClickPlay(GameObject go)
    {
        ChangeView(StartView.ID);
    }
    
    
    private void onClickParameters(GameObject go)
    {
        ChangeView(ParametersView.ID);
    }
    
    
    /// <summary>
    /// Receives both hover and press events: true shows the pressed colour, and false restores the
    /// normal one when the press ends or the pointer leaves.
    /// </summary>
    private void onPressParameters(GameObject go, bool state) 
    {
        BtnParameters.GetComponent<UISprite>().color = state ? NavigationConfig.Instance.ParamsbuttonPressedColor : NavigationConfig.Instance.ParamsbuttonColor;
    }
}
