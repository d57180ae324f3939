/// <summary>
/// Ranking events: send best score, get or refresh top 20 lists, parse results.
/// </summary>
public enum RankingEvent
{
	SEND_BEST_SCORE = 0,
	GET_GLOBAL_TOP_20,
	REFRESH_GLOBAL_TOP_20,
	GET_FRIENDS_TOP_20,
	REFRESH_FRIENDS_TOP_20,
	PARSE_RANKING_RESULT
}
