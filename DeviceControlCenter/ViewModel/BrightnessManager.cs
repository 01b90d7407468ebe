/*
 * Wraps a native backlight helper DLL to read, set and validate display brightness, and to
 * register for backlight change notifications. The constructor initializes the library and the
 * finalizer uninitializes it. Each public method calls one native function inside a try block. It
 * logs any exception at Debug level under the class name and then falls back to 0 or false.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DeviceControlCenter.ViewModel
{
    class BrightnessManager
    {
        public struct BACKLIGHTNOTIFYDATA
        {
            public uint dwNotify;
            public IntPtr lpData;
            public uint dwSize;
        }

        public enum BACKLIGHT_POWER_MODE
        {
            BACKLIGHT_POWER_NODE = 0,
            BACKLIGHT_POWER_AC = 1,
            BACKLIGHT_POWER_DC = 2,
            BACKLIGHT_POWER_ACDC = 3
        }

        public enum NOTIFY_BACKLIGHT_MODE
        {
            NOTIFY_BACKLIGHT_NONE = 0,
            NOTIFY_BACKLIGHT_BRIGHTNESS = 1,
            NOTIFY_BACKLIGHT_BACKLIGHT = 2
        }

        const string BACKLIGHT_API_DLL = "MimeraBacklightHelperApi64.dll";
        /// <summary>
        /// Native code receives a function pointer for this delegate type and calls it with a
        /// notification record and the context value passed at registration.
        /// </summary>
        public delegate void BacklightNotifyCallbackDelegate(ref BACKLIGHTNOTIFYDATA pData, uint lpContext);

        /// <summary>
        /// These two imports use the default Winapi calling convention, which is StdCall on
        /// Windows, so they match the explicit StdCall imports below.
        /// </summary>
        [DllImport(BACKLIGHT_API_DLL)]
        public static extern bool BacklightHelper_Initialize();

        [DllImport(BACKLIGHT_API_DLL)]
        public static extern bool BacklightHelper_Uninitialize();

        [DllImport(BACKLIGHT_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool BacklightHelper_SetEx(int mode, int brightness);

        [DllImport(BACKLIGHT_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool BacklightHelper_Get(ref Int32 brightness);

        [DllImport(BACKLIGHT_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool BacklightHelper_Valid(ref int valid);

        [DllImport(BACKLIGHT_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool BacklightHelper_Notify(IntPtr hwnd, uint uMessageId, IntPtr hEvent, BacklightNotifyCallbackDelegate callback, uint lpContext);

        public BrightnessManager()
        {
            try
            {
                BacklightHelper_Initialize();
            }
            catch (Exception ex)
            {
                // Inside the catch, GetCurrentMethod returns the enclosing method, so the log line
                // names the wrapper that failed.
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }
        }

        ~BrightnessManager()
        {
            try
            {
                BacklightHelper_Uninitialize();
            }
            catch (Exception ex)
            {
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }
        }

        public bool VerifyBrightness()
        {
            int bIsValid = 0;
            try
            {
                // The native return value is not consulted; only the integer written through
                // bIsValid decides the result.
                BacklightHelper_Valid(ref bIsValid);
            }
            catch (Exception ex)
            {
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }

            // Any nonzero value means valid; if the call throws, bIsValid stays 0 and the result
            // is false.
            return bIsValid != 0;
        }

        public int GetBrightness()
        {
            int wParam = 0;
            try
            {
                // Only the value written through wParam is returned; if the call throws, the
                // method returns 0.
                BacklightHelper_Get(ref wParam);
            }
            catch (Exception ex)
            {
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }
            return wParam;
        }

        public bool SetBrightness(byte currentLevel)
        {
            bool wResult = false;
            try
            {
                // The literal 3 equals BACKLIGHT_POWER_ACDC in the enum above. The byte parameter
                // limits the requested level to 0–255.
                wResult = BacklightHelper_SetEx(3, (int)currentLevel);
            }
            catch (Exception ex)
            {
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }
            return wResult;
        }

        /// <summary>
        /// Registers a callback for backlight notifications. The caller must keep the delegate
        /// referenced as long as notifications can arrive, because the function pointer handed to
        /// native code does not keep the delegate from being collected.
        /// </summary>
        public bool BindBacklightEvents(BrightnessManager.BacklightNotifyCallbackDelegate callback)
        {
            bool bResult = false;
            try
            {
                // No window, message id, event handle or context is passed, so the callback is the
                // only delivery path.
                bResult = BrightnessManager.BacklightHelper_Notify(IntPtr.Zero, 0, IntPtr.Zero, callback, 0);
            }
            catch (Exception ex)
            {
                MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
                log4net.LogManager.GetLogger(GetType().Name).Debug(method.ToString() + ex.Message + ex.StackTrace);
            }
            return bResult;
        }
    }
}
