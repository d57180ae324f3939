/*
 * Holds per-platform MoPub ad unit IDs and banner layout settings in a ScriptableObject shared
 * through a lazily created singleton. Instance first loads an asset named "MoPubConfig" from
 * Resources. If there is none, it creates a blank instance whose strings are null and whose enums
 * hold their default values. Android and iOS each keep separate phone and tablet IDs for banners,
 * interstitials and cross-promo, plus banner positions, and iOS also keeps a banner type per
 * device class. Each setter stores its value and then calls DirtyEditor.
 */
using UnityEngine;
using Branono;

public class MoPubConfig : ScriptableObject
{
	/// <summary>
	/// Cached after the first Instance access, so Resources.Load is not tried again once any
	/// instance exists, even a blank one.
	/// </summary>
	private static MoPubConfig instance;
	public static MoPubConfig Instance {
		get {
			if (instance == null) {
				// The asset must sit in a Resources folder under exactly this name; otherwise the
				// blank fallback is used.
				instance = Resources.Load ("MoPubConfig") as MoPubConfig;
				if (instance == null) {
					instance = CreateInstance<MoPubConfig> ();
				}
			}
			return instance;
		}
	}

	// ANDROID
	
	[SerializeField]
	private string androidPhoneBanner;
	/// <summary>
	/// Ad unit ID used on Android when the orientation test in MoPubService does not classify the
	/// device as a tablet.
	/// </summary>
	public string AndroidPhoneBanner {
		get { return androidPhoneBanner; }
		set { androidPhoneBanner = value; DirtyEditor (); }
	}

	[SerializeField]
	private string androidPhoneInter;
	public string AndroidPhoneInter {
		get { return androidPhoneInter; }
		set { androidPhoneInter = value; DirtyEditor (); }
	}

	[SerializeField]
	private string androidPhoneCrossPromo;
	public string AndroidPhoneCrossPromo {
		get { return androidPhoneCrossPromo; }
		set { androidPhoneCrossPromo = value; DirtyEditor (); }
	}

	[SerializeField]
	private string androidTabletBanner;
	/// <summary>
	/// Tablet IDs replace the phone ones when the device's default orientation reading is neither 0
	/// nor 1.
	/// </summary>
	public string AndroidTabletBanner {
		get { return androidTabletBanner; }
		set { androidTabletBanner = value; DirtyEditor (); }
	}

	[SerializeField]
	private string androidTabletInter;
	public string AndroidTabletInter {
		get { return androidTabletInter; }
		set { androidTabletInter = value; DirtyEditor (); }
	}
	[SerializeField]
	private string androidTabletCrossPromo;
	public string AndroidTabletCrossPromo {
		get { return androidTabletCrossPromo; }
		set { androidTabletCrossPromo = value; DirtyEditor (); }
	}
	
	// IOS

	[SerializeField]
	private string iOSPhoneBanner;
	public string IOSPhoneBanner {
		get { return iOSPhoneBanner; }
		set { iOSPhoneBanner = value; DirtyEditor (); }
	}
	[SerializeField]
	private string iOSPhoneInter;
	public string IOSPhoneInter {
		get { return iOSPhoneInter; }
		set { iOSPhoneInter = value; DirtyEditor (); }
	}
	[SerializeField]
	private string iOSPhoneCrossPromo;
	public string IOSPhoneCrossPromo {
		get { return iOSPhoneCrossPromo; }
		set { iOSPhoneCrossPromo = value; DirtyEditor (); }
	}

	[SerializeField]
	private string iOSTabletBanner;
	public string IOSTabletBanner {
		get { return iOSTabletBanner; }
		set { iOSTabletBanner = value; DirtyEditor (); }
	}
	[SerializeField]
	private string iOSTabletInter;
	public string IOSTabletInter {
		get { return iOSTabletInter; }
		set { iOSTabletInter = value; DirtyEditor (); }
	}
	[SerializeField]
	private string iOSTabletCrossPromo;
	public string IOSTabletCrossPromo {
		get { return iOSTabletCrossPromo; }
		set { iOSTabletCrossPromo = value; DirtyEditor (); }
	}


	/// <summary>
	/// Applied on iOS phones; the iPad type and position below apply when the device counts as a
	/// tablet.
	/// </summary>
	[SerializeField]
	private IosBannerTypes iPhoneBannerType;
	public IosBannerTypes IPhoneBannerType {
		get { return iPhoneBannerType; }
		set { iPhoneBannerType = value; DirtyEditor (); }
	}
	[SerializeField]
	private IosBannerPositions iPhoneBannerPosition;
	public IosBannerPositions IPhoneBannerPosition {
		get { return iPhoneBannerPosition; }
		set { iPhoneBannerPosition = value; DirtyEditor (); }
	}
	
	[SerializeField]
	private IosBannerTypes iPadBannerType;
	public IosBannerTypes IPadBannerType {
		get { return iPadBannerType; }
		set { iPadBannerType = value; DirtyEditor (); }
	}
	[SerializeField]
	private IosBannerPositions iPadBannerPosition;
	public IosBannerPositions IPadBannerPosition {
		get { return iPadBannerPosition; }
		set { iPadBannerPosition = value; DirtyEditor (); }
	}

	/// <summary>
	/// MoPubService casts this enum through int to MoPubAdPlacement, so the two enums must keep
	/// matching numeric values.
	/// </summary>
	[SerializeField]
	private AndroidBannerPositions androidPhoneBannerPosition;
	public AndroidBannerPositions AndroidPhoneBannerPosition {
		get { return androidPhoneBannerPosition; }
		set { androidPhoneBannerPosition = value; DirtyEditor (); }
	}	

	[SerializeField]
	private AndroidBannerPositions androidTabletBannerPosition;
	public AndroidBannerPositions AndroidTabletBannerPosition {
		get { return androidTabletBannerPosition; }
		set { androidTabletBannerPosition = value; DirtyEditor (); }
	}

	public void DirtyEditor ()
	{
	}
}
