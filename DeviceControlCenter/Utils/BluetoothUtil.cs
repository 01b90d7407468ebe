/*
 * Exposes the Bluetooth module's assembly check, presence check and on/off status as static calls.
 * Each call is forwarded to one shared DevUtil built from the Bluetooth configuration key and
 * BluetoothConfigList.xml.
 */
namespace DeviceControlCenter.Utils
{
    class BluetoothUtil
    {
        static readonly string BLUETOOTH_CONFIG_FILE_NAME = "BluetoothConfigList.xml";

        static DevUtil BluetoothInfo = new DevUtil(ViewModel.ConfigurationManager.KEY_CONFIG_BT, BLUETOOTH_CONFIG_FILE_NAME);

        public static bool Detect() { return IsBluetoothAssembly(); }
        /// <summary>
        /// Short aliases for the calls below. Found passes reChecker through and defaults it to
        /// false.
        /// </summary>
        public static bool Found(bool reChecker = false) { return IsBluetoothFounded(reChecker); }

        public static bool IsBluetoothAssembly()
        {
            // Each wrapper returns false when no DevUtil instance is held.
            if (BluetoothInfo == null) return false;

            return BluetoothInfo.IsDeviceAssembly();
        }

        public static bool IsBluetoothFounded(bool reChecker)
        {
            if (BluetoothInfo == null) return false;

            return BluetoothInfo.IsDeviceFounded(reChecker);
        }

        public static bool GetBluetoothStatus(ref bool bStatus)
        {
            if (BluetoothInfo == null) return false;

            return BluetoothInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetBluetoothStatus(bool bStatus)
        {
            if (BluetoothInfo == null) return false;

            return BluetoothInfo.SetDeviceStatus(bStatus);
        }
    }
}
