/*
 * REFRESH_USER_PROFILE with the player's Facebook profile, its "score" set to his best score.
 */
using strange.extensions.command.impl;

public class GetUserProfileCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		if (user.Me == null)
			return;

		user.Me.Add("score", user.BestScore);
		dispatcher.Dispatch(UserEvent.REFRESH_USER_PROFILE, user.Me);
	}
}
