/*
 * Wraps the Win32 named-event calls so callers can create or open an event, signal it, wait on it
 * and close it by handle. The signal, wait and close wrappers skip the native call for a zero
 * handle. Every wrapper logs any managed exception at Info to the "Exception" logger instead of
 * throwing, and returns a failure value.
 */
using System;
using System.Runtime.InteropServices;
using log4net;

namespace DeviceControlCenter.Utils
{
    class AuxUtil
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        [DllImport("kernel32.dll")]
        private static extern bool SetEvent(IntPtr hEvent);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);
        [DllImport("kernel32.dll")]
        private static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        /// <summary>
        /// These mirror the Win32 wait values. INFINITE is a timeout argument and WAIT_FAILED is a
        /// result, so sharing one value causes no clash.
        /// </summary>
        public const uint INFINITE = 0xFFFFFFFF;
        public const uint WAIT_FAILED = 0xFFFFFFFF;
        public const uint WAIT_ABANDONED = 0x00000080;
        public const uint WAIT_OBJECT_0 = 0x00000000;
        public const uint WAIT_TIMEOUT = 0x00000102;

        public static IntPtr OpenEvent(string lpszName)
        {
            IntPtr Handle = IntPtr.Zero;
            try
            {
                // Creates an auto-reset event that starts unsignaled. If an event with this name
                // already exists, CreateEvent opens it and ignores both flags. Failure yields
                // IntPtr.Zero.
                Handle = CreateEvent(IntPtr.Zero, false, false, lpszName);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
            return Handle;
        }

        public static bool NotifyEvent(IntPtr Handle)
        {
            bool bRet = false;
            try
            {
                if (IntPtr.Zero != Handle)
                {
                    bRet = SetEvent(Handle);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
            return bRet;
        }

        public static bool CloseEvent(IntPtr Handle)
        {
            bool bRet = false;
            try
            {
                if (IntPtr.Zero != Handle)
                {
                    bRet = CloseHandle(Handle);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
            return bRet;
        }

        public static uint WaitEvent(IntPtr Handle, uint nTimeout)
        {
            // Starts as WAIT_FAILED, so a zero handle or an exception reports failure. On
            // WAIT_OBJECT_0 the auto-reset event resets itself, releasing one waiter per SetEvent.
            uint ret = 0xFFFFFFFF;
            try
            {
                if (IntPtr.Zero != Handle)
                {
                    ret = WaitForSingleObject(Handle, nTimeout);
                }
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
            return ret;
        }


    }
}
