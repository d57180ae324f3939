/*
 * Starts a Facebook login, using the event's FacebookLoginData or, when the event has none,
 * public_profile and user_friends with this command's own callback. Login is attempted only once
 * the adapter is initialized. On success the callback stores the Facebook user id and dispatches
 * events that load permissions, profile, friends and login state and refresh the best score. On
 * failure it dispatches LOGGIN_ERROR.
 */
using Branono;
using UnityEngine;
using strange.extensions.command.impl;
using Boomlagoon.JSON;
using Branono.Services;

public class FBLoginCommand : EventCommand
{
	[Inject]
	public IFacebookAdapter facebook { get; set; }

	[Inject]
	public IUser user { get; set; }
	
	public FBLoginCommand()
	{
	}
	
	public override void Execute()
	{
		ServiceLocator.Instance.Insights.TrackEvent(40010);
		
		FacebookLoginData loginData = null;
		// Callers that pass their own data keep their own callback, so the follow-up loading in
		// onLoginCallback runs only for the default login.
		if (this.evt.data == null)
		{
			loginData = new FacebookLoginData("public_profile,user_friends", this.onLoginCallback);
		}
		else 
		{
			loginData = (FacebookLoginData) this.evt.data;
		}

		if (facebook.IsInitialized)
		{
			facebook.Login(loginData);
		}
	}
	
	private void onLoginCallback(FBResult result)
	{
		if((result.Text != string.Empty) && (result.Text != null))
		{
			JSONObject jsonObj = JSONObject.Parse(result.Text);
			// Success requires both a true is_logged_in flag and a user_id entry in the parsed
			// result.
			if (jsonObj.GetBoolean("is_logged_in") && jsonObj.ContainsKey("user_id"))
			{
				ServiceLocator.Instance.Insights.TrackEvent(40012);
				
				//facebook ID
				user.Fbuid = jsonObj.GetString("user_id");
				
				dispatcher.Dispatch(FBEvent.GET_GRANTED_PERMS);
				dispatcher.Dispatch(FBEvent.GET_ME);
				dispatcher.Dispatch(FBEvent.GET_FRIENDS);
				dispatcher.Dispatch(FBEvent.IS_LOGGED_IN);
				dispatcher.Dispatch(UserEvent.REFRESH_BEST_SCORE, user.BestScore);
			}
			else
			{
				ServiceLocator.Instance.Insights.TrackEvent(40011);
				dispatcher.Dispatch(FBEvent.LOGGIN_ERROR);
			}
		}
		else
		{
			ServiceLocator.Instance.Insights.TrackEvent(40011);
			Debug.Log(result.Error);
			dispatcher.Dispatch(FBEvent.LOGGIN_ERROR);
		}
	}

}
