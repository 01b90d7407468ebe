/*
 * Reports battery state from two sources. Windows Forms PowerStatus gives the system's overall
 * charge and AC line status. A native battery DLL is queried per battery index. The constructor
 * initializes the native library and records the result in m_bInitialize, and GetBatteryInfo makes
 * no native call unless that flag is true. The finalizer uninitializes the library. Native
 * exceptions, including a DLL that cannot be loaded, are caught and logged instead of thrown.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceControlCenter.ViewModel
{
    class BatteryManager
    {
        private const string BATTERY_API_DLL = "MimeraBatteryAPI.dll";
        private bool m_bInitialize = false;

        [DllImport(BATTERY_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool MimeraBatteryApi_Initialize();

        [DllImport(BATTERY_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool MimeraBatteryApi_Uninitialize();

        [DllImport(BATTERY_API_DLL, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool MimeraBatteryApi_GetBatteryInfo(IntPtr info, int nIndex);

        public BatteryManager()
        {
            try
            {
                // If the DLL cannot be loaded, the call throws and the flag stays false, so every
                // later GetBatteryInfo returns false.
                m_bInitialize = MimeraBatteryApi_Initialize();
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
        }

        ~BatteryManager()
        {
            try
            {
                MimeraBatteryApi_Uninitialize();
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }
            m_bInitialize = false;
        }

        public int GetSystemBatteryPercent()
        {
            // BatteryLifePercent is a fraction from 0 to 1, so 0.57 becomes 57; the cast
            // truncates, so 0.999 gives 99.
            return (int)(System.Windows.Forms.SystemInformation.PowerStatus.BatteryLifePercent * 100);
        }
        public bool GetSystemBatteryStatus()
        {
            // True only on AC power; the Offline and Unknown line states both give false.
            bool status = System.Windows.Forms.SystemInformation.PowerStatus.PowerLineStatus ==
                System.Windows.Forms.PowerLineStatus.Online;
            return status;
        }

        /// <summary>
        /// Probes battery indexes 0, 1 and 2. It returns true if any index answers the native
        /// query. bExist is set to true, and the loop stops, at the first answering battery whose
        /// Valid is set. bExist is never set to false here, so otherwise it keeps the caller's
        /// value.
        /// </summary>
        public bool IsSystemBatterySupport(ref bool bExist)
        {
            bool bSupport = false;
            for (int i = 0; i != 3; ++i)
            {
                bool bValid = false;
                int nHealth = 0;
                int nCapacityRemaining = 0;
                bool status = false;
                if (this.GetBatteryInfo(ref bValid, ref nHealth, ref nCapacityRemaining, ref status, i))
                {
                    bSupport = true;
                    if (bValid)
                    {
                        bExist = true;
                        break;
                    }
                }
            }
            return bSupport;
        }

        /// <summary>
        /// The ref outputs are written only when the native call succeeds; on failure or an
        /// uninitialized library they keep the caller's values.
        /// </summary>
        public bool GetBatteryInfo(ref bool bValid, ref int nHealth, ref int nCapacityRemaining, ref bool bChargingState, int nIndex)
        {
            if (!m_bInitialize)
            {
                return false;
            }

            bool bSuccess = false;
            try
            {
                BATTERYINFO BatteryInfo = new BATTERYINFO();

                // Unmanaged buffer of Marshal.SizeOf(BATTERYINFO), 16 bytes for four ints, for the
                // DLL to fill.
                IntPtr pBatteryInfo = Marshal.AllocHGlobal(Marshal.SizeOf(BatteryInfo));

                // The assignment inside the condition is what records the native result as the
                // method's return value.
                if (bSuccess = MimeraBatteryApi_GetBatteryInfo(pBatteryInfo, nIndex))
                {
                    BatteryInfo = (BATTERYINFO)Marshal.PtrToStructure(pBatteryInfo, typeof(BATTERYINFO));
                    bValid = BatteryInfo.Valid != 0 ? true : false;
                    nHealth = BatteryInfo.Health;
                    nCapacityRemaining = BatteryInfo.CapacityRemaining;
                    // Any positive PowerState counts as charging; Valid counts as true for any
                    // nonzero value.
                    bChargingState = BatteryInfo.PowerState > 0 ? true : false;
                }

                Marshal.FreeHGlobal(pBatteryInfo);
            }
            catch (Exception ex)
            {
                log4net.ILog log = log4net.LogManager.GetLogger("Exception");
                log.Info("Exception() :" + ex.Message + ex.StackTrace);
            }

            return bSuccess;
        }

        /// <summary>
        /// The field order and 32-bit int sizes must match the native struct, since PtrToStructure
        /// copies the fields in order.
        /// </summary>
        public struct BATTERYINFO
        {
            public int Valid;
            public int Health;
            public int CapacityRemaining;
            public int PowerState;
        }
    }
}
