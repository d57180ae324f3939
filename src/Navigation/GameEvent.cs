/*
 * Game events in the Navigation namespace: START_GAME, then END_GAME.
 */
namespace Navigation
{
	public enum GameEvent
    {
	    START_GAME,
	    END_GAME
    }
}
