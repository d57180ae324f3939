/// <summary>
/// In-app popup events: a product row's buy button press, or close.
/// </summary>
public enum ViewEvent
{
	INAPP_POPUP_PRODUCT_ROW_PRESS_BUY_BUTTON = 0,
	INAPP_POPUP_PRESS_CLOSE_BUTTON
}
