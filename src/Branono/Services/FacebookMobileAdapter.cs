/*
 * Passes each Facebook request straight to the static FB SDK, unpacking the data objects into its
 * arguments. The state properties read live from FB and have empty setters, so assignments to
 * them, including the one in Init, change nothing.
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookMobileAdapter : IFacebookAdapter
	{
		public FacebookMobileAdapter()
		{
			Debug.Log("Facebook created with FacebookMobileAdapter.");
		}
		
		public void Init (FacebookInitData data)
		{			
			FB.Init(data.OnInitComplete);			
			IsInitialized = true;
		}
		
		public void Login (FacebookLoginData data)
		{
			FB.Login(data.Scope, data.Callback);
		}
		
		/// <summary>
		/// data may be null. When a logout callback is present, it runs right after FB.Logout
		/// returns, within the same call.
		/// </summary>
		public void Logout(FacebookLogoutData data = null)
		{
			FB.Logout();
			if (data != null && data.Callback != null)
			{
				data.Callback();
			}
		}
		
		public void Api(FacebookApiData data)
		{
			// FormData is passed as is, null included.
			FB.API(data.Query, data.Method, data.Callback, data.FormData);		
		}
		
		public void Feed(FacebookFeedData data)
		{
			FB.Feed(data.To, data.LinkUrl, data.LinkName, data.LinkCaption, data.LinkDescription, data.Picture, data.MediaSource, data.ActionName, data.ActionLink, data.Reference, data.Properties, data.Callback);
		}
		
		public void AppRequest(FacebookAppRequestData data)
		{
			FB.AppRequest(data.Message, data.To, data.Filters, data.ExcludeIds, data.MaxRecipients, data.Data, data.Title, data.Callback);		
		}
		
		public void GetDeepLink(Facebook.FacebookDelegate callback)
		{
			FB.GetDeepLink(callback);
		}			
		
		#region Properties
		
		public string UserId { get { return FB.UserId; } set {} }
		public string AccessToken { get { return FB.AccessToken; } set {} }
		public bool IsLoggedIn { get { return FB.IsLoggedIn; } set {} }
		public bool IsInitialized { get { return FB.IsInitialized; } set {} }
		/// <summary>
		/// Name and ComponentGameObject are plain stored values, not tied to FB.
		/// </summary>
		public string Name { get; set; }
		public object ComponentGameObject {	get; set; } 			

		#endregion
	}
}
