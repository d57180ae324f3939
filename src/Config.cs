/*
 * Holds the library's serialized settings in a single ScriptableObject, loaded from a Resources
 * asset named Config or created in memory when none exists. Each setting is a serialized private
 * field behind a property whose setter also calls DirtyEditor. ApplicationID picks the platform id
 * that matches the operating system reported by the registered device-info component.
 */
using Branono;
using Boomlagoon.JSON;
using UnityEngine;

public class Config : ScriptableObject
{
    // Use this to retrieve a unique instance of a Config
    private static Config instance;

    [SerializeField]
    private string _insightsUrl = "crunch.gamecloud.example/api";
    public string InsightsUrl
    {
        get { return _insightsUrl; }
        set { _insightsUrl = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _webId;
    public string WebId
    {
        get { return _webId; }
        set { _webId = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _iosId;
    public string IosId
    {
        get { return _iosId; }
        set { _iosId = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _androidId;
    public string AndroidId
    {
        get { return _androidId; }
        set { _androidId = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _windowsId;
    public string WindowsId
    {
        get { return _windowsId; }
        set { _windowsId = value; DirtyEditor(); }
    }

    [SerializeField]
    private int _insightsSendingDelay;
    public int InsightsSendingDelay
    {
        get { return _insightsSendingDelay; }
        set { _insightsSendingDelay = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _appCenterUrl;
    /// <summary>
    /// AppCenterService reads this value to build every request URL.
    /// </summary>
    public string AppCenterUrl
    {
        get { return _appCenterUrl; }
        set { _appCenterUrl = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _appCenterPublicKey;
    /// <summary>
    /// AppCenterService sends this value as the XPublic value of each request.
    /// </summary>
    public string AppCenterPublicKey
    {
        get { return _appCenterPublicKey; }
        set { _appCenterPublicKey = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _parseApplicationID = "dummy";
    public string ParseApplicationID
    {
        get { return _parseApplicationID; }
        set { _parseApplicationID = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _parseClientKey = "dummy";
    public string ParseClientKey
    {
        get { return _parseClientKey; }
        set { _parseClientKey = value; DirtyEditor(); }
    }

    [SerializeField]
    private string _testFlightAppToken = "XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX";
    public string TestFlightAppToken
    {
        get { return _testFlightAppToken; }
        set { _testFlightAppToken = value; DirtyEditor(); }
    }

    public static Config Instance
    {
        get
        {
            // Load only once the config
            if (instance == null)
            {
                // Resources.Load searches Resources folders for an asset named Config; the as cast
                // yields null when the asset is of another type, which also leads to a fresh
                // instance.
                instance = Resources.Load("Config") as Config;
                if (instance == null)
                {
                    // No config has been made yet, we create one
                    instance = CreateInstance<Config>();
                }
            }
            return instance;
        }
    }
    public string ApplicationID
    {
        get
        {
            //The app id is retrieved following the platform we're running in
            switch (ServiceLocator.Instance.DeviceInfos.OperatingSystem)
            {
                case DeviceInfosBase.OS_WEB:
                    return WebId;
                case DeviceInfosBase.OS_IOS:
                    return IosId;
                case DeviceInfosBase.OS_ANDROID:
                    return AndroidId;
                case DeviceInfosBase.OS_WINDOWS:
                    return WindowsId;
                default:
                    return WebId;
            }
        }
    }

    public void DirtyEditor()
    {
    }
}
