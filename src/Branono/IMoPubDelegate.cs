/*
 * Ad callbacks with no arguments: interstitial loaded, failed and dismissed, and plain ad loaded
 * and failed.
 */
namespace Branono
{
	public interface IMoPubDelegate
	{
		// NOTIFICATION PUBLIC METHODS =============================================
		void OnInterstitialLoadedEvent();
		void OnInterstitialFailedEvent();
		void OnInterstitialDismissedEvent();
		void OnAdLoadedEvent();
		void OnAdFailedEvent();
		// =========================================================================
	}
}
