/*
 * The web player's tracker: the same queue, handed to the page's script through
 * Application.ExternalCall instead of posted.
 */
using UnityEngine;

namespace Branono
{
	public class InsightsWebTracker : InsightsMobileTracker
	{
		public override void SendEvent()
		{
			if (events.Length > 0)
			{
				Application.ExternalCall("insights.send", Config.Instance.ApplicationID, events.ToString());
				events = new Boomlagoon.JSON.JSONArray();
			}
		}
	}
}
