/*
 * Drives a fan settings page that switches between a gaming mode and an office mode. Each mode
 * writes a control byte, five fan-table PWM bytes and processor power limits (PL1, PL2, PL4 and
 * Tau) to the embedded controller through App.IOdrvEC. The constructor loads the language, reads
 * and range-checks the saved choices under the MyFan3 registry key, records the AC/DC state, then
 * lays out and applies the current mode. SetFanModeLayout updates images, visibility and the
 * shared power-setting page, while SetFanMode pushes values to the hardware. User handlers change
 * a field, call both, then persist the choice. The g_ fields, FanEnhanced, PowerMode and
 * ShowAllFanModes are the shared state that every path reads.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace GamingCenter
{
    /// <summary>
    /// FanManagementPage2.xaml 的互動邏輯
    /// </summary>
    public partial class FanManagementPage2 : System.Windows.Controls.UserControl
    {
        #region Fan-Desktop

        /// <summary>
        /// Points at the most recently constructed page. It is set before InitializeComponent, so
        /// it is already valid while the rest of construction runs.
        /// </summary>
        public static FanManagementPage2 instance;
        /// <summary>
        /// Evaluates to "[FanManagementPage2] " through reflection on the declaring type of the
        /// running constructor, and prefixes every log line written here.
        /// </summary>
        string className = "[" + MethodBase.GetCurrentMethod().DeclaringType.Name + "] ";
        public uint g_FanMode=0; // 0:Gaming Mode, 1:Office Mode
        public uint g_FanOfficeMode = 2; //Office Mode item could set to 1:Basic Setting, 2:Advanced Setting
        public uint g_FanOfficeAdvancedMode = 2; //Office Mode Advanced, 1:ECO, 2:Standard
        /// <summary>
        /// The five user fan levels, one per gauge. Each gauge handler keeps level N between levels
        /// N-1 and N+1, so changes made through the gauges keep Tem1 to Tem5 non-decreasing. They
        /// reach the EC from SetFanMode's Advanced branch and directly from the gauge handlers.
        /// </summary>
        public uint g_FanLeveTem1 = 1, g_FanLeveTem2 = 2, g_FanLeveTem3 = 3, g_FanLeveTem4 = 4, g_FanLeveTem5 = 5;
        /// <summary>
        /// The outer bounds 0 and 5 match the literals used by the first and last gauge handlers.
        /// </summary>
        public const uint g_FanLeveTemMin = 0, g_FanLeveTemMax = 5;
        /// <summary>
        /// True only between a gauge's PreviewMouseDown and PreviewMouseUp. The ValueChanged
        /// handlers store and write a level only while it is set, so values assigned from code in
        /// SetAdvancedFanSpeedLayout move the gauges without touching the EC or the registry. One
        /// flag is shared by all five gauges.
        /// </summary>
        private Boolean IsUserInput = false;
        /// <summary>
        /// LoadRegistry overwrites these initial values with the bytes read from EC addresses 0x730
        /// to 0x732 and the Tau byte at 0x738.
        /// </summary>
        private uint GamingMode_PL1_Default = 0, GamingMode_PL2_Default = 0, GamingMode_PL4_Default = 0, GamingMode_Tau_Default = 56;
        /// <summary>
        /// LoadRegistry fills the office PL values from EC 0x734 to 0x736, and there the office Tau
        /// is always copied from the gaming Tau.
        /// </summary>
        private uint OfficeMode_PL1_Default = 5, OfficeMode_PL2_Default = 5, OfficeMode_PL4_Default = 5, OfficeMode_Tau_Default = 56;
        /// <summary>
        /// Holds the per-level PWM bytes for levels 1 to 5, filled from EC 0x786 to 0x78A at the
        /// start of LoadRegistry. PWM2Byte indexes it, so it must be loaded before any
        /// SetFan_Lx_PWM call.
        /// </summary>
        private int[] DefaultPWM = new int[5];
        /// <summary>
        /// Fan boost flag, 0 or 1. btnFanEnhanced_Click toggles it and LoadFanDefault resets it. It
        /// is never read from or written to the registry here, so a new page starts with boost off.
        /// </summary>
        private int FanEnhanced = 0;
        /// <summary>
        /// When this is 1, SetFanModeRegistry persists mode changes. Save toggles it, and
        /// LoadRegistry clamps it to 0..1.
        /// </summary>
        public int FanModeAutoSave = 0;
        /// <summary>
        /// At 0, only the active mode's grid is shown and the mode images ignore mouse input. At 1,
        /// both grids are shown and the user can click between modes. The value is read from the
        /// Features key at the end of LoadRegistry.
        /// </summary>
        public int ShowAllFanModes = 0;
        /// <summary>
        /// Set from MainWindow's AC-line status in the constructor and updated by PowerModeChanged.
        /// SetFanMode writes PL1, PL2 and PL4 as 0 whenever this is 0.
        /// </summary>
        private int PowerMode = 0; //0-BATTERY, 1-AC line
        /// <summary>
        /// Holds GetDefaultMode's raw 0 or 1 read from the EC. LoadFanDefault and Save call
        /// GetDefaultMode again and map 0 to OfficeMode and 1 to GamingMode.
        /// </summary>
        public int DefaultMode = 0; // 0:Gaming Mode, 1:Office Mode

        public FanManagementPage2()
        {
            // The order of these steps matters. Language resources are merged before anything
            // looks them up. LoadRegistry fills DefaultPWM, the PL/Tau defaults and
            // ShowAllFanModes. PowerMode must be set before Init reaches SetFanMode. CustomizeInit
            // reads ShowAllFanModes. MainWindow.instance must already exist, because most of these
            // steps read from it.
            instance = this;
            InitializeComponent();
            SetLanguageDictionary();
            LoadRegistry();
            PowerMode = MainWindow.instance.g_ACLineStatus;
            DefaultMode = GetDefaultMode();
            CustomizeInit();
            Init();
            // The debug toggle button from the XAML is hidden at construction, and no code here
            // makes it visible again.
            btn_test_0xB0.Visibility = Visibility.Hidden;
            this.Height = 516; //720-TitleBar(40)-PowerSettingPage(160)-MyFan3Page(4)
        }

        //char key
        public void SetLanguageDictionary()
        {
            // Picks a language dictionary from the Language value in the GamingCenter registry key
            // and adjusts two text sizes to fit it. It then merges the dictionary into this
            // control's resources and swaps texts that depend on the app type or customize target.
            string defLanguage = "en-US";
            int language = 0;
            try
            {
                // Any exception is swallowed here, so language stays 0 and the switch takes
                // whichever case matches 0, or the en-US default.
                language = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 0);
            }
            catch { }

            // Each call builds a new dictionary, and the Add below appends it to
            // MergedDictionaries rather than replacing an earlier one.
            ResourceDictionary langRd = new ResourceDictionary();

            // Each case sets the dictionary source, the font size of text_FanSetting_Default and
            // the height of text_GamingModeInfo. Turkish and Hungarian use font size 12 instead of
            // 14, and Japanese uses height 35. The Hungarian and default cases leave the height at
            // its XAML value.
            switch (language)
            {
                case (int)Utility.em_Languge.English:
                    // English and German load a separate dictionary for the BRATEVEL customize
                    // target. Russian has its own target-specific file. All other languages use
                    // one file each.
                    if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL)
                        langRd.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        langRd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;

                case (int)Utility.em_Languge.Chinese:
                    langRd.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;
                case (int)Utility.em_Languge.Turkish:
                    langRd.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 12;
                    text_GamingModeInfo.Height = 30;
                    break;

                case (int)Utility.em_Languge.TraditionalChinese:
                    langRd.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;

                case (int)Utility.em_Languge.German:
                    if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL)
                        langRd.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    else
                        langRd.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;
                case (int)Utility.em_Languge.Hungarian:
                    langRd.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 12;
                    break;
                case (int)Utility.em_Languge.Korean:
                    langRd.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;
                case (int)Utility.em_Languge.Russian:
                    if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.DNS)
                    langRd.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
                    else
                    langRd.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 30;
                    break;
                case (int)Utility.em_Languge.Japanese:
                    langRd.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    text_FanSetting_Default.FontSize = 14;
                    text_GamingModeInfo.Height = 35;
                    break;

                // Unknown language values fall back to en-US and make no size adjustments.
                default:
                    langRd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    break;
            }
			
			//For Partner's Custiomization
			if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.PARTNER)
            {
                // langRd is passed by ref, so LoadLanguageFromRegistry can fill or replace it with
                // partner strings for the culture of the chosen file, before the merge below.
                defLanguage = System.IO.Path.GetFileNameWithoutExtension(langRd.Source.OriginalString);
                Utility.LoadLanguageFromRegistry(defLanguage, ref langRd, "GamingCenter");
            }
			//Add Partner's Language END
			
            this.Resources.MergedDictionaries.Add(langRd);
            // FindResource only sees these keys once the dictionary has been merged, so these
            // lookups must stay after the Add. AppType 2 swaps both mode titles for the
            // platform-specific strings.
            if (MainWindow.instance.AppType.Equals(2))
            {
                text_GamingMode.Text = this.FindResource("strSmartMode_PF_Platform").ToString();
                text_Office.Text = this.FindResource("strCustomize_PF_Platform").ToString();
            }
            // The IXRIDEX target relabels the boost button text.
            if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.IXRIDEX)
                Text_Cold.Text = (string)this.FindResource("strIxridexColdMode");

        }

        #endregion Fan-Desktop

        #region Fan Registry

        /// <summary>
        /// Reads the EC defaults first, then the saved choices from MyFan3. If the PL defaults
        /// stored in the registry no longer match what the EC reports, or any step throws, the
        /// catch stores the EC values as the new reference and resets every fan setting through
        /// LoadFanDefault. Otherwise the values are copied to the fields and limited to their
        /// ranges.
        /// </summary>
        private void LoadRegistry()
        {
            // Reads go into locals first, so the fields change only after the PL comparison
            // passes.
            int gMode = 0, goMode = 0, goaMode = 0, LevelTemp1 = 0, LevelTemp2 = 0, LevelTemp3 = 0, LevelTemp4 = 0, LevelTemp5 = 0;
            int AutoSave = 0, ShowAllFanModes = 0;
            int GamingMode_PL1_R = 0, GamingMode_PL2_R = 0, GamingMode_PL4_R = 0;
            int OfficeMode_PL1_R = 0, OfficeMode_PL2_R = 0, OfficeMode_PL4_R = 0;

            try
            {
                // The EC reads come first because the catch block writes these same fields. If one
                // of these reads throws, whatever the PL fields hold at that moment is what gets
                // saved.
                DefaultPWM = GetFanTablePWMDefault();
                GetGamingPLDefaultValue(ref GamingMode_PL1_Default, ref GamingMode_PL2_Default, ref GamingMode_PL4_Default);
                GetOfficePLDefaultValue(ref OfficeMode_PL1_Default, ref OfficeMode_PL2_Default, ref OfficeMode_PL4_Default);
                GamingMode_Tau_Default = GetTauDefaultValue();
                OfficeMode_Tau_Default = GamingMode_Tau_Default;  //Office Mode Tau use Gaming Mode default

                gMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanMode", (uint)enFanSpeedMode.OfficeMode);
                // For IXRIDEX goMode stays 0 and is later forced to Silent. BRATEVEL and the
                // other targets differ only in the OfficeMode value they pass to the read: Silent
                // versus Advanced.
                if (MainWindow.instance.CustomizeTarget != (int)Utility.em_CustomizeTarget.IXRIDEX)
                {
                    if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL)
                        goMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeMode", (uint)enFanOfficeMode.Silent);
                    else
                        goMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeMode", (uint)enFanOfficeMode.Advanced);
                }
                goaMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeAdvancedMode", (uint)enFanOfficeAdvancedMode.Standard);
                // The five levels are read with FanLevel.L1 to L5, the same ladder LoadFanDefault
                // writes.
                LevelTemp1 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp1", (uint)FanLevel.L1);
                LevelTemp2 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp2", (uint)FanLevel.L2);
                LevelTemp3 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp3", (uint)FanLevel.L3);
                LevelTemp4 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp4", (uint)FanLevel.L4);
                LevelTemp5 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp5", (uint)FanLevel.L5);

                AutoSave = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanModeAutoSave", 0);

                // These six registry values hold the EC defaults saved at the last reset.
                // Comparing them with the bytes just read from the EC detects a changed EC table.
                GamingMode_PL1_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL1", 0);
                GamingMode_PL2_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL2", 0);
                GamingMode_PL4_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL4", 0);
                OfficeMode_PL1_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL1", 0);
                OfficeMode_PL2_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL2", 0);
                OfficeMode_PL4_R = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL4", 0);

                // Example: the EC now reports gaming PL1 as 45 while Default_PL1 under
                // GamingModePL still holds 40. The condition is true, so the throw below hands
                // control to the catch, which saves 45 and resets all fan choices.
                if (GamingMode_PL1_Default != GamingMode_PL1_R || GamingMode_PL2_Default != GamingMode_PL2_R || GamingMode_PL4_Default != GamingMode_PL4_R
                    || OfficeMode_PL1_Default != OfficeMode_PL1_R || OfficeMode_PL2_Default != OfficeMode_PL2_R || OfficeMode_PL4_Default != OfficeMode_PL4_R)
                {
                    Utility.Log("MyFan3 LoadRegistry: Power limit default values mismatch, restore default");
                    // Thrown only to reach the catch block below; no caller sees it.
                    throw new Exception();
                }
                // Fields are assigned only after the PL check. Each is then limited to its enum
                // range before Init uses it.
                g_FanMode = (uint)gMode;
                g_FanOfficeMode = (uint)goMode;
                g_FanOfficeAdvancedMode = (uint)goaMode;
                g_FanLeveTem1 = (uint)LevelTemp1; g_FanLeveTem2 = (uint)LevelTemp2; g_FanLeveTem3 = (uint)LevelTemp3; g_FanLeveTem4 = (uint)LevelTemp4; g_FanLeveTem5 = (uint)LevelTemp5;
                FanModeAutoSave = AutoSave;
                //if registry had wrong value, ensure the value within reasonable range
                g_FanMode = InputExtensions.LimitToRange(g_FanMode, (uint)enFanSpeedMode.GamingMode, (uint)enFanSpeedMode.OfficeMode);
                g_FanOfficeMode = InputExtensions.LimitToRange(g_FanOfficeMode, (uint)enFanOfficeMode.Silent, (uint)enFanOfficeMode.Advanced);
                g_FanOfficeAdvancedMode = InputExtensions.LimitToRange(g_FanOfficeAdvancedMode, (uint)enFanOfficeAdvancedMode.Eco, (uint)enFanOfficeAdvancedMode.Standard);
                g_FanLeveTem1 = InputExtensions.LimitToRange(g_FanLeveTem1, (uint)FanLevel.L0, (uint)FanLevel.L5);
                g_FanLeveTem2 = InputExtensions.LimitToRange(g_FanLeveTem2, (uint)FanLevel.L0, (uint)FanLevel.L5);
                g_FanLeveTem3 = InputExtensions.LimitToRange(g_FanLeveTem3, (uint)FanLevel.L0, (uint)FanLevel.L5);
                g_FanLeveTem4 = InputExtensions.LimitToRange(g_FanLeveTem4, (uint)FanLevel.L0, (uint)FanLevel.L5);
                g_FanLeveTem5 = InputExtensions.LimitToRange(g_FanLeveTem5, (uint)FanLevel.L0, (uint)FanLevel.L5);
                // Only 0 and 1 are meaningful for the two flags. ShowAllFanModes is read again
                // from the Features key after this block.
                FanModeAutoSave = InputExtensions.LimitToRange(FanModeAutoSave, 0, 1);
                this.ShowAllFanModes = InputExtensions.LimitToRange(this.ShowAllFanModes, 0, 1);
                //set gui for ixridex cold mode 
                if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.IXRIDEX)
                    g_FanOfficeMode = (uint)enFanOfficeMode.Silent;
            }
            catch
            {
                // Runs on the PL mismatch and on any exception thrown in the try, including a
                // failed registry read. The fresh EC defaults become the reference for the next
                // comparison.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL1", GamingMode_PL1_Default, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL2", GamingMode_PL2_Default, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\GamingModePL", "Default_PL4", GamingMode_PL4_Default, RegistryValueKind.DWord);

                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL1", OfficeMode_PL1_Default, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL2", OfficeMode_PL2_Default, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3\\OfficeModePL", "Default_PL4", OfficeMode_PL4_Default, RegistryValueKind.DWord);

                // Resets the fan choices in the fields and writes them back, so the registry and
                // the fields agree again after the reset.
                LoadFanDefault();
            }
            // This read is in its own try, so a failure here leaves this.ShowAllFanModes at its
            // previous value and never triggers the fan reset above.
            try
            {
                // The local of the same name shadows the field, which is why the next line assigns
                // through this.
                ShowAllFanModes = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\Features", "ShowAllFanModes", 0);
                this.ShowAllFanModes = ShowAllFanModes;
            }
            catch { }
        }

        public void SetFanModeRegistry(uint FanMode, int AutoSave)
        {
            // Persists the mode only when AutoSave is 1. With auto-save off, a mode click still
            // reaches the hardware, but the next LoadRegistry brings back the last saved mode.
            if (AutoSave == 1)
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanMode", (uint)FanMode, RegistryValueKind.DWord);
        }

        private void SetFanGamingModeRegistry(uint GamingMode)
        {
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "GamingMode", GamingMode, RegistryValueKind.DWord);
        }

        private void SetFanOfficeModeRegistry(uint OfficeMode)
        {
            // Written unconditionally, unlike FanMode, so the Basic or Advanced choice is saved
            // even with auto-save off.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeMode", OfficeMode, RegistryValueKind.DWord);
        }

        private void SetFanOfficeAdvancedModeRegistry(uint OfficeAdvancedMode)
        {
            // Also written regardless of FanModeAutoSave. The Eco and Standard handlers call it.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeAdvancedMode", OfficeAdvancedMode, RegistryValueKind.DWord);
        }

        private void SetFanAutoSaveRegistry(int AutoSave)
        {
            // Stores the flag value that Save has just toggled.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanModeAutoSave", AutoSave, RegistryValueKind.DWord);
        }

        private void SetAdvancedTempLevelRegistry(string Key, uint LevelTem)
        {
            // Maps the key name to the matching level field and writes that field's current value
            // under the same name. Unknown keys write nothing. The gauge handlers update the field
            // before calling, so the stored value is the new one.
            switch (Key)
            {
                case "LevelTemp1":
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp1", g_FanLeveTem1, RegistryValueKind.DWord);
                    break;
                case "LevelTemp2":
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp2", g_FanLeveTem2, RegistryValueKind.DWord);
                    break;
                case "LevelTemp3":
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp3", g_FanLeveTem3, RegistryValueKind.DWord);
                    break;
                case "LevelTemp4":
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp4", g_FanLeveTem4, RegistryValueKind.DWord);
                    break;
                case "LevelTemp5":
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp5", g_FanLeveTem5, RegistryValueKind.DWord);
                    break;
                default:
                    break;
            }
        }
        #endregion Fan Registry

        #region Fan UI

        private void Init()
        {
            // IXRIDEX hides the Basic/Advanced choice entirely. LoadRegistry and LoadFanDefault
            // force its office mode to Silent to match.
            if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.IXRIDEX)
            {
                grid_OfficeBasic.Visibility = Visibility.Hidden;
                grid_OfficePerfEnhanced.Visibility = Visibility.Hidden;
            }

            // Office mode passes the stored Basic/Advanced item. Gaming mode passes 0 because the
            // gaming branches of SetFanMode and SetFanModeLayout ignore the item. Hardware is
            // written before the layout is drawn.
            if (g_FanMode == (uint)enFanSpeedMode.OfficeMode)
            {
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
            }
            else if (g_FanMode == (uint)enFanSpeedMode.GamingMode)
            {
                SetFanMode(g_FanMode, 0);
                SetFanModeLayout(g_FanMode, 0);

                // The gaming branch of SetFanModeLayout leaves the gauge panel alone, so its
                // visibility is set here from the stored office item. It is collapsed for Silent
                // and visible for Advanced, except on IXRIDEX.
                if (g_FanOfficeMode == (uint)enFanOfficeMode.Silent)
                    grid_AdvancedFanSpeed.Visibility = Visibility.Collapsed;
                else if (g_FanOfficeMode == (uint)enFanOfficeMode.Advanced && MainWindow.instance.CustomizeTarget != (int)Utility.em_CustomizeTarget.IXRIDEX)
                    grid_AdvancedFanSpeed.Visibility = Visibility.Visible;
            }

            // Runs while IsUserInput is false, so the gauge handlers only move the gauges and
            // write nothing.
            SetAdvancedFanSpeedLayout();

            img_FanSetting_Default.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            // With auto-save on, the save button uses the color #FFFFB83B and the focused image;
            // with it off, #FF50BCA7 and the normal image. Both this page and the shared
            // power-setting page are updated. Save and Btn_FanSetting_Save_MouseLeave use the same
            // pairing.
            if (FanModeAutoSave == 1)
            {
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
                MainWindow.instance.cFanPowerSettingPage.text_PowerSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                MainWindow.instance.cFanPowerSettingPage.img_PowerSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
            }
            else
            {
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
                MainWindow.instance.cFanPowerSettingPage.text_PowerSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                MainWindow.instance.cFanPowerSettingPage.img_PowerSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            }

            // The boost button is hidden when GetQkeyDefine returns 1, or for the IXRIDEX and
            // GARNELIA targets. Nothing in this code makes it visible again.
            if (GetQkeyDefine() == 1 || MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.IXRIDEX 
                 || MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.GARNELIA )
            {
                btnFanEnhanced.Visibility = Visibility.Hidden;
            }
        }

        private void LoadFanDefault()
        {
            // GetDefaultMode tests bit 0x10 of EC 0x782. Clear gives 0 and selects OfficeMode; set
            // gives 1 and selects GamingMode. Because the method only returns 0 or 1, g_FanMode is
            // always assigned.
            int mode = GetDefaultMode();

            if (mode == 0)
                g_FanMode = (uint)enFanSpeedMode.OfficeMode;
            else if (mode == 1)
                g_FanMode = (uint)enFanSpeedMode.GamingMode;

            // Advanced office mode, Standard power and the L1 to L5 ladder are the general
            // defaults. The two target checks below override parts of them, and the BRATEVEL check
            // runs last.
            g_FanOfficeMode = (uint)enFanOfficeMode.Advanced;

            g_FanOfficeAdvancedMode = (uint)enFanOfficeAdvancedMode.Standard;
            g_FanLeveTem1 = (uint)FanLevel.L1;
            g_FanLeveTem2 = (uint)FanLevel.L2;
            g_FanLeveTem3 = (uint)FanLevel.L3;
            g_FanLeveTem4 = (uint)FanLevel.L4;
            g_FanLeveTem5 = (uint)FanLevel.L5;
            // Boost is switched off too, although it has no registry value. This method touches
            // neither the EC nor the UI; Init applies the new fields afterwards.
            FanEnhanced = 0;
            FanModeAutoSave = 1;
            //set gui for ixridex cold mode 
            if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.IXRIDEX)
                g_FanOfficeMode = (uint)enFanOfficeMode.Silent;

            // BRATEVEL defaults to auto-save off and the Silent office mode.
            if (MainWindow.instance.CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL)
            {
                FanModeAutoSave = 0;
                g_FanOfficeMode = (uint)enFanOfficeMode.Silent;
            }

            // All values are written unconditionally, so a reset persists even when auto-save ends
            // up 0.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanMode", g_FanMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeMode", g_FanOfficeMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "OfficeAdvancedMode", g_FanOfficeAdvancedMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp1", g_FanLeveTem1, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp2", g_FanLeveTem2, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp3", g_FanLeveTem3, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp4", g_FanLeveTem4, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "LevelTemp5", g_FanLeveTem5, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFan3", "FanModeAutoSave", FanModeAutoSave, RegistryValueKind.DWord);
        }

        public void Resume()
        {
            // Re-reads the registry and EC defaults and applies them again. PowerMode keeps its
            // last value, which PowerModeChanged maintains.
            LoadRegistry();
            Init();
        }

        //mode: 0-DC, 1-AC
        public void PowerModeChanged(int mode)
        {
            // The new source is stored first because SetFanMode below picks the PL values from it.
            // DC passes status 0 to the power-setting page, and AC passes status 1 only in office
            // mode. Any other value skips that step but still re-applies the mode, so that, for
            // example, gaming on DC writes 0, 0, 0 and the default Tau.
            this.PowerMode = mode;
            if (mode == 0)
            {
                Utility.Log(className + "[PowerModeChanged] DC Mode");
                DisableOfficeAdvancedMode();
            }
            else if (mode == 1)
            {
                Utility.Log(className + "[PowerModeChanged] AC Mode");
                if (g_FanMode == (uint)enFanSpeedMode.OfficeMode)
                    EnableOfficeAdvancedMode();
            }

            if (g_FanMode == (uint)enFanSpeedMode.GamingMode)
            {
                Utility.Log(className + "[PowerModeChanged] AC, Gaming mode");
                SetFanMode(g_FanMode, 0);
            }
            else if (g_FanMode == (uint)enFanSpeedMode.OfficeMode)
            {
                Utility.Log(className + "[PowerModeChanged] AC, Office mode");
                SetFanMode(g_FanMode, g_FanOfficeMode);
            }

        }


        #endregion Fan UI

        #region Fan Mode

        /// <summary>
        /// Updates only the UI and the tray-monitor registry value for the given mode; it never
        /// writes the EC, so callers pair it with SetFanMode. item matters only in office mode,
        /// where it picks the radio images, the gauge panel and the power-setting buttons. With
        /// ShowAllFanModes at 0, only the active mode's grid stays visible.
        /// </summary>
        public void SetFanModeLayout(uint mode, uint item)
        {
            //Gaming Mode
            if (mode == (uint)enFanSpeedMode.GamingMode)
            {
                imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_f, UriKind.Relative));
                imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
                // EnableGamingMode enables the boost button and DisableOfficeMode greys out the
                // office controls. The boost look is then set again from FanEnhanced.
                EnableGamingMode();
                DisableOfficeMode();

                if (FanEnhanced == 1)
                {
                    Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B")); 
                    img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
                }
                else
                {
                    Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                    img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
                }

                SetRegistry_TrayMonitor((int)FanMode_Monitor.GamingMode);

                // In gaming mode the power-setting page receives status 0 with the current
                // advanced mode and power source, and Btn_PowerSettingItem is hidden.
                MainWindow.instance.cFanPowerSettingPage.SetBtnStatus(0, g_FanOfficeAdvancedMode, PowerMode);

                if(ShowAllFanModes == 0)
                {
                    this.gridGamingMode.Visibility = Visibility.Visible;
                    this.grid_OfficeMode.Visibility = Visibility.Collapsed;
                }

                MainWindow.instance.Btn_PowerSettingItem.Visibility = Visibility.Hidden;
            }
            //Office Mode
            else if (mode == (uint)enFanSpeedMode.OfficeMode)
            {
                imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
                imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));
                // DisableGamingMode runs before EnableOfficeMode. EnableOfficeMode starts the
                // gauges and, for Advanced, passes status 1 to the power-setting page, which the
                // item branch below then sets again.
                DisableGamingMode();
                SetRegistry_TrayMonitor((int)FanMode_Monitor.OfficeMode);//no matter Basic or Advanced is working, it is office mode 
                EnableOfficeMode();

                //Basic Setting
                if (item == (uint)enFanOfficeMode.Silent)
                {
                    imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                    imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                    // Silent collapses the gauge panel, because SetFanMode uses the fixed L1 to L5
                    // ladder rather than the user levels for it.
                    grid_AdvancedFanSpeed.Visibility = Visibility.Collapsed;

                    MainWindow.instance.cFanPowerSettingPage.SetBtnStatus(0, g_FanOfficeAdvancedMode, PowerMode);
                    MainWindow.instance.Btn_PowerSettingItem.Visibility = Visibility.Hidden;
                }
                //Performance Enhanced
                else if (item == (uint)enFanOfficeMode.Advanced)
                {
                    imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                    imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));

                    if (MainWindow.instance.CustomizeTarget != (int)Utility.em_CustomizeTarget.IXRIDEX)
                        grid_AdvancedFanSpeed.Visibility = Visibility.Visible;

                    // Advanced passes status 1 to the power-setting page. The power-setting item
                    // is shown only when MainWindow reports MainBtnNum as 3.
                    MainWindow.instance.cFanPowerSettingPage.SetBtnStatus(1, g_FanOfficeAdvancedMode, PowerMode);
                    if(MainWindow.instance.MainBtnNum == 3)
                        MainWindow.instance.Btn_PowerSettingItem.Visibility = Visibility.Visible;
                }

                if (ShowAllFanModes == 0)
                {
                    this.gridGamingMode.Visibility = Visibility.Collapsed;
                    this.grid_OfficeMode.Visibility = Visibility.Visible;
                }
            }
        }

        private void SetPL124Tau(uint PL1, uint PL2, uint PL4, uint Tau)
        {
            // Writes the three power limits to the EC, then sends Tau through XTUService. Each PL
            // is cut to its low byte, so a value of 300 would be sent as 44.
            SetPL1Value(PL1);
            SetPL2Value(PL2);
            SetPL4Value(PL4);
            SetTauValue(Tau);
        }

        public void SetFanMode(uint mode, uint type)
        {
            // Pushes a mode to the EC: a control byte at 0x751, the five fan-table PWM bytes for
            // office modes, and PL1/PL2/PL4/Tau chosen from the mode and PowerMode. On DC every
            // branch writes PL1, PL2 and PL4 as 0 and keeps the default Tau. On AC the EC defaults
            // are used, except office Advanced Eco, which fixes PL1 and PL2 at 25.
            Utility.Log(className + "[SetFanMode] mode=" + mode + ", type=" + type + ", PowerMode=" + PowerMode );

			if (mode == (uint)enFanSpeedMode.GamingMode)
			{
			    // Gaming mode writes 0x40 to 0x751 when boost is on and 0x00 when it is off. This
			    // branch does not write the five PWM registers.
			    if (FanEnhanced == 1)
					App.IOdrvEC.WRITE(0x751, (byte)0x40);
				else
					App.IOdrvEC.WRITE(0x751, (byte)0x00);
				
                if (PowerMode == 0) //DC, Gaming mode
                {
                    Utility.Log(className + "[SetFanMode] DC, Gaming mode, Set PL124Tau to 0,0,0," + GamingMode_Tau_Default);
                    SetPL124Tau(0, 0, 0, GamingMode_Tau_Default);
                }
                else //AC line, Gaming mode
                {
                    Utility.Log(className + "[SetFanMode] AC, Gaming mode, Set PL124Tau to default: " + GamingMode_PL1_Default + "," + GamingMode_PL2_Default + "," + GamingMode_PL4_Default + "," + GamingMode_Tau_Default);
                    SetPL124Tau(GamingMode_PL1_Default, GamingMode_PL2_Default, GamingMode_PL4_Default, GamingMode_Tau_Default);
                }
            }
			else if (mode == (uint)enFanSpeedMode.OfficeMode)
			{
				// Both office items write 0xA0 to 0x751. They differ in which levels feed the fan
				// table and which power limits follow. A type other than Silent or Advanced writes
				// nothing at all.
				if (type == (uint)enFanOfficeMode.Silent)
				{
					App.IOdrvEC.WRITE(0x751, (byte)0xA0);
					
					// Silent always uses the fixed L1 to L5 ladder, which puts the EC's own
					// default PWM bytes back and ignores the user levels.
					SetFan_L1_PWM((uint)FanLevel.L1);
					SetFan_L2_PWM((uint)FanLevel.L2);
					SetFan_L3_PWM((uint)FanLevel.L3);
					SetFan_L4_PWM((uint)FanLevel.L4);
					SetFan_L5_PWM((uint)FanLevel.L5);
					
					if (PowerMode == 0) //DC
					{
						Utility.Log(className + "[SetFanMode] DC, Office Basic mode, Set PL124Tau to 0,0,0," + OfficeMode_Tau_Default);
						SetPL124Tau(0, 0, 0, OfficeMode_Tau_Default);
					}
					else //AC line
					{
						Utility.Log(className + "[SetFanMode] AC, Office Basic mode, Set PL124Tau to default: " + OfficeMode_PL1_Default + "," + OfficeMode_PL2_Default + "," + OfficeMode_PL4_Default + "," + OfficeMode_Tau_Default);
						SetPL124Tau(OfficeMode_PL1_Default, OfficeMode_PL2_Default, OfficeMode_PL4_Default, OfficeMode_Tau_Default);
					}
				}
				else if (type == (uint)enFanOfficeMode.Advanced)
				{
					App.IOdrvEC.WRITE(0x751, (byte)0xA0);
					
					// Advanced uses the user's gauge levels. For example, if g_FanLeveTem3 equals
					// FanLevel.L1, then 0x745 receives DefaultPWM[0], the byte read from 0x786.
					SetFan_L1_PWM( g_FanLeveTem1 );
					SetFan_L2_PWM( g_FanLeveTem2 );
					SetFan_L3_PWM( g_FanLeveTem3 );
					SetFan_L4_PWM( g_FanLeveTem4 );
					SetFan_L5_PWM( g_FanLeveTem5 );
					
					// An advanced mode other than Eco or Standard leaves the power limits as they
					// were.
					if (g_FanOfficeAdvancedMode == (uint)enFanOfficeAdvancedMode.Eco) //ECO
					{
						if (PowerMode == 0) //DC
						{
							Utility.Log(className + "[SetFanMode] DC, Office Advanced ECO mode, Set PL124Tau to 0,0,0," + OfficeMode_Tau_Default);
							SetPL124Tau(0, 0, 0, OfficeMode_Tau_Default);
						}
						else //AC line
						{
							Utility.Log(className + "[SetFanMode] AC, Office Advanced ECO mode, Set PL124Tau to 25/25/default/default : 25,25," + OfficeMode_PL4_Default + "," + OfficeMode_Tau_Default);
							SetPL124Tau(25, 25, OfficeMode_PL4_Default, OfficeMode_Tau_Default);
						}
					}
					else if (g_FanOfficeAdvancedMode == (uint)enFanOfficeAdvancedMode.Standard) //Standard
					{
						if (PowerMode == 0) //DC
						{
							Utility.Log(className + "[SetFanMode] DC, Office Advanced Standard mode, Set PL124Tau to 0,0,0," + OfficeMode_Tau_Default);
							SetPL124Tau(0, 0, 0, OfficeMode_Tau_Default);
						}
						else //AC line
						{
							Utility.Log(className + "[SetFanMode] AC, Office Advanced Standard mode, Set PL124Tau to default : " + OfficeMode_PL1_Default + "," + OfficeMode_PL2_Default + "," + OfficeMode_PL4_Default + "," + OfficeMode_Tau_Default);
							SetPL124Tau(OfficeMode_PL1_Default, OfficeMode_PL2_Default, OfficeMode_PL4_Default, OfficeMode_Tau_Default);
						}
					}
				}
			}
        }
        private void imgGamingMode_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover image is shown only when both modes are visible; with ShowAllFanModes at 0
            // the mode images stay static.
            if (ShowAllFanModes == 0)
                return;
            imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_h, UriKind.Relative));
        }

        private void imgGamingMode_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ShowAllFanModes == 0)
                return;
            // Restores the focused or normal image depending on whether gaming is the active mode.
            if (g_FanMode == (uint)enFanSpeedMode.GamingMode)
                imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_f, UriKind.Relative));
            else
                imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
        }

        private void imgGamingMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Switches to gaming mode in this order: layout, hardware, then the saved mode, which
            // is written only under auto-save. Clicking the already active mode does nothing.
            if (ShowAllFanModes == 0)
                return;
            if (g_FanMode != (uint)enFanSpeedMode.GamingMode)
            {
                g_FanMode = (uint)enFanSpeedMode.GamingMode;

                SetFanModeLayout(g_FanMode, 0);
                SetFanMode(g_FanMode, 0);

                SetFanModeRegistry(g_FanMode, FanModeAutoSave);
                SetRegistry_TrayMonitor((int)FanMode_Monitor.GamingMode);
            }
        }

        private void btnFanEnhanced_Click(object sender, RoutedEventArgs e)
        {
            // Toggles boost and re-applies gaming mode, so 0x751 receives 0x40 or 0x00 at once.
            // The button is enabled only by EnableGamingMode, and the new state is not persisted.
            if (FanEnhanced == 0)
                FanEnhanced = 1;
            else
                FanEnhanced = 0;

            SetFanModeLayout(g_FanMode, 0);
            SetFanMode(g_FanMode, 0);
        }

        private void btnFanEnhanced_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover always shows the highlight; MouseLeave then restores the look from
            // FanEnhanced.
            Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
            img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));

        }

        private void btnFanEnhanced_MouseLeave(object sender, MouseEventArgs e)
        {
            if (FanEnhanced == 1)
            {
                Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
            }
            else
            {
                Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            }
        }


        private void DisableGamingMode()
        {
            // Greys out boost: disables the button and ends with the customized disabled image and
            // the normal text color.
            btnFanEnhanced.IsEnabled = false;
            img_FanBoost.Source = new BitmapImage(new Uri(@"..\Image\GM\btn-d.png", UriKind.Relative));
            Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
            img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_d, UriKind.Relative));
        }


        private void EnableGamingMode()
        {
            // Re-enables boost and sets its look from FanEnhanced: the focused image when on, the
            // normal image when off.
            btnFanEnhanced.IsEnabled = true;
            img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            if (FanEnhanced == 1)
            {
                Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
            }
            else
            {
                Text_Cold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            }
        }
        #endregion Fan Mode

        #region Office Mode

        private void imgOfficeMode_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ShowAllFanModes == 0)
                return;
            // Office counterpart of the gaming hover. It is also skipped when only the active mode
            // is shown.
            imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_h, UriKind.Relative));
        }

        private void imgOfficeMode_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ShowAllFanModes == 0)
                return;
            if (g_FanMode == (uint)enFanSpeedMode.OfficeMode)
                imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));
            else
                imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
        }

        private void imgOfficeMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ShowAllFanModes == 0)
                return;
            // Mirror of the gaming click. It switches to office mode with the stored
            // Basic/Advanced item, applies it and saves the mode only under auto-save.
            if (g_FanMode != (uint)enFanSpeedMode.OfficeMode)
            {
                g_FanMode = (uint)enFanSpeedMode.OfficeMode;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanModeRegistry(g_FanMode, FanModeAutoSave);
                SetRegistry_TrayMonitor((int)FanMode_Monitor.OfficeMode);
            }
        }

        private void imgBasicSetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Choosing Basic (Silent) applies it at once and always saves OfficeMode, even with
            // auto-save off. Outside office mode, DisableOfficeMode has disabled this image.
            if (g_FanOfficeMode != (uint)enFanOfficeMode.Silent)
            {
                g_FanOfficeMode = (uint)enFanOfficeMode.Silent;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanOfficeModeRegistry(g_FanOfficeMode);
            }
        }

        private void imgAdvancedSetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Choosing Advanced re-applies the user levels and the Eco or Standard power limits,
            // then saves the item.
            if (g_FanOfficeMode != (uint)enFanOfficeMode.Advanced)
            {
                g_FanOfficeMode = (uint)enFanOfficeMode.Advanced;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanOfficeModeRegistry(g_FanOfficeMode);
            }
        }

        public void DisableOfficeMode()
        {
            // Used while gaming mode is active. It disables both radio images, disables and stops
            // the gauges, and shows the selected item with the disabled radio image. For Advanced
            // it also passes status 0 to the power-setting page.
            imgBasicSetting.IsEnabled = false;
            imgAdvancedSetting.IsEnabled = false;
            DisableAdvancedFanSpeed();

            if (g_FanOfficeMode == (uint)enFanOfficeMode.Silent)
            {
                imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));
                imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));

            }
            else if (g_FanOfficeMode == (uint)enFanOfficeMode.Advanced)
            {
                imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));
                DisableOfficeAdvancedMode();
            }
        }

        public void EnableOfficeMode()
        {
            // Reverse of DisableOfficeMode. It enables and starts the gauges and marks the
            // selected item as focused. For Advanced it also passes status 1 to the power-setting
            // page.
            imgBasicSetting.IsEnabled = true;
            imgAdvancedSetting.IsEnabled = true;
            EnableAdvancedFanSpeed();

            if (g_FanOfficeMode == (uint)enFanOfficeMode.Silent)
            {
                imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            }
            else if (g_FanOfficeMode == (uint)enFanOfficeMode.Advanced)
            {
                imgBasicSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                EnableOfficeAdvancedMode();
            }
        }

        private void DisableOfficeAdvancedMode()
        {
            // Both helpers only forward the current advanced mode and power source to the
            // power-setting page: 0 from this one, 1 from EnableOfficeAdvancedMode.
            MainWindow.instance.cFanPowerSettingPage.SetBtnStatus(0, g_FanOfficeAdvancedMode, PowerMode);
        }

        private void EnableOfficeAdvancedMode()
        {
            MainWindow.instance.cFanPowerSettingPage.SetBtnStatus(1, g_FanOfficeAdvancedMode, PowerMode);
        }

        public void SetFan_L1_PWM(uint level)
        {
            // The five setters each write one fan-table byte, at EC 0x743 to 0x747 for levels 1 to
            // 5, after converting the level through PWM2Byte.
            App.IOdrvEC.WRITE(0x743, (byte)PWM2Byte(level));
        }

        public void SetFan_L2_PWM(uint level)
        {
            App.IOdrvEC.WRITE(0x744, (byte)PWM2Byte(level));
        }

        public void SetFan_L3_PWM(uint level)
        {
            App.IOdrvEC.WRITE(0x745, (byte)PWM2Byte(level));
        }

        public void SetFan_L4_PWM(uint level)
        {
            App.IOdrvEC.WRITE(0x746, (byte)PWM2Byte(level));
        }

        public void SetFan_L5_PWM(uint level)
        {
            App.IOdrvEC.WRITE(0x747, (byte)PWM2Byte(level));
        }
		
        private ulong PWM2Byte(uint level)
		{
			// Turns a level into the PWM byte for the EC. L0 gives 0, L1 to L5 give DefaultPWM[0]
			// to [4] as read from EC 0x786 to 0x78A, and any other value falls through to 0.
			// Example: FanLevel.L4 returns DefaultPWM[3], the byte read from 0x789.
			ulong value = 0;
			switch (level)
			{   
                case (uint)FanLevel.L0:
                    value = 0;
					break;

				case (uint)FanLevel.L1:
					value = (ulong)DefaultPWM[0];
					break;

				case (uint)FanLevel.L2:
					value = (ulong)DefaultPWM[1];
					break;

				case (uint)FanLevel.L3:
					value = (ulong)DefaultPWM[2];
					break;

				case (uint)FanLevel.L4:
					value = (ulong)DefaultPWM[3];
					break;

				case (uint)FanLevel.L5:
					value = (ulong)DefaultPWM[4];
					break;
			}
			return value;
		}
        #endregion Office Mode

        #region Advanced Fan Speed

        private void SetAdvancedFanSpeedLayout()
        {
            // Copies the five level fields onto the gauges. This runs with IsUserInput false, so
            // the ValueChanged handlers store nothing.
            FanSpeedGauge1.Value = g_FanLeveTem1;
            FanSpeedGauge2.Value = g_FanLeveTem2;
            FanSpeedGauge3.Value = g_FanLeveTem3;
            FanSpeedGauge4.Value = g_FanLeveTem4;
            FanSpeedGauge5.Value = g_FanLeveTem5;
        }

        private void DisableAdvancedFanSpeed()
        {
            // DisableOfficeMode calls this and EnableOfficeMode calls the mirror below. Each pairs
            // the IsEnabled change with the gauges' Stop or Begin.
            this.FanSpeedGauge1.IsEnabled = false;
            this.FanSpeedGauge2.IsEnabled = false;
            this.FanSpeedGauge3.IsEnabled = false;
            this.FanSpeedGauge4.IsEnabled = false;
            this.FanSpeedGauge5.IsEnabled = false;
            this.FanSpeedGauge1.Stop();
            this.FanSpeedGauge2.Stop();
            this.FanSpeedGauge3.Stop();
            this.FanSpeedGauge4.Stop();
            this.FanSpeedGauge5.Stop();
        }
        private void EnableAdvancedFanSpeed()
        {
            this.FanSpeedGauge1.IsEnabled = true;
            this.FanSpeedGauge2.IsEnabled = true;
            this.FanSpeedGauge3.IsEnabled = true;
            this.FanSpeedGauge4.IsEnabled = true;
            this.FanSpeedGauge5.IsEnabled = true;
            this.FanSpeedGauge1.Begin();
            this.FanSpeedGauge2.Begin();
            this.FanSpeedGauge3.Begin();
            this.FanSpeedGauge4.Begin();
            this.FanSpeedGauge5.Begin();
        }

        private void FanSpeedGauge1_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A mouse press on any gauge marks the following value changes as user input until
            // mouse-up.
            IsUserInput = true;
        }
        private void FanSpeedGauge1_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = false;
        }

        private void FanSpeedGauge1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Keeps level 1 between 0 and the current level 2. Out-of-range values are pushed back
            // to the bound without being stored. In-range values are stored, sent to 0x743 and
            // saved, but only during a mouse drag. Example: with level 2 at 3, dragging to 4 snaps
            // the gauge to 3, and dragging to 2.6 stores 2 because the cast truncates.
            FanSpeedGauge senderG = sender as FanSpeedGauge;
            double level = senderG.Value;
            uint min = g_FanLeveTemMin, max = g_FanLeveTem2;
            if (level < min)
            {
                senderG.Value = min;
            }
            else if (level > max)
            {
                senderG.Value = max;
            }
            else
            {
                if (IsUserInput)
                {
                    g_FanLeveTem1 = (uint)level;
                    SetFan_L1_PWM(g_FanLeveTem1);
                    SetAdvancedTempLevelRegistry("LevelTemp1", g_FanLeveTem1);
                }
            }
        }

        private void FanSpeedGauge2_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = true;
        }

        private void FanSpeedGauge2_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = false;

        }
        private void FanSpeedGauge2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            FanSpeedGauge senderG = sender as FanSpeedGauge;
            double level = senderG.Value;
            // Level 2 is bounded by levels 1 and 3, so it may equal either neighbour but never
            // cross one. For example, with levels 1 and 3 at 2 and 4, a value of 1.5 is snapped up
            // to 2.
            uint min = g_FanLeveTem1, max = g_FanLeveTem3;
            if (level < min)
            {
                senderG.Value = min;
            }
            else if (level > max)
            {
                senderG.Value = max;
            }
            else
            {
                if (IsUserInput)
                {
                    g_FanLeveTem2 = (uint)level;
                    SetFan_L2_PWM(g_FanLeveTem2);
                    SetAdvancedTempLevelRegistry("LevelTemp2", g_FanLeveTem2);
                }
            }
        }

        private void FanSpeedGauge3_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = true;
        }
        private void FanSpeedGauge3_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = false;
        }
        private void FanSpeedGauge3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            FanSpeedGauge senderG = sender as FanSpeedGauge;
            double level = senderG.Value;
            // Same pattern for level 3: bounded by levels 2 and 4, and written to 0x745.
            uint min = g_FanLeveTem2, max = g_FanLeveTem4;
            if (level < min)
            {
                senderG.Value = min;
            }
            else if (level > max)
            {
                senderG.Value = max;
            }
            else
            {
                if (IsUserInput)
                {
                    g_FanLeveTem3 = (uint)level;
                    SetFan_L3_PWM(g_FanLeveTem3);
                    SetAdvancedTempLevelRegistry("LevelTemp3", g_FanLeveTem3);
                }
            }
        }

        private void FanSpeedGauge4_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = true;
        }
        private void FanSpeedGauge4_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = false;
        }
        private void FanSpeedGauge4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            FanSpeedGauge senderG = sender as FanSpeedGauge;
            double level = senderG.Value;
            // Level 4 sits between levels 3 and 5 and is written to 0x746.
            uint min = g_FanLeveTem3, max = g_FanLeveTem5;
            if (level < min)
            {
                senderG.Value = min;
            }
            else if (level > max)
            {
                senderG.Value = max;
            }
            else
            {
                if (IsUserInput)
                {
                    g_FanLeveTem4 = (uint)level;
                    SetFan_L4_PWM(g_FanLeveTem4);
                    SetAdvancedTempLevelRegistry("LevelTemp4", g_FanLeveTem4);
                }
            }
        }

        private void FanSpeedGauge5_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = true;
        }
        private void FanSpeedGauge5_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsUserInput = false;
        }
        private void FanSpeedGauge5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            FanSpeedGauge senderG = sender as FanSpeedGauge;
            double level = senderG.Value;
            // Level 5 is bounded below by level 4 and above by g_FanLeveTemMax, and is written to
            // 0x747.
            uint min = g_FanLeveTem4, max = g_FanLeveTemMax;
            if (level < min)
            {
                senderG.Value = min;
            }
            else if (level > max)
            {
                senderG.Value = max;
            }
            else
            {
                if (IsUserInput)
                {
                    g_FanLeveTem5 = (uint)level;
                    SetFan_L5_PWM(g_FanLeveTem5);
                    SetAdvancedTempLevelRegistry("LevelTemp5", g_FanLeveTem5);
                }
            }
        }

        #endregion Advanced Fan Speed

        #region Garnelia Customize

        #region Garnelia Office Lime

        private void img_OfficeMode_PL1_Ball_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void img_OfficeMode_PL1_Ball_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void img_OfficeMode_PL1_Ball_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void img_OfficeMode_PL2_Ball_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void img_OfficeMode_PL2_Ball_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void img_OfficeMode_PL2_Ball_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void img_OfficeMode_Tau_Ball_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void img_OfficeMode_Tau_Ball_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void img_OfficeMode_Tau_Ball_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion Garnelia Office Lime

        #region Garnelia Common

        /// <summary>
        /// Qkey define
        /// 1: Qkey define 
        /// 0: Gaming center define
        /// </summary>
        public uint GetQkeyDefine()
        {
            byte value = 0;
            // Reads the flag byte at EC 0x782 and tests bit 0x02. For example, 0x16 has that bit
            // set and returns 1, while 0x10 returns 0. GetOfficeModeFanTableType and
            // GetDefaultMode test bits 0x04 and 0x10 of the same byte.
            App.IOdrvEC.READ(0x782, ref value);
            if ((byte)(Convert.ToUInt64(value) & 0x02) == 0x02)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// return office mode fantable type
        /// </summary>
        /// <returns></returns>
        private int GetOfficeModeFanTableType()
        {
            int type = 0;
            byte value = 0;
            // Bit 0x04 of EC 0x782 selects type 2, otherwise type 1. So 0x16 gives 2 and 0x12
            // gives 1.
            App.IOdrvEC.READ(0x782, ref value);
            if ((byte)(Convert.ToUInt64(value) & 0x04) == 0x04)
                type = 2;
            else
                type = 1;

            return type;
        }

        private int GetDefaultMode()
        {
            int type = 0;
            byte value = 0;
            // Returns 1 when bit 0x10 of EC 0x782 is set and 0 when it is clear. The mask allows
            // only those two outcomes, so for example 0x16 returns 1 and 0x06 returns 0.
            App.IOdrvEC.READ(0x782, ref value);
            byte defMode = (byte)(Convert.ToUInt64(value) & 0x10);
            if (defMode == 0x00)
                type = 0;
            else if (defMode == 0x10)
                type = 1;

            return type;
        }

        private void GetGamingPLDefaultValue(ref uint PL1, ref uint PL2, ref uint PL4)
        {
            byte l_PL1 = 0, l_PL2 = 0, l_PL4 = 0;

            // Reads the gaming PL1, PL2 and PL4 bytes from EC 0x730, 0x731 and 0x732. The 0xFF
            // mask keeps each in 0..255. LoadRegistry passes its default fields as the ref
            // targets.
            App.IOdrvEC.READ(0x730, ref l_PL1);
            App.IOdrvEC.READ(0x731, ref l_PL2);
            App.IOdrvEC.READ(0x732, ref l_PL4);

            PL1 = (uint)(Convert.ToUInt64(l_PL1) & 0xFF);
            PL2 = (uint)(Convert.ToUInt64(l_PL2) & 0xFF);
            PL4 = (uint)(Convert.ToUInt64(l_PL4) & 0xFF);
        }

        private void GetOfficePLDefaultValue(ref uint PL1, ref uint PL2, ref uint PL4)
        {
            byte l_PL1 = 0, l_PL2 = 0, l_PL4 = 0;

            // Same as the gaming read, for the office limits at 0x734 to 0x736.
            App.IOdrvEC.READ(0x734, ref l_PL1);
            App.IOdrvEC.READ(0x735, ref l_PL2);
            App.IOdrvEC.READ(0x736, ref l_PL4);

            PL1 = (uint)(Convert.ToUInt64(l_PL1) & 0xFF);
            PL2 = (uint)(Convert.ToUInt64(l_PL2) & 0xFF);
            PL4 = (uint)(Convert.ToUInt64(l_PL4) & 0xFF);
        }

        private void SetPL1Value(ulong PL1)
        {
            // The three PL setters write to 0x783, 0x784 and 0x785 whatever the mode, keeping only
            // the low byte of the ulong.
            App.IOdrvEC.WRITE(0x783, (byte)PL1);
        }
        private void SetPL2Value(ulong PL2)
        {
            App.IOdrvEC.WRITE(0x784, (byte)PL2);
        }
        private void SetPL4Value(ulong PL4)
        {
            App.IOdrvEC.WRITE(0x785, (byte)PL4);
        }

        private uint GetTauDefaultValue()
        {
            uint tau_dufault = 0;
            byte l_tau = 0;
            // Reads the default Tau byte at EC 0x738. A 0 there is replaced by 56, the same value
            // the Tau fields start with.
            App.IOdrvEC.READ(0x738, ref l_tau);
            tau_dufault = (uint)(Convert.ToUInt64(l_tau) & 0xFF);
            if (tau_dufault == 0)
                tau_dufault = 56;

            return tau_dufault;
        }

        private int[] GetFanTablePWMDefault()
        {
            byte gaming_L1 = 0, gaming_L2 = 0, gaming_L3 = 0, gaming_L4 = 0, gaming_L5 = 0;
            int[] pwmLevel = new int[5];
            // Reads the five default fan-table PWM bytes from EC 0x786 to 0x78A into a new array
            // in level order. This is the only source for DefaultPWM.
            App.IOdrvEC.READ(0x786, ref gaming_L1);
            App.IOdrvEC.READ(0x787, ref gaming_L2);
            App.IOdrvEC.READ(0x788, ref gaming_L3);
            App.IOdrvEC.READ(0x789, ref gaming_L4);
            App.IOdrvEC.READ(0x78A, ref gaming_L5);
            pwmLevel[0] = (int)(Convert.ToUInt64(gaming_L1) & 0xFF);
            pwmLevel[1] = (int)(Convert.ToUInt64(gaming_L2) & 0xFF);
            pwmLevel[2] = (int)(Convert.ToUInt64(gaming_L3) & 0xFF);
            pwmLevel[3] = (int)(Convert.ToUInt64(gaming_L4) & 0xFF);
            pwmLevel[4] = (int)(Convert.ToUInt64(gaming_L5) & 0xFF);
            return pwmLevel;
        }

        private uint LocationToWatt(uint maxWatt, double moveLeft, double miniLeft)
        {
            double formula = 0, trackSpan = 140;
            int miniWatt = 5;

            // Maps a horizontal position to a wattage on a scale where a 140-unit span covers 5 to
            // maxWatt. Example: maxWatt 75, miniLeft 10, moveLeft 80 gives (75-5)/140 = 0.5 per
            // unit, then 70 * 0.5 = 35, so the result is 40. The product is truncated toward zero
            // before 5 is added.
            formula = (((int)maxWatt - miniWatt) / trackSpan);
            return (uint)((int)((moveLeft - miniLeft) * formula) + miniWatt);
        }

        private double WattToLocation(uint maxWatt, uint Watt, double miniLeft)
        {
            double formula = 0, trackSpan = 140;
            int miniWatt = 5;

            // Inverse of LocationToWatt on the same 140-unit scale. For maxWatt 75, Watt 40 and
            // miniLeft 10 it returns 35 / 0.5 + 10 = 80.
            formula = (((int)maxWatt - miniWatt) / trackSpan);
            return ((Watt - 5) / formula) + miniLeft;
        }

        private void SetTauValue(uint value)
        {
            // Unlike the PL values, Tau is not written to the EC. It is sent as an XtuCLI command
            // string, so a value of 56 becomes "-t -id 66 -v 56".
            XTUService.XtuCLI_Command("-t -id 66 -v " + value.ToString());
        }

        private int GetTauValue()
        {
            return 0;
        }
        #region Test & DeBug

        private void btn_test_0xB0_Click(object sender, RoutedEventArgs e)
        {
            // Debug toggle that flips between the two modes with the same steps as the mode-image
            // handlers.
            if (g_FanMode == (uint)enFanSpeedMode.GamingMode)
            {
                g_FanMode = (uint)enFanSpeedMode.OfficeMode;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanModeRegistry(g_FanMode, FanModeAutoSave);
            }
            else if (g_FanMode == (uint)enFanSpeedMode.OfficeMode)
            {
                g_FanMode = (uint)enFanSpeedMode.GamingMode;
                SetFanModeLayout(g_FanMode, 0);
                SetFanMode(g_FanMode, 0);
                SetFanModeRegistry(g_FanMode, FanModeAutoSave);
            }
        }

        #endregion Test & DeBug

        private int LevelToTau(int level)
        {
            // Converts a level index 0 to 19 into a Tau value. 0 gives 1, 1 to 8 map to
            // themselves, and 9 to 19 give 10, 12, 14, 16, 20, 24, 28, 32, 40, 48 and 56. Levels
            // outside 0..19 return 0.
            int tau = 0;
            switch (level)
            {
                case 0:
                    tau = 1;
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    tau = level;
                    break;
                case 9:
                    tau = 10;
                    break;
                case 10:
                    tau = 12;
                    break;
                case 11:
                    tau = 14;
                    break;
                case 12:
                    tau = 16;
                    break;
                case 13:
                    tau = 20;
                    break;
                case 14:
                    tau = 24;
                    break;
                case 15:
                    tau = 28;
                    break;
                case 16:
                    tau = 32;
                    break;
                case 17:
                    tau = 40;
                    break;
                case 18:
                    tau = 48;
                    break;
                case 19:
                    tau = 56;
                    break;
            }
            return tau;
        }

        private int TauToLevel(int Tau)
        {
            // Inverse of LevelToTau for the values in its table. Tau 1 maps to level 1 rather than
            // 0, and values outside the table, such as 9 or 60, return 0. Example: TauToLevel(56)
            // is 19, and LevelToTau(19) gives 56 again.
            int level = 0;
            switch (Tau)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    level = Tau;
                    break;
                case 10:
                    level = 9;
                    break;
                case 12:
                    level = 10;
                    break;
                case 14:
                    level = 11;
                    break;
                case 16:
                    level = 12;
                    break;
                case 20:
                    level = 13;
                    break;
                case 24:
                    level = 14;
                    break;
                case 28:
                    level = 15;
                    break;
                case 32:
                    level = 16;
                    break;
                case 40:
                    level = 17;
                    break;
                case 48:
                    level = 18;
                    break;
                case 56:
                    level = 19;
                    break;
            }
            return level;
        }

        public void imgAdvEco_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Switches the office advanced mode to Eco only on AC, in office mode, and when it is
            // not already Eco. It then re-applies the layout and mode, so the EC gets PL1 and PL2
            // of 25 when the Advanced item is active, and saves the choice regardless of
            // auto-save. Under Basic the stored value takes effect only once Advanced is chosen.
            if (PowerMode == 1 && g_FanMode == (uint)enFanSpeedMode.OfficeMode && g_FanOfficeAdvancedMode != (uint)enFanOfficeAdvancedMode.Eco)
            {
                g_FanOfficeAdvancedMode = (uint)enFanOfficeAdvancedMode.Eco;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanOfficeAdvancedModeRegistry(g_FanOfficeAdvancedMode);
            }
        }

        public void imgAdvStd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same guards for Standard. On AC with the Advanced item active, it restores the
            // office PL defaults read from the EC.
            if (PowerMode == 1 && g_FanMode == (uint)enFanSpeedMode.OfficeMode && g_FanOfficeAdvancedMode != (uint)enFanOfficeAdvancedMode.Standard)
            {
                g_FanOfficeAdvancedMode = (uint)enFanOfficeAdvancedMode.Standard;
                SetFanModeLayout(g_FanMode, g_FanOfficeMode);
                SetFanMode(g_FanMode, g_FanOfficeMode);
                SetFanOfficeAdvancedModeRegistry(g_FanOfficeAdvancedMode);
            }
        }
        #endregion Garnelia Common
        #endregion Garnelia Customize

        private void CustomizeInit()
        {
            // Sets the initial boost image and decides whether the mode images behave as buttons.
            // With ShowAllFanModes at 0 both get the normal image and no hand cursor; otherwise
            // both get a hand cursor. It must run after LoadRegistry has read ShowAllFanModes.
            img_FanBoost.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));

            if (ShowAllFanModes == 0)
            {
                imgGamingMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
                imgOfficeMode.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
            }
            else
            {
                imgGamingMode.Cursor = Cursors.Hand;
                imgOfficeMode.Cursor = Cursors.Hand;
            }

        }

        //add for mouse control tray monitor
        public void SetRegistry_TrayMonitor(int SwitchMode)
        {
            // Records the active mode for the tray monitor under Monitor\FanMode. Write failures
            // are swallowed, so a mode switch never fails because of this value.
            try
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\Monitor\\FanMode", "mode", SwitchMode, RegistryValueKind.DWord);
            }
            catch { }
        }
 
        private uint Optimize_CustomizeModeTempBar(string key, int A, int B, int C)
        {
            // Picks a value from three neighbouring bars A, B and C. "mid" returns B when A <= B
            // <= C and A otherwise; "left" returns the smaller of A and B; "right" returns the
            // larger of B and C. Any other key returns 0. Example: ("mid", 3, 7, 5) returns 3
            // because 7 > 5.
            int GmRecivedValue = 0;
            switch (key)
            {
                case "mid":

                    GmRecivedValue=B;
                    if (B >= A && B <= C)
                    { GmRecivedValue=B; }
                    else
                    { GmRecivedValue=A; }
                    break;

                case "left":

                    GmRecivedValue=A;
                    if (A > B)
                    { GmRecivedValue=B; }
                    else
                    { GmRecivedValue=A; }
                    break;

                case "right":

                    GmRecivedValue=C;
                    if (C < B)
                    { GmRecivedValue=B; }
                    else
                    { GmRecivedValue=C; }
                    break;

                default:
                    break;
            }
            return (uint)GmRecivedValue;
        }
        public void Default()
        {
            // LoadFanDefault writes the defaults to the registry, then Init pushes them to the EC
            // and the UI. DefaultPWM and the PL fields are not re-read here; they keep the values
            // from the last LoadRegistry.
            LoadFanDefault();
            Init();
        }

        public void Save()
        {

            // Toggles auto-save. Turning it on saves the current mode at once. Turning it off
            // first writes the EC default mode as FanMode, so the next start opens in that mode.
            // This must happen before the flag is cleared, because SetFanModeRegistry writes only
            // while the flag is still 1. The flag itself is saved last in both cases.
            if (FanModeAutoSave == 0)
            {
                FanModeAutoSave = 1;
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
                MainWindow.instance.cFanPowerSettingPage.text_PowerSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                MainWindow.instance.cFanPowerSettingPage.img_PowerSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
                SetFanModeRegistry(g_FanMode, FanModeAutoSave);
            }
            else
            {
                int mode = GetDefaultMode();
                if (mode == 0)
                    SetFanModeRegistry((uint)enFanSpeedMode.OfficeMode, FanModeAutoSave);
                else if (mode == 1)
                    SetFanModeRegistry((uint)enFanSpeedMode.GamingMode, FanModeAutoSave);

                FanModeAutoSave = 0;
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
                MainWindow.instance.cFanPowerSettingPage.text_PowerSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                MainWindow.instance.cFanPowerSettingPage.img_PowerSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            }
            SetFanAutoSaveRegistry(FanModeAutoSave);
        }

        private void Btn_FanSetting_Default_Click(object sender, RoutedEventArgs e)
        {
            Default();
        }

        private void Btn_FanSetting_Save_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Btn_FanSetting_Default_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover shows the highlight. MouseLeave always restores the normal look, because
            // Default has no on/off state.
            img_FanSetting_Default.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            text_FanSetting_Default.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
        }
        private void Btn_FanSetting_Default_MouseLeave(object sender, MouseEventArgs e)
        {
            img_FanSetting_Default.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            text_FanSetting_Default.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
        }

        private void Btn_FanSetting_Save_MouseEnter(object sender, MouseEventArgs e)
        {
            text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
            img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
        }
        private void Btn_FanSetting_Save_MouseLeave(object sender, MouseEventArgs e)
        {

            // Restores the look that matches FanModeAutoSave, the same pairing Init and Save use.
            if (FanModeAutoSave == 1)
            {
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
            }
            else
            {
                text_FanSetting_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
                img_FanSetting_Save.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            }

        }
    }
}
