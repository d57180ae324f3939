/*
 * Queues tracked events and posts them (form fields app, device, events) to Config's InsightsUrl
 * every InsightsSendingDelay seconds and on SendEvent. A failed post keeps its events for the next.
 */
using System.Collections;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	public class InsightsMobileTracker : MonoBehaviour, IInsightsTracker
	{
		protected JSONArray events = new JSONArray();
		protected string userID;

		public Coroutine WWWCoroutine { get; set; }

		public void Initialize(string userID = "")
		{
			this.userID = userID;
			if (WWWCoroutine == null)
			{
				WWWCoroutine = StartCoroutine(SendLoop());
			}
		}

		public void TrackEvent(int eventID, JSONObject data = null, int timestamp = -1)
		{
			events.Add(new JSONObject {
				{ "id", eventID },
				{ "ts", timestamp == -1 ? DateUtils.TimeStamp() : timestamp },
				{ "uid", userID },
				{ "data", data ?? new JSONObject() }
			});
		}

		public virtual void SendEvent()
		{
			if (events.Length > 0)
			{
				StartCoroutine(Post(events));
				events = new JSONArray();
			}
		}

		private IEnumerator SendLoop()
		{
			while (true)
			{
				// at least a second apart, should the config give no delay
				yield return new WaitForSeconds(Mathf.Max(1, Config.Instance.InsightsSendingDelay));
				SendEvent();
			}
		}

		private IEnumerator Post(JSONArray sent)
		{
			WWWForm form = new WWWForm();
			form.AddField("app", Config.Instance.ApplicationID ?? string.Empty);
			form.AddField("device", ServiceLocator.Instance.DeviceInfos.DeviceID ?? string.Empty);
			form.AddField("events", sent.ToString());
			WWW www = new WWW(Config.Instance.InsightsUrl, form);
			yield return www;

			if (!string.IsNullOrEmpty(www.error))
			{
				foreach (JSONValue e in events)
				{
					sent.Add(e);
				}
				events = sent;
			}
		}
	}
}
