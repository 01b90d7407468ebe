/*
 * Reads and sets the positioning receiver's on/off state through GpsUtil, calling it only after
 * GpsUtil.IsGpsAssembly reports support. Any exception is logged at Debug level under the class
 * name, and the method then returns false.
 */
using System;
using System.Reflection;
using DeviceControlCenter.Utils;
using log4net;

namespace DeviceControlCenter.ViewModel
{
    class GPSManager
    {
        public GPSManager()
        {

        }

        ~GPSManager()
        {

        }

        public bool GetGPSStatus()
        {
            // Starts false, so missing support or an exception reads as off; GetGpsStatus fills it
            // by ref.
            bool bStatus = false;
            try
            {
                if (GpsUtil.IsGpsAssembly())
                {
                    GpsUtil.GetGpsStatus(ref bStatus);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType().Name).Debug(MethodInfo.GetCurrentMethod() + " exception : " + ex);
            }
            return bStatus;
        }

        public bool SetGPSStatus(bool bStatus)
        {
            // Stays false when support is missing or the call throws.
            bool bRet = false;

            try
            {
                if (GpsUtil.IsGpsAssembly())
                {
                    bRet = GpsUtil.SetGpsStatus(bStatus);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType().Name).Debug(MethodInfo.GetCurrentMethod() + " exception : " + ex);
            }
            return bRet;
        }
    }
}
