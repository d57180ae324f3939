/*
 * The device's natural orientation as the device tells it: 0 or 1 is a phone, else a tablet.
 */
using UnityEngine;

namespace Branono
{
	public class NaturalOrientation : MonoBehaviour
	{
		public int GetDeviceDefaultOrientation()
		{
			return new AndroidJavaObject("com.branono.services.deviceinfos.DeviceInfos").Call<int>("getDeviceDefaultOrientation");
		}
	}
}
