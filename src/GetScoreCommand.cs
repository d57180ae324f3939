/*
 * REFRESH_SCORE with the score of the last round.
 */
using strange.extensions.command.impl;

public class GetScoreCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(UserEvent.REFRESH_SCORE, user.LastScore);
	}
}
