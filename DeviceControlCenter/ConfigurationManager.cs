/*
 * The program's settings store. Every setting is a string value of its own under
 * HKLM\software\Utilities\ControlCenter (where the peripheral checks also keep their *_EXIST values),
 * so it outlives the process and other tools can preset it. A setting not yet written reads as its
 * default. The ViewModel code names the store DeviceControlCenter.ViewModel.ConfigurationManager: that
 * name is this same class.
 */
using System;
using System.Collections.Generic;
using Core.Win;

namespace DeviceControlCenter
{
    public class ConfigurationManager
    {
        public const string VALUE_ON = "On";
        public const string VALUE_OFF = "Off";
        public const string VALUE_YES = "yes";
        public const string VALUE_NO = "no";
        public const string VALUE_UNKNOW = "unknown";
        public const int VALUE_ON_EXTENDED_BATTERY_LIFE_MODE = 1;
        public const int VALUE_OFF_EXTENDED_BATTERY_LIFE_MODE = 0;

        public const string KEY_POWER_WIFI = "PowerWifi";
        public const string KEY_POWER_BT = "PowerBT";
        public const string KEY_POWER_CELLULAR = "Power4G";
        public const string KEY_POWER_SCANNER = "PowerScanner";
        public const string KEY_POWER_SMARTCARD = "PowerSmartCard";
        public const string KEY_POWER_GPS = "PowerGPS";
        public const string KEY_POWER_FRONT_CAMERA = "PowerCamera1";
        public const string KEY_POWER_BACK_CAMERA = "PowerCamera2";
        public const string KEY_POWER_TOUCH = "PowerTouch";
        public const string KEY_POWERSHORTCUT = "PowerShortcut";
        public const string KEY_TRAY = "Tray";
        public const string KEY_WIFI = "Wifi";
        public const string KEY_BT = "Bluetooth";
        public const string KEY_CELLULAR = "Cellular";
        public const string KEY_SCANNER = "Scanner";
        public const string KEY_SMARTCARD = "SmartCard";
        public const string KEY_GPS = "GPS";
        public const string KEY_BATTERY1_REMAINING = "Battery1Remaining";
        public const string KEY_BATTERY1_CHARGING = "Battery1Charging";
        public const string KEY_FRONT_CAMERA = "Camera1";
        public const string KEY_REAR_CAMERA = "Camera2";
        public const string KEY_BRIGHTNESS = "Brightness";
        public const string KEY_BRIGHT_MODE = "BrightMode";
        public const string KEY_TOUCH = "Touch";
        public const string KEY_TOUCH_MODE = "TouchMode";
        public const string KEY_ANTENNA_MODE = "AntennaMode";
        public const string KEY_BATTERY_MODE = "BatteryMode";
        public const string KEY_FLASH_MODE = "FlashMode";
        public const string KEY_VOLUME = "Volume";
        public const string KEY_ROTATE_MODE = "RotateMode";
        public const string KEY_MUTE = "Mute";
        public const string KEY_ROTATE = "Rotate";
        public const string KEY_PASSWORD = "Password";
        public const string KEY_LOW_BRIGHTNESS_MODE = "LowBrightnessMode";
        public const string KEY_LOW_BRIGHTNESS_FIRST_VALUE = "LowBrightnessFirstValue";
        public const string KEY_LOW_BRIGHTNESS_FIRST_IDLE_TIME = "LowBrightnessFirstIdleTime";
        public const string KEY_LOW_BRIGHTNESS_SECOND_VALUE = "LowBrightnessSecondValue";
        public const string KEY_LOW_BRIGHTNESS_SECOND_IDLE_TIME = "LowBrightnessSecondIdleTime";
        public const string KEY_UPDATE_BY_REGISTRY = "UpdateByRegistry";
        public const string KEY_CONFIG_WIFI = "ConfigWiFi";
        public const string KEY_CONFIG_BT = "ConfigBluetooth";
        public const string KEY_CONFIG_CELLULAR = "ConfigCellular";
        public const string KEY_CONFIG_GPS = "ConfigGPS";
        public const string KEY_CONFIG_SCANNER = "ConfigScanner";
        public const string KEY_CONFIG_SMARTCARD = "ConfigSmartCard";
        public const string KEY_CONFIG_TOUCH = "ConfigTouch";
        public const string KEY_4G_EXIST = "4GExist";
        public const string KEY_BT_EXIST = "BTExist";
        public const string KEY_WIFI_EXIST = "WiFiExist";
        public const string KEY_SMARTCARD_EXIST = "SmartCardExist";
        public const string KEY_GPS_EXIST = "GPSExist";
        public const string KEY_TOUCH_EXIST = "TouchExist";

        private const string CC_REG_SUB_KEY = "software\\Utilities\\ControlCenter";

