/*
 * Wraps the Wi-Fi utility the way BluetoothManager wraps BluetoothUtil: reads the radio's state and
 * switches it on or off, each only when the Wi-Fi module is assembled.
 */
using DeviceControlCenter.Utils;

namespace DeviceControlCenter.ViewModel
{
    class WifiManager
    {
        public bool GetWiFiStatus()
        {
            bool bStatus = false;
            return WiFiUtil.IsWiFiAssembly() && WiFiUtil.GetWiFiStatus(ref bStatus) && bStatus;
        }

        public bool SetWiFiStatus(bool bStatus)
        {
            return WiFiUtil.IsWiFiAssembly() && WiFiUtil.SetWiFiStatus(bStatus);
        }
    }
}
