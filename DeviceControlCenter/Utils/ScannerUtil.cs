/*
 * Static scanner front end over one DevUtil built from the scanner configuration key and
 * ScannerConfigList.xml. Detect and Found are short names for the presence check and the cached
 * validity flag, and the get and set calls forward to DevUtil.
 */
using DeviceControlCenter.ViewModel;

namespace DeviceControlCenter.Utils
{
    class ScannerUtil
    {
        private static readonly string SCANNER_CONFIG_FILE_NAME = "ScannerConfigList.xml";
        /// <summary>
        /// Built once by the static initializer, so the lookup, including any XML scan and validity
        /// probe, happens before the first scanner call.
        /// </summary>
        private static DevUtil ScannerInfo = new DevUtil(ConfigurationManager.KEY_CONFIG_SCANNER, SCANNER_CONFIG_FILE_NAME);

        public static bool Detect()
        {
            return IsScannerAssembly();
        }

        public static bool Found()
        {
            return IsScannerFounded();
        }

        //硬件是否有该模块
        public static bool IsScannerAssembly()
        {
            if (null == ScannerInfo)
            {
                return false;
            }
            return ScannerInfo.IsDeviceAssembly();
        }

        //硬件是否正常(是否被禁用，获驱动异常等等原因)
        public static bool IsScannerFounded()
        {
            if (null == ScannerInfo)
            {
                return false;
            }
            // Returns the flag captured at construction without querying the device again.
            return ScannerInfo.IsDeviceFounded();
        }

        public static bool GetScannerStatus(ref bool bStatus)
        {
            if (null == ScannerInfo)
            {
                return false;
            }
            // Can wait about nine seconds for the device to become valid before reading its state.
            return ScannerInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetScannerStatus(bool bStatus)
        {
            if (null == ScannerInfo)
            {
                return false;
            }
            return ScannerInfo.SetDeviceStatus(bStatus);
        }
    }
}
