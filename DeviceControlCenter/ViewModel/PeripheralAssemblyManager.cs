/*
 * Builds one shared record of which device peripherals are supported, locked behind a password and
 * physically present. The first getInstance call runs the constructor, which reads per-model
 * support and lock flags and a battery health threshold from ControlCenterAppConfig.xml beside the
 * executable, then detects hardware through registry values and utility probes, caching yes/no
 * answers under a registry key. Brightness, volume, orientation and battery support are instead
 * re-queried from the operation manager on each read. Initialisation runs under one static lock;
 * the properties afterwards are plain unsynchronised reads and writes of this in-memory instance.
 */
using Core.Win;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DeviceControlCenter.ViewModel
{
    class PeripheralAssemblyManager
    {
        //lockable status flags
        private bool wifiSupport = true;
        /// <summary>
        /// Support and lock flags default to true, so a peripheral with no element in the model's
        /// config section is shown as supported and password-locked.
        /// </summary>
        private bool wifiLockByPassword = true;

        private bool btSupport = true;
        private bool btLockByPassword = true;

        private bool cellularSupport = true;
        private bool cellularLockByPassword = true;

        private bool scannerSupport = true;
        private bool scannerLockByPassword = true;

        private bool smartcardSupport = true;
        private bool smartcardLockByPassword = true;

        private bool gpsSupport = true;
        private bool gpsLockByPassword = true;

        private bool touchSupport = true;
        private bool touchLockByPassword = true;

        private bool camera1Support = true;
        private bool camera1LockByPassword = true;

        private bool camera2Support = true;
        private bool camera2LockByPassword = true;

        /// <summary>
        /// Defaults used when the model section has no Battery1 element.
        /// </summary>
        private string battery1Name = "Battery";
        private bool battery1LockByPassword = false;
        private int battery1Index = 0;

        /// <summary>
        /// Brightness, volume and orientation start supported, assembled and unlocked; no
        /// initialisation step here sets their Assembled flags, and their Support getters replace
        /// the field with a live check.
        /// </summary>
        private bool brightnessSupport = true;
        private bool brightnessAssembled = true;
        private bool brightnessLockByPassword = false;

        private bool volumeSupport = true;
        private bool volumeAssembled = true;
        private bool volumeLockByPassword = false;

        private bool orientationSupport = true;
        private bool orientationAssembled = true;
        private bool orientationLockByPassword = false;

        /// <summary>
        /// Percentage threshold, default 70; the config can replace it with a value from 1 to 100.
        /// </summary>
        private int batteryHealthThreshold = 70;

        // peripheral hardware check
        private bool wifiAssembled = false;
        /// <summary>
        /// Assembled flags start false and become true only when a registry value or a hardware
        /// probe in the Check methods confirms the module.
        /// </summary>
        private bool btAssembled = false;
        private bool cellularAssembled = false;
        private bool scannerAssembled = false;
        private bool smartcardAssembled = false;
        private bool gpsAssembled = false;
        private bool touchAssembled = false;

        private bool camera1Assembled = false;
        private bool camera2Assembled = false;

        /// <summary>
        /// Lazily created singleton; peripheralLock guards both its creation and the two
        /// initialisation passes.
        /// </summary>
        private static PeripheralAssemblyManager peripheralMgr = null;
        private static Object peripheralLock = new Object();

        /// <summary>
        /// NODE_ROOT plus a node name forms an absolute XPath such as /ControlCenter/Battery; the
        /// per-model section is found the same way, using the model name as the element name.
        /// </summary>
        private static String NODE_ROOT = "/ControlCenter/";
        private static String NODE_BATTERY = "Battery";
        private static String NODE_HEALTH = "Health";
        private static String ATTRIBUTE_TRHRESHOLD = "Threshold";
        private static String NODE_WIFI = "WiFi";
        private static String NODE_BT = "Bluetooth";
        private static String NODE_CELLULAR = "Cellular";
        private static String NODE_SCANNER = "Scanner";
        private static String NODE_SMARTCARD = "SmartCard";
        private static String NODE_GPS = "GPS";
        private static String NODE_TOUCH = "Touch";
        private static String NODE_BATTERY1 = "Battery1";
        private static String NODE_FRONT_CAMERA = "FrontCamera";
        private static String NODE_REAR_CAMERA = "RearCamera";
        private static String NODE_BRIGHTNESS = "Brightness";
        private static String NODE_VOLUME = "Volume";
        private static String NODE_ROTATION = "Rotation";

        /// <summary>
        /// Attribute names read from each peripheral element inside the model section.
        /// </summary>
        private static String ATTRIBUTE_SUPPORT = "Support";
        private static String ATTRIBUTE_LOCK = "LockByPassword";
        private static String ATTRIBUTE_NAME = "Name";
        private static String ATTRIBUTE_INDEX = "Index";

        /// <summary>
        /// Attribute values are compared case-sensitively against this, so Yes or YES counts as not
        /// set.
        /// </summary>
        private static String ATTRIBUTE_VALUE_YES = "yes";
        private static String ATTRIBUTE_VALUE_NO = "no";

        /// <summary>
        /// The setter accepts any int; the 1 to 100 range is enforced only when the value comes
        /// from the config file.
        /// </summary>
        public int BatteryHealthThreshold
        {
            get { return this.batteryHealthThreshold; }
            set { this.batteryHealthThreshold = value; }
        }

        /// <summary>
        /// Properties below are plain field wrappers unless noted; setters change only this
        /// instance and write nothing back to the config file or registry.
        /// </summary>
        public bool WifiSupport
        {
            get { return this.wifiSupport; }
            set { this.wifiSupport = value; }
        }

        public bool WifiAssembled
        {
            get { return this.wifiAssembled; }
            set { this.wifiAssembled = value; }
        }

        public bool WifiLockByPassword
        {
            get { return this.wifiLockByPassword; }
            set { this.wifiLockByPassword = value; }
        }

        public bool BtSupport
        {
            get { return this.btSupport; }
            set { this.btSupport = value; }
        }

        public bool BtAssembled
        {
            get { return this.btAssembled; }
            set { this.btAssembled = value; }
        }

        public bool BtLockByPassword
        {
            get { return this.btLockByPassword; }
            set { this.btLockByPassword = value; }
        }

        public bool CellularSupport
        {
            get { return this.cellularSupport; }
            set { this.cellularSupport = value; }
        }

        public bool CellularAssembled
        {
            get { return this.cellularAssembled; }
            set { this.cellularAssembled = value; }
        }

        public bool CellularLockByPassword
        {
            get { return this.cellularLockByPassword; }
            set { this.cellularLockByPassword = value; }
        }

        public bool ScannerSupport
        {
            get { return this.scannerSupport; }
            set { this.scannerSupport = value; }
        }

        public bool ScannerAssembled
        {
            get { return this.scannerAssembled; }
            set { this.scannerAssembled = value; }
        }

        public bool ScannerLockByPassword
        {
            get { return this.scannerLockByPassword; }
            set { this.scannerLockByPassword = value; }
        }

        public bool SmartCardSupport
        {
            get { return this.smartcardSupport; }
            set { this.smartcardSupport = value; }
        }

        public bool SmartCardAssembled
        {
            get { return this.smartcardAssembled; }
            set { this.smartcardAssembled = value; }
        }

        public bool SmartCardLockByPassword
        {
            get { return this.smartcardLockByPassword; }
            set { this.smartcardLockByPassword = value; }
        }

        public bool GpsSupport
        {
            get { return this.gpsSupport; }
            set { this.gpsSupport = value; }
        }

        public bool GpsAssembled
        {
            get { return this.gpsAssembled; }
            set { this.gpsAssembled = value; }
        }

        public bool GpsLockByPassword
        {
            get { return this.gpsLockByPassword; }
            set { this.gpsLockByPassword = value; }
        }

        public bool TouchLockByPassword
        {
            get { return this.touchLockByPassword; }
            set { this.touchLockByPassword = value; }
        }

        public bool Camera1Support
        {
            get { return this.camera1Support; }
            set { this.camera1Support = value; }
        }

        public bool Camera1Assembled
        {
            get { return this.camera1Assembled; }
            set { this.camera1Assembled = value; }
        }

        public bool Camera1LockByPassword
        {
            get { return this.camera1LockByPassword; }
            set { this.camera1LockByPassword = value; }
        }

        public bool Camera2Support
        {
            get { return this.camera2Support; }
            set { this.camera2Support = value; }
        }

        public bool Camera2Assembled
        {
            get { return this.camera2Assembled; }
            set { this.camera2Assembled = value; }
        }

        public bool Camera2LockByPassword
        {
            get { return this.camera2LockByPassword; }
            set { this.camera2LockByPassword = value; }
        }

        /// <summary>
        /// Returns what IsSystemBatterySupport returns, while Battery1Assembled returns the value
        /// that same call writes through its ref argument; both call the battery manager on every
        /// read and have no setter.
        /// </summary>
        public bool Battery1Support
        {
            get {
                bool supported = false;
                return PeripheralOperationManager.getInstance().getBatteryManager().IsSystemBatterySupport(ref supported);
            }
        }

        /// <summary>
        /// The call's return value is discarded here; only the ref output is used.
        /// </summary>
        public bool Battery1Assembled
        {
            get {
                bool assembled = false;
                PeripheralOperationManager.getInstance().getBatteryManager().IsSystemBatterySupport(ref assembled);
                return assembled;
            }
        }

        public bool Battery1LockByPassword
        {
            get { return this.battery1LockByPassword; }
            set { this.battery1LockByPassword = value; }
        }

        public string Battery1Name
        {
            get { return this.battery1Name; }
            set { this.battery1Name = value; }
        }

        public int Battery1Index
        {
            get { return this.battery1Index; }
            set { this.battery1Index = value; }
        }

        /// <summary>
        /// Each read calls VerifyBrightness and stores the result, so a value given to the setter,
        /// including the one from the config file, lasts only until the next read.
        /// </summary>
        public bool BrightnessSupport
        {
            get
            {
                this.brightnessSupport = PeripheralOperationManager.getInstance().getBrightnessManager().VerifyBrightness();
                return this.brightnessSupport;
            }
            set { this.brightnessSupport = value; }
        }

        public bool BrightnessAssembled
        {
            get { return this.brightnessAssembled; }
            set { this.brightnessAssembled = value; }
        }

        public bool BrightnessLockByPassword
        {
            get { return this.brightnessLockByPassword; }
            set { this.brightnessLockByPassword = value; }
        }

        /// <summary>
        /// Same pattern as BrightnessSupport: each read replaces the field with the result of
        /// VolumeIsValid.
        /// </summary>
        public bool VolumeSupport
        {
            get
            {
                this.volumeSupport = PeripheralOperationManager.getInstance().getVolumeManager().VolumeIsValid();
                return this.volumeSupport;
            }
            set { this.volumeSupport = value; }
        }

        public bool VolumeAssembled
        {
            get { return this.volumeAssembled; }
            set { this.volumeAssembled = value; }
        }

        public bool VolumeLockByPassword
        {
            get { return this.volumeLockByPassword; }
            set { this.volumeLockByPassword = value; }
        }

        /// <summary>
        /// Each read replaces the field with whether the rotate manager reports a G sensor.
        /// </summary>
        public bool OrientationSupport
        {
            get
            {
                this.orientationSupport = PeripheralOperationManager.getInstance().getRotateManager().IsGSensorExist();
                return this.orientationSupport;
            }
            set { this.orientationSupport = value; }
        }

        public bool OrientationAssembled
        {
            get { return this.orientationAssembled; }
            set { this.orientationAssembled = value; }
        }

        public bool TouchAssembled
        {
            get { return this.touchAssembled; }
            set { this.touchAssembled = value; }
        }

        public bool OrientationLockByPassword
        {
            get { return this.orientationLockByPassword; }
            set { this.orientationLockByPassword = value; }
        }

        /// <summary>
        /// Plain field, but the config value read into it is later replaced by CheckTouchHWModule,
        /// which runs after the config pass.
        /// </summary>
        public bool TouchSupport
        {
            get { return this.touchSupport; }
            set { this.touchSupport = value; }
        }

        /// <summary>
        /// Sub key under the local machine hive where the Check methods store their yes/no hardware
        /// answers.
        /// </summary>
        private String CC_REG_SUB_KEY = "software\\Utilities\\ControlCenter";

        /// <summary>
        /// Private so only getInstance can construct it. Config flags load before the hardware
        /// checks; the order matters because CheckTouchHWModule overwrites the config's touch
        /// support value.
        /// </summary>
        private PeripheralAssemblyManager()
        {
            // C# locks are re-entrant for the same thread, so taking peripheralLock here while
            // getInstance already holds it does not deadlock.
            lock(peripheralLock)
            {
                try
                {
                    InitPeripheralSupportLockProperty();
                    InitPeripheralAssemblyProperty();
                }
                catch (Exception e)
                {
                    // An exception from a check is logged at debug level and skips the checks
                    // after it; the instance is still created, with whatever flags had been set so
                    // far.
                    LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + e.ToString());
                }
            }
        }

        /// <summary>
        /// Creating the instance inside the lock stops two threads from each building one; every
        /// later caller gets the same object without re-reading config or registry.
        /// </summary>
        public static PeripheralAssemblyManager getInstance()
        {
            lock (peripheralLock)
            {
                if (peripheralMgr == null)
                {
                    peripheralMgr = new PeripheralAssemblyManager();
                }

                return peripheralMgr;
            }
        }

        /// <summary>
        /// Returns false if anything in the config pass throws, but the constructor does not look
        /// at the result; flags set before the exception keep their new values.
        /// </summary>
        private bool InitPeripheralSupportLockProperty()
        {
            lock (peripheralLock)
            {
                bool rez = true;

                try
                {
                    // If this file is absent, both config passes are skipped and every default
                    // stands.
                    string cfgFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "ControlCenterAppConfig.xml";
                    if (File.Exists(cfgFilePath))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(cfgFilePath);
                        // A missing Battery node, or one with no children, leaves the threshold at
                        // its default.
                        XmlNode batteryConfigNode = doc.SelectSingleNode(NODE_ROOT + NODE_BATTERY);
                        if (batteryConfigNode != null)
                        {
                            XmlNodeList batteryConfigNodeChild = batteryConfigNode.ChildNodes;
                            if (batteryConfigNodeChild.Count > 0)
                            {
                                foreach (XmlNode node in batteryConfigNodeChild)
                                {
                                    // Comment and whitespace nodes among the children are skipped;
                                    // only elements are examined.
                                    if (!(node is XmlElement))
                                        continue;
                                    XmlElement element = (XmlElement)node;
                                    if (element.Name.Equals(NODE_HEALTH))
                                    {
                                        // Example: Threshold="85" sets 85 and "150" is clamped to
                                        // 100, while "0", a negative number or unparseable text
                                        // leaves the default 70, since TryParse sets the out value
                                        // to 0 on failure and only values above 0 are taken.
                                        int tmpThreshold = -1;
                                        int.TryParse(element.GetAttribute(ATTRIBUTE_TRHRESHOLD), out tmpThreshold);
                                        if (tmpThreshold > 0)
                                        {
                                            if (tmpThreshold > 100)
                                            {
                                                tmpThreshold = 100;
                                            }
                                            if (tmpThreshold < 0)
                                            {
                                                tmpThreshold = 0;
                                            }
                                            this.BatteryHealthThreshold = tmpThreshold;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The model name selects the config section, so one file can describe
                    // different peripheral sets for each hardware model.
                    string hwModelName = DeviceInfoManager.GetHwModelName(true);

                    // An empty model name skips the per-model section and leaves all support and
                    // lock defaults.
                    if (hwModelName.Length > 0)
                    {
                        if (File.Exists(cfgFilePath))
                        {
                            XmlDocument doc = new XmlDocument();
                            // The file is loaded again for the model section, independently of the
                            // battery pass.
                            doc.Load(cfgFilePath);
                            // The model name is used directly as an XPath step, so it must form
                            // valid XPath; otherwise SelectSingleNode throws, the catch logs it
                            // and the method returns false.
                            XmlNode modelNode = doc.SelectSingleNode(NODE_ROOT + hwModelName);
                            if (modelNode != null)
                            {
                                XmlNodeList nodeChild = modelNode.ChildNodes;
                                if (nodeChild.Count > 0)
                                {
                                    foreach (XmlNode node in nodeChild)
                                    {
                                        if (!(node is XmlElement))
                                            continue;
                                        XmlElement element = (XmlElement)node;
                                        // For each recognised element, Support and LockByPassword
                                        // become true only if the attribute reads exactly yes, and
                                        // a missing attribute counts as no. Unrecognised elements
                                        // are ignored, and when an element name appears twice the
                                        // later one wins.
                                        if (element.Name.Equals(NODE_WIFI))
                                        {
                                            this.WifiSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.WifiLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if (element.Name.Equals(NODE_BT))
                                        {
                                            this.BtSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.BtLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_CELLULAR))
                                        {
                                            this.CellularSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.CellularLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_SCANNER))
                                        {
                                            this.ScannerSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.ScannerLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_SMARTCARD))
                                        {
                                            this.SmartCardSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.SmartCardLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_GPS))
                                        {
                                            this.GpsSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.GpsLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_TOUCH))
                                        {
                                            this.TouchSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.TouchLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if (element.Name.Equals(NODE_BATTERY1))
                                        {
                                            // Battery1 has no Support attribute here because
                                            // battery support comes live from the battery manager.
                                            // Name is copied as read, so an element without a Name
                                            // attribute replaces the default name.
                                            this.Battery1LockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                            this.Battery1Name = element.GetAttribute(ATTRIBUTE_NAME);
                                            int tmpIndex;
                                            // Index changes only when the attribute parses as an
                                            // integer; otherwise the previous value stays.
                                            if (int.TryParse(element.GetAttribute(ATTRIBUTE_INDEX), out tmpIndex))
                                            {
                                                this.Battery1Index = tmpIndex;
                                            }
                                        }
                                        else if(element.Name.Equals(NODE_FRONT_CAMERA))
                                        {
                                            this.Camera1Support = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.Camera1LockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_REAR_CAMERA))
                                        {
                                            this.Camera2Support = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.Camera2LockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_BRIGHTNESS))
                                        {
                                            // Goes through the property setter, so the getter's
                                            // live check replaces this value on the next read.
                                            this.BrightnessSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.BrightnessLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_VOLUME))
                                        {
                                            this.VolumeSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.VolumeLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                        else if(element.Name.Equals(NODE_ROTATION))
                                        {
                                            this.OrientationSupport = element.GetAttribute(ATTRIBUTE_SUPPORT).Equals(ATTRIBUTE_VALUE_YES);
                                            this.OrientationLockByPassword = element.GetAttribute(ATTRIBUTE_LOCK).Equals(ATTRIBUTE_VALUE_YES);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged only at debug level, and the caller carries on with
                    // whatever was loaded.
                    LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + e.ToString());
                    rez = false;
                }                

                return rez;
            }
        }

        /// <summary>
        /// Each check writes only its own Assembled flag, apart from the touch check, which also
        /// sets touch support; they run in sequence, so an exception in one skips those after it.
        /// </summary>
        private void InitPeripheralAssemblyProperty()
        {
            CheckScannerHWModule();
            CheckCameraHWModule();
            Check4GHWModuel();
            CheckWifiHWModule();
            CheckBTHWModule();
            CheckSmartCardHWModule();
            CheckGPSHWModule();

            CheckTouchHWModule();
        }

        /// <summary>
        /// Two camera slots are described by PresentM1/PresentM2 and Position1/Position2. A slot
        /// whose present flag is 1 marks the rear camera assembled when its position is Back, and
        /// the front camera otherwise, including when there is no position value. Both slots can
        /// mark the same camera. A missing key leaves both camera flags false.
        /// </summary>
        private void CheckCameraHWModule()
        {
            Register mimera = new Register("software\\Utilities\\PeripheralScanning\\Camera", RegDomain.LocalMachine);
            if (mimera.IsSubKeyExist())
            {
                object flag1 = mimera.ReadRegeditKey("PresentM1");
                object flag2 = mimera.ReadRegeditKey("PresentM2");

                // The unboxing cast requires the returned object to be a boxed int; any other type
                // throws InvalidCastException, which reaches the constructor's catch.
                if (flag1 != null && (int)flag1 == 1)
                {
                    object position1 = mimera.ReadRegeditKey("Position1");
                    // The comparison is case-sensitive and a null position compares unequal, so
                    // anything other than exactly Back counts as front.
                    if ("Back".Equals(position1))
                    {
                        this.Camera2Assembled = true;
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Back camera assembled");
                    }
                    else
                    {
                        this.Camera1Assembled = true;
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Front camera assembled");
                    }
                }

                if (flag2 != null && (int)flag2 == 1)
                {
                    object position2 = mimera.ReadRegeditKey("Position2");
                    if ("Back".Equals(position2))
                    {
                        this.Camera2Assembled = true;
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Back camera assembled");
                    }
                    else
                    {
                        this.Camera1Assembled = true;
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Front camera assembled");
                    }
                }
            }
            else
            {
                LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " software\\Utilities\\PeripheralScanning\\Camera not exist");
            }
        }

        /// <summary>
        /// A Present value of 1 marks the scanner assembled; any other value, a missing value or a
        /// missing key leaves it false and only writes a log line.
        /// </summary>
        private void CheckScannerHWModule()
        {
            Register mimera = new Register("software\\Utilities\\PeripheralScanning\\BarcodeScanner", RegDomain.LocalMachine);
            if (mimera.IsSubKeyExist())
            {
                object flag = mimera.ReadRegeditKey("Present");

                if (flag != null)
                {
                    // As with the camera flags, the cast requires a boxed int.
                    if ((int)flag == 1)
                    {
                        this.ScannerAssembled = true;
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Scanner assembled");
                    }
                    else
                    {
                        LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " Scanner not assembled");
                    }
                }
            }
            else
            {
                LogManager.GetLogger("PeripheralAssemblyManager").Debug(MethodBase.GetCurrentMethod() + " software\\Utilities\\PeripheralScanning\\BarcodeScanner not exist");
            }
        }

        /// <summary>
        /// Cache-or-probe pattern also used for Bluetooth, Wi-Fi, smart card, GPS and touch. If the
        /// key is absent, the hardware probe runs and its answer is written back as yes or no. If
        /// the stored value is the unknown marker, the probe runs again and overwrites it. Any
        /// other stored value is used as is, and only yes counts as assembled. Later runs therefore
        /// skip the probe, and setting the value back to unknown forces a new detection.
        /// </summary>
        private void Check4GHWModuel()
        {
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST))
            {
                if (Utils.CellularUtil.IsCellularAssembly())
                {
                    // Storing the answer lets later runs read it from the registry instead of
                    // probing.
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.cellularAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.cellularAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST);
                // The stored value is matched by its text form through ToString.
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.CellularUtil.IsCellularAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.cellularAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_4G_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.cellularAssembled = false;
                    }
                }
                else
                {
                    // Any stored text other than the yes value, whether no or something
                    // unexpected, gives not assembled.
                    this.cellularAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }

        /// <summary>
        /// Same cache-or-probe pattern as Check4GHWModuel, keyed by KEY_BT_EXIST and probed by the
        /// Bluetooth utility.
        /// </summary>
        private void CheckBTHWModule()
        {
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST))
            {
                if (Utils.BluetoothUtil.IsBluetoothAssembly())
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.btAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.btAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST);
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.BluetoothUtil.IsBluetoothAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.btAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_BT_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.btAssembled = false;
                    }
                }
                else
                {
                    this.btAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }

        /// <summary>
        /// Same cache-or-probe pattern, keyed by KEY_WIFI_EXIST and probed by the Wi-Fi utility.
        /// </summary>
        private void CheckWifiHWModule()
        {
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST))
            {
                if (Utils.WiFiUtil.IsWiFiAssembly())
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.wifiAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.wifiAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST);
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.WiFiUtil.IsWiFiAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.wifiAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_WIFI_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.wifiAssembled = false;
                    }
                }
                else
                {
                    this.wifiAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }

        /// <summary>
        /// Same cache-or-probe pattern, keyed by KEY_SMARTCARD_EXIST and probed by the smart card
        /// utility.
        /// </summary>
        private void CheckSmartCardHWModule()
        {
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST))
            {
                if (Utils.SmartCardUtil.IsSmartCardAssembly())
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.smartcardAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.smartcardAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST);
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.SmartCardUtil.IsSmartCardAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.smartcardAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_SMARTCARD_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.smartcardAssembled = false;
                    }
                }
                else
                {
                    this.smartcardAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }

        /// <summary>
        /// Same cache-or-probe pattern, keyed by KEY_GPS_EXIST and probed by the GPS utility.
        /// </summary>
        private void CheckGPSHWModule()
        {
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST))
            {
                if (Utils.GpsUtil.IsGpsAssembly())
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.gpsAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.gpsAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST);
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.GpsUtil.IsGpsAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.gpsAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_GPS_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.gpsAssembled = false;
                    }
                }
                else
                {
                    this.gpsAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }

        /// <summary>
        /// Unlike the other checks, this one first sets touch support from the touch manager;
        /// presence then follows the cache-or-probe pattern with KEY_TOUCH_EXIST.
        /// </summary>
        private void CheckTouchHWModule()
        {
            // Writes the field directly after the config pass has run, so this live answer
            // replaces the config file's Touch Support value.
            this.touchSupport = PeripheralOperationManager.getInstance().getTouchManager().TouchIsSupport();
            Register cc = new Register(CC_REG_SUB_KEY, RegDomain.LocalMachine);
            if (!cc.IsRegeditKeyExist(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST))
            {
                if (Utils.TouchUtil.IsTouchAssembly())
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                    this.touchAssembled = true;
                }
                else
                {
                    cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                    this.touchAssembled = false;
                }
            }
            else
            {
                object assembled = cc.ReadRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST);
                if (DeviceControlCenter.ConfigurationManager.VALUE_UNKNOW.Equals(assembled.ToString()))
                {
                    if (Utils.TouchUtil.IsTouchAssembly())
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_YES);
                        this.touchAssembled = true;
                    }
                    else
                    {
                        cc.WriteRegeditKey(DeviceControlCenter.ConfigurationManager.KEY_TOUCH_EXIST, DeviceControlCenter.ConfigurationManager.VALUE_NO);
                        this.touchAssembled = false;
                    }
                }
                else
                {
                    this.touchAssembled = DeviceControlCenter.ConfigurationManager.VALUE_YES.Equals(assembled.ToString());
                }
            }
        }
    }
}
