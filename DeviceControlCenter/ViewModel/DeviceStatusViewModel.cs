/*
 * Presents configuration values to the UI as typed properties. Each property reads or writes one
 * key of the ConfigurationManager singleton on every access, and nothing is cached in this class.
 * String properties pass the stored text through; int properties parse it with int.Parse and store
 * value.ToString(); bool properties compare it with VALUE_ON and write VALUE_ON or VALUE_OFF.
 * Property setters discard SetValue's result, while GetModuleInfo and SetModuleInfo reach any key
 * by name.
 */
using DeviceControlCenter.Utils;

namespace DeviceControlCenter.ViewModel
{
    public class DeviceStatusViewModel
    {
        /// <summary>
        /// Holds the instance created by GetInstance. The constructor is private, so outside code
        /// must obtain the object through GetInstance.
        /// </summary>
        private static DeviceStatusViewModel _deviceStatusViewModel;

        private DeviceStatusViewModel()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static DeviceStatusViewModel GetInstance()
        {
            if (_deviceStatusViewModel is null)
            {
                _deviceStatusViewModel = new DeviceStatusViewModel();
            }
            return _deviceStatusViewModel;
        }

        /// <summary>
        /// Gives access by key to settings that have no dedicated property. The result is whatever
        /// ConfigurationManager returns for strKey.
        /// </summary>
        public string GetModuleInfo(string strKey)
        {
            return ConfigurationManager.GetInstance().GetValue(strKey);
        }
        /// <summary>
        /// Unlike the property setters, this returns SetValue's result, so use it where a failed
        /// write must be detected.
        /// </summary>
        public bool SetModuleInfo(string strKey, string strValue)
        {
            return ConfigurationManager.GetInstance().SetValue(strKey, strValue);
        }

