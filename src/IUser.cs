/*
 * Player profile contract: a Facebook user id with granted-permission flags, the Me object and
 * Friends array as Boomlagoon JSON, last and best scores, rating counters, and helpers returning a
 * friend to beat or one already beaten as JSON objects. SetFriendScore takes both the uid and the
 * score as strings.
 */
using Boomlagoon.JSON;

public interface IUser
{
	string Fbuid { get; set; }
	
	// FB API ==================================================================
	bool GrantUserFriend { get; set; }
	bool GrantPublicProfile { get; set; }
	bool GrantPublishActions { get; set; }
	
	bool AlreadyAskedPerms { get; set; }
	// =========================================================================

	JSONObject Me { get; set; }

	JSONArray Friends { get; set; }


	// Scores ==================================================================
	int LastScore { get; set; }
	int BestScore { get; set; }
	// =========================================================================

	bool ExistInParse { get; set; }

	int InterParts { get; set; }

	// RATE ====================================================================
	int NotationCount { get; set; }
	
	bool AlreadyRate{ get; set; }
	// =========================================================================



	JSONObject GetBeatFriend();

	JSONObject GetFriendToBeat();

	void SetFriendScore(string uid, string score);


	JSONObject LastBeatFriend { get; set; }
}
