using UnityEngine;
using Navigation;

// *** Code example ***

public class GameView : BasicView
{	
	public static string ID = "GameView";
	
	public override void Initialize()
	{
		if (Application.levelCount == 1)
		{
			Debug.LogError("Engine scene is not added in Build settings.");
			Debug.Log("===> A False engine is used...");
			
			dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, FakeGameView.ID);
		}
		else
		{
			// Hide the Navigation Content
			Main.NAV_CAM.gameObject.SetActive(false);
			
			//*** VERY IMPORTANT *** Engine scene must be added in the Unity3d project BEFORE the Navigation.unity scene
			Application.LoadLevelAdditive(1);
		}
	}


    public override void Remove()
    {

    }
    
    
    public void EndGame(int score)
    {
        Debug.Log("==> End Game <== Score: " + score);
        
        // Show the navigation content again
		Main.NAV_CAM.gameObject.SetActive(true);

        dispatcher.Dispatch(GameEvent.END_GAME, score);
    }
}
