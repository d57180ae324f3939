/*
 * Notified, with no arguments, when a confirm view is confirmed or cancelled.
 */
namespace Branono.Views
{
	public interface IConfirmViewDelegate
	{
		// PUBLIC METHOD ===========================================================
		void ConfirmViewDidConfirm();
		
		void ConfirmViewDidCancel();
		// =========================================================================
	}
}
