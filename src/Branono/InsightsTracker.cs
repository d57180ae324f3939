/*
 * The insights component the game talks to: Initialize adds the tracker of the given type (an
 * IInsightsTracker component) to its object, and events go on to it.
 */
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	public class InsightsTracker : MonoBehaviour
	{
		private IInsightsTracker tracker;

		public void Initialize(System.Type type, string userID)
		{
			tracker = gameObject.AddComponent(type) as IInsightsTracker;
			tracker.Initialize(userID);
		}

		public void TrackEvent(int id, JSONObject data = null, int timestamp = -1)
		{
			tracker.TrackEvent(id, data, timestamp);
		}

		public void SendEvent()
		{
			tracker.SendEvent();
		}
	}
}
