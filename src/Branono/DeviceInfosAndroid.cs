/*
 * Fills the device info fields on Android by calling a Java DeviceInfos object through JNI. Awake
 * first lets the base class set defaults, then replaces locale and user agent with Java values and
 * reads the connection type and reachability. CheckConnectionStatus repeats that last step on
 * demand.
 */
using UnityEngine;

namespace Branono
{
	public class DeviceInfosAndroid : DeviceInfosBase
	{
		private AndroidJavaObject _deviceInfos;
		
		protected override void Awake()
		{		
			base.Awake();
			// get java object
			_deviceInfos = new AndroidJavaObject("com.branono.services.deviceinfos.DeviceInfos");
			Locale = _deviceInfos.Call<string>("getLocale");
			UserAgent = _deviceInfos.Call<string>("getUserAgent");
			
			CheckConnection();		
		}
		
		public override void CheckConnectionStatus()
		{
			CheckConnection();
		}

		public override void CheckInstallReferrer()
		{		
			_deviceInfos.Call<int>("checkInstallReferrer");		
		}
		
		public override bool IsAppInstalled(string packageName)
		{
			return _deviceInfos.Call<bool>("isAppInstalled",packageName);
		}
		
		#region Private Methods
		
		private void CheckConnection()
		{
			// The Java side returns 3, 2, 1 or 0, and these do not match the enum's own numbers
			// (WIFI is 1 there), so the value is translated case by case instead of cast. Any
			// other number leaves the previous connection type in place.
			int connectionType = _deviceInfos.Call<int>("getConnectionType");
			switch(connectionType)
			{
				case 3: DeviceConnectionType = ConnectionType.WIFI; break;
				case 2: DeviceConnectionType = ConnectionType.WWAN; break;
				case 1: DeviceConnectionType = ConnectionType.UNKNOWN; break;
				case 0: DeviceConnectionType = ConnectionType.NONE; break;
			}
			UpdateReachabilityStatus();
		}
		
		
		private void UpdateReachabilityStatus()
		{	
		
			CanReachBranono = _deviceInfos.Call<bool>("isBranonoReachable");		
			CanReachFacebook = _deviceInfos.Call<bool>("isFacebookReachable");		
			CanReachGoogle = _deviceInfos.Call<bool>("isGoogleReachable");
		}
			
		private void UpdateUserAgent()
		{
			UserAgent = _deviceInfos.Call<string>("getUserAgent");
		}
		
		#endregion
	}
}
