/*
 * Keeps the player's profile. Best score, a synced flag and a rating flag persist in a per-user
 * storage file, while permissions, counters, the Facebook profile and friends stay in memory. The
 * constructor loads the default file, and setting Fbuid reloads from that user's file. Friends get
 * a score field that SetFriendScore updates, and GetBeatFriend and GetFriendToBeat compare those
 * scores with BestScore.
 */
using Boomlagoon.JSON;
using Branono;

public class User : IUser
{
	private IStorage storage;
	private UserVO vo;
	
	private string fbuid = string.Empty;
	
	private bool grantUserFriend;
	private bool grantPublicProfile;
	private bool grantPublishActions;
	private bool alreadyAskedPerms;
	
	private int bestScore;
	private bool existInParse;
	
	private int interParts;
	private int notationCount;
	private bool alreadyRate;
	
	private	JSONObject me;
	private JSONArray friends;
	private JSONObject lastBeatFriend;
	private int lastScore;
	
	public User() 
	{
		loadUser();
	}
	
	private void loadUser ()
	{
		// The file name is "User_" plus the application id plus the Fbuid, or "default" while
		// Fbuid is empty.
		string fileName = "User_"  + Config.Instance.ApplicationID + "_";
			   fileName += Fbuid != string.Empty ? Fbuid : "default"; 
		
		storage = StorageFactory.createPersistentData(fileName, true);
		
		vo = new UserVO();
		vo.FromJson(storage.JsonData);

		bestScore = vo.BestScore;
		existInParse = vo.ExistInParse;
		alreadyRate = vo.AlreadyRate;
		
		// Sends an insight event when the loaded best score is zero.
		if(BestScore == 0)
		{
			Branono.ServiceLocator.Instance.Insights.TrackEvent(20000);
		}
	}
	
	/// <summary>
	/// Writes the three persisted fields together, so any one of their setters saves all three.
	/// </summary>
	private void save()
	{
		vo.BestScore = BestScore;
		vo.ExistInParse = ExistInParse;
		vo.AlreadyRate = AlreadyRate;
		
		storage.Save(vo.ToJson());
	}
	
	/// <summary>
	/// Picks the friend with the highest score that is above zero and below BestScore; on equal
	/// scores the later friend wins. E.g. BestScore 50 and scores 10, 40, 60, 0 give the friend
	/// with 40. Friends must be set first, and the result, or null, is also stored in
	/// LastBeatFriend.
	/// </summary>
	public JSONObject GetBeatFriend()
    {
        JSONObject beatedFriend = null;
		JSONObject currentfriend;
		
        double maxFriendScore = 0;

		foreach(JSONValue val in friends)
		{
			currentfriend = val.Obj;
			
			if (currentfriend.ContainsKey("score"))
	        {
				if (currentfriend.GetNumber("score") < BestScore && maxFriendScore <= currentfriend.GetNumber("score") && currentfriend.GetNumber("score") > 0)
	            {
					beatedFriend = currentfriend;
	                maxFriendScore = currentfriend.GetNumber("score");
	            }
			}
        }
		
		LastBeatFriend = beatedFriend;
		
        return beatedFriend;
	}
	
	/// <summary>
	/// Picks the friend with the lowest score above BestScore, up to 1000000; on equal scores the
	/// later friend wins. E.g. BestScore 50 and scores 40, 70, 120 give the friend with 70. Returns
	/// null when there are no friends, no Fbuid or no higher score.
	/// </summary>
	public JSONObject GetFriendToBeat()
	{
		JSONObject friendToBeat = null;
		JSONObject currentfriend;
		
		double minFriendScore = 1000000;

		if (Friends != null && Fbuid != string.Empty)
		{
			foreach(JSONValue val in friends)
			{
				currentfriend = val.Obj;
			
				if (currentfriend.ContainsKey("score"))
				{
					double tempResult = currentfriend.GetNumber("score");
					
					if (tempResult <= minFriendScore && tempResult > BestScore)
					{
						minFriendScore = tempResult;
						friendToBeat = currentfriend;
					}
				}
			}
		}
		
		return friendToBeat;
	}
	
	public void SetFriendScore(string id, string score)
	{
		foreach(JSONValue val in friends)
		{
			if(val.Obj.GetString("id") == id)
			{
				// score must parse as a double, or double.Parse throws; every friend with a
				// matching id is updated.
				val.Obj.Add("score", double.Parse(score));
			}
		}
	}
	
	public string Fbuid 
	{
		get { return fbuid; }
		set
		{
			// The id is assigned before loadUser so the file name uses it; the reload replaces the
			// in-memory best score and flags with that file's values.
			fbuid = value;
			loadUser();
			
			// The first time a non-empty id arrives for a user not yet marked, the id is passed to
			// the notification service and ExistInParse is set, which saves.
			if(!ExistInParse && fbuid != string.Empty)
			{
				Branono.ServiceLocator.Instance.Notification.SetString("fbuid", fbuid);
				ExistInParse = true;
			}
		}
	}
	
	public bool GrantUserFriend 
	{
		get { return grantUserFriend; }
		set { grantUserFriend = value; }
	}
	
	public bool GrantPublicProfile 
	{
		get { return grantPublicProfile; }
		set { grantPublicProfile = value; }
	}
	
	public bool GrantPublishActions 
	{
		get { return grantPublishActions; }
		set { grantPublishActions = value; }
	}
	
	public bool AlreadyAskedPerms 
	{
		get { return alreadyAskedPerms; }
		set { alreadyAskedPerms = value; }
	}
	
	public int BestScore
	{
		get { return bestScore; }
		set 
		{ 
			bestScore = value;
			save();
		}
	}
	
	public bool ExistInParse
	{
		get { return existInParse; }
		set 
		{ 
			existInParse = value;
			save();
		}
	}
	
	public int InterParts
	{
		get { return interParts; }
		set { interParts = value; }
	}

	public int NotationCount
	{
		get { return notationCount; }
		set { notationCount = value; }
	}
	
	public bool AlreadyRate
	{
		get { return alreadyRate; }
		set 
		{
			alreadyRate = value; 
			save();
		}
	}

	public JSONObject Me 
	{
		get { return me; }
		set { me = value; }
	}
	
	public JSONArray Friends 
	{
		get { return friends; }
		set 
		{
			friends = value; 
			
			// Every friend starts with score 0, so GetBeatFriend skips them until SetFriendScore
			// gives a positive value.
			foreach(JSONValue val in friends)
			{
				val.Obj.Add("score", 0);
			}
		}
	}
	
	public JSONObject LastBeatFriend 
	{
		get { return lastBeatFriend; }
		set { lastBeatFriend = value; }
	}
	
	public int LastScore 
	{
		get { return lastScore; }
		set { lastScore = value; }
	}
}
