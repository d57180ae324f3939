/*
 * Builds, once per run, the GameObject tree that hosts the library's services and registers each
 * component in ServiceLocator.Instance. Init creates a root that survives scene loads, then one
 * child per service, such as the Android device-info, purchase and notification components. The
 * insights tracker type is chosen from the OS reported by the device-info component, so that
 * component has to be registered first. The static properties expose the created objects, e.g.
 * CloudFactory parents its cloud object under BranonoLibrary.
 */
using UnityEngine;

namespace Branono
{
    public class BranonoLibraryUnity
    {
        // PRIVATE FIELDS
        private const string VERSION_NUMBER = "0.1.6.1";
        /// <summary>
        /// This flag makes repeated Init calls return early. It is set only after every service
        /// exists, so an exception midway leaves it false and a later call builds a new tree.
        /// </summary>
        private static bool isInitialized = false;

        // PUBLIC PROPERTIES
        public static GameObject BranonoLibrary { get; private set; }
        public static GameObject DeviceInfos { get; private set; }
        public static GameObject InAppPurchase { get; private set; }
        public static GameObject Localizations { get; private set; }
        public static GameObject Insights { get; private set; }
        public static GameObject AppCenter { get; private set; }
        public static GameObject MoPub { get; private set; }
        public static GameObject Notification { get; private set; }
        public static GameObject Facebook { get; private set; }

        public static void Init()
        {
            if (isInitialized)
            {
                return;
            }

            BranonoLibrary = new GameObject();
            BranonoLibrary.name = "BranonoLibrary";
            // Only the root is marked, but its children are kept across scene loads with it.
            GameObject.DontDestroyOnLoad(BranonoLibrary);

            DeviceInfos = new GameObject();
            DeviceInfos.name = "BranonoLibrary_DeviceInfos";
            ServiceLocator.Instance.DeviceInfos = DeviceInfos.AddComponent<Branono.DeviceInfos>();
            DeviceInfos.transform.parent = BranonoLibrary.transform;

            InAppPurchase = new GameObject();
            InAppPurchase.name = "BranonoLibrary_InAppPurchase";
            ServiceLocator.Instance.InAppPurchase = InAppPurchase.AddComponent<Branono.InAppPurchaseServiceAndroid>();
            InAppPurchase.transform.parent = BranonoLibrary.transform;

            Localizations = new GameObject();
            Localizations.name = "BranonoLibrary_Localizations";
            ServiceLocator.Instance.Localization = Localizations.AddComponent<Branono.LocalizationService>();
            Localizations.transform.parent = BranonoLibrary.transform;

            Insights = new GameObject();
            Insights.name = "BranonoLibrary_Insights";
            Insights.transform.parent = BranonoLibrary.transform;
            ServiceLocator.Instance.Insights = Insights.AddComponent<InsightsTracker>();

            // This step depends on the DeviceInfos registration above; OS_WEB selects
            // InsightsWebTracker, and any other value selects InsightsMobileTracker.
            System.Type type = (ServiceLocator.Instance.DeviceInfos.OperatingSystem == DeviceInfosBase.OS_WEB) ? typeof(InsightsWebTracker) : typeof(InsightsMobileTracker);
            Debug.Log("Insights Tracker type: " + type);

            ServiceLocator.Instance.Insights.Initialize(type, string.Empty);

            AppCenter = new GameObject();
            AppCenter.name = "BranonoLibrary_AppCenter";
            AppCenter.transform.parent = BranonoLibrary.transform;
            // AppCenterService's constructor throws when its private key is empty, which would
            // abort Init at this point.
            ServiceLocator.Instance.AppCenter = AppCenter.AddComponent<AppCenterService>();

            MoPub = new GameObject();
            MoPub.transform.parent = BranonoLibrary.transform;
            ServiceLocator.Instance.MoPub = MoPub.AddComponent<Branono.MoPubService>();

            Notification = new GameObject();
            Notification.name = "BranonoLibrary_Notification";
            ServiceLocator.Instance.Notification = Notification.AddComponent<Branono.NotificationServiceAndroid>();
            Notification.transform.parent = BranonoLibrary.transform;

            Facebook = new GameObject();
            Facebook.name = "BranonoLibrary_Facebook";
            Facebook.transform.parent = BranonoLibrary.transform;
            ServiceLocator.Instance.Facebook = Facebook.AddComponent<Branono.Services.FacebookService>();

            isInitialized = true;
        }
    }
}
