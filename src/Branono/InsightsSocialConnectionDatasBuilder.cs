/*
 * Wraps the given network user ID in a JSON object with the single key "nid".
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsSocialConnectionDatasBuilder
	{
		public InsightsSocialConnectionDatasBuilder ()
		{
		}
		
		public static JSONObject Build (string userNetworkID)
		{
			return new JSONObject () {
				{"nid",new JSONValue(userNetworkID)}
			};
		}
	}
}
