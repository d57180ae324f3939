/*
 * REFRESH_LAST_BEAT_FRIEND with the friend the last best score passed.
 */
using strange.extensions.command.impl;

public class GetLastBeatFriend : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(UserEvent.REFRESH_LAST_BEAT_FRIEND, user.LastBeatFriend);
	}
}
