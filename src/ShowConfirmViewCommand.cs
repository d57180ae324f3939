/*
 * Shows a native confirm view (data: string[] {title, message, confirm, cancel}); the answer is
 * dispatched as CONFIRM_VIEW_DID_CONFIRM or CONFIRM_VIEW_DID_CANCEL.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class ShowConfirmViewCommand : EventCommand, IConfirmViewDelegate
{
	[Inject]
	public INativeUI nativeUI { get; set; }

	public override void Execute()
	{
		string[] texts = (string[])evt.data;

		nativeUI.ConfirmViewDelegate = this;
		nativeUI.ShowConfirmView(texts[0], texts[1], texts[2], texts[3]);
	}

	public void ConfirmViewDidConfirm()
	{
		nativeUI.ConfirmViewDelegate = null;
		dispatcher.Dispatch(UtilsEvent.CONFIRM_VIEW_DID_CONFIRM);
	}

	public void ConfirmViewDidCancel()
	{
		nativeUI.ConfirmViewDelegate = null;
		dispatcher.Dispatch(UtilsEvent.CONFIRM_VIEW_DID_CANCEL);
	}
}
