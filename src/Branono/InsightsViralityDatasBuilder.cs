/*
 * Wraps a number in a JSON object under the single key "nb".
 */
using Boomlagoon.JSON;


namespace Branono
{
	public class InsightsViralityDatasBuilder
	{
		public InsightsViralityDatasBuilder ()
		{
		}
		
		public static JSONObject Build (double number)
		{
			return	new JSONObject () {
			{"nb",new JSONValue(number)}
		};
		}
	}
}
