/*
 * REFRESH_FRIENDS_TOP_20 with the best 20 of the player and his friends.
 */
public class GetFriendsTop20Command : GetTop20Command
{
	public override void Execute()
	{
		Get(Ranking.FriendsRanking, Ranking.NeedFriendsReloaded, RankingEvent.REFRESH_FRIENDS_TOP_20);
	}
}
