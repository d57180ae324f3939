/*
 * Notified, with no arguments, when an alert view is dismissed.
 */
namespace Branono.Views
{
	public interface IAlertViewDelegate
	{
		// PUBLIC METHOD ===========================================================
		void AlertViewDidDismiss();
		// =========================================================================
	}
}
