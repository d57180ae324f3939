/*
 * Holds the delegate run after logout; it can be set only at construction.
 */
namespace Branono.Services
{
	public class FacebookLogoutData : IFacebookData
	{
		public FacebookLogoutData(LogoutDelegate callback)
		{
			Callback = callback;
		}	
		
		public LogoutDelegate Callback { get; private set; } 
	}
}
