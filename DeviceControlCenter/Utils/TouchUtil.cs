/*
 * Static touch front end over one DevUtil built from the touch configuration key and
 * TouchConfigList.xml, exposing the presence check and get and set of the touch state.
 */
using DeviceControlCenter.ViewModel;

namespace DeviceControlCenter.Utils
{
    class TouchUtil
    {
        private static readonly string TOUCH_CONFIG_FILE_NAME = "TouchConfigList.xml";
        /// <summary>
        /// Built by the static initializer, so the lookup runs before the first touch call.
        /// </summary>
        private static DevUtil TouchInfo = new DevUtil(ConfigurationManager.KEY_CONFIG_TOUCH, TOUCH_CONFIG_FILE_NAME);
        public static bool Detect()
        {
            return IsTouchAssembly();
        }
        //硬件是否有该模块
        public static bool IsTouchAssembly()
        {
            if (null == TouchInfo)
            {
                return false;
            }
            return TouchInfo.IsDeviceAssembly();
        }
        
        /// <summary>
        /// Returns false without waiting when the module was not resolved; otherwise it may poll
        /// for up to about nine seconds.
        /// </summary>
        public static bool GetTouchStatus(ref bool bStatus)
        {
            if (null == TouchInfo)
            {
                return false;
            }
            return TouchInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetTouchStatus(bool bStatus)
        {
            if (null == TouchInfo)
            {
                return false;
            }
            return TouchInfo.SetDeviceStatus(bStatus);
        }
    }
}
