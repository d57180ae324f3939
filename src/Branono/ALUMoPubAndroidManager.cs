/*
 * Adapts the Android MoPub plugin to the IMoPubManager calls. Initialize adds a
 * MoPubAndroidManager component to the same GameObject and binds the assigned delegate's methods
 * to its static interstitial and banner events, so MoPubDelegate must be set before Initialize
 * runs. The other methods forward to static MoPubAndroid calls, reading the stored ad unit IDs and
 * BannerPosition at the moment each call is made.
 */
using UnityEngine;

namespace Branono
{
	public class ALUMoPubAndroidManager : MonoBehaviour, IMoPubManager
	{


		public MoPubAdPlacement BannerPosition;
		
		string bannerID;
		string interstitialID;
		string crossPromoID;
		
		IMoPubDelegate moPubDelegate;
		
		#region IMopubManager implementation
		
		public void Initialize ()
		{
			transform.gameObject.AddComponent <MoPubAndroidManager> ();

			MoPubAndroidManager.onInterstitialLoadedEvent += MoPubDelegate.OnInterstitialLoadedEvent;
			MoPubAndroidManager.onInterstitialFailedEvent += MoPubDelegate.OnInterstitialFailedEvent;
			MoPubAndroidManager.onInterstitialDismissedEvent += MoPubDelegate.OnInterstitialDismissedEvent;
			MoPubAndroidManager.onAdLoadedEvent += MoPubDelegate.OnAdLoadedEvent;
			MoPubAndroidManager.onAdFailedEvent += MoPubDelegate.OnAdFailedEvent;			
		}

		public void CreateBanner ()
		{
			MoPubAndroid.createBanner (this.BannerID, this.BannerPosition);

			
		}
		
		public void DestroyBanner ()
		{
			MoPubAndroid.destroyBanner ();
		}
		
		public void ShowBanner ()
		{
			// Showing is done by passing false to hideBanner, and HideBanner passes true.
			MoPubAndroid.hideBanner(false);
		}
		
		public void HideBanner ()
		{
			MoPubAndroid.hideBanner(true);
		}
		
		public void RequestInterstitialAd ()
		{
			MoPubAndroid.requestInterstitalAd(this.InterstitialID);
		}
		
		public void ShowInterstitialAd ()
		{
			MoPubAndroid.showInterstitalAd();
		}

		/// <summary>
		/// Cross-promo reuses the interstitial request with its own ID, and ShowCrossPromo makes
		/// the same show call as ShowInterstitialAd.
		/// </summary>
		public void RequestCrossPromo () {
			MoPubAndroid.requestInterstitalAd(this.CrossPromoID);
		}

		public void ShowCrossPromo () {
			MoPubAndroid.showInterstitalAd();
		}

		#endregion

		
		#region Public Properties
		
		public string BannerID {
			get {
				return bannerID;
			}
			set {
				bannerID = value;
			}
		}
		
		public string InterstitialID {
			get {
				return interstitialID;
			}
			set {
				interstitialID = value;
			}
		}
		
		public string CrossPromoID {
			get {
				return crossPromoID;
			}
			set {
				crossPromoID = value;
			}
		}
		
		public IMoPubDelegate MoPubDelegate {
			get {
				return moPubDelegate;
			}
			set {
				moPubDelegate = value;
			}
		}

		#endregion


	}
}
