/*
 * Notification contract. Typed Set calls take named string, integer and date values, with dates as
 * double timestamps. SubscribeChannel joins a named channel, Save follows, and a push can target
 * users whose string parameter equals a given value.
 */
namespace Branono
{
	public interface INotificationService
	{
		// PUBLIC PROPERTY =========================================================
		void SetString(string paramName, string paramValue);
		void SetInteger(string paramName, int paramValue);
		void SetDate(string paramName, double paramTimestamp);
		// =========================================================================

		// PUBLIC METHODS ==========================================================
		void SubscribeChannel(string paramName);

		void SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string paramMessage, string paramUtm);

		void Save();

		/// <summary>
		/// Local notifications and badge updates both take an integer id, a double timestamp and an
		/// integer recurrence; CancelLocalNotification cancels by that id.
		/// </summary>
		void ScheduleLocalNotification(int paramNotificationId, string paramTitle, string paramMessage, string paramUtm, double paramTimestamp, int paramRecurrence);

		void ScheduleBadgeNumberUpdate(int paramNotificationId, int paramValue, double paramTimestamp, int paramRecurrence);

		void CancelLocalNotification(int paramNotificationId);
		// =========================================================================
	}
}
