/*
 * Holds the persisted part of the user record and converts it to and from a JSON object with the
 * keys bestScore, existInParse and alreadyRate.
 */
using System;
using Boomlagoon.JSON;
using Branono;

[Serializable]
public class UserVO : IJSONSerializable
{
	public int BestScore;
	public bool ExistInParse;
	public bool AlreadyRate;
	
	public UserVO ()
	{
	}
	
	public JSONObject ToJson() 
	{
		return new JSONObject{
			{"bestScore", BestScore},
			{"existInParse", ExistInParse},
			{"alreadyRate", AlreadyRate}
		};
	}
	
	public void FromJson(JSONObject json) 
	{
		// Missing keys fall back to 0 or false, so an empty object gives a fresh record.
		// Convert.ToInt32 rounds a fractional score to the nearest integer with halves going to
		// even, so 2.5 becomes 2.
		BestScore   	= json.ContainsKey("bestScore") ? Convert.ToInt32(json.GetNumber("bestScore")) : 0;
		ExistInParse 	= json.ContainsKey("existInParse") ? json.GetBoolean("existInParse") : false;
		AlreadyRate 	= json.ContainsKey("alreadyRate") ? json.GetBoolean("alreadyRate") : false;
	}
}
