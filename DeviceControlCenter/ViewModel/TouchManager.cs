/*
 * Wraps a native touch-controller library so callers can do five things: check that the touch
 * device can be reached, switch touch on or off, read its on/off state, set its mode and ask
 * whether a mode is valid. The constructor initializes the library and the finalizer uninitializes
 * it. In between, each public operation opens a connection, makes one native call and disconnects
 * again, so no connection is held across calls. Native entry points are declared once per DLL
 * bitness, and static dispatch methods choose between them by pointer size. Return codes are
 * compared with the success code and exceptions are logged, so public callers only ever get a
 * bool.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DeviceControlCenter.ViewModel
{
    class TouchManager
    {
        public class TouchMode
        {
            public string name;
            public int mode;
        }
        /// <summary>
        /// Native return codes. The private helpers count only MIMERA_TOUCH_ERROR_SUCCESS as
        /// success; any other value becomes false after the cast, including values not listed here.
        /// </summary>
        public enum MIMERA_TOUCH_ERROR_CODE
        {
            MIMERA_TOUCH_ERROR_SUCCESS = 0,
            MIMERA_TOUCH_ERROR_INITIALIZE = 1,
            MIMERA_TOUCH_ERROR_INTERFACE_INVALID = 2,
            MIMERA_TOUCH_ERROR_PARAMETER_INVALID = 3,
            MIMERA_TOUCH_ERROR_NOT_CONNECTED = 4,
            MIMERA_TOUCH_ERROR_NOT_SUPPORT = 5,
            MIMERA_TOUCH_ERROR_UNKNOWN = 255
        };

        /// <summary>
        /// Mode numbers passed unchanged to the native SetTouchMode and TouchModeValid calls.
        /// FINGER_AC (0) and FINGER_DC (3) are the pair that the power-source check in the static
        /// MimeraTouchApi_SetTouchMode swaps.
        /// </summary>
        public enum TOUCH_MODE
        {
            TOUCH_MODE_UNKNOWN = -1,
            TOUCH_MODE_FINGER_AC = 0,
            TOUCH_MODE_GLOVE = 1,
            TOUCH_MODE_WATER = 2,
            TOUCH_MODE_FINGER_DC = 3
        }
        /// <summary>
        /// Initializes the native library once per instance. The return code is ignored, and an
        /// exception such as a missing DLL or entry point is only logged at Debug level, so the
        /// object is constructed either way.
        /// </summary>
        public TouchManager()
        {
            try
            {
                MimeraTouchApi_Initialize();
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
        }
        /// <summary>
        /// Uninitializes the native library when the garbage collector finalizes the instance,
        /// which happens on the finalizer thread at an unspecified time. Exceptions are caught and
        /// logged so they cannot escape the finalizer.
        /// </summary>
        ~TouchManager()
        {
            try
            {
                MimeraTouchApi_Uninitialize();
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Opens the native connection. Returns true only when the call returns the success code,
        /// and false on any other code or on an exception, which is logged.
        /// </summary>
        bool AttachTouch()
        {
            bool success = false;
            try
            {
                // The raw int is cast to the enum before the comparison. For example, 4
                // (NOT_CONNECTED) and an unlisted 7 both give false.
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_Connect());
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// Same pattern as AttachTouch. It must run between AttachTouch and DetachTouch, which the
        /// public SetTouchStatus ensures.
        /// </summary>
        bool UpdateStatus(bool bStatus)
        {
            bool success = false;
            try
            {
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_SetTouchStatus(bStatus));
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }
        /// <summary>
        /// Closes the connection. Every caller in this class ignores its result, so a failed
        /// disconnect never changes a public method's result.
        /// </summary>
        bool DetachTouch()
        {
            bool success = false;
            try
            {
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_Disconnect());
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// The native call writes the touch on/off state through bStatus. When this returns false,
        /// callers should not rely on bStatus.
        /// </summary>
        bool QueryStatus(ref bool bStatus)
        {
            bool success = false;
            try
            {
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_GetTouchStatus(ref bStatus));
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// Routes through the static MimeraTouchApi_SetTouchMode, so a FINGER_AC request may become
        /// FINGER_DC there. The validity query inside that method therefore runs on the connection
        /// this class already opened.
        /// </summary>
        bool UpdateMode(int nMode)
        {
            bool success = false;
            try
            {
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_SetTouchMode(nMode));
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// The return value only says whether the native call succeeded. The validity answer comes
        /// back separately in bValid, so a caller must check both.
        /// </summary>
        bool IsValid(int nMode, ref bool bValid)
        {
            bool success = false;
            try
            {
                success = (MIMERA_TOUCH_ERROR_CODE.MIMERA_TOUCH_ERROR_SUCCESS == (MIMERA_TOUCH_ERROR_CODE)MimeraTouchApi_TouchModeValid(nMode, ref bValid));
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(e.Message + e.StackTrace);
            }
            return success;
        }
        /// <summary>
        /// Treats a successful connect as proof that touch is supported, making no other native
        /// call. Disconnect runs on both paths, including after a failed connect.
        /// </summary>
        public bool TouchIsSupport()
        {
            bool success = false;
            if (!AttachTouch())
            {
                DetachTouch();
                return success;
            }
            DetachTouch();
            success = true;
            return success;
        }

        /// <summary>
        /// The public operations share one shape: connect, call one private helper, disconnect, and
        /// return the helper's result. A failed connect returns false without calling the helper.
        /// </summary>
        public bool SetTouchStatus(bool bStatus)
        {
            bool success = false;
            if (!AttachTouch())
            {
                DetachTouch();
                return success;
            }

            success = UpdateStatus(bStatus);

            DetachTouch();
            return success;
        }

        /// <summary>
        /// If the connect fails, bStatus comes back exactly as the caller passed it and the result
        /// is false.
        /// </summary>
        public bool GetTouchStatus(ref bool bStatus)
        {
            bool success = false;
            if (!AttachTouch())
            {
                DetachTouch();
                return success;
            }

            success = QueryStatus(ref bStatus);

            DetachTouch();
            return success;
        }

        /// <summary>
        /// nMode is not checked against TOUCH_MODE here. For example, passing 0 (FINGER_AC) on
        /// battery with FINGER_DC reported valid sends 3 to the device, and the result only says
        /// whether that native call succeeded.
        /// </summary>
        public bool SetTouchMode(int nMode)
        {
            bool success = false;
            if (!AttachTouch())
            {
                DetachTouch();
                return success;
            }

            success = UpdateMode(nMode);

            DetachTouch();
            return success;
        }

        /// <summary>
        /// pbValid holds the device's answer only when this method returns true.
        /// </summary>
        public bool TouchModeValid(int nTouchMode, ref bool pbValid)
        {
            bool success = false;
            if (!AttachTouch())
            {
                DetachTouch();
                return success;
            }
            success = IsValid(nTouchMode, ref pbValid);
            DetachTouch();
            return success;
        }

        
        /// <summary>
        /// Entry points in the 32-bit DLL, all StdCall. bool parameters use default marshaling as a
        /// 4-byte Win32 BOOL, and ref parameters let the native side write values back.
        /// </summary>
        static class TouchManager32
        {

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Initialize"))]
            public static extern int MimeraTouchApi_Initialize();

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Uninitialize"))]
            public static extern int MimeraTouchApi_Uninitialize();

            /// <summary>
            /// The StringBuilder is marshaled as a writable character buffer, so the caller should
            /// give it a capacity of at least nLength characters. CharSet.Auto selects wide
            /// characters on Windows.
            /// </summary>
            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetFirmwareInfo"))]
            public static extern int MimeraTouchApi_GetFirmwareInfo(StringBuilder lpszFirmware, int nLength);

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Connect"))]
            public static extern int MimeraTouchApi_Connect();

            [DllImport("MimeraTouchApi32.dll", CallingConvention =  CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Disconnect"))]
            public static extern int MimeraTouchApi_Disconnect();

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_SetTouchStatus"))]
            public static extern int MimeraTouchApi_SetTouchStatus(bool bStatus);

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetTouchStatus"))]
            public static extern int MimeraTouchApi_GetTouchStatus(ref bool bStatus);

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_SetTouchMode"))]
            public static extern int MimeraTouchApi_SetTouchMode(int nTouchMode);

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetTouchMode"))]
            public static extern int MimeraTouchApi_GetTouchMode(ref int nTouchMode);

            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetSDKVersion"))]
            public static extern int MimeraTouchApi_GetSDKVersion(StringBuilder lpszVersion, int nLength);
            
            /// <summary>
            /// The int result is the error code. The validity answer is written separately through
            /// pbValid as a BOOL.
            /// </summary>
            [DllImport("MimeraTouchApi32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_TouchModeValid"))]
            public static extern int MimeraTouchApi_TouchModeValid(int nTouchMode, ref bool pbValid);

        }
        /// <summary>
        /// Mirror of TouchManager32 bound to the 64-bit DLL. The two declaration sets must match in
        /// name and signature, because the dispatch methods below call either one.
        /// </summary>
        static class TouchManager64
        {

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Initialize"))]
            public static extern int MimeraTouchApi_Initialize();

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Uninitialize"))]
            public static extern int MimeraTouchApi_Uninitialize();

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetFirmwareInfo"))]
            public static extern int MimeraTouchApi_GetFirmwareInfo(StringBuilder lpszFirmware, int nLength);

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Connect"))]
            public static extern int MimeraTouchApi_Connect();

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_Disconnect"))]
            public static extern int MimeraTouchApi_Disconnect();

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_SetTouchStatus"))]
            public static extern int MimeraTouchApi_SetTouchStatus(bool bStatus);

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetTouchStatus"))]
            public static extern int MimeraTouchApi_GetTouchStatus(ref bool bStatus);

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_SetTouchMode"))]
            public static extern int MimeraTouchApi_SetTouchMode(int nTouchMode);

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetTouchMode"))]
            public static extern int MimeraTouchApi_GetTouchMode(ref int nTouchMode);

            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_GetSDKVersion"))]
            public static extern int MimeraTouchApi_GetSDKVersion(StringBuilder lpszVersion, int nLength);
            
            [DllImport("MimeraTouchApi64.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, EntryPoint = ("MimeraTouchApi_TouchModeValid"))]
            public static extern int MimeraTouchApi_TouchModeValid(int nTouchMode, ref bool pbValid);

        }


        /// <summary>
        /// Each dispatch method checks IntPtr.Size, which is 8 in a 64-bit process and 4 in a
        /// 32-bit one, and forwards to the matching DLL. P/Invoke loads a library on first call, so
        /// only the DLL for the running bitness is loaded.
        /// </summary>
        static int MimeraTouchApi_Initialize()
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_Initialize();
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_Initialize();
            }
            return result;
        }
        static int MimeraTouchApi_Uninitialize()
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_Uninitialize();
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_Uninitialize();
            }
            return result;
        }
        /// <summary>
        /// Returns the raw native code unchecked, unlike the private instance helpers, which turn
        /// codes into a bool.
        /// </summary>
        static int MimeraTouchApi_GetFirmwareInfo(StringBuilder lpszFirmware, int nLength)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_GetFirmwareInfo(lpszFirmware, nLength);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_GetFirmwareInfo(lpszFirmware, nLength);
            }
            return result;
        }
        static int MimeraTouchApi_Connect()
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_Connect();
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_Connect();
            }
            return result;
        }
        static int MimeraTouchApi_Disconnect()
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_Disconnect();
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_Disconnect();
            }
            return result;
        }
        static int MimeraTouchApi_SetTouchStatus(bool bStatus)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_SetTouchStatus(bStatus);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_SetTouchStatus(bStatus);
            }
            return result;
        }

        static int MimeraTouchApi_GetTouchStatus(ref bool bStatus)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_GetTouchStatus(ref bStatus);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_GetTouchStatus(ref bStatus);
            }
            return result;
        }

        /// <summary>
        /// Before dispatching, a FINGER_AC (0) request is replaced by FINGER_DC (3). This happens
        /// when the device reports FINGER_DC as valid and the power line status is anything other
        /// than Online, meaning Offline or Unknown.
        /// </summary>
        static int MimeraTouchApi_SetTouchMode(int nMode)
        {
            if (nMode == (int)(TOUCH_MODE.TOUCH_MODE_FINGER_AC))
            {
                bool bValid = false;
                // The return code is ignored. If this query fails, bValid stays false and the
                // original FINGER_AC value is sent unchanged.
                MimeraTouchApi_TouchModeValid((int)(TOUCH_MODE.TOUCH_MODE_FINGER_DC), ref bValid);
                if (bValid && PowerLineStatus.Online != SystemInformation.PowerStatus.PowerLineStatus)
                {
                    nMode = (int)(TOUCH_MODE.TOUCH_MODE_FINGER_DC);
                }
            }
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_SetTouchMode(nMode);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_SetTouchMode(nMode);
            }
            return result;
        }
        static int MimeraTouchApi_GetTouchMode(ref int nMode)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_GetTouchMode(ref nMode);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_GetTouchMode(ref nMode);
            }
            return result;
        }
        static int MimeraTouchApi_GetSDKVersion(StringBuilder lpszVersion, int nLength)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_GetSDKVersion(lpszVersion, nLength);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_GetSDKVersion(lpszVersion, nLength);
            }
            return result;
        }
        /// <summary>
        /// Reached both from IsValid and from the FINGER_AC check in MimeraTouchApi_SetTouchMode.
        /// </summary>
        static int MimeraTouchApi_TouchModeValid(int nTouchMode, ref bool pbValid)
        {
            int result = 0;
            if (IntPtr.Size == 8)
            {
                result = TouchManager64.MimeraTouchApi_TouchModeValid(nTouchMode, ref pbValid);
            }
            else
            {
                result = TouchManager32.MimeraTouchApi_TouchModeValid(nTouchMode, ref pbValid);
            }
            return result;
        }
    }
}