        /// <summary>
        /// Devices and the tray start on, nothing is re-applied from the store, brightness and
        /// volume -1 mean "never saved", and the admin password is the MD5 of the empty one.
        /// </summary>
        private static readonly Dictionary<string, string> defaults = new Dictionary<string, string>
        {
            { KEY_POWER_WIFI, VALUE_ON }, { KEY_POWER_BT, VALUE_ON }, { KEY_POWER_CELLULAR, VALUE_ON },
            { KEY_POWER_SCANNER, VALUE_ON }, { KEY_POWER_SMARTCARD, VALUE_ON }, { KEY_POWER_GPS, VALUE_ON },
            { KEY_POWER_FRONT_CAMERA, VALUE_ON }, { KEY_POWER_BACK_CAMERA, VALUE_ON }, { KEY_POWER_TOUCH, VALUE_ON },
            { KEY_POWERSHORTCUT, VALUE_OFF }, { KEY_TRAY, VALUE_ON },
            { KEY_WIFI, VALUE_ON }, { KEY_BT, VALUE_ON }, { KEY_CELLULAR, VALUE_ON }, { KEY_SCANNER, VALUE_ON },
            { KEY_SMARTCARD, VALUE_ON }, { KEY_GPS, VALUE_ON }, { KEY_FRONT_CAMERA, VALUE_ON }, { KEY_REAR_CAMERA, VALUE_ON },
            { KEY_BATTERY1_REMAINING, "0" }, { KEY_BATTERY1_CHARGING, VALUE_OFF },
            { KEY_BRIGHTNESS, "-1" }, { KEY_BRIGHT_MODE, "0" }, { KEY_TOUCH, VALUE_ON }, { KEY_TOUCH_MODE, "0" },
            { KEY_ANTENNA_MODE, "0" }, { KEY_BATTERY_MODE, VALUE_OFF_EXTENDED_BATTERY_LIFE_MODE.ToString() },
            { KEY_FLASH_MODE, "0" }, { KEY_VOLUME, "-1" }, { KEY_ROTATE_MODE, "0" }, { KEY_MUTE, VALUE_OFF },
            { KEY_ROTATE, VALUE_ON }, { KEY_PASSWORD, "D41D8CD98F00B204E9800998ECF8427E" },
            { KEY_LOW_BRIGHTNESS_MODE, VALUE_OFF }, { KEY_LOW_BRIGHTNESS_FIRST_VALUE, "50" },
            { KEY_LOW_BRIGHTNESS_FIRST_IDLE_TIME, "60" }, { KEY_LOW_BRIGHTNESS_SECOND_VALUE, "20" },
            { KEY_LOW_BRIGHTNESS_SECOND_IDLE_TIME, "120" }, { KEY_UPDATE_BY_REGISTRY, VALUE_OFF },
            { KEY_CONFIG_WIFI, "" }, { KEY_CONFIG_BT, "" }, { KEY_CONFIG_CELLULAR, "" }, { KEY_CONFIG_GPS, "" },
            { KEY_CONFIG_SCANNER, "" }, { KEY_CONFIG_SMARTCARD, "" }, { KEY_CONFIG_TOUCH, "" },
            { KEY_4G_EXIST, VALUE_UNKNOW }, { KEY_BT_EXIST, VALUE_UNKNOW }, { KEY_WIFI_EXIST, VALUE_UNKNOW },
            { KEY_SMARTCARD_EXIST, VALUE_UNKNOW }, { KEY_GPS_EXIST, VALUE_UNKNOW }, { KEY_TOUCH_EXIST, VALUE_UNKNOW },
        };

        private static ConfigurationManager configurationMgr = null;
        private static readonly object configurationLock = new object();
        private readonly Register register = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);

        protected ConfigurationManager()
        {
        }

        public static ConfigurationManager GetInstance()
        {
            lock (configurationLock)
            {
                if (configurationMgr == null)
                {
                    configurationMgr = new ConfigurationManager();
                }
                return configurationMgr;
            }
        }

        public string GetValue(string strKey)
        {
            lock (configurationLock)
            {
                object value = register.ReadRegeditKey(strKey);
                if (value != null)
                {
                    return value.ToString();
                }
                string strDefault;
                return defaults.TryGetValue(strKey, out strDefault) ? strDefault : "";
            }
        }

        public bool SetValue(string strKey, string strValue)
        {
            lock (configurationLock)
            {
                return register.WriteRegeditKey(strKey, strValue);
            }
        }
    }
}

namespace DeviceControlCenter.ViewModel
{
    /// <summary>The settings store under the name the ViewModel and Utils code use.</summary>
    public class ConfigurationManager : DeviceControlCenter.ConfigurationManager
    {
        private ConfigurationManager()
        {
        }
    }
}
