/*
 * Wraps the native UVCExtUnitHelper library to switch an LED and to check that the unit can be
 * reached. The constructor initializes the helper and the finalizer uninitializes it. SetFlash and
 * UnitExist each connect, act and disconnect within one call, so no connection outlives a method.
 * Exceptions from native calls are logged at Debug level and turned into a false result.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using log4net;

namespace DeviceControlCenter.ViewModel
{
     class UVCExtUnitManager
    {
        /// <summary>
        /// Flag stored by SetValid and read by GetValid. No other method here reads or sets it, so
        /// it holds whatever the caller last stored.
        /// </summary>
        private bool bValid = false;

        /// <summary>
        /// Declarations without a CallingConvention use the platform default, which is StdCall on
        /// Windows. bool returns are marshaled as a 4-byte BOOL.
        /// </summary>
        [DllImport("MimeraUVCExtUnitHelperApi64.dll")]
        public static extern bool UVCExtUnitHelper_Initialize();

        [DllImport("MimeraUVCExtUnitHelperApi64.dll")]
        public static extern bool UVCExtUnitHelper_Uninitialize();

        [DllImport("MimeraUVCExtUnitHelperApi64.dll")]
        public static extern bool UVCExtUnitHelper_Connect();

        [DllImport("MimeraUVCExtUnitHelperApi64.dll")]
        public static extern bool UVCExtUnitHelper_Disconnect();

        [DllImport("MimeraUVCExtUnitHelperApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UVCExtUnitHelper_GetLED(ref bool status);

        [DllImport("MimeraUVCExtUnitHelperApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UVCExtUnitHelper_SetLED(bool status);

        public void SetValid(bool valid)
        {
            bValid = valid;
        }
        public bool GetValid()
        {
            return bValid;
        }
        public UVCExtUnitManager()
        {
            try
            {
                UVCExtUnitHelper_Initialize();
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
        }
        ~UVCExtUnitManager()
        {
            try
            {
                UVCExtUnitHelper_Uninitialize();
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
        }

        /// <summary>
        /// SetLED runs only after a successful connect. Disconnect sits before bSet in the
        /// &amp;&amp;, so it always runs once connected. The result is true only when both the LED
        /// set and the disconnect succeed.
        /// </summary>
        public bool SetFlash(bool bStatus)
        {
            bool res = false;
            try
            {
                if (UVCExtUnitHelper_Connect())
                {
                    bool bSet = UVCExtUnitHelper_SetLED(bStatus);
                    res = UVCExtUnitHelper_Disconnect() && bSet;
                }
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
            return res;
        }

        public bool UnitExist()
        {
            bool res = false;
            try
            {
                // Short-circuit evaluation means Disconnect is tried only when Connect succeeded.
                // The unit counts as present only when both calls succeed.
                if (UVCExtUnitHelper_Connect() && UVCExtUnitHelper_Disconnect())
                {
                    res = true;
                }
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
            return res;
        }
    }
}
