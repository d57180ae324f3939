/// <summary>
/// Navigation events: change the view, then set or destroy the bottom popup.
/// </summary>
public enum NavigationEvent
{
	CHANGE_VIEW = 0,
	SET_BOTTOM_POPUP,
	DESTROY_BOTTOM_POPUP
}
