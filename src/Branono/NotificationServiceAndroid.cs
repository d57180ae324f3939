/*
 * Notifications on Android: every call goes on to the studio's Java bindings.
 */
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// Each method passes its arguments unchanged to the Java method of the same name in lower
	/// camel case. No state is kept on this side.
	/// </summary>
	public class NotificationServiceAndroid : MonoBehaviour, INotificationService
	{
		private AndroidJavaObject _unityBindings;

		public NotificationServiceAndroid()
		{
			// Made in the constructor, so the Java object exists as soon as the component is
			// instantiated, before Awake.
			_unityBindings = new AndroidJavaObject("com.branono.services.notification.UnityBindings");
		}

		public void SetString(string paramName, string paramValue)
		{
			_unityBindings.Call("setString", paramName, paramValue);
		}

		public void SetInteger(string paramName, int paramValue)
		{
			_unityBindings.Call("setInteger", paramName, paramValue);
		}

		public void SetDate(string paramName, double paramTimestamp)
		{
			// The timestamp crosses to Java as a double, unchanged.
			_unityBindings.Call("setDate", paramName, paramTimestamp);
		}

		public void SubscribeChannel(string paramName)
		{
			_unityBindings.Call("subscribeChannel", paramName);
		}

		public void SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string paramMessage, string paramUtm)
		{
			// The parameter name and value pick who receives the message. The message and the utm
			// go along as they are.
			_unityBindings.Call("sendNotificationWhereStringParamEqualsTo", paramName, paramValue, paramMessage, paramUtm);
		}

		public void Save()
		{
			_unityBindings.Call("save");
		}

		public void ScheduleLocalNotification(int paramNotificationId, string paramTitle, string paramMessage, string paramUtm, double paramTimestamp, int paramRecurrence)
		{
			// The id given here is the one CancelLocalNotification takes later.
			_unityBindings.Call("scheduleLocalNotification", paramNotificationId, paramTitle, paramMessage, paramUtm, paramTimestamp, paramRecurrence);
		}

		public void ScheduleBadgeNumberUpdate(int paramNotificationId, int paramValue, double paramTimestamp, int paramRecurrence)
		{
			_unityBindings.Call("scheduleBadgeNumberUpdate", paramNotificationId, paramValue, paramTimestamp, paramRecurrence);
		}

		public void CancelLocalNotification(int paramNotificationId)
		{
			// This uses the id given when the notification was scheduled.
			_unityBindings.Call("cancelLocalNotification", paramNotificationId);
		}
	}
}
