/*
 * Runs Facebook calls in a browser page through Application.ExternalCall to JavaScript functions,
 * passing the name of the GameObject and the method that should receive the reply. Each request's
 * data object is kept under a fresh string id sent along with the call. FacebookService callbacks
 * pass the reply's facebookDataId to GetFacebookData and RemoveFacebookData to pair the reply with
 * its request. ComponentGameObject must hold a GameObject before any call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookWebAdapter : IFacebookAdapter
	{
		/// <summary>
		/// Holds pending request data keyed by id; an entry lives until its reply removes it.
		/// </summary>
		private Dictionary<String, IFacebookData> facebookDatas = new Dictionary<string, IFacebookData>();
		private int currentFacebookDataId = 0;
				
		public FacebookWebAdapter()
		{
			Debug.Log("Facebook created with FacebookWebAdapter.");
			IsInitialized = false;
		}
		
		private string AddFacebookData(IFacebookData data)
		{
			// Ids count up from 0 as strings: "0", "1" and so on. A null data still uses up an id
			// but stores nothing, so its reply finds no data.
			string newFacebookDataId = (currentFacebookDataId++).ToString();
			if (data != null)
			{
				facebookDatas.Add(newFacebookDataId, data);
			}			
			return newFacebookDataId;
		}
		
		public void Init (FacebookInitData data)
		{
			Application.ExternalCall ("facebook.init",
				FBSettings.AppId,
				(ComponentGameObject as GameObject).name,
				"InitCallback",
				AddFacebookData(data)				
			);			
		}
		
		public void Login (FacebookLoginData data)
		{		
			Application.ExternalCall ("facebook.login",
				data.Scope,
				(ComponentGameObject as GameObject).name,
				"LoginCallback",
				AddFacebookData(data)
			);
		}
		
		public void Logout(FacebookLogoutData data)
		{
			Application.ExternalCall ("facebook.logout",					
				(ComponentGameObject as GameObject).name,
				"LogoutCallback",
				AddFacebookData(data)
			);
		}
		
		public void Api(FacebookApiData data)
		{
			Application.ExternalCall ("facebook.api",
				data.Query,
				data.Method == Facebook.HttpMethod.GET ? "GET" : "POST",
				data.FormDataJson.ToString(),
				(ComponentGameObject as GameObject).name,
				"ApiCallback",				
				AddFacebookData(data)
			);						
		}		
		
		public void Feed(FacebookFeedData data)
		{
		}
		
		public void AppRequest(FacebookAppRequestData data)
		{
			JSONObject appRequestData = new JSONObject();
			appRequestData["method"] = "apprequests";
			appRequestData["message"] = data.Message;
			appRequestData["title"] = data.Title;		
			if (data.To != null && data.To.Length > 0)
			{
				// Recipients are joined with commas, so {"1","2"} gives "1,2".
				appRequestData["to"] = string.Join(",", data.To);
			}
			if (data.ActionType != null && data.ObjectId != null)
			{
				// AskFor and Send map to "askfor" and "send". Other action types add no
				// action_type, though object_id is still set.
				if (data.ActionType == Facebook.OGActionType.AskFor) 
				{
					appRequestData["action_type"] = "askfor";
				}
				else if (data.ActionType == Facebook.OGActionType.Send) 
				{
					appRequestData["action_type"] = "send";
				}
				appRequestData["object_id"] = data.ObjectId;
			}
			Application.ExternalCall ("facebook.ui",
				appRequestData.ToString(),
				(ComponentGameObject as GameObject).name,
				"AppRequestCallback",				
				AddFacebookData(data)
			);
		}
		
		public void GetDeepLink(Facebook.FacebookDelegate callback)
		{
		}
		
		#region Properties
		
		public string UserId { get; set; }
		public string AccessToken { get; set; }		
		public bool IsLoggedIn { get; set; }
		public bool IsInitialized { get; set; }
		public string Name { get; set; }
		public object ComponentGameObject { get; set; } 			
		
		#endregion
		
		#region Public

		public T GetFacebookData<T>(JSONObject jsonResponse) where T : class, IFacebookData
		{
			IFacebookData data = null;
			if (jsonResponse != null && jsonResponse.ContainsKey("facebookDataId"))
			{
				string facebookDataIdValue = jsonResponse["facebookDataId"].Str;
				facebookDatas.TryGetValue(facebookDataIdValue, out data);
			}
			// Returns null when the reply has no id, the id is not stored, or the stored data is
			// not a T.
			return data as T;
		}
		
		public void RemoveFacebookData(JSONObject jsonResponse)
		{
			if (jsonResponse != null && jsonResponse.ContainsKey("facebookDataId"))
			{
				string facebookDataIdValue = jsonResponse["facebookDataId"].Str;
				facebookDatas.Remove(facebookDataIdValue);
			}
		}
		#endregion
	}
}
