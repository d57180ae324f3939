/*
 * Counts clicks on the add button and shows the running total on the label. The end button
 * dispatches END_GAME with that total. Initialize attaches both click handlers, and Remove
 * detaches them before it destroys the widgets.
 */
using UnityEngine;
using Navigation;

public class FakeGameView : BasicView
{
    public static string ID = "FakeGameView";
    
    public GameObject BtnAdd;
    public GameObject BtnEnd;
    public UILabel Label;

    /// <summary>
    /// Starts at 0 for each instance and is never reset, so END_GAME carries the number of add
    /// clicks made so far.
    /// </summary>
    private int score;

    public override void Initialize()
    {
        UIEventListener.Get(BtnAdd).onClick += onAdd;
        UIEventListener.Get(BtnEnd).onClick += onEnd;
    }


    public override void Remove()
    {
        UIEventListener.Get(BtnAdd).onClick -= onAdd;
        UIEventListener.Get(BtnEnd).onClick -= onEnd;
        
        Destroy(BtnAdd);
        Destroy(BtnEnd);
        Destroy(Label);
    }


    private void onAdd(GameObject go)
    {
        score++;
        Label.text = "Score: " + score.ToString();
    }


    private void onEnd(GameObject go)
    {
        dispatcher.Dispatch(GameEvent.END_GAME, score);
    }
}
