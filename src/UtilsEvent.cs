/// <summary>
/// Utility UI events: panels, alert and confirm views with their outcomes, spinners.
/// </summary>
public enum UtilsEvent
{
	SHOW_PANEL = 0,
	HIDE_PANEL,
	SHOW_ALERT_VIEW,
	SHOW_CONFIRM_VIEW,
	ALERT_VIEW_DID_DISMISS,
	CONFIRM_VIEW_DID_CONFIRM,
	CONFIRM_VIEW_DID_CANCEL,
	SHOW_SPINNER,
	HIDE_SPINNER
}
