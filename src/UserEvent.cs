/// <summary>
/// User profile events, mostly GET and REFRESH pairs, plus share, beat-friend notification and
/// friend-to-beat keys.
/// </summary>
public enum UserEvent
{
	GET_USER_PROFILE = 0,
	REFRESH_USER_PROFILE,
	GET_SCORE,
	REFRESH_SCORE,
	GET_BEST_SCORE,
	REFRESH_BEST_SCORE,
	GET_FBUID,
	REFRESH_FBUID,
	SHARE_MY_BEST_SCORE,
	SHARE_MY_SCORE,
	SHARE_BEAT_A_FRIEND,
	GET_LAST_BEAT_FRIEND,
	REFRESH_LAST_BEAT_FRIEND,
	NOTIFY_MY_BEAT_FRIEND,
	GET_FRIEND_TO_BEAT,
	FRIEND_TO_BEAT
}
