/*
 * When logged in to Facebook, requests the friend list (id, first name, picture) through the
 * FBEvent.API command and stores its data array in user.Friends. FRIENDS_LIST_READY is dispatched
 * after every response, whether or not it had content.
 */
using UnityEngine;
using Facebook;
using strange.extensions.command.impl;
using Boomlagoon.JSON;
using Branono.Services;

public class FBGetFriendsCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }

	[Inject]
	public IFacebookAdapter facebook { get; set; }
	
	public FBGetFriendsCommand()
	{
	}
	
	public override void Execute()
	{
		if(!facebook.IsLoggedIn)
			return;
		
		FacebookApiData apiData = new FacebookApiData("me/friends?fields=id,first_name,picture", 
		                                              HttpMethod.GET, this.onGetFriendsCallback);
		dispatcher.Dispatch(FBEvent.API, apiData);
	}
	
	private void onGetFriendsCallback(FBResult result)
	{
		if((result.Text != string.Empty) && (result.Text != null))
		{
			JSONObject jsonObj = JSONObject.Parse(result.Text);
			user.Friends = jsonObj.GetArray ("data"); 
		}
		else
		{
			Debug.Log("Get Friend Error !!");
			Debug.Log(result.Error);
		}

		dispatcher.Dispatch(FBEvent.FRIENDS_LIST_READY);
	}
}
