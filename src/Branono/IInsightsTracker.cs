using UnityEngine;
/*
 * Event tracker: Initialize takes an optional user id, TrackEvent records an integer event id with
 * optional JSON data and a timestamp defaulting to -1, and SendEvent sends.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public interface IInsightsTracker
	{
		// METHODS =================================================================
		void Initialize(string userID = "");

		void TrackEvent(int eventID, JSONObject data = null, int timestamp = -1);

		void SendEvent();
		// =========================================================================

		// RETURN PARAMETERS =======================================================
		Coroutine WWWCoroutine { get; set; }
		// =========================================================================
	}
}
