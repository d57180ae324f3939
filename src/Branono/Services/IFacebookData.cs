/*
 * Marks the data objects the Facebook adapters take (init, login, API, feed, app request...).
 */
namespace Branono.Services
{
	public interface IFacebookData
	{
	}
}
