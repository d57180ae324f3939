/*
 * Wraps a score as the event data object {"score": n}.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsGameplayDatasBuilder
	{
		public InsightsGameplayDatasBuilder ()
		{
		}
		
		public static JSONObject Build (int score)
		{
			return new JSONObject () {
			{"score", new JSONValue(score)}
			};
		}
	}
}
