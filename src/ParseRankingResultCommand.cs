/*
 * PARSE_RANKING_RESULT (data: ParseRankingVO whose RankingType is the REFRESH_ event to answer):
 * orders the AppCenter's ranking records best score first, keeps 20 as uid -> RankingVO (for the
 * friends ranking only the player and his friends, whose scores go to the user, then the friend to
 * beat is asked again for StartView), stores them in IRanking and dispatches them.
 */
using System.Linq;
using System.Collections.Generic;
using Boomlagoon.JSON;
using strange.extensions.command.impl;

public class ParseRankingResultCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	[Inject]
	public IRanking Ranking { get; set; }

	public override void Execute()
	{
		ParseRankingVO vo = (ParseRankingVO)evt.data;
		bool friends = vo.RankingType == RankingEvent.REFRESH_FRIENDS_TOP_20;

		List<string> friendIds = new List<string>();
		if (friends && user.Friends != null)
			foreach (JSONValue val in user.Friends)
				friendIds.Add(val.Obj.GetString("id"));

		List<JSONObject> records = new List<JSONObject>();
		foreach (JSONValue val in vo.Ranking)
		{
			string uid = val.Obj.GetString("uid");
			if (friendIds.Contains(uid))
				user.SetFriendScore(uid, val.Obj.GetString("score"));
			if (!friends || friendIds.Contains(uid) || uid == user.Fbuid)
				records.Add(val.Obj);
		}

		Dictionary<string, RankingVO> ranking = new Dictionary<string, RankingVO>();
		foreach (JSONObject record in records.OrderByDescending(r => double.Parse(r.GetString("score"))).Take(20))
			ranking[record.GetString("uid")] = new RankingVO(record.GetString("picture"), record.GetString("name"), record.GetString("score"));

		if (friends)
		{
			Ranking.FriendsRanking = ranking;
			dispatcher.Dispatch(UserEvent.GET_FRIEND_TO_BEAT);
		}
		else
			Ranking.GlobalRanking = ranking;

		dispatcher.Dispatch(vo.RankingType, ranking);
	}
}
