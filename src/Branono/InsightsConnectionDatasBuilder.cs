/*
 * Packs an insights event's connection details into a JSON object with one string field per
 * argument, keyed as app_version, os, os_version and so on.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsConnectionDatasBuilder
	{
		public InsightsConnectionDatasBuilder ()
		{
		}
		
		/// <summary>
		/// No argument is checked. Each one goes in as given.
		/// </summary>
		public static JSONObject Build (string appVersion, string source, string os, string osVersion, string device, string resolution, string locale, string connection)
		{
			return new JSONObject () {
			{"app_version", new JSONValue(appVersion)},
			{"source", new JSONValue(source)},
			{"os", new JSONValue(os)},
			{"os_version", new JSONValue(osVersion)},
			{"device", new JSONValue(device)},
			{"resolution", new JSONValue(resolution)},
			{"locale", new JSONValue(locale)},
			{"connection", new JSONValue(connection)}
			};
		}
	}
}
