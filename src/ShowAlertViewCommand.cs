/*
 * Shows a native alert (data: string[] {title, message, button}); its dismissal is dispatched as
 * ALERT_VIEW_DID_DISMISS.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class ShowAlertViewCommand : EventCommand, IAlertViewDelegate
{
	[Inject]
	public INativeUI nativeUI { get; set; }

	public override void Execute()
	{
		string[] texts = (string[])evt.data;

		nativeUI.AlertViewDelegate = this;
		nativeUI.ShowAlertView(texts[0], texts[1], texts[2]);
	}

	public void AlertViewDidDismiss()
	{
		nativeUI.AlertViewDelegate = null;
		dispatcher.Dispatch(UtilsEvent.ALERT_VIEW_DID_DISMISS);
	}
}
