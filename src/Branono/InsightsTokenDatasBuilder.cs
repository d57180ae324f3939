/*
 * Wraps a notification token string in a JSON object under the single key "token".
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsTokenDatasBuilder
	{
		public InsightsTokenDatasBuilder ()
		{
		}
		
		public static JSONObject Build (string notificationToken)
		{
			return new JSONObject () {
			{"token", new JSONValue(notificationToken)}
		};
		}
	}
}
