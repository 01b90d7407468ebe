/*
 * Exposes the cellular module's assembly check, presence check and on/off status as static calls.
 * Each call is forwarded to one shared DevUtil built from the cellular configuration key and
 * CellularConfigList.xml, and returns false when no instance is held.
 */
namespace DeviceControlCenter.Utils
{
    class CellularUtil
    {
        static readonly string CELLULAR_CONFIG_FILE_NAME = "CellularConfigList.xml";

        static DevUtil CellularInfo = new DevUtil(ViewModel.ConfigurationManager.KEY_CONFIG_CELLULAR, CELLULAR_CONFIG_FILE_NAME);

        /// <summary>
        /// 检测4G模块是否组装
        /// </summary>
        /// <returns>ture:已安装，false:未安装</returns>
        public static bool Detect() { return IsCellularAssembly(); }
        /// <summary>
        /// Alias for IsCellularFounded. reChecker defaults to false and is passed through
        /// unchanged.
        /// </summary>
        public static bool Found(bool reChecker = false) { return IsCellularFounded(reChecker); }

        public static bool IsCellularAssembly()
        {
            if (CellularInfo == null) return false;

            return CellularInfo.IsDeviceAssembly();
        }

        public static bool IsCellularFounded(bool reChecker)
        {
            if (CellularInfo == null) return false;

            return CellularInfo.IsDeviceFounded(reChecker);
        }

        public static bool GetCellularStatus(ref bool bStatus)
        {
            if (CellularInfo == null) return false;

            return CellularInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetCellularStatus(bool bStatus)
        {
            if (CellularInfo == null) return false;

            return CellularInfo.SetDeviceStatus(bStatus);
        }
    }
}
