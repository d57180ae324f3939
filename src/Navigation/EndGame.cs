/*
 * Passes the final score to the scene's GameView.
 */
using UnityEngine;

namespace Navigation
{
	public class EndGame
	{
		public static void Call(int score)
		{
			GameView gameView = Object.FindObjectOfType(typeof(GameView)) as GameView;
			gameView.EndGame(score);
		}
	}
}
