/*
 * Global and friends rankings keyed by string, each paired with a settable reload flag.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IRanking
{
	Dictionary<string, RankingVO> GlobalRanking { get; set; }
	Dictionary<string, RankingVO> FriendsRanking { get; set; }
	
	bool NeedGlobalReloaded { get; set; }
	bool NeedFriendsReloaded { get; set; }
}
