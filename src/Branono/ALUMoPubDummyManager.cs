/*
 * The ad manager where no platform manager is compiled in: it shows no ad and prints each call. A
 * created banner is reported loaded, a requested interstitial or cross promo loaded, a shown one
 * dismissed.
 */
using UnityEngine;

namespace Branono
{
	public class ALUMoPubDummyManager : MonoBehaviour, IMoPubManager
	{
		public string BannerID { get; set; }
		public string InterstitialID { get; set; }
		public string CrossPromoID { get; set; }
		public IMoPubDelegate MoPubDelegate { get; set; }

		public void Initialize()
		{
			Print("initialize", null);
		}

		public void CreateBanner()
		{
			Print("create banner", BannerID);
			MoPubDelegate.OnAdLoadedEvent();
		}

		public void DestroyBanner()
		{
			Print("destroy banner", BannerID);
		}

		public void ShowBanner()
		{
			Print("show banner", BannerID);
		}

		public void HideBanner()
		{
			Print("hide banner", BannerID);
		}

		public void RequestInterstitialAd()
		{
			Print("request interstitial", InterstitialID);
			MoPubDelegate.OnInterstitialLoadedEvent();
		}

		public void ShowInterstitialAd()
		{
			Print("show interstitial", InterstitialID);
			MoPubDelegate.OnInterstitialDismissedEvent();
		}

		public void RequestCrossPromo()
		{
			Print("request cross promo", CrossPromoID);
			MoPubDelegate.OnInterstitialLoadedEvent();
		}

		public void ShowCrossPromo()
		{
			Print("show cross promo", CrossPromoID);
			MoPubDelegate.OnInterstitialDismissedEvent();
		}

		private static void Print(string call, string id)
		{
			Debug.Log("MoPub (dummy): " + call + (string.IsNullOrEmpty(id) ? string.Empty : " " + id));
		}
	}
}
