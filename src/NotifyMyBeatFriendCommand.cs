/*
 * Pushes to the friend the last best score passed that the player has just beaten him.
 */
using Boomlagoon.JSON;
using strange.extensions.command.impl;
using Branono;

public class NotifyMyBeatFriendCommand : Command
{
	[Inject]
	public IUser user { get; set; }

	[Inject]
	public INotificationService notification { get; set; }

	public override void Execute()
	{
		JSONObject friend = user.LastBeatFriend;
		if (friend == null || user.Me == null)
			return;

		string message = ServiceLocator.Instance.Localization.Get("%firstname% has just beaten your score in %game_name%!")
			.Replace("%firstname%", user.Me.GetString("first_name")).Replace("%game_name%", NavigationConfig.Instance.GameName);

		notification.SendNotificationWhereStringParamEqualsTo("fbuid", friend.GetString("id"), message, "beat_friend");
	}
}
