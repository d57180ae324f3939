/*
 * The one place the SDK's services are found; BranonoLibraryUnity.Init sets each of them.
 */
namespace Branono
{
	public class ServiceLocator
	{
		private static ServiceLocator instance = new ServiceLocator();

		public static ServiceLocator Instance { get { return instance; } }

		public DeviceInfosBase DeviceInfos { get; set; }
		public IInAppPurchaseService InAppPurchase { get; set; }
		public LocalizationService Localization { get; set; }
		public InsightsTracker Insights { get; set; }
		public AppCenterService AppCenter { get; set; }
		public MoPubService MoPub { get; set; }
		public INotificationService Notification { get; set; }
		public Services.IFacebookAdapter Facebook { get; set; }
	}
}
