/*
 * REFRESH_BEST_SCORE with the player's best score.
 */
using strange.extensions.command.impl;

public class GetBestScoreCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(UserEvent.REFRESH_BEST_SCORE, user.BestScore);
	}
}
