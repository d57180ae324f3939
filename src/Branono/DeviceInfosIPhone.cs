/*
 * Fills device info on iOS by calling native functions linked into the app through __Internal
 * P/Invoke. Awake sets the base defaults, then overwrites locale, user agent and the jailbreak
 * flag, and reads the connection type and reachability once.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Branono
{
	public class DeviceInfosIPhone : DeviceInfosBase
	{
		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_GetUserAgent")]
		private static extern string ALUDeviceInfos_GetUserAgent();

		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_GetLocale")]
		private static extern string ALUDeviceInfos_GetLocale();	
			
		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_GetConnectionType")]
		private static extern string ALUDeviceInfos_GetConnectionType();
		
		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_GetConnectionStatus")]
		private static extern int ALUDeviceInfos_GetConnectionStatus();

		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_IsDeviceJailbroken")]
		private static extern bool ALUDeviceInfos_IsDeviceJailbroken();

		[DllImport ("__Internal", EntryPoint="ALUDeviceInfos_IsAppInstalled")]
		private static extern bool ALUDeviceInfos_IsAppInstalled(string scheme);
	    
		protected override void Awake()
		{
			base.Awake();
			Locale = ALUDeviceInfos_GetLocale();
			UserAgent = ALUDeviceInfos_GetUserAgent();
			IsDeviceJailbroken = ALUDeviceInfos_IsDeviceJailbroken();
			
			ConnectionStatusChanged();
		}
		
		#region Private Methods
		
		private void ConnectionStatusChanged()
		{		
			// Only "wifi", "wwan", "unknown" and "none" are mapped. Any other string keeps the
			// current type.
			string connectionTypeStr = ALUDeviceInfos_GetConnectionType();
			switch(connectionTypeStr)
			{
				case "wifi": DeviceConnectionType = ConnectionType.WIFI; break;
				case "wwan": DeviceConnectionType = ConnectionType.WWAN; break;
				case "unknown": DeviceConnectionType = ConnectionType.UNKNOWN; break;
				case "none": DeviceConnectionType = ConnectionType.NONE; break;
			}		
			
			// The status is a bit mask: 1 is Branono, 2 is Facebook and 4 is Google. For example,
			// 5 marks Branono and Google reachable and Facebook not.
			int connectionStatus = ALUDeviceInfos_GetConnectionStatus();
			CanReachBranono = (connectionStatus & 1) == 1;
			CanReachFacebook = (connectionStatus & 2) == 2;
			CanReachGoogle = (connectionStatus & 4) == 4;
		}

		public override bool IsAppInstalled(string packageName)
		{
			string scheme = packageName.Split(new char[]{'.'})[2];
			scheme += "://";
			return ALUDeviceInfos_IsAppInstalled(scheme);
		}
		
		#endregion
	}
}
