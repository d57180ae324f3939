/*
 * Ranking screen with global and friends tabs. Clicking a tab resets the scrolling, highlights
 * that tab and dispatches a top-20 request. The results come back through BuildRankingItem and
 * ResetRankingItem, which address Container children by name. Global is highlighted at start.
 */
using UnityEngine;
using Navigation;

public class RankingView : BasicView
{
    public static string ID = "RankingView";
    
    public UIScrollView ScrollView;
    public GameObject Container;
    public GameObject BtnGlobal;
    public GameObject BtnFriends;
    public UIScrollBar ScrollBar;
    
    public override void Initialize()
    {
        UIEventListener.Get(BtnGlobal).onClick += onClickGlobal;
        UIEventListener.Get(BtnFriends).onClick += onClickFriends;

        // 00c4ce marks the selected tab and 9de0c1 the other one, and each click handler swaps the
        // two.
        BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
        BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");

        BtnGlobal.transform.Find("Label").GetComponent<UILabel>().color = NavigationConfig.Instance.PopupColor;
        BtnFriends.transform.Find("Label").GetComponent<UILabel>().color = NavigationConfig.Instance.PopupColor;
    }

    	
    public override void Remove()
    {
        UIEventListener.Get(BtnGlobal).onClick -= onClickGlobal;
        UIEventListener.Get(BtnFriends).onClick -= onClickFriends;
        
        Destroy(ScrollView);
        Destroy(Container);
        Destroy(BtnGlobal);
        Destroy(BtnFriends);
        Destroy(ScrollBar);
    }


    private void onClickGlobal(GameObject go)
    {
        // Scroll view and bar go back to the start before the new list is requested, so the old
        // offset is not kept.
        ScrollView.ResetPosition();
        ScrollBar.value = 0;

        BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
        BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");

        // Only the request is sent here. Items are filled later through BuildRankingItem.
        dispatcher.Dispatch(RankingEvent.GET_GLOBAL_TOP_20);
    }
    
    
    private void onClickFriends(GameObject go)
    {
        ScrollView.ResetPosition();
        ScrollBar.value = 0;

        BtnFriends.GetComponent<UISprite>().color = ColorUtils.HexToColor("00c4ce");
        BtnGlobal.GetComponent<UISprite>().color = ColorUtils.HexToColor("9de0c1");

        dispatcher.Dispatch(RankingEvent.GET_FRIENDS_TOP_20);
    }
    
    
    public void BuildRankingItem(RankingVO vo, int itemID)
    {
        // itemID selects the child by name, so 3 finds RankingItem3, which is shown and then
        // filled from vo.
        RankingItem item = Container.transform.FindChild("RankingItem" + itemID).GetComponent<RankingItem>();
        item.Show();
        item.Build(vo);
    }
    
    
    public void ResetRankingItem(int itemID)
    {
        // Clears and then hides the item, the reverse of BuildRankingItem.
        RankingItem item = Container.transform.FindChild("RankingItem" + itemID).GetComponent<RankingItem>();
        item.Reset();
        item.Hide();
    }
}
