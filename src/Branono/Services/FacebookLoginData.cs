/*
 * Carries the permission scope string and the callback for a login. The mobile adapter passes both
 * to FB.Login, and the web adapter sends the scope to the page.
 */
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookLoginData : IFacebookData
	{
		protected string scope;
		protected Facebook.FacebookDelegate callback;
		
		public FacebookLoginData()
		{
		}
		
		public FacebookLoginData(string scope, Facebook.FacebookDelegate callback)
		{
			Scope = scope;
			Callback = callback;
		}
		
		public string Scope 
		{ 
			get
			{
				return scope;
			}
			set
			{
				scope = value;
			}
		}
		
		public Facebook.FacebookDelegate Callback
		{
			get
			{
				return callback;
			}
			set
			{
				callback = value;
			}
		}
	}
}
