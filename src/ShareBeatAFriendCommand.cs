/*
 * Shares, explicitly, that the last best score passed a friend's, naming that friend.
 */
public class ShareBeatAFriendCommand : ShareCommand
{
	public override void Execute()
	{
		if (user.LastBeatFriend != null)
			Share("Friend beaten", "I have just beaten %firstname_friend% in %game_name%", user.BestScore,
			      NavigationConfig.Instance.BeatFriendOpenGraphURL, "beat", "friend", true, user.LastBeatFriend);
	}
}
