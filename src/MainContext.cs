/*
 * Sets up the application's dependency-injection context. Each event key is mapped to a command
 * class that runs when that event is dispatched, service interfaces are mapped to the objects
 * injected into commands and mediators, and each view type is paired with a mediator. All mapping
 * happens in mapBindings, which the framework runs during context startup before it dispatches
 * ContextEvent.START, so every binding exists before the first command runs.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using Navigation;
using Branono;
using Branono.Views;
using Branono.Services;

/// <summary>
/// Inherits the model-view-controller-service context, which supplies the command, injection and
/// mediation binders used below.
/// </summary>
public class MainContext : MVCSContext
{
	
	/// <summary>
	/// The MonoBehaviour is handed to the base context as its context view, and nothing else is set
	/// up here.
	/// </summary>
	public MainContext(MonoBehaviour view) : base(view)
	{
	}
	
    /// <summary>
    /// Each Bind call registers one key. By default a command is created anew for each dispatch of
    /// its event, while injected services are shared according to how each one is bound.
    /// </summary>
    protected override void mapBindings()
    {
		
		// MoPub
		commandBinder.Bind(MoPubEvent.CREATE_BANNER).To<CreateBannerCommand>();
        commandBinder.Bind(MoPubEvent.SHOW_BANNER).To<ShowBannerCommand>();
		commandBinder.Bind(MoPubEvent.HIDE_BANNER).To<HideBannerCommand>();
		commandBinder.Bind(MoPubEvent.LOAD_INTERSTITIAL).To<LoadInterstitialCommand>();
		commandBinder.Bind(MoPubEvent.SHOW_INTERSTITIAL).To<ShowInterstitialCommand>();
        commandBinder.Bind(MoPubEvent.SHOW_PANEL).To<ShowMoPubPanelCommand>();
        commandBinder.Bind(MoPubEvent.HIDE_PANEL).To<HideMoPubPanelCommand>();
		
        // Notification
        injectionBinder.Bind<INotificationService>().To(ServiceLocator.Instance.Notification);
		
		// RatePopup
		injectionBinder.Bind<IRatePopup>().To(Branono.Views.RatePopupFactory.createRatePopup()).ToSingleton();
		// The rate popup above is bound with To on an object that already exists, so the factory
		// runs right here, once, and that object is the one injected into these commands. The
		// notification service is bound the same way from ServiceLocator.
		commandBinder.Bind(RateEvent.INITIALIZE).To<InitRateCommand>();
		commandBinder.Bind(RateEvent.SHOW_PROMPT).To<ShowPromptCommand>();
		commandBinder.Bind(RateEvent.SHOW_RATE_VIEW).To<ShowRateViewCommand>();
		
		// NativeUI
		injectionBinder.Bind<INativeUI>().To(NativeUIFactory.createAlertViewUtils()).ToSingleton();
		// As with the rate popup, the native UI object comes from its factory during mapping and
		// is shared by the panel, alert, confirm and spinner commands.
		commandBinder.Bind(UtilsEvent.SHOW_PANEL).To<ShowUtilsPanelCommand>();
		commandBinder.Bind(UtilsEvent.HIDE_PANEL).To<HideUtilsPanelCommand>();
		commandBinder.Bind(UtilsEvent.SHOW_ALERT_VIEW).To<ShowAlertViewCommand>();
		commandBinder.Bind(UtilsEvent.SHOW_CONFIRM_VIEW).To<ShowConfirmViewCommand>();
		commandBinder.Bind(UtilsEvent.SHOW_SPINNER).To<ShowSpinnerCommand>();
		commandBinder.Bind(UtilsEvent.HIDE_SPINNER).To<HideSpinnerCommand>();
		
		// Facebook
		injectionBinder.Bind<IFacebookAdapter>().To(ServiceLocator.Instance.Facebook);
		// The Facebook adapter is bound to the object ServiceLocator.Instance already holds, so
		// all of these commands act on that one adapter.
		commandBinder.Bind(FBEvent.INIT).To<FBInitCommand>();
		commandBinder.Bind(FBEvent.LOGIN).To<FBLoginCommand>();
		commandBinder.Bind(FBEvent.LOGOUT).To<FBLogoutCommand>();
		commandBinder.Bind(FBEvent.API).To<FBApiCommand>();
		commandBinder.Bind(FBEvent.OG).To<FBOpenGraphCommand>();
		commandBinder.Bind(FBEvent.APP_REQUEST).To<FBAppRequestCommand>();
		commandBinder.Bind(FBEvent.GET_GRANTED_PERMS).To<FBGetGrantedPermsCommand>();
        commandBinder.Bind(FBEvent.GET_FRIENDS).To<FBGetFriendsCommand>();
        commandBinder.Bind(FBEvent.GET_ME).To<FBGetMeCommand>();
        commandBinder.Bind(FBEvent.GET_FRIENDS_LIST_STATE).To<FBGetFriendsListStateCommand>();
		
		// CrossSelling
		injectionBinder.Bind<CrossSellingModel>().ToSingleton();
		// CrossSellingModel is bound to itself as a singleton, so every cross-selling command and
		// this mediator receive the same instance. State written by one of them is therefore
		// visible to the others.
		mediationBinder.Bind<CrossSelling>().To<CrossSellingMediator>();
		commandBinder.Bind(CrossSellingRequestEvent.INITIALIZE).To<CrossSellingInitCommand>();
		commandBinder.Bind(CrossSellingRequestEvent.RETRIEVE_DATAS).To<CrossSellingRetrieveDataCommand>();
		commandBinder.Bind(CrossSellingRequestEvent.DOWNLOAD_IMAGE).To<CrossSellingDownloadImageCommand>();
		commandBinder.Bind(CrossSellingRequestEvent.SHOW).To<CrossSellingShowCommand>();
		commandBinder.Bind(CrossSellingRequestEvent.CLOSE).To<CrossSellingCloseCommand>();
		commandBinder.Bind(CrossSellingRequestEvent.CLICK).To<CrossSellingClickCommand>();
		
		// Ranking
		injectionBinder.Bind<IUser>().To<User>().ToSingleton();
		// User and Ranking are created on their first injection and reused for every later request
		// for IUser or IRanking.
		injectionBinder.Bind<IRanking>().To<Ranking>().ToSingleton();
		commandBinder.Bind(UserEvent.GET_USER_PROFILE).To<GetUserProfileCommand>();
		commandBinder.Bind(UserEvent.GET_SCORE).To<GetScoreCommand>();
		commandBinder.Bind(UserEvent.GET_BEST_SCORE).To<GetBestScoreCommand>();
		commandBinder.Bind(UserEvent.GET_FBUID).To<GetFbuidCommand>();
		commandBinder.Bind(UserEvent.SHARE_MY_BEST_SCORE).To<ShareMyBestScoreCommand>();
		commandBinder.Bind(UserEvent.SHARE_MY_SCORE).To<ShareMyScoreCommand>();
		commandBinder.Bind(UserEvent.GET_LAST_BEAT_FRIEND).To<GetLastBeatFriend>();
		commandBinder.Bind(UserEvent.SHARE_BEAT_A_FRIEND).To<ShareBeatAFriendCommand>();
		commandBinder.Bind(UserEvent.NOTIFY_MY_BEAT_FRIEND).To<NotifyMyBeatFriendCommand>();
		commandBinder.Bind(UserEvent.GET_FRIEND_TO_BEAT).To<GetFriendToBeatCommand>();
		
		// Navigation
		commandBinder.Bind(NavigationEvent.CHANGE_VIEW).To<Navigation.ChangeViewCommand>();
		commandBinder.Bind(NavigationEvent.SET_BOTTOM_POPUP).To<SetBottomPopupCommand>();
		commandBinder.Bind(NavigationEvent.DESTROY_BOTTOM_POPUP).To<DestroyBottomPopupCommand>();
		
        // A mediator of the paired type is created and injected when a view of that type registers
        // with this context. A view type with no binding here gets no mediator.
        mediationBinder.Bind<SplashView>().To<SplashMediator>();
        mediationBinder.Bind<StartView>().To<StartMediator>();
        mediationBinder.Bind<ParametersView>().To<ParametersMediator>();
        mediationBinder.Bind<NotationView>().To<NotationMediator>();
		mediationBinder.Bind<GameView>().To<GameMediator>();
		mediationBinder.Bind<FakeGameView>().To<FakeGameMediator>();
        mediationBinder.Bind<FriendBeatenView>().To<FriendBeatenMediator>();
        mediationBinder.Bind<EndView>().To<EndMediator>();
		mediationBinder.Bind<BestScoreView>().To<BestScoreMediator>();
        mediationBinder.Bind<RankingView>().To<RankingMediator>();
		
		commandBinder.Bind(Navigation.GameEvent.START_GAME).To<StartGameCommand>();
		commandBinder.Bind(Navigation.GameEvent.END_GAME).To<EndGameCommand>();
		
		commandBinder.Bind(ParametersEvent.MUTE).To<MuteCommand>();
		
		mediationBinder.Bind<FacebookConnectView>().To<FacebookConnectMediator>();
		
		commandBinder.Bind(RankingEvent.SEND_BEST_SCORE).To<SendBestScoreCommand>();
		commandBinder.Bind(RankingEvent.GET_FRIENDS_TOP_20).To<GetFriendsTop20Command>();
		commandBinder.Bind(RankingEvent.GET_GLOBAL_TOP_20).To<GetGlobalTop20Command>();
		commandBinder.Bind(RankingEvent.PARSE_RANKING_RESULT).To<ParseRankingResultCommand>();

        // Once drops this binding after its first run, so the initialization command executes a
        // single time even if START is dispatched again.
        commandBinder.Bind(ContextEvent.START).To<InitializeApplicationCommand>().Once(); 
    }

}
