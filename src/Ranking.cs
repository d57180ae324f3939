/*
 * Caches the global and friends rankings keyed by string, each with its own reload flag. Assigning
 * either dictionary clears its flag, and setting a flag back to true is left to callers. Both
 * dictionaries are null until assigned.
 */
using System.Collections.Generic;

public class Ranking : IRanking
{
	private Dictionary<string, RankingVO> globalRanking;
	private Dictionary<string, RankingVO> friendsRanking;
	
	/// <summary>
	/// Both flags start false.
	/// </summary>
	private bool needGlobalReloaded;
	private bool needFriendsReloaded;
	
	public Ranking() 
	{
	}
	
	public Dictionary<string, RankingVO> GlobalRanking 
	{
		get { return globalRanking; }
		set 
		{	
			globalRanking = value; 
			NeedGlobalReloaded = false;
		}
	}
	
	public Dictionary<string, RankingVO> FriendsRanking 
	{
		get { return friendsRanking; }
		set 
		{
			friendsRanking = value; 
			NeedFriendsReloaded = false;
		}
	}
	
	public bool NeedGlobalReloaded
	{
		get { return needGlobalReloaded; }
		set{ needGlobalReloaded = value; }
	}
	
	public bool NeedFriendsReloaded
	{
		get { return needFriendsReloaded; }
		set { needFriendsReloaded = value; }
	}
}
