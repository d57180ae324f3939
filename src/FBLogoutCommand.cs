/*
 * Logs out of Facebook and immediately resets the user's Facebook id, permission flags and last
 * beaten friend, without waiting for the logout callback, which does nothing.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Facebook;
using Branono.Services;

public class FBLogoutCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }

	[Inject]
	public IFacebookAdapter facebook { get; set; }

	public FBLogoutCommand()
	{
	}
	
	public override void Execute()
	{
		this.facebook.Logout(new FacebookLogoutData(this.logoutCallback));
		
		// update user
		user.Fbuid = string.Empty;
		user.GrantPublicProfile = false;
		user.GrantPublishActions = false;
		user.GrantUserFriend = false;
		user.LastBeatFriend = null;
	}

	private void logoutCallback()
	{
		
	}
}
