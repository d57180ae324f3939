/*
 * Receives the four rate prompt outcomes: alert displayed, declined, opted to rate, remind later.
 */
namespace Branono.Views
{
	public interface IRatePopupDelegate
	{
		// PUBLIC METHOD ===========================================================
		void DidDisplayAlert();

		void DidDeclineToRate();
		
		void DidOptToRate();
		
		void DidOptToRemindLater();
		// =========================================================================
	}
}
