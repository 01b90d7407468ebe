namespace DeviceControlCenter.Utils
{
    class WiFiUtil
    {
        static readonly string WIFI_CONFIG_FILE_NAME = "WiFiConfigList.xml";

        static DevUtil WiFiInfo = new DevUtil(ViewModel.ConfigurationManager.KEY_CONFIG_WIFI, WIFI_CONFIG_FILE_NAME);

        public static bool Detect() { return IsWiFiAssembly(); }
        public static bool Found(bool reChecker = false) { return IsWiFiFounded(reChecker); }

        public static bool IsWiFiAssembly()
        {
            if (WiFiInfo == null) return false;

            return WiFiInfo.IsDeviceAssembly();
        }

        public static bool IsWiFiFounded(bool reChecker)
        {
            if (WiFiInfo == null) return false;

            return WiFiInfo.IsDeviceFounded(reChecker);
        }

        public static bool GetWiFiStatus(ref bool bStatus)
        {
            if (WiFiInfo == null) return false;

            return WiFiInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetWiFiStatus(bool bStatus)
        {
            if (WiFiInfo == null) return false;

            return WiFiInfo.SetDeviceStatus(bStatus);
        }
    }
}
