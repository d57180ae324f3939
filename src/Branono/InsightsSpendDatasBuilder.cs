/*
 * Wraps a numeric amount in a JSON object under the single key "amount".
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsSpendDatasBuilder
	{
		public InsightsSpendDatasBuilder ()
		{
		}
		
		public static JSONObject Build (double amount)
		{
			return new JSONObject () {
			{"amount",new JSONValue(amount)}
		};
		}
	}
}
