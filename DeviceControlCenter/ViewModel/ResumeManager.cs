/*
 * Reapplies the user's saved hardware settings after the device wakes, reading each value from the
 * shared DeviceStatusViewModel and writing it to the embedded controller, the touch layer or the
 * camera extension unit. RestoreResumeCfg handles the controller-level settings in a fixed order:
 * radio power, antenna, battery mode, brightness mode. RestoreResumeUI first blocks until devices
 * are ready, then restores touch mode and camera flash. Every step catches and logs its own
 * exceptions, so one failing setting never stops the ones after it.
 */
using DeviceControlCenter.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace DeviceControlCenter.ViewModel
{
    class ResumeManager
    {
        /// <summary>
        /// Read once when the class is first used and reused by the radio and antenna steps. The
        /// radio step skips models whose name contains "CR".
        /// </summary>
        private static string modelName = DeviceInfoManager.GetHwModelName(true);
        private static ILog logger = LogManager.GetLogger("ResumeManager");

        /// <summary>
        /// Has no return value. Callers learn of failures only through the log, since each setter
        /// logs and carries on.
        /// </summary>
        public static void RestoreResumeCfg()
        {
            // The plus and minus banners bracket the four steps in the log, so a single resume
            // pass can be located.
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " ++++++++++++++++++++++++++++++++ ");

            //1.RF Radio
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update RF Radio");
            SetRFRadioMode();

            //2.Antenna Mode
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update Antenna Mode");
            SetAntennaMode();

            //3.BatteryMode
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update Battery Mode");
            SetBatteryMode();

            //4.Brightness Mode
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update Brightness Mode");
            SetBrightnessMode();



            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " --------------------------------- ");
        }

        public static void RestoreResumeUI()
        {
            // Waits first, so the touch and flash writes below run only after DeviceInfoManager
            // reports the devices ready.
            DeviceInfoManager.WaitDevicesAlready();

            //1.Touch Mode
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update Touch Mode");
            SetTouchMode();

            //2. flash mode
            logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Update Flash Mode");
            SetFlashMode();
        }

        /// <summary>
        /// Writes only on models with an assembled antenna configuration. The controller location
        /// comes from AntennaUtil as an offset and a bit. The write result is not checked.
        /// </summary>
        private static void SetAntennaMode()
        {
            try
            {
                if (AntennaUtil.IsConfigAntennaAssembled(modelName))
                {
                    var bOffset = AntennaUtil.GetAntennaConfigOffset();
                    var nBit = AntennaUtil.GetAntennaConfigBit();
                    _ = ECManager.ECDevice_WriteAntennaMode(bOffset, nBit, DeviceStatusViewModel.GetInstance().AntennaMode);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged at Debug level, so log4net drops them when the logger is
                // set to Info or above.
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }


        /// <summary>
        /// A false return from the controller write is logged as a failure, and an exception is
        /// logged with its message. Neither case retries.
        /// </summary>
        private static void SetBatteryMode()
        {
            try
            {
                bool bRet = ECManager.ECDevice_WriteBatteryMode(DeviceStatusViewModel.GetInstance().BatteryMode);

                if (!bRet)
                {
                    logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + " Failed ");
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }

        private static void SetBrightnessMode()
        {
            try
            {
                // Panels without smart high brightness get no write here. The true argument
                // matches this check, whereas ApplyConfigurationToSystem passes the panel flag
                // itself.
                if (NvRamManager.IsPanelSmartHighBrightness())
                {
                    bool bRet = ECManager.ECDevice_WriteBrightnessMode(DeviceStatusViewModel.GetInstance().BrightMode, true);

                    if (!bRet)
                    {
                        logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + " Failed ");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }

        /// <summary>
        /// Turns touch input on or off from the saved Touch value, retrying until TouchUtil reports
        /// success. Because nTry is incremented before the test, nMaxTryCount = 10 gives at most 9
        /// attempts. Each failure is followed by a sleep of nPerTimeout ms, up to 4.5 s in total. A
        /// count of 1 or less makes no attempt.
        /// </summary>
        public static void 
            SetTouchStatus(int nMaxTryCount = 10, int nPerTimeout = 500)
        {
            // Devices whose touch panel is unsupported or not fitted return before any retry
            // delay.
            if (!PeripheralAssemblyManager.getInstance().TouchSupport || !PeripheralAssemblyManager.getInstance().TouchAssembled)
            {
                logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Touch Not Support!");
                return;
            }

            try
            {
                logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " : Set Touch Status =  " + DeviceStatusViewModel.GetInstance().Touch.ToString());
                // Any saved value other than VALUE_ON means off.
                Boolean bTouch = DeviceStatusViewModel.GetInstance().Touch.Equals(ConfigurationManager.VALUE_ON);
                var nTry = 0;
                while ((++nTry) < nMaxTryCount)
                {
                    if (TouchUtil.SetTouchStatus(bTouch))
                    {
                        break;
                    }
                    else
                    {
                        logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " Failed! ");
                        Thread.Sleep(nPerTimeout); //Thread Wait 
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }

        /// <summary>
        /// Same retry scheme as SetTouchStatus, but sets the saved touch mode through the shared
        /// TouchManager. A thrown exception ends all remaining attempts at once.
        /// </summary>
        public static void SetTouchMode(int nMaxTryCount = 10, int nPerTimeout = 500)
        {
            if (!PeripheralAssemblyManager.getInstance().TouchSupport || !PeripheralAssemblyManager.getInstance().TouchAssembled)
            {
                logger.Info(MethodBase.GetCurrentMethod()?.ToString() + "Touch Not Support!");
                return;
            }

            try
            {
                logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " : Set Touch Mode =  " + DeviceStatusViewModel.GetInstance().TouchMode.ToString());
                var nTry = 0;
                while ((++nTry) < nMaxTryCount)
                {
                    if (PeripheralOperationManager.getInstance().getTouchManager().SetTouchMode(DeviceStatusViewModel.GetInstance().TouchMode))
                    {
                        break;
                    }
                    else
                    {
                        logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " Failed! ");
                        Thread.Sleep(nPerTimeout); //Thread Wait 
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }

        /// <summary>
        /// Collects one pin entry for each radio or peripheral that is both supported and
        /// assembled, each under its own fixed pin number. Each entry is paired with true when its
        /// saved power setting equals VALUE_ON. For example, a unit with only Wi-Fi fitted and
        /// Wi-Fi saved as on sends the single entry (1, true).
        /// </summary>
        private static void SetRFRadioMode()
        {
            try
            {

                if (!modelName.Contains("CR"))
                {
                    List<ECRAMDISABLEPINDATA> deviceRamDisablePins = new List<ECRAMDISABLEPINDATA>();
                    if (PeripheralAssemblyManager.getInstance().WifiSupport && PeripheralAssemblyManager.getInstance().WifiAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerWifi.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(1, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().BtSupport && PeripheralAssemblyManager.getInstance().BtAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerBT.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(10, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().CellularSupport && PeripheralAssemblyManager.getInstance().CellularAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().Power4G.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(9, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().ScannerSupport && PeripheralAssemblyManager.getInstance().ScannerAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerScanner.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(2, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().SmartCardSupport && PeripheralAssemblyManager.getInstance().SmartCardAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerSmartCard.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(7, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().GpsSupport && PeripheralAssemblyManager.getInstance().GpsAssembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerGPS.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(12, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().Camera1Support && PeripheralAssemblyManager.getInstance().Camera1Assembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerCamera1.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(8, ownerFlag));
                    }
                    if (PeripheralAssemblyManager.getInstance().Camera2Support && PeripheralAssemblyManager.getInstance().Camera2Assembled)
                    {
                        Boolean ownerFlag = DeviceStatusViewModel.GetInstance().PowerCamera2.Equals(ConfigurationManager.VALUE_ON);
                        deviceRamDisablePins.Add(new ECRAMDISABLEPINDATA(5, ownerFlag));
                    }
                    // An empty list means nothing controllable is fitted, so the controller is not
                    // called.
                    if (deviceRamDisablePins.Count > 0)
                    {
                        ECManager.ECDevice_PowerControl(modelName, deviceRamDisablePins, true);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }

        /// <summary>
        /// Acts only when the camera extension unit is present. Any nonzero saved FlashMode turns
        /// the flash on and zero turns it off. Success and failure are both logged at Info level.
        /// </summary>
        private static void SetFlashMode()
        {
            try
            {
                if (PeripheralOperationManager.getInstance().getUvcManager().UnitExist())
                {
                    logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " : Set Flash Mode =  " + DeviceStatusViewModel.GetInstance().FlashMode.ToString());
                    bool bRet = PeripheralOperationManager.getInstance().getUvcManager().SetFlash(DeviceStatusViewModel.GetInstance().FlashMode != 0);
                    if (!bRet)
                    {
                        logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " Set Flash Mode Failed! ");
                    }
                    else
                    {
                        logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " Set Flash Mode To " + DeviceStatusViewModel.GetInstance().FlashMode.ToString());
                    }
                }
                else
                {
                    logger.Info(MethodBase.GetCurrentMethod()?.ToString() + " UVCExtUnit not exist! ");
                }
            }
            catch (Exception ex)
            {
                logger.Debug(MethodBase.GetCurrentMethod()?.ToString() + ex.Message);
            }
        }
    }
}
