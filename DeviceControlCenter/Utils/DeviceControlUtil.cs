/*
 * Binds a native device-control library and exposes it through one lazily created instance. That
 * instance initializes the library when constructed and uninitializes it when finalized. Callers
 * get the instance from getInstance, then call Valid, GetStatus or SetStatus with a device node
 * and a device info string, or call BindDeviceNotifyEvents to register a change callback. Each
 * wrapper catches managed exceptions, such as a missing DLL or entry point, logs them at Debug to
 * the "DeviceControl" logger and returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace DeviceControlCenter.Utils
{
    class DeviceControlUtil
    {

        #region DeviceControl
        /// <summary>
        /// The delegate is handed to native code as a function pointer. If the native side keeps
        /// that pointer, the caller must hold a reference to the delegate so the garbage collector
        /// does not reclaim it.
        /// </summary>
        public delegate void DeviceNotifyCallbackDelegate(uint lpContext);

        [DllImport("MimeraDeviceControlApi64.dll")]
        public static extern bool DeviceControl_Initialize();

        [DllImport("MimeraDeviceControlApi64.dll")]
        public static extern bool DeviceControl_Uninitialize();

        /// <summary>
        /// CharSet.Unicode marshals the device node and device info strings as UTF-16 wide strings.
        /// </summary>
        [DllImport("MimeraDeviceControlApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DeviceControl_Notify(IntPtr hwnd, UInt32 uMessageId, IntPtr hEvent, DeviceNotifyCallbackDelegate callback, UInt32 uTimeout, UInt32 lpContext);

        [DllImport("MimeraDeviceControlApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DeviceControl_SetStatusEx(string deviceNode, string deviceInfo, bool status, ref bool reboot);

        [DllImport("MimeraDeviceControlApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DeviceControl_GetStatusEx(string deviceNode, string deviceInfo, ref bool status);

        [DllImport("MimeraDeviceControlApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DeviceControl_ValidEx(string deviceNode, string deviceInfo, ref bool valid);

        static DeviceControlUtil devCtrlUtil = null;
        static readonly object devCtrlLock = new object();

        /// <summary>
        /// Private, so outside code goes through getInstance, which constructs the instance under
        /// devCtrlLock and initializes the native library once for it.
        /// </summary>
        DeviceControlUtil()
        {
            try
            {
                DeviceControl_Initialize();
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the instance. It uninitializes the library and
        /// clears the cached instance, so a later getInstance builds and initializes a new one.
        /// </summary>
        ~DeviceControlUtil()
        {
            try
            {
                DeviceControl_Uninitialize();
                devCtrlUtil = null;
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Registers the callback with no window, message id 0, no event handle, a timeout of 3000
        /// and context 0. It returns the native result, or false if the call throws.
        /// </summary>
        public bool BindDeviceNotifyEvents(DeviceNotifyCallbackDelegate callback)
        {
            bool bResult = false;
            try
            {
                bResult = DeviceControl_Notify(IntPtr.Zero, 0, IntPtr.Zero, callback, 3000, 0);
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }
            return bResult;
        }

        /// <summary>
        /// The lock makes concurrent first calls share one newly created instance.
        /// </summary>
        public static DeviceControlUtil getInstance()
        {
            lock (devCtrlLock)
            {
                if (devCtrlUtil == null)
                {
                    devCtrlUtil = new DeviceControlUtil();
                }

                return devCtrlUtil;
            }
        }
        #endregion

        /// <summary>
        /// The return value is the native call's result, while the validity flag arrives through
        /// valid. If the call throws, valid is left as the caller passed it.
        /// </summary>
        public bool Valid(string deviceNode, string deviceInfo, ref bool valid)
        {
            bool bResult = false;
            try
            {
                bResult = DeviceControl_ValidEx(deviceNode, deviceInfo, ref valid);
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }
            return bResult;
        }

        public bool SetStatus(string deviceNode, string deviceInfo, bool status)
        {
            bool bResult = false;
            bool reboot = false;
            try
            {
                bResult = DeviceControl_SetStatusEx(deviceNode, deviceInfo, status, ref reboot);
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }

            // When the native call succeeds and asks for a reboot, a modal WPF message box blocks
            // the calling thread until the user dismisses it.
            if (bResult && reboot)
            {
                MessageBox.Show("Your hardware settings have changed, You must restart your computer for these changes to take effect.", "Control Center");
            }
            return bResult;
        }

        public bool GetStatus(string deviceNode, string deviceInfo, ref bool status)
        {
            bool bResult = false;
            try
            {
                bResult = DeviceControl_GetStatusEx(deviceNode, deviceInfo, ref status);
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("DeviceControl");
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + ex.Message + ex.StackTrace);
            }
            return bResult;
        }
    }
}
