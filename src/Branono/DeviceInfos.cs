/*
 * Gives the library's device-info component the Android implementation under the generic
 * DeviceInfos name.
 */
namespace Branono
{
    public class DeviceInfos : DeviceInfosAndroid { }
}
