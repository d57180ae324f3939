/*
 * Ad manager contract: banner create, destroy, show and hide; interstitial and cross-promo each as
 * a request and show pair; and Initialize. The banner, interstitial and cross-promo ids and the
 * callback delegate are settable properties.
 */
namespace Branono
{
	public interface IMoPubManager
	{
		// PUBLIC METHOD ===========================================================
		void CreateBanner();
		void DestroyBanner();
		void ShowBanner();
		void HideBanner();
		
		void RequestInterstitialAd();
		void ShowInterstitialAd();
		
		void RequestCrossPromo();
		void ShowCrossPromo();
		
		void Initialize();
		// =========================================================================
		
		// PUBLIC PROPERTY =========================================================
		string BannerID { get; set; }

		string InterstitialID { get; set; }

		string CrossPromoID { get; set; }

		IMoPubDelegate MoPubDelegate { get; set; }
		// =========================================================================
	}
}
