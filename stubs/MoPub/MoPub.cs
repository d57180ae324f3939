// Stand-in for the MoPub Android plugin (MoPubAndroid, MoPubAndroidManager, MoPubAdPlacement): an ad service whose calls
// print the ad they would show.
using System;
using UnityEngine;

public enum MoPubAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement position)
	{
		Console.WriteLine("mopub: banner " + adUnitId + " created at " + position);
	}

	public static void destroyBanner()
	{
		Console.WriteLine("mopub: banner destroyed");
	}

	public static void hideBanner(bool shouldHide)
	{
		Console.WriteLine(shouldHide ? "mopub: banner hidden" : "mopub: banner shown");
	}

	public static void requestInterstitalAd(string adUnitId)
	{
		Console.WriteLine("mopub: interstitial " + adUnitId + " requested");
	}

	public static void showInterstitalAd()
	{
		Console.WriteLine("mopub: interstitial shown");
	}
}

// The plugin's event manager; the stand-in's ads never load, so no event is raised.
public class MoPubAndroidManager : MonoBehaviour
{
	public static event Action onAdLoadedEvent;
	public static event Action onAdFailedEvent;
	public static event Action onInterstitialLoadedEvent;
	public static event Action onInterstitialFailedEvent;
	public static event Action onInterstitialDismissedEvent;
}
