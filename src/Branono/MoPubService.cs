using UnityEngine;
using Branono;

namespace Branono
{
public class MoPubService : MonoBehaviour, IMoPubDelegate
{
	// Unity Multi-Platform Manager (iOS / Android)
	private IMoPubManager manager;

	#region Delegate
	public IMoPubDelegate MoPubDelegate { get; set; }
	#endregion

	#region Other Properties
	// Log
	public bool debug { get; set; }

	// InterstitialLoad
	private bool _InterstitialLoad;
	public bool InterstitialLoad { get { return _InterstitialLoad; } }

	// InterstitialReady
	private bool _InterstitialReady;
	public bool InterstitialReady { get { return _InterstitialReady; } set { } }
	
	// BannerCreate
	private bool _BannerCreate;
	public bool BannerCreate { get { return _BannerCreate; } }
	
	// BannerDelete
	private bool _BannerDelete = true;
	public bool BannerDelete { get { return _BannerDelete; } }
	#endregion
	#region Limite de chargement

	private int _InterstitialTryToLoad;
	public int InterstitialMaxTryToLoad = 3;

	private int _BannerTryToLoad;
	public int BannerMaxTryToLoad = 5;
	#endregion

	void Awake ()
	{
		debug = false;
		this._Initialize ();
	}

	public void CreateBanner ()
	{
		this._BannerTryToLoad = 0;
		this._CreateBanner ();
	}

	public void DestroyBanner ()
	{
		this._DestroyBanner ();		
	}

	public void ShowBanner ()
	{
		this._ShowBanner ();	

	}

	public void HideBanner ()
	{
		this._HideBanner ();
	}

	public void LoadInterstitial ()
	{
		this._InterstitialTryToLoad = 0;
		this._LoadInterstitial ();		
	}

	public void ShowInterstitial ()
	{
		this._ShowInterstitial ();
	}
	
	public void LoadCrossPromo ()
	{
		this._LoadCrossPromo ();		
	}

	public void ShowCrossPromo ()
	{
		this._ShowCrossPromo ();
	}
	
	public void OnInterstitialLoadedEvent () {
		this._OnInterstitialLoadedEvent();
	}
	
	public void OnInterstitialFailedEvent () {
		this._OnInterstitialFailedEvent();
	}
	
	public void OnInterstitialDismissedEvent () {
		this._OnInterstitialDismissedEvent();
	}
	
	public void OnAdLoadedEvent () {
		this._OnAdLoadedEvent();
	}
	
	public void OnAdFailedEvent () {
		this._OnAdFailedEvent();
	}

	// Banner ------------------------------------------------------------------

	private void _CreateBanner ()
	{		
		this._Log ("_CreateBanner");

		this._BannerCreate = true;
		this._BannerDelete = false;

		this.manager.CreateBanner ();
	}

	private void _DestroyBanner ()
	{
		if (this._BannerDelete) {
			this._Log ("_DestroyBanner impossible -> Banner is destroyed");
			return;			
		}

		this._Log ("_DestroyBanner");
		
		this._BannerCreate = false;
		this._BannerDelete = true;
		
		this.manager.DestroyBanner ();
	}

	private void _HideBanner ()
	{
		if (this._BannerDelete) {
			this._Log ("_HideBanner impossible -> Banner is destroyed");
			return;			
		}

		this._Log ("_HideBanner");
		
		this.manager.HideBanner ();
	}

	private void _ShowBanner ()
	{
		if (this._BannerDelete) {
			this._Log ("_ShowBanner impossible -> Banner is destroyed");
			return;			
		}

		this._Log ("_ShowBanner");
		
		this.manager.ShowBanner ();
	}

	// Interstitial ------------------------------------------------------------------

	private void _LoadInterstitial ()
	{
		this._Log ("_LoadInterstitial");

		this._InterstitialLoad = true;
		this._InterstitialReady = false;

		this.manager.RequestInterstitialAd ();
	}
	
	private void _ShowInterstitial ()
	{	
		this._Log ("_ShowInterstitial");
		
		this.manager.ShowInterstitialAd ();
	}

	// CrossPromo ------------------------------------------------------------------

	private void _LoadCrossPromo ()
	{
		this._Log ("_LoadCrossPromo");

		this.manager.RequestCrossPromo ();
	}

	private void _ShowCrossPromo ()
	{
		this._Log ("_ShowCrossPromo");
		
		this.manager.ShowCrossPromo ();
	}

	// MoPub Delegate ------------------------------------------------------------------

	private void _OnInterstitialLoadedEvent ()
	{
		this._Log ("_OnInterstitialLoadedEvent");

		this._InterstitialLoad = false;
		this._InterstitialReady = true;
		this._InterstitialTryToLoad = 0;
		
		if(this.MoPubDelegate != null) {
			this.MoPubDelegate.OnInterstitialLoadedEvent ();
		}
	}

