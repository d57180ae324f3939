/// <summary>
/// Ad events for creating, showing and hiding banners, interstitials, and panels.
/// </summary>
public enum MoPubEvent
{
	CREATE_BANNER = 0,
	SHOW_BANNER,
	HIDE_BANNER,
	LOAD_INTERSTITIAL,
	SHOW_INTERSTITIAL,
	INTERSTITIAL_DISMISS,
	SHOW_PANEL,
	HIDE_PANEL
}
