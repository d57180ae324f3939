/*
 * REFRESH_GLOBAL_TOP_20 with the best 20 players.
 */
public class GetGlobalTop20Command : GetTop20Command
{
	public override void Execute()
	{
		Get(Ranking.GlobalRanking, Ranking.NeedGlobalReloaded, RankingEvent.REFRESH_GLOBAL_TOP_20);
	}
}
