/*
 * Cloud error codes whose values equal HTTP statuses 400, 401, 403, 405 and 429.
 */
namespace Branono.Services
{
	public enum CloudErrorCodes
	{
		MISSING_URL_PARAMETER = 400,
		NEED_REAUTH = 401,
		INVALID_CREDENTIALS = 403,
		UNAVAILABLE_SERVICE_METHOD = 405,
		TOO_MANY_REQUESTS = 429
	}
}
