/*
 * Static smart-card front end over one DevUtil built from the smart-card configuration key and
 * SmartCardConfigList.xml. Unlike the GPS and scanner front ends, Found takes a reChecker flag
 * that reaches DevUtil.IsDeviceFounded. Callers can therefore force a fresh validity query instead
 * of reading the flag cached at construction.
 */
using DeviceControlCenter.ViewModel;
using log4net;

namespace DeviceControlCenter.Utils
{
    class SmartCardUtil
    {
        private static readonly string SMARTCARD_CONFIG_FILE_NAME = "SmartCardConfigList.xml";
        /// <summary>
        /// Created by the static initializer, so the lookup runs before the first smart-card call.
        /// </summary>
        private static DevUtil SmartCardInfo = new DevUtil(ConfigurationManager.KEY_CONFIG_SMARTCARD, SMARTCARD_CONFIG_FILE_NAME);

        public static bool Detect()
        {
            return IsSmartCardAssembly();
        }

        /// <summary>
        /// Defaults to the cached flag; passing true queries the device again and updates that
        /// flag.
        /// </summary>
        public static bool Found(bool reChecker=false)
        {
            return IsSmartCardFounded(reChecker);
        }

        //硬件是否有该模块
        public static bool IsSmartCardAssembly()
        {
            if (null == SmartCardInfo)
            {
                return false;
            }
            return SmartCardInfo.IsDeviceAssembly();
        }

        //硬件是否正常(是否被禁用，获驱动异常等等原因)
        public static bool IsSmartCardFounded(bool reChecker)
        {
            if (null == SmartCardInfo)
            {
                return false;
            }
            return SmartCardInfo.IsDeviceFounded(reChecker);
        }

        public static bool GetSmartCardStatus(ref bool bStatus)
        {
            if (null == SmartCardInfo)
            {
                return false;
            }
            return SmartCardInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetSmartCardStatus(bool bStatus)
        {
            if (null == SmartCardInfo)
            {
                return false;
            }
            // Subject to DevUtil's wait of up to about nine seconds before the state is set.
            return SmartCardInfo.SetDeviceStatus(bStatus);
        }
    }
}
