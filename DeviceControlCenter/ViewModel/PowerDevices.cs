namespace DeviceControlCenter.ViewModel
{
    /// <summary>The devices whose power pins ECManager.ECDevice_PowerControl switches, by its DEV_* numbers.</summary>
    enum POWER_DEVICES : byte
    {
        WLAN_POWER = ECManager.DEV_WIFI,
        JP_POWER = ECManager.DEV_SCANNER,
        BCAM_POWER = ECManager.DEV_BCAM,
        SC_POWER = ECManager.DEV_SMART,
        FCAM_POWER = ECManager.DEV_FCAM,
        CELL_POWER = ECManager.DEV_4G,
        BT_POWER = ECManager.DEV_BT,
        GPS_POWER = ECManager.DEV_GPS
    }

    /// <summary>The touch modes the page offers, by TouchManager's TOUCH_MODE numbers.</summary>
    static class TouchMode_NType
    {
        public const int NORMAL_MODE = (int)TouchManager.TOUCH_MODE.TOUCH_MODE_FINGER_AC;
        public const int GLOVE_MODE = (int)TouchManager.TOUCH_MODE.TOUCH_MODE_GLOVE;
        public const int WATER_MODE = (int)TouchManager.TOUCH_MODE.TOUCH_MODE_WATER;
    }
}
