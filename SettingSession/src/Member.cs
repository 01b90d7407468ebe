namespace SettingSession
{
    /// <summary>
    /// 成员变量
    /// </summary>
    public class Member
    {
        /// <summary>
        /// FKey Kit
        /// </summary>
        public static uint FKeyKit { get; set; } 

        /// <summary>
        /// PKey Kit
        /// </summary>
        public static uint PKeyKit { get; set; }

        /// <summary>
        /// UpDownKey
        /// </summary>
        public static uint UpDownKeyKit { get; set; }

        /// <summary>
        /// Battery
        /// </summary>
        public static uint BatteryKit { get; set; }

        /// <summary>
        /// Charger part kit
        /// </summary>
        public static uint ChargerKit { get; set; }

        /// <summary>
        /// Fan part kit
        /// </summary>
        public static uint FanKit { get; set; }

        /// <summary>
        /// Fn part kit
        /// </summary>
        public static uint FnKit { get; set; }

        /// <summary>
        /// AutoPowerOn part kit
        /// </summary>
        public static uint AutoPowerOnKit { get; set; }

        /// <summary>
        /// AirPlane part kit
        /// </summary>
        public static uint AirPlaneKit { get; set; }

        /// <summary>
        /// AirPlaneSwitch part kit
        /// </summary>
        public static uint AirPlaneSwitchKit { get; set; }

        /// <summary>
        /// AirPlaneModel part kit
        /// </summary>
        public static uint AirPlaneModelKit { get; set; }

        /// <summary>
        /// WiFiBluetooth Kit
        /// </summary>
        public static uint WiFiBluetoothKit { get; set; }

        /// <summary>
        /// SIMCard Kit
        /// </summary>
        public static uint SIMCardKit { get; set; }

        /// <summary>
        /// GNSS Kit
        /// </summary>
        public static uint GNSSKit { get; set; }

        /// <summary>
        /// Stealth Kit
        /// </summary>
        public static uint StealthKit { get; set; }

        /// <summary>
        /// Recovery Kit
        /// </summary>
        public static uint RecoveryKit { get; set; }
    }

    /// <summary>
    /// F Key status
    /// </summary>
    public enum FKeyKitStatus
    {
        /// <summary>
        /// Trigger event
        /// </summary>
        Trigger = 0,

        /// <summary>
        /// Seems Win Key
        /// </summary>
        WinKey = 0x01,

        /// <summary>
        /// Same as Ctrl+Alt+Del
        /// </summary>
        CtrlAltDel = 0x02,

        /// <summary>
        /// Report 243 value
        /// </summary>
        Report243 = 0x03,

        /// <summary>
        /// Torch light
        /// </summary>
        Torch = 0x04,

        /// <summary>
        /// Disable F Key
        /// </summary>
        Disable = 0x06,

        /// <summary>
        /// None F Key
        /// </summary>
        None = 0x07,

        /// <summary>
        /// Bits length of F Key
        /// </summary>
        Bits = 0x07,

        /// <summary>
        /// Bits Page
        /// </summary>
        Addr = 0xF0
    }

    /// <summary>
    /// P Key status
    /// </summary>
    public enum PKeyKitStatus
    {
        /// <summary>
        /// seems Win Key
        /// </summary>
        WinKey = 0x00,

        /// <summary>
        /// Trigger event
        /// </summary>
        Trigger = 0x08,

        /// <summary>
        /// same as ctrl+alt+del
        /// </summary>
        CtrlAltDel = 0x10,

        /// <summary>
        /// Report 245 value
        /// </summary>
        Report245 = 0x18,

        /// <summary>
        /// Torch light
        /// </summary>
        Torch = 0x20,

        /// <summary>
        /// Disable
        /// </summary>
        Disable = 0x30,

        /// <summary>
        /// None, default none const val
        /// </summary>
        None = 0x38,

        /// <summary>
        /// Bits length of P Key
        /// </summary>
        Bits = 0x38,

        /// <summary>
        /// Bits Page
        /// </summary>
        Addr = 0xF0 
    }

    /// <summary>
    /// Up/Down key status
    /// </summary>
    public enum UpDownKeyKitStatus
    {
        /// <summary>
        /// Up is Volume +, Down is Volume -
        /// </summary>
        Volume = 0x00,

        /// <summary>
        /// Up is Brightness +, Down is Brightness -
        /// </summary>
        Brightness = 0x40,

        /// <summary>
        /// Disable Up/Down
        /// </summary>
        Disable = 0x80,
        
        /// <summary>
        /// None Up/Down
        /// </summary>
        None = 0xC0,

        /// <summary>
        /// Bits length of Up/Down
        /// </summary>
        Bits = 0xC0,

        /// <summary>
        /// Bits Page
        /// </summary>
        Addr = 0xF0
    }

    /// <summary>
    /// Battery kit status
    /// </summary>
    public enum BatteryKitStatus
    {
        /// <summary>
        /// Normal status, Battery status emqsw
        /// </summary>
        Normal = 0x00,

        /// <summary>
        /// Automatically battery management, Battery status emswq
        /// </summary>
        AutoMgt = 0x01,

        /// <summary>
        /// Reserve Battery mode
        /// </summary>
        Reserve = 0x02,

        /// <summary>
        /// Reserve Circle, required battery status emswq
        /// </summary>
        ReserveCircle = 0x03,

        /// <summary>
        /// None value for Battery kit
        /// </summary>
        None = 0x07,


        /// <summary>
        /// Battery kit bits
        /// </summary>
        Bits = 0x07,

        /// <summary>
        /// Battery kit address page
        /// </summary>
        Addr = 0xF1
    }

    /// <summary>
    /// Charger kit status
    /// </summary>
    public enum ChargerKitStatus
    {
        /// <summary>
        /// Normal mode of Charger
        /// </summary>
        Normal = 0x00,

        /// <summary>
        /// Safe mode of Charger
        /// </summary>
        Safe = 0x08,

        /// <summary>
        /// None, value of none mode for Charger
        /// </summary>
        None = 0x18,

        /// <summary>
        /// Bits length of Charger
        /// </summary>
        Bits = 0x18,

        /// <summary>
        /// Bits Page
        /// </summary>
        Addr = 0xF1
    }

    public enum FanKitStatus
    {
        Normal = 0x00,
        LowSpeed = 0x20,
        Stop = 0x40,
        FullSpeed = 0x60,

        None = 0xE0,

        Bits = 0xE0,
        Addr = 0xF1
    }

    public enum FnKitStatus
    {

        Normal = 0x00,
        Function = 0x01,
        Fx = 0x02,
        OnlyFunction = 0x03,
        OnlyFx = 0x04,

        None = 0x07,

        Bits = 0x07,
        Addr = 0xF2
    }

    public enum AutoPowerOnKitStatus
    {

        Normal = 0x00,
        Enable = 0x08,
        Disable = 0x00,

        Bits = 0x08,
        Addr = 0xF2
    }

    public enum AirPlaneKitStatus
    {
        Normal = 0x00,
        RequestOneAirPlane = 0x04,

        Bits = 0x04,
        Addr = 0xF4
    }

    public enum AirPlaneSwitchKitStatus
    {
        ON = 0x40,
        OFF = 0x00,

        Bits = 0x40,
        Addr = 0xF4
    }

    public enum AirPlaneModelKitStatus
    {
        Disable = 0x00, //缺省，模式一
        Enable = 0x80,  //模式二
        Bits = 0x80,
        Addr = 0xF4
    }

    public enum WiFiBluetoothKitStatus
    {
        Normal = 0x00,
        Disable = 0x08,
        Bits = 0x08,
        Addr = 0xF4
    }

    public enum SIMCardKitStatus
    {
        Normal = 0x00,
        Disable = 0x10,
        Bits = 0x10,
        Addr = 0xF4
    }
    
    public enum GNSSKitStatus
    {
        Normal = 0x00,
        Disable = 0x20,
        Bits = 0x20,
        Addr = 0xF4
    }

    public enum StealthKitStatus
    {
        Normal = 0x00,
        CloseRadio = 0x01,
        StealthMode = 0x02,
        
        Bits = 0x03,
        Addr = 0xF4
    }

    public enum RecoveryKitStatus
    {
        Normal = 0x00,
        Enable = 0x01,
        Bits = 0x01,
        Addr = 0xF5
    }
}
