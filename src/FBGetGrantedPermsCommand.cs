/*
 * Requests the user's Facebook permissions through the FBEvent.API command and sets the matching
 * grant flags on the user.
 */
using UnityEngine;
using Facebook;
using strange.extensions.command.impl;
using Boomlagoon.JSON;
using Branono.Services;

public class FBGetGrantedPermsCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }

	public FBGetGrantedPermsCommand()
	{
	}

	public override void Execute()
	{
		dispatcher.Dispatch(FBEvent.API, new FacebookApiData("me/permissions", 
		                                         HttpMethod.GET, this.onPermissionsCallback));

	}

	private void onPermissionsCallback(FBResult result) {
		if((result.Text != string.Empty) && (result.Text != null))
		{
			JSONObject response = JSONObject.Parse(result.Text);
			// A missing data array is treated as empty. Only granted entries set a flag, and no
			// flag is cleared here, so a declined permission keeps any earlier true value.
			foreach(JSONValue permission in response.GetArray ("data") ?? new JSONArray()){
				if((permission.Obj.GetString("status")) == "granted"){
					switch (permission.Obj.GetString ("permission")){
						case "public_profile":	user.GrantPublicProfile = true;
						break;
						case "publish_actions": user.GrantPublishActions = true;
						break;
						case "user_friends": user.GrantUserFriend = true;
						break;
					}
				}
			}
		}
	}
}
