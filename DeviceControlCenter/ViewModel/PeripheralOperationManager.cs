/*
 * Keeps one shared set of peripheral manager objects, so every part of the program works with the
 * same wireless, scanner, camera, battery, brightness, camera-extension and touch managers.
 * getInstance creates the single instance under a lock. Its constructor builds each manager, and
 * the getters hand them out, rebuilding any that is null. Volume and rotation managers are not
 * held here; they come from their own getInstance calls. ApplyConfigurationToSystem uses the same
 * lock to push the saved brightness mode to the embedded controller.
 */
using System;
using log4net;
using System.Reflection;
using DeviceControlCenter.Utils;
using System.Windows;

namespace DeviceControlCenter.ViewModel
{
    class PeripheralOperationManager
    {
        private static PeripheralOperationManager peripheralOperationMgr = null;
        /// <summary>
        /// Guards both the lazy creation in getInstance and ApplyConfigurationToSystem, so a
        /// brightness write cannot overlap the first construction.
        /// </summary>
        private static object peripheralOperationLock = new object();

        private WifiManager wifiMgr;
        private BluetoothManager bluetoothMgr;
        private ScannerManager scannerMgr;
        private CamManager cameraMgr;
        private BatteryManager batteryMgr;
        private BrightnessManager brightnessMgr;
        private UVCExtUnitManager uvcMgr;
        private LowBrightnessManager lowBrightnessMgr;
        private TouchManager touchMgr;


        /// <summary>
        /// Concurrent first calls get the same object because the null check and the assignment
        /// both happen inside the lock. The first caller pays for building every manager.
        /// </summary>
        public static PeripheralOperationManager getInstance()
        {
            lock (peripheralOperationLock)
            {
                if (peripheralOperationMgr == null)
                {
                    peripheralOperationMgr = new PeripheralOperationManager();
                }

                return peripheralOperationMgr;
            }
        }


        /// <summary>
        /// Creates every manager up front, so the getters below normally return existing objects.
        /// </summary>
        public PeripheralOperationManager()
        {
            if (wifiMgr == null)
            {
                wifiMgr = new WifiManager();
            }

            if (bluetoothMgr == null)
            {
                bluetoothMgr = new BluetoothManager();
            }

            if (scannerMgr == null)
            {
                scannerMgr = new ScannerManager();
            }

            if (cameraMgr == null)
            {
                cameraMgr = new CamManager();
            }

            if (batteryMgr == null)
            {
                batteryMgr = new BatteryManager();
            }

            if (brightnessMgr == null)
            {
                brightnessMgr = new BrightnessManager();
            }

            if (uvcMgr == null)
            {
                uvcMgr = new UVCExtUnitManager();
            }

            // Must come after the brightness manager is built, because the low-brightness manager
            // is seeded with the current brightness read through it. Swapping the order would
            // dereference a null field.
            if (lowBrightnessMgr == null)
            {
                lowBrightnessMgr = new LowBrightnessManager(brightnessMgr.GetBrightness());
            }

            if (touchMgr == null)
            {
                touchMgr = new TouchManager();
            }
        }


        public WifiManager getWifiManager()
        {
            if (wifiMgr == null)
            {
                wifiMgr = new WifiManager();
            }

            return wifiMgr;
        }

        public BluetoothManager getBluetoothManager()
        {
            if (bluetoothMgr == null)
            {
                bluetoothMgr = new BluetoothManager();
            }

            return bluetoothMgr;
        }

        public ScannerManager getScannerManager()
        {
            if (scannerMgr == null)
            {
                scannerMgr = new ScannerManager();
            }

            return scannerMgr;
        }

        public CamManager getCameraManager()
        {
            if (cameraMgr == null)
            {
                cameraMgr = new CamManager();
            }

            return cameraMgr;
        }


        public BatteryManager getBatteryManager()
        {
            if (batteryMgr == null)
            {
                batteryMgr = new BatteryManager();
            }

            return batteryMgr;
        }

        public BrightnessManager getBrightnessManager()
        {
            if (brightnessMgr == null)
            {
                brightnessMgr = new BrightnessManager();
            }

            return brightnessMgr;
        }

        /// <summary>
        /// Not cached in a field: each call asks VolumeManager, and below RotateManager, for its
        /// own shared instance.
        /// </summary>
        public VolumeManager getVolumeManager()
        {
            return VolumeManager.getInstance();
        }

        public RotateManager getRotateManager()
        {
            return RotateManager.getInstance();
        }


        public UVCExtUnitManager getUvcManager()
        {
            if (uvcMgr == null)
            {
                uvcMgr = new UVCExtUnitManager();
            }

            return uvcMgr;
        }


        /// <summary>
        /// Ensures the brightness manager exists first, for the same reason as in the constructor:
        /// its current brightness seeds a newly built low-brightness manager.
        /// </summary>
        public LowBrightnessManager getLowBrightnessManager()
        {
            if (brightnessMgr == null)
            {
                brightnessMgr = new BrightnessManager();
            }
            if (lowBrightnessMgr == null)
            {
                lowBrightnessMgr = new LowBrightnessManager(brightnessMgr.GetBrightness());
            }

            return lowBrightnessMgr;
        }

        public TouchManager getTouchManager()
        {
            if (touchMgr == null)
            {
                touchMgr = new TouchManager();
            }

            return touchMgr;
        }

        /// <summary>
        /// Writes the saved brightness mode together with whether the panel supports smart high
        /// brightness, while holding the singleton lock.
        /// </summary>
        public bool ApplyConfigurationToSystem()
        {
            lock (peripheralOperationLock)
            {
                Boolean bRet = false;

                log4net.LogManager.GetLogger(GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " Apply brightness mode ");
                bRet = ECManager.ECDevice_WriteBrightnessMode(DeviceStatusViewModel.GetInstance().BrightMode, NvRamManager.IsPanelSmartHighBrightness());

                return bRet;
            }
        }
    }
}
