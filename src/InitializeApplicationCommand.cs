/*
 * Boots the application. It requests cross-selling setup, restores the sound level, starts an
 * asynchronous fetch of the remote "config" list, and navigates to the splash view without waiting
 * for the fetch. On success, known key/value pairs are copied into NavigationConfig, jailbroken
 * devices are reported, Facebook is initialized and user identification is sent. On error, only
 * Facebook is initialized. Facebook initialization calls back onInitCallback, which loads data for
 * a logged-in user and then creates the banner and rate features.
 */
using UnityEngine;

using Branono;
using Branono.Services;

using Boomlagoon.JSON;

using strange.extensions.command.impl;
using strange.extensions.signal.impl;

public class InitializeApplicationCommand : EventCommand, IHttpServiceDelegateComponent {
	public InitializeApplicationCommand() {}

	[Inject]
	public IUser user { get; set; }
	
	[Inject]
	public IFacebookAdapter facebook { get; set; }
	
	public override void Execute() {
		Debug.Log("==> Application Start <==");
		
		// Cross Selling Init
		dispatcher.Dispatch(CrossSellingRequestEvent.INITIALIZE);
		
		// Set Sounds level
		initSound();
		
		// instancie le delegate ecouteur du call asynchrone
		GameObject httpDelegateComponent = new GameObject("InitializeApplicationCommandDelegateComponent");
        // A new GameObject carries the component that receives the HTTP callback. The command is
        // handed to it so the answer arrives at OnSuccessH or OnErrorH.
        HttpServiceDelegateComponent fcomponent = httpDelegateComponent.AddComponent<HttpServiceDelegateComponent>();
        fcomponent.Command = this;
		
		// recupere la config de l'app
		ServiceLocator.Instance.AppCenter.Get(fcomponent, "config", string.Empty, string.Empty);
		
		// Go to Splash 
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, SplashView.ID );
	}
	
	public void OnSuccessH(object result) {
		string resultat = (string) result ;
		// The response must be a JSON array of objects with string "key" and "value" fields.
		// Unknown keys are ignored, and a repeated key overwrites the earlier value. The two
		// frequencies go through int.Parse, which throws on non-numeric text and so skips the
		// Facebook init below.
		JSONArray param = JSONArray.Parse(resultat);
		
		foreach (JSONValue val in param) {
			JSONObject obj = val.Obj;
			switch (obj.GetString("key")) {
				case "interstitial_frequency" :
					NavigationConfig.Instance.CountPartsToShowInter = int.Parse (obj.GetString("value"));
					break;
				case "notation_frequency" :
					NavigationConfig.Instance.CountPartsToShowNotation = int.Parse (obj.GetString("value"));
					break;
				case "og_score_url" :
					NavigationConfig.Instance.ScoreOpenGraphURL = obj.GetString("value");
					break;
				case "og_best_score_url" :
					NavigationConfig.Instance.BestScoreOpenGraphURL = obj.GetString("value");
					break;
				case "og_beat_friend_url" :
					NavigationConfig.Instance.BeatFriendOpenGraphURL = obj.GetString("value");
					break;
				case "og_link" :
					NavigationConfig.Instance.OpenGraphLinkUrl = obj.GetString("value");
					break;
				case "ios_appid" :
					NavigationConfig.Instance.IosAppID = obj.GetString("value");
					break;
				case "facebook_page" :
					NavigationConfig.Instance.FacebookPage = obj.GetString("value");
					break;
				case "twitter_page" :
					NavigationConfig.Instance.TwitterPage = obj.GetString("value");
					break;
				case "app_namespace" :
					NavigationConfig.Instance.FacebookNamespace = obj.GetString("value");	
					break;
			}
		}
		
		if (ServiceLocator.Instance.DeviceInfos.IsDeviceJailbroken) {
			ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.JAILBROKEN, null, -1);
		}

		// Prepare FB
		dispatcher.Dispatch(FBEvent.INIT, new FacebookInitData(onInitCallback));
		// Insight Identification
		ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.USER_IDENTIFICATION, InsightsConnectionDatasBuilder.Build("1.0.0", string.Empty, "autofill", "autofill", "autofill", "autofill", "autofill", "autofill"), -1);
		
	}
	
	public void OnErrorH( string error ) {
		dispatcher.Dispatch(FBEvent.INIT, new FacebookInitData(onInitCallback));
	}
	
	public string Name { get{ return "InitializeApplicationCommand"; } set{}	}
	
	// Facebook Initialize Callback
	private void onInitCallback() {
		// If user is already logged in, get his profile.
		if (facebook.IsLoggedIn) {
			Debug.Log("User is already logged in.");
			user.Fbuid = facebook.UserId;
			ServiceLocator.Instance.Insights.TrackEvent((int)InsightsEvent.FACEBOOK_ALREADY_LOGGED_IN, null, -1);
			dispatcher.Dispatch(FBEvent.GET_GRANTED_PERMS);
			dispatcher.Dispatch(FBEvent.GET_ME);
			dispatcher.Dispatch(FBEvent.GET_FRIENDS);
		}
		// The banner and rate setup run whether or not the user is logged in.
		dispatcher.Dispatch(MoPubEvent.CREATE_BANNER);
		// Initialize rate
		dispatcher.Dispatch(RateEvent.INITIALIZE);
	}

	private void initSound() {
		// On first launch the level is stored as 1 without changing AudioListener.volume. Later
		// launches apply the saved value.
		if(!PlayerPrefs.HasKey("FX")) {
			PlayerPrefs.SetFloat("FX", 1f);
		} else {
			AudioListener.volume = PlayerPrefs.GetFloat("FX");
		}
	}
}
