/*
 * Sends a Facebook app request to at most 50 people by chaining asynchronous calls. It checks the
 * permission list and logs in for user_friends if that is not granted. It then fetches
 * /me/friends, then /me/invitable_friends, and finally fills in the recipients and sends the
 * request. Each step starts from the previous callback, and a failed or empty friends response
 * still moves on to the next step.
 */
using System.Collections.Generic;

using UnityEngine;

using Boomlagoon.JSON;

using Facebook;

using strange.extensions.command.impl;

using Branono.Services;
using Branono.Utils;

public class FBAppRequestCommand : EventCommand 
{
	[Inject]
	public IFacebookAdapter facebook { get; set; }
	
	private FacebookAppRequestData appRequestData;
	/// <summary>
	/// Collects ids across both friend lookups and is shared by the two callbacks, capped at 50 in
	/// total.
	/// </summary>
	private List<string> userIds = new List<string>();
	
	public FBAppRequestCommand()
	{
	}
	
	public override void Execute()
	{
		this.appRequestData = this.evt.data as FacebookAppRequestData;
		this.RequestPermissions();
	}
	
	private void RequestPermissions()
	{
		FacebookApiData apiData = new FacebookApiData("/me/permissions", Facebook.HttpMethod.GET,
		                              this.OnRequestPermissionsDone );
		this.facebook.Api(apiData);
	}

	private void OnRequestPermissionsDone(FBResult result)
	{
		Debug.Log(result.Text);

		if (FacebookUtils.CheckForGrantedPermission(result, "user_friends")){
			this.RequestFriends();
			return;
		}

		// The login callback goes on to RequestFriends whatever the login result was.
		dispatcher.Dispatch(FBEvent.LOGIN, new FacebookLoginData("user_friends", (loginResult) => {
			this.RequestFriends();
		}));
	}
	
	private void RequestFriends()
	{
		FacebookApiData apiData = new FacebookApiData("/me/friends", Facebook.HttpMethod.GET,
		                                              this.OnFriendsRequestDone );
		this.facebook.Api(apiData);
	}
	
	private void OnFriendsRequestDone(FBResult result)
	{
		if (string.IsNullOrEmpty(result.Error) && !string.IsNullOrEmpty(result.Text))
		{
			JSONObject jsonObject = JSONObject.Parse(result.Text);

			if (jsonObject != null)
			{
				JSONArray jsonArray = jsonObject.GetArray ("data");

				if (jsonArray != null)
				{
					foreach (JSONValue val in jsonArray)
					{
						JSONObject user = val.Obj;
						string idString = user.GetString("id");

						if (idString != null)
							this.userIds.Add(idString);

						// The cap is checked after adding, so this first list fills at most 50
						// entries.
						if (this.userIds.Count >= 50)
							break;
					}
				}
			}
		}

		this.RequestInvitableFriends ();
	}

	private void RequestInvitableFriends()
	{
		FacebookApiData apiData = new FacebookApiData("/me/invitable_friends", Facebook.HttpMethod.GET,
		                                              this.OnInvitableFriendsRequestDone );
		this.facebook.Api(apiData);
	}

	private void OnInvitableFriendsRequestDone(FBResult result)
	{
		if (string.IsNullOrEmpty(result.Error) && !string.IsNullOrEmpty(result.Text))
		{
			JSONObject jsonObject = JSONObject.Parse(result.Text);
			
			if (jsonObject != null)
			{
				JSONArray jsonArray = jsonObject.GetArray ("data");
				
				if (jsonArray != null)
				{
					foreach (JSONValue val in jsonArray)
					{
						// The cap is checked before adding, so ids already gathered from
						// /me/friends count toward the same 50.
						if (this.userIds.Count >= 50)
							break;

						JSONObject user = val.Obj;
						string idString = user.GetString("id");
						
						if (idString != null)
							this.userIds.Add(idString);
					}
				}
			}
		}

		// Runs even when both lookups failed, in which case the request goes out with an empty
		// recipient array.
		this.appRequestData.To = this.userIds.ToArray();
		this.facebook.AppRequest(this.appRequestData);
	}
}
