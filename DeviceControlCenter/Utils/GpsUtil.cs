/*
 * Static GPS front end over one DevUtil built with the GPS configuration key and
 * GPSConfigList.xml. Detect and Found are aliases for the presence check and the cached validity
 * flag, and the get and set calls forward to DevUtil with its wait of up to nine seconds.
 */
using DeviceControlCenter.ViewModel;

namespace DeviceControlCenter.Utils
{
    class GpsUtil
    {
        private static readonly string GPS_CONFIG_FILE_NAME = "GPSConfigList.xml";
        /// <summary>
        /// Created by the static initializer, so the module lookup and validity probe run once
        /// before the first GPS query, not at each call.
        /// </summary>
        private static DevUtil GpsInfo = new DevUtil(ConfigurationManager.KEY_CONFIG_GPS, GPS_CONFIG_FILE_NAME);

        public static bool Detect()
        {
            return IsGpsAssembly();
        }

        public static bool Found()
        {
            return IsGpsFounded();
        }

        //硬件是否有该模块
        public static bool IsGpsAssembly()
        {
            if (null == GpsInfo)
            {
                return false;
            }
            return GpsInfo.IsDeviceAssembly();
        }

        //硬件是否正常(是否被禁用，获驱动异常等等原因)
        public static bool IsGpsFounded()
        {
            if (null == GpsInfo)
            {
                return false;
            }
            // Never queries again; returns the flag captured when GpsInfo was built.
            return GpsInfo.IsDeviceFounded();
        }

        public static bool GetGpsStatus(ref bool bStatus)
        {
            if (null == GpsInfo)
            {
                return false;
            }
            return GpsInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetGpsStatus(bool bStatus)
        {
            if (null == GpsInfo)
            {
                return false;
            }
            return GpsInfo.SetDeviceStatus(bStatus);
        }
    }
}