	private void _OnInterstitialFailedEvent ()
	{
		this._InterstitialLoad = false;
		this._InterstitialReady = false;
		this._InterstitialTryToLoad++;

		this._Log ("_OnInterstitialFailedEvent -> Try = " + this._InterstitialTryToLoad);

		if (this.InterstitialMaxTryToLoad == -1 || this._InterstitialTryToLoad < this.InterstitialMaxTryToLoad) {
			this._LoadInterstitial ();		
		} else if (this.MoPubDelegate != null) {
			this.MoPubDelegate.OnInterstitialFailedEvent ();
		}
	}
	
	private void _OnInterstitialDismissedEvent ()
	{
		this._Log ("_OnInterstitialDismissedEvent");

		this._InterstitialLoad = false;
		this._InterstitialReady = false;
		this._InterstitialTryToLoad = 0;
		if(this.MoPubDelegate != null) {
			this.MoPubDelegate.OnInterstitialDismissedEvent ();
		}
	}

	private void _OnAdLoadedEvent ()
	{

		if (this._BannerDelete) {
			this._Log ("_OnAdLoadedEvent but Banner is destroyed");
			return;			
		}

		this._Log ("_OnAdLoadedEvent");

		this._BannerTryToLoad = 0;

		if (this.MoPubDelegate != null) {
			this.MoPubDelegate.OnAdLoadedEvent ();				
		}
	}

	private void _OnAdFailedEvent ()
	{
		if (this._BannerDelete) {
			this._Log ("_OnAdFailedEvent but Banner is destroyed");
			return;			
		}

		this._BannerCreate = false;
		this._BannerTryToLoad++;

		this._Log ("_OnAdFailedEvent -> Try = " + this._BannerTryToLoad);

		if (this.BannerMaxTryToLoad == -1 || this._BannerTryToLoad < this.BannerMaxTryToLoad) {
			this._CreateBanner ();	
		} else if(this.MoPubDelegate != null) {
			this.MoPubDelegate.OnAdFailedEvent ();			
		}
	}

	// Initializer ------------------------------------------------------------------

	/**
     * Initialize Manager according to Mobile Platform
     */
	void _Initialize ()
	{		
		NaturalOrientation orientation = gameObject.AddComponent<NaturalOrientation> ();
		bool actAsTablet = (orientation.GetDeviceDefaultOrientation() != 0 && orientation.GetDeviceDefaultOrientation() != 1) ? true : false;
		#if UNITY_IOS && !UNITY_EDITOR
		// Instanciate peculier Manager according to Mobile Platform
        ALUMoPubIosManager uniq = gameObject.AddComponent<ALUMoPubIosManager> ();

		if (actAsTablet) {

			uniq.IOSBannerType = MoPubConfig.Instance.IPadBannerType;
			uniq.IOSBannerposition = MoPubConfig.Instance.IPadBannerPosition;
			uniq.BannerID = MoPubConfig.Instance.IOSTabletBanner;
			uniq.InterstitialID = MoPubConfig.Instance.IOSTabletInter;
			uniq.crossPromoID = MoPubConfig.Instance.IOSTabletCrossPromo;

		} else {

			uniq.IOSBannerType = MoPubConfig.Instance.IPhoneBannerType;
			uniq.IOSBannerposition = MoPubConfig.Instance.IPhoneBannerPosition;
			uniq.BannerID = MoPubConfig.Instance.IOSPhoneBanner;
			uniq.InterstitialID = MoPubConfig.Instance.IOSPhoneInter;
			uniq.crossPromoID = MoPubConfig.Instance.IOSPhoneCrossPromo;
		}		

		manager = uniq;
		#elif UNITY_ANDROID && !UNITY_EDITOR

		int pos = (int)(actAsTablet ? MoPubConfig.Instance.AndroidTabletBannerPosition : MoPubConfig.Instance.AndroidPhoneBannerPosition);


		ALUMoPubAndroidManager uniq = gameObject.AddComponent<ALUMoPubAndroidManager> ();
		
		uniq.BannerID = actAsTablet ? MoPubConfig.Instance.AndroidTabletBanner : MoPubConfig.Instance.AndroidPhoneBanner;
		uniq.InterstitialID = actAsTablet ? MoPubConfig.Instance.AndroidTabletInter : MoPubConfig.Instance.AndroidPhoneInter;
		uniq.CrossPromoID = actAsTablet ? MoPubConfig.Instance.AndroidTabletCrossPromo : MoPubConfig.Instance.AndroidPhoneCrossPromo;
		uniq.BannerPosition = (MoPubAdPlacement)pos;
		
		manager = uniq;
		#endif
		if (manager == null) {
			manager = gameObject.AddComponent<ALUMoPubDummyManager>();
		}
		
		this.manager.MoPubDelegate = this;
		this.manager.Initialize ();
	}
	
	#region Private methods

	private void _Log (object message)
	{
		if (debug) {
			Debug.Log ("MoPubService :: " + message);
		} 
	}


	#endregion

}
}
