/*
 * Rate prompt contract: set the app id, texts and debug mode, force the prompt with or without a
 * rate-later button, rate, close, or choose an in-app rate view. The four Did methods share their
 * names with IRatePopupDelegate, whose implementation is set through Delegate.
 */
namespace Branono.Views
{
	public interface IRatePopup
	{
		// PUBLIC METHOD ===========================================================
		void SetAppId(string appId);

		void SetCustomAlertTitle(string title);

		void SetCustomAlertMessage(string message);

		void SetCustomAlertTexts(string title, string message, string cancelTitle, string rateTitle, string rateLaterTitle);

		void ForceShowPrompt(bool displayRateLaterButton);

		void SetDebug(bool debug);

		void RateApp ();

		void CloseRateView();

		void UseInAppRateView(bool value);

		void DidDisplayAlert();

		void DidDeclineToRate();
		
		void DidOptToRate();
		
		void DidOptToRemindLater();

		// =========================================================================

		// PUBLIC PROPERTY =========================================================
		IRatePopupDelegate Delegate { get; set; }
		// =========================================================================
	}
}
