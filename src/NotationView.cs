/*
 * Shows a rating prompt. Initialize can swap in a configured icon, and it wires the rate button to
 * dispatch RateEvent.SHOW_RATE_VIEW. Remove unhooks and destroys that button, and ShowStart
 * changes to StartView.
 */
using UnityEngine;
using Navigation;

public class NotationView : BasicView
{
    public static string ID = "NotationView";
    
    public GameObject BtnRate;
    
    public override void Initialize()
    {
        if (NavigationConfig.Instance.NotationIcon != null)
        {
            UITexture icon = transform.FindChild("Purplz").GetComponent<UITexture>();
            icon.mainTexture = NavigationConfig.Instance.NotationIcon;
            
            // The widget takes the texture's own pixel size instead of keeping the size set in the
            // prefab.
            icon.width = NavigationConfig.Instance.NotationIcon.width;
            icon.height = NavigationConfig.Instance.NotationIcon.height;
        }
        
        // The handler is attached whether or not a custom icon is configured.
        UIEventListener.Get(BtnRate).onClick += onRateClick;
    }


    public override void Remove()
    {
        UIEventListener.Get(BtnRate).onClick -= onRateClick;
        
        Destroy(BtnRate);
    }
    
    
    private void onRateClick(GameObject go)
    {
        dispatcher.Dispatch(RateEvent.SHOW_RATE_VIEW);
    }
    
    public void ShowStart()
    {
        ChangeView(StartView.ID);
    }
}
