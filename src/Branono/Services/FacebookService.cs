/*
 * Unity component that gives the game one Facebook interface and passes each call to an adapter
 * created in Awake, so no call may come before Awake. Its private callbacks take JSON replies as
 * strings and find the request data stored by FacebookWebAdapter through the reply's
 * facebookDataId. They then drop that entry, update the login state where needed and call the
 * caller's delegate. The login state properties read and write through to the adapter.
 */
using System;
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookService : MonoBehaviour, IFacebookAdapter
	{
		protected IFacebookAdapter facebook;
		
		public FacebookService()
		{			
		}
		
		void Awake()
		{
			facebook = new FacebookMobileAdapter();
		}

		public void Init (FacebookInitData data)
		{
			facebook.Init(data);
		}
		
		public void Login (FacebookLoginData data)
		{
			facebook.Login(data);
		}
		
		public void Logout(FacebookLogoutData data)
		{
			facebook.Logout(data);
		}
		
		public void Api(FacebookApiData data)
		{
			facebook.Api(data);
		}		
		
		public void Feed(FacebookFeedData data)
		{			
			
		}
		
		public void AppRequest(FacebookAppRequestData data)
		{
			facebook.AppRequest(data);
		}
		
		public void GetDeepLink(Facebook.FacebookDelegate callback)
		{
			facebook.GetDeepLink(callback);
		}
		
		#region Properties
		
		public string UserId { get { return facebook.UserId; } set { facebook.UserId = value; } }
		public string AccessToken { get { return facebook.AccessToken; } set { facebook.AccessToken = value; } }
		public bool IsLoggedIn { get { return facebook.IsLoggedIn; } set { facebook.IsLoggedIn = value; } }
		public bool IsInitialized { get { return facebook.IsInitialized; } set { facebook.IsInitialized = value; } }
		public string Name { get; set; }
		public object ComponentGameObject {	get; set; } 			

		#endregion
		
		#region InnerCallback
		
		private void InitCallback(string response)
		{			
			// The reply is expected to hold the facebookDataId sent with the request. Without it,
			// no data is found and no delegate runs.
			JSONObject jsonResponse = JSONObject.Parse(response);
			FacebookInitData data = (facebook as FacebookWebAdapter).GetFacebookData<FacebookInitData>(jsonResponse);
			
			// The adapter is marked initialized before the caller's delegate runs.
			facebook.IsInitialized = true;
			(facebook as FacebookWebAdapter).RemoveFacebookData(jsonResponse);
			
			if (data != null && data.OnInitComplete != null)
			{
				data.OnInitComplete();
			}
		}
		
		private void LoginCallback(string response)
		{					
			Debug.Log("FB Login Callback Response : " + response);
			JSONObject jsonResponse = JSONObject.Parse(response);			
			FacebookLoginData data = (facebook as FacebookWebAdapter).GetFacebookData<FacebookLoginData>(jsonResponse);
			(facebook as FacebookWebAdapter).RemoveFacebookData(jsonResponse);
			
			// Only "connected" and "not_authorized" change state. "connected" copies the token and
			// user id from authResponse, "not_authorized" clears them, and any other status keeps
			// the previous values.
			if (jsonResponse.ContainsKey("response"))
			{
				JSONObject fbResponse = jsonResponse.GetObject("response");
				String statut = fbResponse.GetString("status");
				JSONObject auth = fbResponse.GetObject("authResponse");
				if (statut == "connected")
				{
					Debug.Log("connected");
					IsLoggedIn = true;
					AccessToken = auth.GetString("accessToken");
					UserId = auth.GetString("userID");					
				}
				else if (statut == "not_authorized")
				{
					Debug.Log("not_authorized");
					IsLoggedIn = false;
					AccessToken = null;
					UserId = null;					
				}
			}
			
			if (data != null && data.Callback != null)
			{
				// The caller gets a JSON string holding is_logged_in, user_id and access_token
				// from the updated state, together with a null error.
				JSONObject myResponse = new JSONObject();
				myResponse["is_logged_in"] = IsLoggedIn;
				myResponse["user_id"] = UserId;
				myResponse["access_token"] = AccessToken;
				
				FBResult result = new FBResult(myResponse.ToString(), null);
				data.Callback(result);
			}
		}
		
		private void LogoutCallback(string response)
		{
			// State is cleared before the reply is parsed, so the logout takes effect even when no
			// request data is found.
			IsLoggedIn = false;
			AccessToken = null;
			UserId = null;
			
			JSONObject jsonResponse = JSONObject.Parse(response);			
			FacebookLogoutData data = (facebook as FacebookWebAdapter).GetFacebookData<FacebookLogoutData>(jsonResponse);
			(facebook as FacebookWebAdapter).RemoveFacebookData(jsonResponse);	
			
			if (data != null && data.Callback != null)
			{
				data.Callback();
			}			
		}
		
		private void ApiCallback(string response)
		{
			JSONObject jsonResponse = JSONObject.Parse(response);		
			FacebookApiData data = (facebook as FacebookWebAdapter).GetFacebookData<FacebookApiData>(jsonResponse);	
			(facebook as FacebookWebAdapter).RemoveFacebookData(jsonResponse);
			
			string result = null;
			string error = null;
			JSONObject obj = null;
			JSONArray arr = null;
			if (jsonResponse.ContainsKey("response"))
			{			
				// A "type" of "object" means the response is read as an object; any other type
				// reads it as an array.
				if (jsonResponse.GetString("type") == "object") 
				{
					obj = jsonResponse.GetObject("response");
				} 
				else 
				{
					arr = jsonResponse.GetArray("response");
				}
				
				if (obj != null)
				{
					// An object reply supplies its own error field, and an array reply always
					// reports an empty error. Without a response key, both result and error stay
					// null.
					error = obj.GetString("error");
					result = obj.ToString();
				}
				if (arr != null)
				{
					error = string.Empty;
					result = arr.ToString();
				}
			}						
			
			if (data != null && data.Callback != null)
			{
				data.Callback(new FBResult(result, error));
			}
		}		

		#endregion
	}
}
