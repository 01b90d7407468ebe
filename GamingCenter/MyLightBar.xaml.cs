/*
 * Code-behind for a user control that edits RGB light bar colour levels (0 to 9 per channel, one
 * set for AC and one for DC) and the welcome-mode and breathing-effect switches. Levels live in
 * public fields, are read from and saved to HKLM values under OEM\GamingCenter\MyLightBar, and are
 * mapped through RGBLightBarTable to bytes written to embedded controller RAM at 0x749, 0x74A and
 * 0x74B, while the switches are bits of the byte at 0x748. PowerModeChanged writes the set that
 * matches the current power source, and slider edits go through UserSet, which writes to the
 * controller only when the page being edited matches that source. Save persists the fields and
 * sends the on/off, welcome or AC colour choice through WMIEC.WMIWriteBiosRAM, falling back to
 * running OemServiceWinApp.exe. RGBLightBarTable.Init must run before any level is mapped, and the
 * constructor orders its calls to ensure this.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace GamingCenter
{
    /// <summary>
    /// Interaction logic for MyLightBar.xaml
    /// </summary>
    
    public partial class MyLightBar : UserControl
    {
        // For Singleton
        public static MyLightBar instance = null;

        //
        // Private members
        //
        MySettingDLL.MySetting Mysetting = new MySettingDLL.MySetting();
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// AC channel levels, kept in 0..9 once LoadRegistry has validated them; 9 until then. Both
        /// service paths send these AC values as the user colour, whatever the power source.
        /// </summary>
        public uint g_red_level = 9;
        public uint g_green_level = 9;
        public uint g_blue_level = 9;
        /// <summary>
        /// DC channel levels, also 0..9, starting at 0; they reach the controller only while the
        /// machine is on battery or the DC page is edited in DC mode.
        /// </summary>
        public uint g_red_level_dc = 0;
        public uint g_green_level_dc = 0;
        public uint g_blue_level_dc = 0;
        /// <summary>
        /// 1 means the welcome checkbox is ticked; the click handler turns any other value into 1
        /// and 1 into 0.
        /// </summary>
        public uint g_WelcomeMode = 1;
        /// <summary>
        /// 1 means breathing is wanted; SetBreathingLightEffect treats 0 as off and any other value
        /// as on.
        /// </summary>
        private uint g_BreathingLightEffect = 1;
        /// <summary>
        /// Mode code last read from or sent to the OEM service: 0x00, 0x01 or 0xFE from the
        /// SetOEMService paths, or 0xFF when the dump in UpdateOemsvcMode cannot be parsed. Every
        /// change is mirrored to the OemsvcMode registry value.
        /// </summary>
        private uint g_OemsvcMode = 1;
        /// <summary>
        /// Feature flags from the Features subkey; 0 hides the matching checkbox, and for welcome
        /// mode also stops Save from writing its key.
        /// </summary>
        private int g_SupportRGBLightBarWelcomeMode = 1;
        private int g_SupportRGBLightBarBreathEffect = 1;
        /// <summary>
        /// Selected tab: 0 shows and edits the AC levels, 1 the DC levels. It starts at 0 and only
        /// Page_MouseLeftButtonDown changes it.
        /// </summary>
        private uint PageFlag;
        // Slider Red
        private bool sliderRedThumbDown;
        /// <summary>
        /// Bounds of the thumb's left margin inside its 490-wide grid; level n sits at n * 50 + 10,
        /// so level 0 is at 10 and level 9 at 460.
        /// </summary>
        private const int sliderRedThumb_MinX = 10;
        private const int sliderRedThumb_MaxX = 460;
        private const int sliderRed_divide = 9;
        /// <summary>
        /// Hard-coded rather than computed, so changing MinX, MaxX or divide needs this updated by
        /// hand: (460 - 10) / 9 = 50.
        /// </summary>
        private const double sliderRed_ratio = 50;  // = (sliderRedThumb_MaxX - sliderRedThumb_MinX) / sliderRed_divide
        /// <summary>
        /// Added to grid left plus thumb left to place the value tooltip; at level 4 that is 80 +
        /// 210 - 18 = 272.
        /// </summary>
        private const int sliderRedThumbTooltipOffset = -18;
        // Slider Green
        private bool sliderGreenThumbDown;
        /// <summary>
        /// Same geometry as the red slider, so the same level maps to the same thumb position on
        /// all three sliders.
        /// </summary>
        private const int sliderGreenThumb_MinX = 10;
        private const int sliderGreenThumb_MaxX = 460;
        private const int sliderGreen_divide = 9;
        private const double sliderGreen_ratio = 50;  // = (sliderGreenThumb_MaxX - sliderGreenThumb_MinX) / sliderGreen_divide
        private const int sliderGreenThumbTooltipOffset = -18;
        // Slider Blue
        private bool sliderBlueThumbDown;
        /// <summary>
        /// Blue uses the red slider's numbers too; the three conversion helpers stay
        /// interchangeable only while these constants match.
        /// </summary>
        private const int sliderBlueThumb_MinX = 10;
        private const int sliderBlueThumb_MaxX = 460;
        private const int sliderBlue_divide = 9;
        private const double sliderBlue_ratio = 50;  // = (sliderBlueThumb_MaxX - sliderBlueThumb_MinX) / sliderBlue_divide
        private const int sliderBlueThumbTooltipOffset = -18;

        /// <summary>
        /// Drag state shared by all three sliders: MouseX holds the pointer X at press time,
        /// relative to the whole control.
        /// </summary>
        private double MouseX;
        private double MouseY;
        /// <summary>
        /// Thumb left margin at press time; each move adds the pointer's offset from MouseX to this
        /// fixed start.
        /// </summary>
        private double ImageX;
        private double ImageY;
        /// <summary>
        /// Unsnapped drag position after range limiting, before it is turned into a level.
        /// </summary>
        private double ChangeImageX;
        /// <summary>
        /// Font sizes from the XAML, saved so languages that resize the AC/DC labels can be undone
        /// when the language changes again.
        /// </summary>
        private double orgFontSize_text_AC;
        private double orgFontSize_text_DC;


        /// <summary>
        /// Order matters here: named elements, saved font sizes, language, service mode, registry
        /// values, level table, then the controller writes that depend on them.
        /// </summary>
        public MyLightBar()
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            // Must come first so the named elements used by every later step exist.
            InitializeComponent();

            // Other code reaches this page through the static field; constructing a second
            // instance replaces the reference.
            instance = this;

            // Needs to run before SetLanguageDictionary, whose branches restore label sizes from
            // these saved values.
            PreserveComponentGeometry();
            // Runs before LoadRegistry, so the UpdatePageLayout inside it draws the field initial
            // levels (AC 9, DC 0) until PowerModeChanged redraws at the end.
            SetLanguageDictionary();
            SetLightBarSettingLanguage();

            // Stores the service's current mode and writes it to the registry; LoadRegistry then
            // reads OemsvcMode back into g_OemsvcMode.
            UpdateOemsvcMode();
            LoadRegistry();
            // Every RGBLightBarTable.GetTable call below, in SetOEMService and in
            // PowerModeChanged, relies on this having run first.
            RGBLightBarTable.Init(MyLightBarDefault.GetProjectIdFromEC());

            SetApExist(1);  // For disable LightBar in UEFI
            // Applies the global on/off choice to bit 2 of 0x748 and then the breathing bit.
            SetMyLightBarOnOff(MainWindow.instance.g_LightBarOnOff);
            // Sends the welcome or AC colour choice to the service; the mode it returns replaces
            // the value read a few lines above.
            SetOEMService(MainWindow.instance.g_LightBarOnOff, g_WelcomeMode);
            // Writes bit 7 of 0x748 and updates or hides the welcome checkbox.
            UpdateWelcomeMode(g_WelcomeMode);
            UpdateBreathingLightEffect(g_BreathingLightEffect);

            // Last step: writes the colour bytes for the current power source and redraws the
            // selected tab.
            PowerModeChanged(MainWindow.instance.g_ACLineStatus);
        }

        /// <summary>
        /// Called with an AC line status; rereads the six levels without validation, writes the DC
        /// set for status 0 or the AC set for status 1 to the colour bytes, and redraws. Any other
        /// status writes no colours but still redraws.
        /// </summary>
        public void PowerModeChanged(int mode)
        {
            // If this read fails, the fields keep their previous values and those are written
            // below.
            LoadRegistryForLineStatus();
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_red_level = {0}", g_red_level));
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_green_level = {0}", g_green_level));
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_blue_level = {0}", g_blue_level));
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_red_level_dc = {0}", g_red_level_dc));
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_green_level_dc = {0}", g_green_level_dc));
            Utility.MyLightBarLog(string.Format("[PowerModeChanged] g_blue_level_dc = {0}", g_blue_level_dc));

            //  mode => 00H: Offline, 01H: Online
            if (mode == 0)
            {
                Utility.MyLightBarLog(string.Format("[PowerModeChanged] OffLine", new object[] {}));
                // true makes each setter write its table value to the controller, not just look it
                // up.
                SetRedLevel(g_red_level_dc, true);
                SetGreenLevel(g_green_level_dc, true);
                SetBlueLevel(g_blue_level_dc, true);
            }
            else if (mode == 1)
            {
                Utility.MyLightBarLog(string.Format("[PowerModeChanged] OnLine", new object[] {}));
                SetRedLevel(g_red_level, true);
                SetGreenLevel(g_green_level, true);
                SetBlueLevel(g_blue_level, true);
            }

            // Redraws whichever tab PageFlag selects, which may not be the one that was just
            // written to hardware.
            UpdatePageLayout(PageFlag);
        }

        /// <summary>
        /// Persists the page state. Each registry writer swallows its own errors, so one failed
        /// write does not stop the rest; the service call in between can still throw from a non-WMI
        /// error.
        /// </summary>
        public void Save(int mode)
        {
            Utility.MyLightBarLog("[Save] Start");

            // When welcome mode is unsupported the stored WelcomeMode key is left as it was.
            if (g_SupportRGBLightBarWelcomeMode == 1)
            {
                SetWelcomeMode_Registry();
            }
            // Always runs, so the service learns the latest on/off and welcome choice and, with
            // welcome off, the saved AC levels.
            SetOEMService(MainWindow.instance.g_LightBarOnOff, g_WelcomeMode);
            if (g_SupportRGBLightBarBreathEffect == 1)
            {
                SetBreathingLightEffect_Registry();
            }
            // DC levels are written before AC levels; both come straight from the fields, which
            // UserSet keeps in 0..9.
            SetRedLevel_dc_Registry();
            SetGreenLevel_dc_Registry();
            SetBlueLevel_dc_Registry();

            SetRedLevelRegistry();
            SetGreenLevelRegistry();
            SetBlueLevelRegistry();
            
            Utility.MyLightBarLog("[Save] End");
        }

        /// <summary>
        /// Reloads the stored values, discarding unsaved slider and checkbox edits, and reapplies
        /// them to the controller and the checkboxes. It does not call SetOEMService or SetApExist.
        /// mode is passed on as the line status.
        /// </summary>
        public void Default(int mode)
        {
            Utility.MyLightBarLog("[Default] Start");
            // Out-of-range registry values are repaired here before anything is written to
            // hardware.
            LoadRegistry();
            SetMyLightBarOnOff(MainWindow.instance.g_LightBarOnOff); 
            UpdateWelcomeMode(g_WelcomeMode);
            UpdateBreathingLightEffect(g_BreathingLightEffect);
            PowerModeChanged(mode);
            Utility.MyLightBarLog("[Default] End");
        }

        /// <summary>
        /// Re-applies stored state each time it runs, following the constructor's order but
        /// skipping language, the service query and SetOEMService.
        /// </summary>
        public void Resume()
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog("Resume");
            // Reading again means changes made to the registry in the meantime take effect.
            LoadRegistry();
            SetApExist(1);  // For disable LightBar in UEFI
            SetMyLightBarOnOff(MainWindow.instance.g_LightBarOnOff); 
            UpdateWelcomeMode(g_WelcomeMode);
            UpdateBreathingLightEffect(g_BreathingLightEffect);
            PowerModeChanged(MainWindow.instance.g_ACLineStatus);
        }

        /// <summary>
        /// Only logs; no controller or registry state changes on suspend.
        /// </summary>
        public void Suspend()
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog("Suspend");
        }

        /// <summary>
        /// Sets the controller from the service mode just read: 0x00 and 0x01 write fixed bytes,
        /// 0xFE writes the stored AC colour. The control byte at 0x748 is written whole here, not
        /// read, masked and written back as the other setters do.
        /// </summary>
        public void SetApExitFromOemMode()
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog("[SetApExitFromOemMode] Start");
            // Used only by the 0xFE case, where the registry reads replace them.
            uint red_level = 9;
            uint green_level = 9;
            uint blue_level = 9;

            // Also persists the mode; a failed dump leaves 0xFF, which matches no case, so nothing
            // is written to the controller.
            UpdateOemsvcMode();

            switch (g_OemsvcMode)
            {
                // Colour bytes are zeroed first, then 0x748 becomes 0x08, so bit 3 is the only bit
                // left set.
                case 0x00:
                    App.IOdrvEC.WRITE(0x749, 0);
                    App.IOdrvEC.WRITE(0x74A, 0);
                    App.IOdrvEC.WRITE(0x74B, 0);

                    App.IOdrvEC.WRITE(0x748, 0x08);
                    Utility.MyLightBarLog("[SetApExitFromOemMode] Set RGB Light Bar off");
                    break;

                // Here the control byte is written first as 0x80, leaving only bit 7 set, then the
                // colour bytes are zeroed.
                case 0x01:
                    App.IOdrvEC.WRITE(0x748, 0x80);
                    App.IOdrvEC.WRITE(0x749, 0);
                    App.IOdrvEC.WRITE(0x74A, 0);
                    App.IOdrvEC.WRITE(0x74B, 0);
                    Utility.MyLightBarLog("[SetApExitFromOemMode] Welcome mode");
                    break;

                // Only the AC level keys are read; the DC levels play no part in this case.
                case 0xFE:
                    try
                    {
                        // The read result is cast to int and then to uint; any exception,
                        // including a bad cast, goes to the catch below.
                        red_level = (uint)(int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel", 9u);
                        green_level = (uint)(int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel", 9u);
                        blue_level = (uint)(int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel", 9u);

                        ulong Value = 0;

                        Value = RGBLightBarTable.GetTable("Red", red_level);
                        App.IOdrvEC.WRITE(0x749, (byte)Value);

                        Value = RGBLightBarTable.GetTable("Green", green_level);
                        App.IOdrvEC.WRITE(0x74A, (byte)Value);

                        Value = RGBLightBarTable.GetTable("Blue", blue_level);
                        App.IOdrvEC.WRITE(0x74B, (byte)Value);

                        // The control byte is cleared last, after all three colour bytes hold the
                        // stored colour.
                        App.IOdrvEC.WRITE(0x748, 0);
                        Utility.MyLightBarLog("[SetApExitFromOemMode] Set RGB Light Bar on");
                    }
                    catch
                    {
                        Utility.MyLightBarLog("[SetApExitFromOemMode] case 0xFE Exception.");
                    }
                    break;
            }
            Utility.MyLightBarLog("[SetApExitFromOemMode] End");
        }

        /// <summary>
        /// Public entry point: sends the on/off and welcome choice to the service and keeps the
        /// mode code actually chosen in g_OemsvcMode and the registry.
        /// </summary>
        public void SetOEMService(int _LightBarOnOff, uint _WelcomeMode)
        {
            Utility.MyLightBarLog("[SetOEMService] Start by AcpiODM");
            g_OemsvcMode = SetOEMService_New(_LightBarOnOff, _WelcomeMode);
            SetOemsvcMode_Registry();
        }

        /// <summary>
        /// Packs the request with WMIEC.Combine and sends it with WMIEC.WMIWriteBiosRAM. Returns
        /// 0x01 for welcome, 0xFE for a user colour taken from the AC levels, 0x00 for off. Only a
        /// ManagementException leads to the command-line fallback; any other exception leaves the
        /// method.
        /// </summary>
        private uint SetOEMService_New(int _LightBarOnOff, uint _WelcomeMode)
        {
            uint oemsvcMode = 0x01;
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            ulong buffer;

            // Only the value 1 counts as on; every other value takes the off branch.
            if (_LightBarOnOff == 1)
            {
                // Only 1 selects welcome; any other value sends the colour.
                if (_WelcomeMode == 1)
                {
                    buffer = WMIEC.Combine(32, 1, 0, 0, 0, 0, 0, 0);
                    oemsvcMode = 0x01;
                }
                else
                {
                    // The table result is cast to byte, so only its low 8 bits are sent.
                    red = (byte)RGBLightBarTable.GetTable("Red", g_red_level);
                    green = (byte)RGBLightBarTable.GetTable("Green", g_green_level);
                    blue = (byte)RGBLightBarTable.GetTable("Blue", g_blue_level);
                    // First argument 33 carries three colour bytes; the welcome and off requests
                    // use 32 with 1 or 0.
                    buffer = WMIEC.Combine(33, red, green, blue, 0, 0, 0, 0);
                    oemsvcMode = 0xFE;
                }
            }
            else
            {
                buffer = WMIEC.Combine(32, 0, 0, 0, 0, 0, 0, 0);
                oemsvcMode = 0x00;
            }

            try
            {
                WMIEC.WMIWriteBiosRAM(buffer);
            }
            catch (System.Management.ManagementException cause)
            {
                // The WMI failure is logged, then the same request is tried through the service
                // tool.
                Utility.MyLightBarLog("[SetOEMService_New] WMIWriteBiosRAM : Failed" + cause.Message);
                // no Oemservice3.0, then use the traditional
                oemsvcMode = SetOEMService_Old(_LightBarOnOff, _WelcomeMode);
            }
            // The fallback returns the same codes, so the stored mode does not show which path
            // delivered the request.
            return oemsvcMode;
        }

        /// <summary>
        /// Same decisions and mode codes as SetOEMService_New, sent as command lines to
        /// OemServiceWinApp.exe. Write swallows every failure, so the code is returned even if the
        /// command never ran.
        /// </summary>
        private uint SetOEMService_Old(int _LightBarOnOff, uint _WelcomeMode)
        {
            string red = "";
            string green = "";
            string blue = "";
            string buffer = "";
            ulong tableData;
            uint oemsvcMode = 0x01;

            if (_LightBarOnOff == 1)
            {
                if (_WelcomeMode == 1)  // Welcome mode
                {
                    // Mode 1 selects welcome; the off branch below sends mode 0.
                    buffer = "RGBLB /setmode 1";
                    Write(buffer);
                    oemsvcMode = 0x01;
                }
                else  // User mode
                {
                    // Table values are formatted in decimal; if the table gave 255, 128 and 0 the
                    // command would be "RGBLB /setrgb 255 128 0".
                    tableData = RGBLightBarTable.GetTable("Red", g_red_level);
                    red = string.Format("{0}", tableData);
                    tableData = RGBLightBarTable.GetTable("Green", g_green_level);
                    green = string.Format("{0}", tableData);
                    tableData = RGBLightBarTable.GetTable("Blue", g_blue_level);
                    blue = string.Format("{0}", tableData);
                    buffer = "RGBLB /setrgb " + red + " " + green + " " + blue;
                    Write(buffer);
                    oemsvcMode = 0xFE;
                }
            }
            else  // Light bar off
            {
                buffer = "RGBLB /setmode 0";
                Write(buffer);
                oemsvcMode = 0x00;
            }
            return oemsvcMode;
        }

        /// <summary>
        /// Starts OemServiceWinApp.exe hidden with cmd as its arguments and waits up to 5 seconds.
        /// A process still running after that is left running and the log line is written anyway;
        /// the exit code is never checked.
        /// </summary>
        private void Write(string cmd)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                startInfo.FileName = "OemServiceWinApp.exe";
                startInfo.Arguments = cmd;
                // With UseShellExecute left at its default, the working directory set here, the
                // folder holding this assembly, is where the relative FileName is looked up.
                startInfo.WorkingDirectory = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
                process.StartInfo = startInfo;
                process.Start();
                process.WaitForExit(5000); // maximum wait of 5 seconds. The transaction should be faster.
                Utility.MyLightBarLog("[Write] OemServiceWinApp.exe " + cmd);
            }
            catch (Exception e)
            {
                Utility.MyLightBarLog(string.Format("[Write] Write OemService Data Failed {0}", e.ToString()));
            }
        }

        //
        // Private Method
        //
        private void UserSet(bool isCheckACLineStatus, string key, uint level)
        {
            // Applies a level picked on a slider: moves that slider, stores the level in the field
            // of the tab shown, and writes to the controller only when the tab matches the power
            // source. Editing DC while on AC only changes the field until PowerModeChanged runs on
            // battery. With isCheckACLineStatus false, or an unknown key or PageFlag, nothing
            // happens; every caller passes true.
            if (isCheckACLineStatus)
            {
                // Status 0 is battery; any non-zero status is handled as AC here, while
                // PowerModeChanged acts only on 0 and 1.
                if (MainWindow.instance.g_ACLineStatus == 0)
                {
                    // DC mode and current page is AC
                    if (PageFlag == 0)
                    {
                        switch (key)
                        {
                            case "RED":
                                SetRedLayout(level);
                                // false keeps the DC colour on the hardware while the AC value is
                                // edited; the new value applies once the machine is on AC.
                                SetRedLevel(level, false);
                                g_red_level = level;
                                break;
                            case "GREEN":
                                SetGreenLayout(level);
                                SetGreenLevel(level, false);
                                g_green_level = level;
                                break;
                            case "BLUE":
                                SetBlueLayout(level);
                                SetBlueLevel(level, false);
                                g_blue_level = level;
                                break;
                        }
                    }
                    // DC mode and current page is DC
                    else if (PageFlag == 1)
                    {
                        switch (key)
                        {
                            case "RED":
                                SetRedLayout(level);
                                // On battery with the DC tab shown, the edit is visible on the
                                // light bar at once.
                                SetRedLevel(level, true);
                                g_red_level_dc = level;
                                break;
                            case "GREEN":
                                SetGreenLayout(level);
                                SetGreenLevel(level, true);
                                g_green_level_dc = level;
                                break;
                            case "BLUE":
                                SetBlueLayout(level);
                                SetBlueLevel(level, true);
                                g_blue_level_dc = level;
                                break;
                        }
                    }
                }
                else
                {
                    // AC mode and current page is AC
                    if (PageFlag == 0)
                    {
                        switch (key)
                        {
                            case "RED":
                                SetRedLayout(level);
                                // On AC with the AC tab shown, the controller is updated
                                // immediately.
                                SetRedLevel(level, true);
                                g_red_level = level;
                                break;
                            case "GREEN":
                                SetGreenLayout(level);
                                SetGreenLevel(level, true);
                                g_green_level = level;
                                break;
                            case "BLUE":
                                SetBlueLayout(level);
                                SetBlueLevel(level, true);
                                g_blue_level = level;
                                break;
                        }

                    }
                    // AC mode and current page is DC
                    else if (PageFlag == 1)
                    {
                        switch (key)
                        {
                            case "RED":
                                SetRedLayout(level);
                                // On AC the DC value is only stored; Save or a later switch to
                                // battery carries it further.
                                SetRedLevel(level, false);
                                g_red_level_dc = level;
                                break;
                            case "GREEN":
                                SetGreenLayout(level);
                                SetGreenLevel(level, false);
                                g_green_level_dc = level;
                                break;
                            case "BLUE":
                                SetBlueLayout(level);
                                SetBlueLevel(level, false);
                                g_blue_level_dc = level;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Record the geometry setting from XAML file
        /// </summary>
        private void PreserveComponentGeometry()
        {
            // Runs once, before any language branch changes the label sizes, so the values stored
            // are the XAML ones.
            orgFontSize_text_AC = text_AC.FontSize;
            orgFontSize_text_DC = text_DC.FontSize;
        }

        //
        // Public Method
        //
        public void SetLanguageDictionary()
        {
            // Culture name handed to Utility.LoadLanguageFromRegistry; each switch branch sets it
            // to match the chosen file.
            string str = "en-US";
            // If the registry read throws, this stays 1, which the switch maps to the zh-CN
            // dictionary rather than English.
            int languageReg = 1;
            //
            // Read registry
            //
            try {
                //
                // Get current setting option
                //
                languageReg = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 1);  // Defatul value is "1"
            }
            catch {
                //
                // Using default value
                //

            }
            //
            // Using the current option in Control Center
            //
            ResourceDictionary rd=new ResourceDictionary();
            
            // The stored language number picks the dictionary file and the AC/DC label size;
            // values outside 0..8 fall back to en-US.
            switch (languageReg)
            {
                //English
                case 0:
                    // CustomizeTarget 9 swaps in an alternate English file; only English and
                    // German have this variant, while Russian uses one for CustomizeTarget 12.
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        rd.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    }
                    str = "en-US";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Chinese
                case 1:
                    rd.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    str = "zh-CN";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Turkish
                case 2:
                    rd.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    str = "tr-TR";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Big5
                case 3:
                    rd.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    str = "zh-TW";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Germany
                case 4:
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        rd.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    }
                    str = "de-DE";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Hungarian
                case 5:
                    rd.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    str = "hu-HU";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Korean
                case 6:
                    rd.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    str = "ko-KR";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
                //Russian
                case 7:
                    if (MainWindow.instance.CustomizeTarget == 12)
                    {
                        rd.Source = new Uri("..\\Language\\ru-RU-VELVETO.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    }
                    str = "ru-RU";
                    // Font size
                    text_AC.FontSize = 14;
                    text_DC.FontSize = 14;
                    break;
                //Japanese
                case 8:
                    rd.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    str = "ja-JP";
                    text_AC.FontSize = 14.5;
                    text_DC.FontSize = 14.5;
                    break;
                //Default - English
                default:
                    rd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    str = "en-US";
                    text_AC.FontSize = orgFontSize_text_AC;
                    text_DC.FontSize = orgFontSize_text_DC;
                    break;
            }

            // With CustomizeTarget 16, Utility.LoadLanguageFromRegistry may change rd for culture
            // str before it is merged.
            if (MainWindow.instance.CustomizeTarget == 16)
            {
                Utility.LoadLanguageFromRegistry(str, ref rd, "GamingCenter");
            }
            // Each call appends another dictionary instead of replacing the old one; in WPF the
            // last merged dictionary wins when keys repeat, so the newest language is the one
            // shown.
            this.Resources.MergedDictionaries.Add(rd);

            // Repaints the tab colours and slider thumbs after the resources change.
            UpdatePageLayout(PageFlag);
        }

        /// <summary>
        /// Reads all eleven values, rewrites any out-of-range one to the registry, then copies them
        /// into the fields. All reads finish before any field changes; on any exception the catch
        /// restores defaults through MyLightBarDefault, writes them to the registry and copies them
        /// in. Example: a stored RedLevel of 12 is rewritten as 9 and g_red_level becomes 9.
        /// </summary>
        private void LoadRegistry()
        {
            try
            {
                int red_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel", 9u);    // Default value is 9
                int green_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel", 9u);  // Default value is 9
                int blue_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel", 9u);	// Default value is 9
                int red_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel_dc", 0u);    // Default value is 0
                int green_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel_dc", 0u);  // Default value is 0
                int blue_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel_dc", 0u);	// Default value is 0
                int welcome_mode = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "WelcomeMode", 1);  // Default value is 1
                int breathing_light_effect = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BreathingLightEffect", 1);  // Default value is 1
                int oemsvcMode = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "OemsvcMode", 1);  // Default value is 1
                int supportWelcomeMode = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar\\Features", "SupportRGBLightBarWelcomeMode", 1);  // Default value is 1
                int supportBreathEffect = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar\\Features", "SupportRGBLightBarBreathEffect", 1);  // Default value is 1

                // AC levels must be 0..9; anything else is reset to 9 in the registry and in
                // memory.
                if (red_level < 0 || red_level > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel", 9u, Microsoft.Win32.RegistryValueKind.DWord);
                    red_level = 9;
                }

                if (green_level < 0 || green_level > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel", 9u, Microsoft.Win32.RegistryValueKind.DWord);
                    green_level = 9;
                }

                if (blue_level < 0 || blue_level > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel", 9u, Microsoft.Win32.RegistryValueKind.DWord);
                    blue_level = 9;
                }

                // DC levels must also be 0..9 but are reset to 0.
                if (red_level_dc < 0 || red_level_dc > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel_dc", 0u, Microsoft.Win32.RegistryValueKind.DWord);
                    red_level_dc = 0;
                }

                if (green_level_dc < 0 || green_level_dc > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel_dc", 0u, Microsoft.Win32.RegistryValueKind.DWord);
                    green_level_dc = 0;
                }

                if (blue_level_dc < 0 || blue_level_dc > 9)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel_dc", 0u, Microsoft.Win32.RegistryValueKind.DWord);
                    blue_level_dc = 0;
                }

                // Values from -1 to 1 are kept as read.
                if (welcome_mode < -1 || welcome_mode > 1)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "WelcomeMode", (int)1, Microsoft.Win32.RegistryValueKind.DWord);
                    welcome_mode = 1;
                }

                if (breathing_light_effect < -1 || breathing_light_effect > 1)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BreathingLightEffect", (int)1, Microsoft.Win32.RegistryValueKind.DWord);
                    breathing_light_effect = 1;
                }

                // Any byte value is accepted, so 0xFF from a failed dump is kept.
                if (oemsvcMode < 0 || oemsvcMode > 255)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "OemsvcMode", (int)1, Microsoft.Win32.RegistryValueKind.DWord);
                    oemsvcMode = 1;
                }

                // Feature flags must be 0 or 1; anything else is reset to 1, showing the option.
                if (supportWelcomeMode < 0 || supportWelcomeMode > 1)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar\\Features", "SupportRGBLightBarWelcomeMode", (int)1, Microsoft.Win32.RegistryValueKind.DWord);
                    supportWelcomeMode = 1;
                }

                if (supportBreathEffect < 0 || supportBreathEffect > 1)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar\\Features", "SupportRGBLightBarBreathEffect", (int)1, Microsoft.Win32.RegistryValueKind.DWord);
                    supportBreathEffect = 1;
                }

                // Fields change only here, after every check, so a level field never holds a value
                // outside 0..9 from this path.
                g_red_level = (uint)red_level;
                g_green_level = (uint)green_level;
                g_blue_level = (uint)blue_level;
                g_red_level_dc = (uint)red_level_dc;
                g_green_level_dc = (uint)green_level_dc;
                g_blue_level_dc = (uint)blue_level_dc;
                g_WelcomeMode = (uint)welcome_mode;
                g_BreathingLightEffect = (uint)breathing_light_effect;
                g_OemsvcMode = (uint)oemsvcMode;
                g_SupportRGBLightBarWelcomeMode = supportWelcomeMode;
                g_SupportRGBLightBarBreathEffect = supportBreathEffect;
            }
            catch
            {
                // Update default value.
                MyLightBarDefault.UpdateParams(MyLightBarDefault.GetProjectIdFromEC(), MyLightBarDefault.GetCustomizeTarget());
                // Write to register.
                MyLightBarDefault.RecoverReg();
                // Write to variable.
                g_red_level = MyLightBarDefault.m_nRedLevel;
                g_green_level = MyLightBarDefault.m_nGreenLevel;
                g_blue_level = MyLightBarDefault.m_nBlueLevel;
                g_red_level_dc = MyLightBarDefault.m_nRedLevel_dc;
                g_green_level_dc = MyLightBarDefault.m_nGreenLevel_dc;
                g_blue_level_dc = MyLightBarDefault.m_nBlueLevel_dc;
                g_WelcomeMode = MyLightBarDefault.m_nWelcomeMode;
                g_BreathingLightEffect = MyLightBarDefault.m_nBreathingLightEffect;
                g_OemsvcMode = MyLightBarDefault.m_nOemsvcMode;
                g_SupportRGBLightBarWelcomeMode = MyLightBarDefault.m_nSupportRGBLightBarWelcomeMode;
                g_SupportRGBLightBarBreathEffect = MyLightBarDefault.m_nSupportRGBLightBarBreathEffect;
            }
        }

        /// <summary>
        /// This function is specific to PowerModeChanged. It is because PowerModeChanged may invoke by 
        /// LinestatusTimer before MainWindow load finished, MainWindow constructor has not yet call 
        /// MyLightBarDefault.UpdateParams. We will read registry directly instead of calling LoadRegistry,
        /// because the later will Write new default value while current read values are invalid. 
        /// </summary>
        private void LoadRegistryForLineStatus()
        {
            // Unlike LoadRegistry there are no range checks, so a stored value outside 0..9
            // reaches the table lookup unchanged. All six reads happen before any field is set, so
            // a failure leaves every field as it was.
            try
            {
                int red_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar" , "RedLevel", 9u);    // Default value is 9
                int green_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel", 9u);  // Default value is 9
                int blue_level = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel", 9u);	// Default value is 9
                int red_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel_dc", 0u);    // Default value is 0
                int green_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel_dc", 0u);  // Default value is 0
                int blue_level_dc = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel_dc", 0u);	// Default value is 0

                g_red_level = (uint)red_level;
                g_green_level = (uint)green_level;
                g_blue_level = (uint)blue_level;
                g_red_level_dc = (uint)red_level_dc;
                g_green_level_dc = (uint)green_level_dc;
                g_blue_level_dc = (uint)blue_level_dc;
            }
            catch
            {
                // Only logged; callers carry on with the previous field values.
                Utility.MyLightBarLog("[LoadRegistryForLineStatus] failed.");
            }
        }

        public void SetLightBarSettingLanguage()
        {
            // Takes the heading text from MainWindow rather than from this page's own dictionary.
            text_RGBLBSetting.Text = MainWindow.instance.g_RGBLBSetting;
        }

        /// <summary>
        /// Maps a level through the red table and, when asked, writes the low byte of the result to
        /// 0x749. With bWriteToECRam false only the lookup happens and nothing else changes.
        /// </summary>
        private void SetRedLevel(uint level, bool bWriteToECRam)
        {
            ulong Value = 0;

            Value = RGBLightBarTable.GetTable("Red", level);

            if (bWriteToECRam)
            {
                Utility.MyLightBarLog(string.Format("SetRedLevel level = {0}", level));
                Utility.MyLightBarLog(string.Format("0x0749h = {0}", Value));
                App.IOdrvEC.WRITE(0x749, (byte)Value);
            }
        }

        /// <summary>
        /// Green counterpart of SetRedLevel, writing to 0x74A.
        /// </summary>
        private void SetGreenLevel(uint level, bool bWriteToECRam)
        {
            ulong Value = 0;

            Value = RGBLightBarTable.GetTable("Green", level);

            if (bWriteToECRam)
            {
                Utility.MyLightBarLog(string.Format("SetGreenLevel level = {0}", level));
                Utility.MyLightBarLog(string.Format("0x074Ah = {0}", Value));
                App.IOdrvEC.WRITE(0x74A, (byte)Value);
            }
        }

        /// <summary>
        /// Blue counterpart, writing to 0x74B; all three setters write one byte each, so a partial
        /// failure can leave mixed colours.
        /// </summary>
        private void SetBlueLevel(uint level, bool bWriteToECRam)
        {
            ulong Value = 0;

            Value = RGBLightBarTable.GetTable("Blue", level);

            if (bWriteToECRam)
            {
                Utility.MyLightBarLog(string.Format("SetBlueLevel level = {0}", level));
                Utility.MyLightBarLog(string.Format("0x074Bh = {0}", Value));
                App.IOdrvEC.WRITE(0x74B, (byte)Value);
            }
        }

        /// <summary>
        /// Each registry writer swallows its exceptions, so a failed write silently keeps the old
        /// stored value and Save moves on.
        /// </summary>
        private void SetRedLevelRegistry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel", g_red_level, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        private void SetGreenLevelRegistry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel", g_green_level, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        private void SetBlueLevelRegistry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel", g_blue_level, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        /// <summary>
        /// DC level keys carry the _dc suffix; LoadRegistry and LoadRegistryForLineStatus read the
        /// same names back.
        /// </summary>
        private void SetRedLevel_dc_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "RedLevel_dc", g_red_level_dc, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        private void SetGreenLevel_dc_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "GreenLevel_dc", g_green_level_dc, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        private void SetBlueLevel_dc_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BlueLevel_dc", g_blue_level_dc, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the welcome flag as a DWORD; Save calls this only when the feature is supported.
        /// </summary>
        private void SetWelcomeMode_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "WelcomeMode", g_WelcomeMode, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        private void SetBreathingLightEffect_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "BreathingLightEffect", g_BreathingLightEffect, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called after every service mode change, including a failed dump that leaves 0xFF.
        /// </summary>
        private void SetOemsvcMode_Registry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyLightBar", "OemsvcMode", g_OemsvcMode, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read-modify-write of bit 0 of 0x748: mode 0 clears it, any other value sets it, and the
        /// other bits keep their state. Example: reading 0x84 with mode 1 writes 0x85. Failures go
        /// to the console, not the log file.
        /// </summary>
        private void SetApExist(int mode)
        {
            try
            {
                byte ByteVal = 0;
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("[SetApExist] Before SetApExist, AP read 0x0748h = 0x{0:X}", Data));
                if (mode == 0)
                {
                    Data &= 0xFE;
                }
                else
                {
                    Data |= 0x01;
                }
                App.IOdrvEC.WRITE(0x748, Data);
                // The value logged as read after the change is the byte just written, not a fresh
                // read.
                Utility.MyLightBarLog(string.Format("[SetApExist] After SetApExist, AP read 0x0748h = 0x{0:X}", Data));
            }
            catch
            {
                System.Console.WriteLine("[SetApExist] SetApExist failed.");
            }
        }

        /// <summary>
        /// Mode 1 clears bit 2 of 0x748 and mode 0 sets it; other values leave the byte alone.
        /// Example: 0x81 with mode 0 becomes 0x85. The breathing bit is then updated even if the
        /// controller access failed.
        /// </summary>
        public void SetMyLightBarOnOff(int mode)
        {
            try
            {
                byte ByteVal = 0;
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("[SetMyLightBarOnOff] Before SetMyLightBarOnOff, AP read 0x0748h = 0x{0:X}", Data));
                if (mode == 1)
                {
                    Data &= 0xFB;
                    App.IOdrvEC.WRITE(0x748, Data);
                }
                else if (mode == 0)
                {
                    Data |= 0x04;
                    App.IOdrvEC.WRITE(0x748, Data);
                }
                Utility.MyLightBarLog(string.Format("[SetMyLightBarOnOff] After SetMyLightBarOnOff, AP read 0x0748h = 0x{0:X}", Data));
            }
            catch
            {
                System.Console.WriteLine("[SetMyLightBarOnOff] SetMyLightBarOnOff failed.");
            }

            if (mode == 0)
            {
                // Off always sets the breathing-off bit but keeps g_BreathingLightEffect, so the
                // user's choice returns when the bar is switched on.
                SetBreathingLightEffect(0);
            }
            else
            {
                // When turning on with breathing unticked, bit 3 is left as it was.
                // SetBreathingLightEffect(1) checks MainWindow.g_LightBarOnOff rather than mode,
                // so that field must already say on for bit 3 to be cleared.
                if (g_BreathingLightEffect == 1)
                {
                    SetBreathingLightEffect(1);
                }
            }
        }

        public void SetPowerSaveMode(int mode)
        {
        }

        public void SetTriggerBit4()
        {
        }

        public void SetTriggerBit5()
        {
        }

        /// <summary>
        /// Toggles the welcome flag and applies it to the checkbox and bit 7 of 0x748 at once; the
        /// registry and the service only see it on Save.
        /// </summary>
        private void imgCheckBox_WelcomeMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog("[imgCheckBox_WelcomeMode_MouseLeftButtonDown] Start");
            if (g_WelcomeMode != 1)
            {
                Utility.MyLightBarLog(string.Format("CheckBox ON", new object[] { }));
                g_WelcomeMode = 1;
            }
            else
            {
                Utility.MyLightBarLog(string.Format("CheckBox OFF", new object[] { }));
                g_WelcomeMode = 0;
            }
            SetWelcomeMode_Layout(g_WelcomeMode);
            SetWelcomeMode(g_WelcomeMode);
            Utility.MyLightBarLog("[imgCheckBox_WelcomeMode_MouseLeftButtonDown] End");
        }

        /// <summary>
        /// The checked picture comes from the customization folder when that file exists, otherwise
        /// from the built-in image; the unchecked picture is always built-in.
        /// </summary>
        private void SetWelcomeMode_Layout(uint mode)
        {
            if (mode == 1)
            {
                string imgPathStr = MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.btn_checkbox_checked;
                if (Utility.CheckFilePath(imgPathStr))
                    this.imgCheckBox_WelcomeMode.Source = BitmapFrame.Create(new Uri(imgPathStr, UriKind.Relative));
                else
                    this.imgCheckBox_WelcomeMode.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-checkbox-checked.png", UriKind.Relative));
            }
            else
            {
                this.imgCheckBox_WelcomeMode.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-checkbox-unchecked.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Mode 1 sets bit 7 of 0x748, any other value clears it, keeping the other bits. There is
        /// no try/catch, so a controller error reaches the caller, including the click handler and
        /// the constructor.
        /// </summary>
        private void SetWelcomeMode(uint mode)
        {
            byte ByteVal = 0;
            if (mode == 1)
            {
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("Before SetWelcomeMode, AP read 0x0748h = 0x{0:X}", Data));

                // Example: reading 0x05 writes 0x85; clearing with 0x7F would turn 0x85 back into
                // 0x05.
                byte D = (byte)(Data | 0x80);
                App.IOdrvEC.WRITE(0x748, D);
                Utility.MyLightBarLog(string.Format("0x0748.7 = 1 WelcomeMode ON", new object[] { }));
                Utility.MyLightBarLog(string.Format("After SetWelcomeMode, AP read 0x0748h = 0x{0:X}", D));
            }
            else
            {
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("Before SetWelcomeMode, AP read 0x0748h = 0x{0:X}", Data));

                byte D = (byte)(Data & 0x7F);
                App.IOdrvEC.WRITE(0x748, D);
                Utility.MyLightBarLog(string.Format("0x0748.7 = 0 WelcomeMode OFF", new object[] { }));
                Utility.MyLightBarLog(string.Format("After SetWelcomeMode, AP read 0x0748h = 0x{0:X}", D));
            }
        }

        /// <summary>
        /// The controller bit is written even when welcome mode is unsupported; only the checkbox
        /// and label are hidden then.
        /// </summary>
        private void UpdateWelcomeMode(uint mode)
        {
            SetWelcomeMode(mode);
            if (g_SupportRGBLightBarWelcomeMode == 1)
            {
                SetWelcomeMode_Layout(mode);
            }
            else
            {
                this.imgCheckBox_WelcomeMode.Visibility = Visibility.Hidden;
                this.text_WelcomeMode.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Toggles breathing and applies it at once; the registry keeps the old value until Save,
        /// and only when the feature is supported.
        /// </summary>
        private void imgCheckBox_BreathingLightEffect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Utility.MyLightBarLog("---------------" + Utility.GetTime() + "---------------");
            Utility.MyLightBarLog("[imgCheckBox_BreathingLightEffect_MouseLeftButtonDown] Start");
            if (g_BreathingLightEffect != 1)
            {
                Utility.MyLightBarLog(string.Format("CheckBox ON", new object[] { }));
                g_BreathingLightEffect = 1;
            }
            else
            {
                Utility.MyLightBarLog(string.Format("CheckBox OFF", new object[] { }));
                g_BreathingLightEffect = 0;
            }
            SetBreathingLightEffect_Layout(g_BreathingLightEffect);
            SetBreathingLightEffect(g_BreathingLightEffect);
            Utility.MyLightBarLog("[imgCheckBox_BreathingLightEffect_MouseLeftButtonDown] End");
        }

        private void SetBreathingLightEffect_Layout(uint mode)
        {
            if (mode == 1)
            {
                string imgPathStr = MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.btn_checkbox_checked;
                if (Utility.CheckFilePath(imgPathStr))
                    this.imgCheckBox_BreathingLightEffect.Source = BitmapFrame.Create(new Uri(imgPathStr, UriKind.Relative));
                else
                    this.imgCheckBox_BreathingLightEffect.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-checkbox-checked.png", UriKind.Relative));
            }
            else
            {
                this.imgCheckBox_BreathingLightEffect.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-checkbox-unchecked.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// The bit works in reverse: bit 3 set means breathing off. Mode 0 sets it, any other value
        /// clears it, but only while MainWindow.g_LightBarOnOff is on; otherwise the method returns
        /// without touching the controller. Example: 0x85 with mode 0 becomes 0x8D.
        /// </summary>
        private void SetBreathingLightEffect(uint mode)
        {
            byte ByteVal = 0;
            if (mode == 0)
            {
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("Before SetBreathingLightEffect, AP read 0x0748h = 0x{0:X}", Data));

                byte D = (byte)(Data | 0x08);
                App.IOdrvEC.WRITE(0x748, D);
                Utility.MyLightBarLog(string.Format("0x0748.3 = 1 BreathingLightEffect OFF", new object[] { }));
                Utility.MyLightBarLog(string.Format("After SetBreathingLightEffect, AP read 0x0748h = 0x{0:X}", D));
            }
            else
            {
                // Breathing cannot be re-enabled while the bar is off; SetMyLightBarOnOff
                // reapplies it when the bar comes back on.
                if (MainWindow.instance.g_LightBarOnOff == 0)
                {
                    return;
                }
                App.IOdrvEC.READ(0x748, ref ByteVal);
                byte Data = (byte)(Convert.ToUInt64(ByteVal) & 0xFF);
                Utility.MyLightBarLog(string.Format("Before SetBreathingLightEffect, AP read 0x0748h = 0x{0:X}", Data));

                byte D = (byte)(Data & 0xF7);
                App.IOdrvEC.WRITE(0x748, D);
                Utility.MyLightBarLog(string.Format("0x0748.3 = 0 BreathingLightEffect ON", new object[] { }));
                Utility.MyLightBarLog(string.Format("After SetBreathingLightEffect, AP read 0x0748h = 0x{0:X}", D));
            }
        }

        /// <summary>
        /// Writes the bit first, then shows, moves or hides the checkbox depending on the feature
        /// flags.
        /// </summary>
        private void UpdateBreathingLightEffect(uint mode)
        {
            SetBreathingLightEffect(mode);
            if (g_SupportRGBLightBarBreathEffect == 1)
            {
                SetBreathingLightEffect_Layout(mode);
                if ( g_SupportRGBLightBarWelcomeMode == 0)
                {
                    // 63 + 7 and 282 + 38 give 70, 320, the welcome checkbox's XAML slot, so
                    // breathing moves up into the gap when welcome mode is hidden.
                    this.imgCheckBox_BreathingLightEffect.Margin = new Thickness(63 + 7, 282 + 38, 0, 0);
                    this.text_BreathingLightEffect.Margin = new Thickness(93 + 7, 282 + 38, 0, 0);
                }
            }
            else
            {
                this.imgCheckBox_BreathingLightEffect.Visibility = Visibility.Hidden;
                this.text_BreathingLightEffect.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Read the current OEM service mode of the light bar and store it.
        /// </summary>
        private void UpdateOemsvcMode()
        {
            // Runs the service tool's dump command, reads all of its output and takes two hex
            // characters at offset 256 as the mode; "FE" there gives 0xFE. Any failure, such as a
            // failed launch, output shorter than 258 characters or non-hex text, leaves 0xFF,
            // which is still stored and persisted.
            uint oemsvcMode = 0xFF;

            try
            {
                Utility.MyLightBarLog("[UpdateOemsvcMode] OemServiceWinApp.exe RGBLB /DUMP Start");
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                startInfo.FileName = "OemServiceWinApp.exe";
                // StartInfo holds a reference to the same object, so settings made through either
                // name below still apply at Start.
                process.StartInfo = startInfo;
                startInfo.Arguments = "RGBLB /DUMP";
                startInfo.RedirectStandardOutput = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // Reading to the end before waiting keeps the child from blocking on a full output
                // pipe; the read itself waits until the output closes, so the 5-second limit only
                // applies afterwards.
                string stdout = process.StandardOutput.ReadToEnd();
                Console.WriteLine(stdout);
                process.WaitForExit(5000); // maximum wait of 5 seconds. The transaction should be faster.
                Utility.MyLightBarLog("[UpdateOemsvcMode] OemServiceWinApp.exe RGBLB /DUMP End");

                // Parsed as base 16 into a ushort, so values 0x00 to 0xFF fit the registry range
                // check in LoadRegistry.
                oemsvcMode = Convert.ToUInt16(stdout.Substring(256, 2), 16);
                Utility.MyLightBarLog(string.Format("mode = 0x{0:X}", oemsvcMode));
            }
            catch (Exception e)
            {
                Utility.MyLightBarLog(string.Format("Read OemService Data Failed {0}", e.ToString()));
            }
            g_OemsvcMode = oemsvcMode;
            SetOemsvcMode_Registry();
        }

        /// <summary>
        /// Hover always shows the highlighted look; the leave handler restores it according to the
        /// selected tab.
        /// </summary>
        private void border_AC_MouseEnter(object sender, MouseEventArgs e)
        {
            // 255, 184, 59 is the same colour as the AC label's XAML foreground #FFB83B, used for
            // the selected or hovered tab.
            text_AC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
            img_AC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-h.png", UriKind.Relative));

        }

        private void border_AC_MouseLeave(object sender, MouseEventArgs e)
        {
            if (PageFlag == 0)
            {
                text_AC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                img_AC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-f.png", UriKind.Relative));
            }
            else if (PageFlag == 1)
            {
                // 7, 63, 76 matches the DC label's XAML #073F4C, the unselected colour.
                text_AC.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                img_AC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-n.png", UriKind.Relative));
            }
        }

        private void border_DC_MouseEnter(object sender, MouseEventArgs e)
        {
            text_DC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
            img_DC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-h.png", UriKind.Relative));

        }

        private void border_DC_MouseLeave(object sender, MouseEventArgs e)
        {
            if (PageFlag == 0)
            {
                text_DC.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                img_DC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-n.png", UriKind.Relative));
            }
            else if (PageFlag == 1)
            {
                text_DC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                img_DC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-f.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Shared by the tab images and their borders; the sender's Name decides the tab, and any
        /// other name keeps PageFlag as it is. Switching tabs only redraws and writes nothing to
        /// the controller.
        /// </summary>
        private void Page_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement src = (FrameworkElement)sender;
            if (src.Name == "border_AC" || src.Name == "img_AC")
            {
                PageFlag = 0;

            }
            else if (src.Name == "border_DC" || src.Name == "img_DC")
            {
                PageFlag = 1;
            }

            UpdatePageLayout(PageFlag);
        }

        /// <summary>
        /// Every caller passes PageFlag. Sets the tab colours and images, then moves the sliders to
        /// the selected tab's levels without writing to the controller; a PageFlag other than 0 or
        /// 1 changes nothing.
        /// </summary>
        private void UpdatePageLayout(uint page)
        {
            if (PageFlag == 0)
            {
                text_AC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                img_AC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-f.png", UriKind.Relative));
                text_DC.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                img_DC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-n.png", UriKind.Relative));

                SetRedLayout(g_red_level);
                SetGreenLayout(g_green_level);
                SetBlueLayout(g_blue_level);
            }
            else if (PageFlag == 1)
            {
                text_AC.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                img_AC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-n.png", UriKind.Relative));
                text_DC.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                img_DC.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\btn-mode-f.png", UriKind.Relative));

                SetRedLayout(g_red_level_dc);
                SetGreenLayout(g_green_level_dc);
                SetBlueLayout(g_blue_level_dc);
            }
        }

        // Slider Red
        private int ImageLocationToRed(double x)
        {
            // Turns a position in thumb-margin units into a level, truncating: 235 gives (235 -
            // 10) / 50 = 4.5, so 4. Anything below 10 gives 0; positions above 460 are kept out by
            // the callers.
            if (x < sliderRedThumb_MinX)
            {
                return 0;
            }
            else
            {
                return (int)((x - sliderRedThumb_MinX) / sliderRed_ratio);
            }
        }

        /// <summary>
        /// Inverse of ImageLocationToRed for whole levels: level 4 gives 4 * 50 + 10 = 210.
        /// </summary>
        private int RedToThumbLocation(uint x)
        {
            return (int)(x * sliderRed_ratio + sliderRedThumb_MinX);
        }

        private void sliderRedThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // Repositions the tooltip on every hover so it follows the thumb's current place.
            gridRedTooltip.Margin = new Thickness(gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, gridRedTooltip.Margin.Top, 0, 0);
            gridRedTooltip.Visibility = Visibility.Visible;
        }

        private void sliderRedThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            gridRedTooltip.Visibility = Visibility.Hidden;
        }

        private void sliderRedThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps move and up events arriving when the pointer leaves the
            // small thumb during a drag.
            sliderRedThumb.CaptureMouse();
            sliderRedThumbDown = true;
            Point p = e.GetPosition(this);
            ImageX = sliderRedThumb.Margin.Left;
            ImageY = sliderRedThumb.Margin.Top;
            MouseX = p.X; // x
            MouseY = p.Y; // y
            Utility.Log("[sliderRedThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        /// <summary>
        /// Follows the pointer relative to the press point. Pressing with the thumb at 210 and
        /// moving 60 pixels right gives 270, so (270 - 10) / 50 = 5.2 and level 5. UserSet snaps
        /// the thumb to 260, but ImageX keeps the press value, so later moves are still measured
        /// from the start.
        /// </summary>
        private void sliderRedThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderRedThumbDown)
            {
                Point p = e.GetPosition(this);

                ChangeImageX = ImageX + (p.X - MouseX);
                // The thumb's own 10 and 460 bounds are passed to InputExtensions.LimitToRange
                // before the level is computed; 460 gives level 9.
                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderRedThumb_MinX, sliderRedThumb_MaxX);

                int level = ImageLocationToRed(ChangeImageX);
                // Called on every move while pressed, so one drag can write to the controller many
                // times.
                UserSet(true, "RED", (uint)level);
            }
        }

        /// <summary>
        /// Bound to MouseUp, so releasing any button ends the drag and frees the capture.
        /// </summary>
        private void sliderRedThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderRedThumb.ReleaseMouseCapture();
            sliderRedThumbDown = false;

        }

        /// <summary>
        /// Jump to here if mouse click the track
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sliderRedTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // p is measured from the track's left edge, which lines up with the grid's, and goes
            // through the thumb-margin conversion: a click at 100 gives (100 - 10) / 50 = 1.8, so
            // level 1, and the far end at 490 gives 9.
            Image img = (Image)sender;
            Point p = e.GetPosition(img);
            int level = ImageLocationToRed(p.X);
            UserSet(true, "RED", (uint)level);
        }

        /// <summary>
        /// Moves only the thumb, tooltip and number; fields and hardware are left to the caller.
        /// Level 4 puts the thumb at 210 and the tooltip at 272.
        /// </summary>
        private void SetRedLayout(uint level)
        {
            sliderRedThumb.Margin = new Thickness(RedToThumbLocation(level), sliderRedThumb.Margin.Top, 0, 0);
            gridRedTooltip.Margin = new Thickness(gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = level.ToString();
        }

        /// <summary>
        /// The current level is read back from the thumb margin, exact because the margin is always
        /// level * 50 + 10; one step down, stopping at 0.
        /// </summary>
        private void sliderRedSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int level = ImageLocationToRed(sliderRedThumb.Margin.Left);
            if (level > 0)
            {
                level--;
                UserSet(true, "RED", (uint)level);
            }
        }

        /// <summary>
        /// One step up from the thumb's level, stopping at 9.
        /// </summary>
        private void sliderRedAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int level = ImageLocationToRed(sliderRedThumb.Margin.Left);
            if (level < sliderRed_divide)
            {
                level++;
                UserSet(true, "RED", (uint)level);
            }
        }

        private void sliderRedSub_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        // Slider Green
        private int ImageLocationToGreen(double x)
        {
            // Same truncating conversion as red; 480 gives (480 - 10) / 50 = 9.4, so 9.
            if (x < sliderGreenThumb_MinX)
            {
                return 0;
            }
            else
            {
                return (int)((x - sliderGreenThumb_MinX) / sliderGreen_ratio);
            }
        }

        /// <summary>
        /// Level 9 gives 9 * 50 + 10 = 460, the right-hand thumb bound.
        /// </summary>
        private int GreenToThumbLocation(uint x)
        {
            return (int)(x * sliderGreen_ratio + sliderGreenThumb_MinX);
        }

        /// <summary>
        /// The green tooltip is placed like the red one; its top margin comes from the XAML and
        /// stays fixed.
        /// </summary>
        private void sliderGreenThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            gridGreenTooltip.Margin = new Thickness(gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, gridGreenTooltip.Margin.Top, 0, 0);
            gridGreenTooltip.Visibility = Visibility.Visible;
        }

        private void sliderGreenThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            gridGreenTooltip.Visibility = Visibility.Hidden;
        }

        private void sliderGreenThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Overwrites the shared MouseX and ImageX, so only one slider drag is tracked at a
            // time.
            sliderGreenThumb.CaptureMouse();
            sliderGreenThumbDown = true;
            Point p = e.GetPosition(this);
            ImageX = sliderGreenThumb.Margin.Left;
            ImageY = sliderGreenThumb.Margin.Top;
            MouseX = p.X; // x
            MouseY = p.Y; // y
            Utility.Log("[sliderGreenThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        private void sliderGreenThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderGreenThumbDown)
            {
                Point p = e.GetPosition(this);

                // Same relative-drag rule as red, using the green thumb's start position.
                ChangeImageX = ImageX + (p.X - MouseX);
                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderGreenThumb_MinX, sliderGreenThumb_MaxX);

                int level = ImageLocationToGreen(ChangeImageX);
                // Through UserSet the green edit goes to the tab shown and reaches hardware only
                // when the tab matches the power source.
                UserSet(true, "GREEN", (uint)level);
            }
        }

        /// <summary>
        /// Ends the green drag and frees the mouse; without this later moves would keep changing
        /// the level.
        /// </summary>
        private void sliderGreenThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderGreenThumb.ReleaseMouseCapture();
            sliderGreenThumbDown = false;
        }

        /// <summary>
        /// Jump to here if mouse click the track
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sliderGreenTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the green track jumps straight to the level under the pointer, truncating
            // like the thumb conversion.
            Image img = (Image)sender;
            Point p = e.GetPosition(img);

            int level = ImageLocationToGreen(p.X);
            UserSet(true, "GREEN", (uint)level);
        }

        /// <summary>
        /// Redraw only; PageFlag decides by its callers which level set is shown here.
        /// </summary>
        private void SetGreenLayout(uint level)
        {
            sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(level), sliderGreenThumb.Margin.Top, 0, 0);
            gridGreenTooltip.Margin = new Thickness(gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = level.ToString();
        }

        /// <summary>
        /// Decrements from the thumb's current level; at 0 nothing happens and no write occurs.
        /// </summary>
        private void sliderGreenSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int level = ImageLocationToGreen(sliderGreenThumb.Margin.Left);
            if (level > 0)
            {
                level--;
                UserSet(true, "GREEN", (uint)level);
            }
        }

        /// <summary>
        /// Increments up to 9; at 9 nothing happens.
        /// </summary>
        private void sliderGreenAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int level = ImageLocationToGreen(sliderGreenThumb.Margin.Left);
            if (level < sliderGreen_divide)
            {
                level++;
                UserSet(true, "GREEN", (uint)level);
            }
        }

        // Slider Blue
        private int ImageLocationToBlue(double x)
        {
            // Blue conversion; a position of 59 gives (59 - 10) / 50 = 0.98, so level 0.
            if (x < sliderBlueThumb_MinX)
            {
                return 0;
            }
            else
            {
                return (int)((x - sliderBlueThumb_MinX) / sliderBlue_ratio);
            }
        }

        /// <summary>
        /// Level 0 gives 10, the left-hand thumb bound.
        /// </summary>
        private int BlueToThumbLocation(uint x)
        {
            return (int)(x * sliderBlue_ratio + sliderBlueThumb_MinX);
        }
        
        private void sliderBlueThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
            gridBlueTooltip.Visibility = Visibility.Visible;
        }

        private void sliderBlueThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            gridBlueTooltip.Visibility = Visibility.Hidden;
        }

        private void sliderBlueThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Captures the mouse and records where the blue drag started in the shared fields.
            sliderBlueThumb.CaptureMouse();
            sliderBlueThumbDown = true;
            Point p = e.GetPosition(this);
            ImageX = sliderBlueThumb.Margin.Left;
            ImageY = sliderBlueThumb.Margin.Top;
            MouseX = p.X; // x
            MouseY = p.Y; // y
            Utility.Log("[sliderBlueThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);

        }

        private void sliderBlueThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderBlueThumbDown)
            {
                Point p = e.GetPosition(this);

                // Pointer offset since the press added to the blue thumb's start position.
                ChangeImageX = ImageX + (p.X - MouseX);
                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderBlueThumb_MinX, sliderBlueThumb_MaxX);

                int level = ImageLocationToBlue(ChangeImageX);
                // The level found here is what UserSet stores, so the thumb jumps in 50-pixel
                // steps.
                UserSet(true, "BLUE", (uint)level);
            }
        }

        /// <summary>
        /// Ends the blue drag; the shared start fields are simply overwritten by the next press.
        /// </summary>
        private void sliderBlueThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderBlueThumb.ReleaseMouseCapture();
            sliderBlueThumbDown = false;
        }

        /// <summary>
        /// Jump to here if mouse click the track
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sliderBlueTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Track click for blue; the click point measured on the track becomes the level under
            // the pointer.
            Image img = (Image)sender;
            Point p = e.GetPosition(img);

            int level = ImageLocationToBlue(p.X);
            UserSet(true, "BLUE" , (uint)level);
        }

        /// <summary>
        /// Redraws the blue thumb, its tooltip and the number shown in it.
        /// </summary>
        private void SetBlueLayout(uint level)
        {
            sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(level), sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = level.ToString();
        }

        private void sliderBlueSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // One step down from the blue thumb's position, floored at 0.
            int level = ImageLocationToBlue(sliderBlueThumb.Margin.Left);
            if (level > 0)
            {
                level--;
                UserSet(true, "BLUE", (uint)level);
            }
        }

        private void sliderBlueAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // One step up, capped at 9 to stay inside the table range.
            int level = ImageLocationToBlue(sliderBlueThumb.Margin.Left);
            if (level < sliderBlue_divide)
            {
                level++;
                UserSet(true, "BLUE", (uint)level);
            }
        }

        /// <summary>
        /// Shared by all six step buttons; the Name picks the left or right hover image, and any
        /// other name leaves the image alone.
        /// </summary>
        private void sliderSub_MouseEnter(object sender, MouseEventArgs e)
        {
            Image s = (Image)sender;
            if (s.Name == "sliderRedSub" || s.Name == "sliderGreenSub" || s.Name == "sliderBlueSub")
            {
                s.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-h.png", UriKind.Relative));
            }
            else if (s.Name == "sliderRedAdd" || s.Name == "sliderGreenAdd" || s.Name == "sliderBlueAdd")
            {
                s.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-h.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Puts back the normal left or right image, matching the XAML sources.
        /// </summary>
        private void sliderSub_MouseLeave(object sender, MouseEventArgs e)
        {
            Image s = (Image)sender;
            if (s.Name == "sliderRedSub" || s.Name == "sliderGreenSub" || s.Name == "sliderBlueSub")
            {
                s.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-n.png", UriKind.Relative));
            }
            else if (s.Name == "sliderRedAdd" || s.Name == "sliderGreenAdd" || s.Name == "sliderBlueAdd")
            {
                s.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-n.png", UriKind.Relative));
            }
        }
    }
}
