/*
 * Wraps the utm value in a JSON object under the single key "source".
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsSourceDatasBuilder
	{
		public InsightsSourceDatasBuilder ()
		{
		}
		
		public static JSONObject Build(string utm)
		{
			return new JSONObject () {
				{"source",new JSONValue(utm)}
			};
		}
	}
}
