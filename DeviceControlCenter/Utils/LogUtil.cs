/*
 * Writes two diagnostic snapshots to the log4net logger named "LogUtil", one "Label : value" line
 * per item at Info level. LogEnv records machine identity and firmware data read from
 * DeviceInfoManager. LogDevStatus records the module switches, modes, low-brightness settings and
 * battery state held by the DeviceStatusViewModel singleton. Both read every value at call time
 * and keep no state of their own.
 */
using DeviceControlCenter.ViewModel;
using log4net;
using System;

namespace DeviceControlCenter.Utils
{
    class LogUtil
    {
        /// <summary>
        /// Shared by both methods; created once when the class is first used.
        /// </summary>
        private static ILog logger = LogManager.GetLogger("LogUtil");
        /// <summary>
        /// Logs nine lines in a fixed order; an exception from any DeviceInfoManager getter ends
        /// the method, and the remaining lines are not written.
        /// </summary>
        public static void LogEnv()
        {
            logger.Info("Model : " + DeviceInfoManager.GetHwModelName(true));
            logger.Info("BIOS Version : " + DeviceInfoManager.GetBIOSVersion());
            logger.Info("Board Version : " + DeviceInfoManager.GetBoardVersion());
            logger.Info("ECN Num : " + DeviceInfoManager.GetEcnNum());
            logger.Info("EC Version : " + DeviceInfoManager.GetECVersion());
            logger.Info("UUID : " + DeviceInfoManager.GetUUID());
            logger.Info("SN : " + DeviceInfoManager.GetSerialNumber());
            logger.Info("OS Base Version : " + DeviceInfoManager.GetOsBaseVersion());
            logger.Info("OS Release Date : " + DeviceInfoManager.GetOsReleaseDate());
        }

        /// <summary>
        /// Each line fetches the singleton again and reads one property, so the snapshot is not
        /// taken in one step. Several labels differ from the property names they print, such as
        /// "BT" for Bluetooth, "LTE" for Cellular and "Battery Status" for Battery1Charging, which
        /// matters when searching the log.
        /// </summary>
        public static void LogDevStatus()
        {

            logger.Info("PowerShortcut : " + DeviceStatusViewModel.GetInstance().PowerShortcut);
            logger.Info("Tray : " + DeviceStatusViewModel.GetInstance().Tray);
            logger.Info("WiFi : " + DeviceStatusViewModel.GetInstance().Wifi);
            logger.Info("BT : " + DeviceStatusViewModel.GetInstance().Bluetooth);
            logger.Info("LTE : " + DeviceStatusViewModel.GetInstance().Cellular);
            logger.Info("Scanner : " + DeviceStatusViewModel.GetInstance().Scanner);
            logger.Info("SmartCard : " + DeviceStatusViewModel.GetInstance().SmartCard);
            logger.Info("GPS : " + DeviceStatusViewModel.GetInstance().GPS);
            logger.Info("Camera1 : " + DeviceStatusViewModel.GetInstance().Camera1);
            logger.Info("Camera2 : " + DeviceStatusViewModel.GetInstance().Camera2);
            logger.Info("Mute : "+DeviceStatusViewModel.GetInstance().Mute);
            logger.Info("Rotate : "+ DeviceStatusViewModel.GetInstance().Rotate);
            logger.Info("Brightness : " + DeviceStatusViewModel.GetInstance().Brightness.ToString());
            logger.Info("Volume : " + DeviceStatusViewModel.GetInstance().Volume.ToString());
            logger.Info("Rotate Mode : " + DeviceStatusViewModel.GetInstance().RotateMode.ToString());
            logger.Info("Brightness Mode : " + DeviceStatusViewModel.GetInstance().BrightMode.ToString());
            logger.Info("Touch Mode : "+DeviceStatusViewModel.GetInstance().TouchMode.ToString());
            logger.Info("Antenna Mode : "+DeviceStatusViewModel.GetInstance().AntennaMode.ToString());
            logger.Info("Battery Mode : " + DeviceStatusViewModel.GetInstance().BatteryMode.ToString());
            logger.Info("Flash Mode : " + DeviceStatusViewModel.GetInstance().FlashMode.ToString());
            logger.Info("LowBrightness Mode : "+DeviceStatusViewModel.GetInstance().LowBrightnessMode.ToString());
            logger.Info("LowBrightness First Value : " + DeviceStatusViewModel.GetInstance().LowBrightnessFirstValue);
            logger.Info("LowBrightness First Idle Time : " + DeviceStatusViewModel.GetInstance().LowBrightnessFirstIdleTime);
            logger.Info("LowBrightness Second Value : " + DeviceStatusViewModel.GetInstance().LowBrightnessSecondValue);
            logger.Info("LowBrightness Second Idle Time : " + DeviceStatusViewModel.GetInstance().LowBrightnessSecondIdleTime);
            // Only the first battery's remaining charge and charging flag are logged.
            logger.Info("Battery Remain : " + DeviceStatusViewModel.GetInstance().Battery1Remaining.ToString());
            logger.Info("Battery Status : " + DeviceStatusViewModel.GetInstance().Battery1Charging.ToString());
        }
    }
}
