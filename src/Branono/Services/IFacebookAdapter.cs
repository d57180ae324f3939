/*
 * Wraps Facebook calls behind data objects: init, login, logout, API, feed and app requests each
 * take their own data type, and GetDeepLink takes a FacebookDelegate callback. User id, access
 * token, login and init flags, a name and an untyped ComponentGameObject are settable.
 */
using Facebook;
namespace Branono.Services
{

	/// <summary>
	/// A parameterless void callback type declared beside the adapter.
	/// </summary>
	public delegate void LogoutDelegate();

	public interface IFacebookAdapter
	{

		// PUBLIC METHODS ==========================================================
		void Init(FacebookInitData data);

		void Login(FacebookLoginData data);

		void Logout(FacebookLogoutData data);
										
		void Api(FacebookApiData data);

		void Feed(FacebookFeedData data); 

		void AppRequest(FacebookAppRequestData data);

		void GetDeepLink(FacebookDelegate callback);

		// =========================================================================
		
		// PUBLIC PROPERTIES =======================================================
		string UserId { get; set; }

		string AccessToken { get; set; }

		bool IsLoggedIn { get; set; }

		bool IsInitialized { get; set; }

		string Name { get; set; }
		
		object ComponentGameObject { get; set; }
		// =========================================================================
	}
}