        /// <summary>
        /// The Power* properties use the KEY_POWER_* keys, which are separate from the plain keys
        /// used by Wifi, Bluetooth and the others.
        /// </summary>
        public string PowerWifi
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_WIFI);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_WIFI, value);
        }

        public string PowerBT
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_BT);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_BT, value);
        }

        public string Power4G
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_CELLULAR);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_CELLULAR, value);
        }

        public string PowerScanner
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_SCANNER);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_SCANNER, value);
        }

        public string PowerSmartCard
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_SMARTCARD);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_SMARTCARD, value);
        }

        public string PowerGPS
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_GPS);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_GPS, value);
        }

        /// <summary>
        /// PowerCamera1 maps to the front camera power key and PowerCamera2 to the back camera
        /// power key.
        /// </summary>
        public string PowerCamera1
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_FRONT_CAMERA);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_FRONT_CAMERA, value);
        }

        public string PowerCamera2
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_BACK_CAMERA);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_BACK_CAMERA, value);
        }

        public string PowerTouch
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWER_TOUCH);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWER_TOUCH, value);
        }

        public string PowerShortcut
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_POWERSHORTCUT);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_POWERSHORTCUT, value);
        }

        public string Tray
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_TRAY);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_TRAY, value);
        }

        /// <summary>
        /// Wifi, Bluetooth, Cellular, Scanner, SmartCard and GPS return their stored text as is,
        /// without converting it to bool.
        /// </summary>
        public string Wifi
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_WIFI);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_WIFI, value);
        }

        public string Bluetooth
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BT);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BT, value);
        }

        /// <summary>
        /// Cellular uses KEY_CELLULAR, while Power4G above uses KEY_POWER_CELLULAR.
        /// </summary>
        public string Cellular
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_CELLULAR);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_CELLULAR, value);
        }

        public string Scanner
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_SCANNER);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_SCANNER, value);
        }

        public string SmartCard
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_SMARTCARD);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_SMARTCARD, value);
        }

        public string GPS
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_GPS);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_GPS, value);
        }

        /// <summary>
        /// int.Parse throws FormatException for text that is not an integer and
        /// ArgumentNullException for a null value, so the key must hold an integer before it is
        /// read. For example, "85" reads as 85, and setting 85 stores "85".
        /// </summary>
        public int Battery1Remaining
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BATTERY1_REMAINING));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BATTERY1_REMAINING, value.ToString());
        }

        /// <summary>
        /// Reads true only when the stored text equals VALUE_ON exactly, compared ordinally, and
        /// any other string reads as false. Equals is called on the stored value, so that value
        /// must not be null.
        /// </summary>
        public bool Battery1Charging
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BATTERY1_CHARGING).Equals(ConfigurationManager.VALUE_ON);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BATTERY1_CHARGING, value ? ConfigurationManager.VALUE_ON : ConfigurationManager.VALUE_OFF);
        }

        /// <summary>
        /// Camera1 uses the front camera key and Camera2 the rear camera key, whereas the power
        /// property above uses a BACK key.
        /// </summary>
        public string Camera1
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_FRONT_CAMERA);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_FRONT_CAMERA, value);
        }

        public string Camera2
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_REAR_CAMERA);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_REAR_CAMERA, value);
        }

        /// <summary>
        /// Brightness, BrightMode and the other int settings below share Battery1Remaining's
        /// parsing rules: the stored text must be a valid integer or the getter throws.
        /// </summary>
        public int Brightness
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BRIGHTNESS));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BRIGHTNESS, value.ToString());
        }

        public int BrightMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BRIGHT_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BRIGHT_MODE, value.ToString());
        }

        public string Touch
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_TOUCH);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_TOUCH, value);
        }

        /// <summary>
        /// TouchMode is parsed as an integer from KEY_TOUCH_MODE, a key separate from the Touch
        /// string above it.
        /// </summary>
        public int TouchMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_TOUCH_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_TOUCH_MODE, value.ToString());
        }

        public int AntennaMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_ANTENNA_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_ANTENNA_MODE, value.ToString());
        }

        /// <summary>
        /// BatteryMode, FlashMode, Volume and RotateMode each parse their own key. A setter stores
        /// the decimal text, so 50 is stored as "50" and reads back as 50.
        /// </summary>
        public int BatteryMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BATTERY_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BATTERY_MODE, value.ToString());
        }

        public int FlashMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_FLASH_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_FLASH_MODE, value.ToString());
        }

        public int Volume
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_VOLUME));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_VOLUME, value.ToString());
        }

        public int RotateMode
        {
            get => int.Parse(ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_ROTATE_MODE));
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_ROTATE_MODE, value.ToString());
        }

        /// <summary>
        /// Mute and Rotate are kept as raw strings, while RotateMode above is the parsed integer
        /// under a separate key.
        /// </summary>
        public string Mute
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_MUTE);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_MUTE, value);
        }

        public string Rotate
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_ROTATE);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_ROTATE, value);
        }
        /// <summary>
        /// Read and written as plain text through the same key store, with no transformation in
        /// this class.
        /// </summary>
        public string Password
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_PASSWORD);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_PASSWORD, value);
        }

        /// <summary>
        /// Uses the same on/off convention as Battery1Charging: true writes VALUE_ON, false writes
        /// VALUE_OFF, and a read compares the stored text with VALUE_ON.
        /// </summary>
        public bool LowBrightnessMode
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_MODE).Equals(ConfigurationManager.VALUE_ON);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_MODE, value ? ConfigurationManager.VALUE_ON : ConfigurationManager.VALUE_OFF);
        }

        /// <summary>
        /// Calling ToString on a string returns that same string, so these setters store the text
        /// as given, and nothing checks that it is numeric.
        /// </summary>
        public string LowBrightnessFirstValue
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_FIRST_VALUE);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_FIRST_VALUE, value.ToString());
        }

        /// <summary>
        /// The idle time is kept as text, and this class does not fix its unit.
        /// </summary>
        public string LowBrightnessFirstIdleTime
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_FIRST_IDLE_TIME);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_FIRST_IDLE_TIME, value.ToString());
        }

        public string LowBrightnessSecondValue
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_SECOND_VALUE);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_SECOND_VALUE, value.ToString());
        }

        public string LowBrightnessSecondIdleTime
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_SECOND_IDLE_TIME);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_SECOND_IDLE_TIME, value.ToString());
        }

        /// <summary>
        /// Stored as plain text like the other string settings, and this class does not act on the
        /// flag itself.
        /// </summary>
        public string UpdateByRegistry
        {
            get => ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_UPDATE_BY_REGISTRY);
            set => ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_UPDATE_BY_REGISTRY, value.ToString());
        }
    }
}
