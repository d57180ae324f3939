/*
 * Holds device facts for the rest of the game and sets platform-based defaults in Awake.
 * Subclasses override Awake, call it first, then overwrite fields with native values. The OS name
 * comes from Application.platform, and on Android and iOS the version is cut from
 * SystemInfo.operatingSystem with a regex. Web players and unlisted platforms are assumed online
 * with every service reachable; the other platforms start with an UNKNOWN connection and no
 * reachability. Here the virtual connection, referrer and app checks do nothing or return false,
 * so platforms without a subclass get these no-op results.
 */
using UnityEngine;
using System.Text.RegularExpressions;

namespace Branono
{
	public class DeviceInfosBase : MonoBehaviour 
	{
		/// <summary>
		/// The numbers are NONE 0, WIFI 1, WWAN 2 and UNKNOWN 3. Platform subclasses translate
		/// native codes into these rather than casting.
		/// </summary>
		public enum ConnectionType
		{
			NONE=0,
			WIFI,
			WWAN,
			UNKNOWN		
		}
		
		public const string OS_ANDROID = "android";
		public const string OS_IOS = "ios";
		public const string OS_WINDOWS = "windows";
		public const string OS_MAC = "mac";
		public const string OS_LINUX = "linux";
		public const string OS_WEB = "web";
		public const string OS_OTHER = "other";
		protected const string ANDROID_VERSION_REGEXP = @"OS \d+(\.\d+)*";
		protected const string IOS_VERSION_REGEXP = @"OS \d+(\.\d+)*";
		
		public string	UserAgent { get; protected set;}
		public string	Locale { get; protected set;}
		public string 	OperatingSystemFull { get; protected set;}
		public string	OperatingSystem { get; protected set;}
		public string 	OperatingSystemVersion { get; protected set;}
		public string	DeviceID { get; protected set;}
		public string	DeviceModel { get; protected set;}
		public string	DeviceResolution { get; protected set;}
		public ConnectionType	DeviceConnectionType { get; protected set;}
		public bool 	CanReachBranono { get; protected set;}
		public bool 	CanReachFacebook { get; protected set;}
		public bool 	CanReachGoogle { get; protected set;}
		public bool 	IsDeviceJailbroken { get; protected set;}	

		protected bool _debug;
		
		protected virtual void Awake()
		{
			UserAgent = "unkkown";
			Locale = "en_US";
					
			DeviceID = SystemInfo.deviceUniqueIdentifier;
			DeviceModel = SystemInfo.deviceModel;	
			// Built from the screen's current resolution: a width of 1920 and a height of 1080
			// give "1920x1080".
			DeviceResolution = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
			DeviceConnectionType = ConnectionType.UNKNOWN;
			CanReachBranono = false;
			CanReachFacebook = false;
			CanReachGoogle = false;
			IsDeviceJailbroken = false;	
			OperatingSystemFull = SystemInfo.operatingSystem;		
			OperatingSystemVersion = "unknown";
			
			switch(Application.platform)
			{
				case RuntimePlatform.Android:
					OperatingSystem = OS_ANDROID;
					
					// Get current devices android version
					// Version come from SystemInfo.operatingSystem on this format : AndroidOS 4.3.1 / API-18 (JLS36I/1635717)
					Match m = Regex.Match(OperatingSystemFull, ANDROID_VERSION_REGEXP);
					
					// The match looks like "OS 4.3.1", so splitting on the space and taking index
					// 1 yields "4.3.1".
					OperatingSystemVersion = m.Value.Split(' ')[1];
					break;
				case RuntimePlatform.IPhonePlayer:
					OperatingSystem = OS_IOS;
					
					// Get current devices ios version
					// Version come from SystemInfo.operatingSystem on this format : iPhone OS 5.0
					m = Regex.Match(OperatingSystemFull, IOS_VERSION_REGEXP);
					
					OperatingSystemVersion = m.Value.Split(' ')[1];	
					break;
				case RuntimePlatform.WindowsPlayer:
					OperatingSystem = OS_WINDOWS;				
					break;
				case RuntimePlatform.OSXPlayer:
					OperatingSystem = OS_MAC;				
					break;
				case RuntimePlatform.WindowsWebPlayer:
				case RuntimePlatform.OSXWebPlayer:
				case RuntimePlatform.FlashPlayer:
					OperatingSystem = OS_WEB;
					DeviceConnectionType = ConnectionType.WIFI;
					CanReachBranono = true;
					CanReachFacebook = true;
					CanReachGoogle = true;		
					break;	
				case RuntimePlatform.LinuxPlayer:
					OperatingSystem = OS_LINUX;				
					break;		
				// Platforms not listed above, the editors among them, are treated as online with
				// every service reachable.
				default:
					DeviceConnectionType = ConnectionType.WIFI;
					CanReachBranono = true;
					CanReachFacebook = true;
					CanReachGoogle = true;
					OperatingSystem = OS_OTHER;
					break;				
			}
		}	
		
		public void EnableDebugMode()
		{
			_debug = true;
		}
		
		public virtual void CheckConnectionStatus()
		{
			
		}

		public virtual void CheckInstallReferrer()
		{
			
		}
		
		public virtual bool IsAppInstalled(string packageName)
		{
			return false;
		}
		
	}
}
