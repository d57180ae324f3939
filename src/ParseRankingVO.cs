/*
 * Pairs a raw JSON ranking array with its ranking type, so both travel as one value.
 */
using Boomlagoon.JSON;

public class ParseRankingVO
{
	public JSONArray Ranking;
    public RankingEvent RankingType;

    public ParseRankingVO(JSONArray ranking, RankingEvent rankingType)
	{
		Ranking = ranking;
        this.RankingType = rankingType;
    } 
}
