/*
 * FRIEND_TO_BEAT with the friend to beat next, null when there is none.
 */
using strange.extensions.command.impl;

public class GetFriendToBeatCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(UserEvent.FRIEND_TO_BEAT, user.GetFriendToBeat());
	}
}
