/*
 * Insights events the game tracks by name; the numbers it tracks directly are not among them.
 */
namespace Branono
{
	public enum InsightsEvent
	{
		USER_IDENTIFICATION = 10000,
		JAILBROKEN = 10001,
		FACEBOOK_ALREADY_LOGGED_IN = 40013,
		BEST_SCORE_SHARING_CLICK = 50010,
		FRIEND_BEATEN_SHARING_CLICK = 50011,
		SPLASH_VIEW = 60000,
		SETTINGS_VIEW = 60001,
		LEVEL_END_NOTATION_VIEW = 60002
	}
}
