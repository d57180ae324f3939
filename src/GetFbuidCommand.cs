/*
 * REFRESH_FBUID with the player's Facebook id (empty when logged out).
 */
using strange.extensions.command.impl;

public class GetFbuidCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(UserEvent.REFRESH_FBUID, user.Fbuid);
	}
}
