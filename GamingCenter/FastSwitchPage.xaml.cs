/*
 * Runs the quick-settings page. On construction it sets the keyboard and light-bar support bits in
 * the embedded controller, loads the UI language and lays out the preset labels, then reads the
 * stored choices from the registry and pushes them to the controller, the display library and the
 * main window before drawing each toggle. Each click handler flips one feature: it updates the
 * toggle image, the registry value and the hardware or the shared state on MainWindow.instance.
 * The display presets share cDisplayMode, which decides the highlighted radio image, where the
 * advanced-settings gear sits and which settings dialog opens. Resume reapplies USB charging, the
 * light bar and the single-colour keyboard after the machine wakes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using MySettingDLL;

using Microsoft.Win32;

namespace GamingCenter
{
    public partial class FastSwitchPage : UserControl
    {
        /// <summary>
        /// Display library wrapper that handles contrast, gamma, brightness and display power. The
        /// standard preset and the display-power button call it directly; the other presets go
        /// through their settings objects.
        /// </summary>
        MySetting Mysetting = new MySetting();
        /// <summary>
        /// Set in the constructor so the main window and other pages can reach the live page, for
        /// example to call Resume or InitKBL. It always points to the page constructed most
        /// recently.
        /// </summary>
        public static FastSwitchPage instance = null;
        /// <summary>
        /// These mirror registry values. LoadSetting reads all of them, and Resume reads the dGPU
        /// and USB ones again. RegDisplayFeatureStatus starts at 1, the same default that the
        /// registry read and the first-run write use.
        /// </summary>
        private int RegdGPU;
        private int RegUSBCharger;
        private int RegDisplayFeatureStatus = 1;
        private int OSD_Status;


        /// <summary>
        /// These in-memory switch states decide which way the next click flips each toggle.
        /// LoadSetting sets them from the registry or the controller, and each click handler
        /// updates its own one.
        /// </summary>
        public bool WinKeySW = false;
        private bool LightBarSw = false;
        private bool dGPUSw = false;
        private bool USBCharge = false;
        public bool OSDSW = false;
        public bool RGBLB_S3_SW = false;
        public bool DisplayFeatureSW = true;
        /// <summary>
        /// The selected display preset: 0 standard, 1 gaming, 2 video, 3 read, 4 custom. It matches
        /// the DisplayMode registry value and the order of the radio images. A value outside 0 to 4
        /// highlights no radio and places no gear.
        /// </summary>
        public int cDisplayMode = 0;
        /// <summary>
        /// Power state of the single-colour keyboard, 1 on and 0 off. It is read and written only
        /// on the branch where m_ProjectID is 9 and SupportSingleColorKeyboard is 1, and it starts
        /// at 1 to match the registry default.
        /// </summary>
        public int SingleColorKBBLOnOff = 1;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer2 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Language index taken from the registry. btn_DisplayAdvancedSettingMargin uses it to pick
        /// the gear position for the current language. It holds 1 until SetLanguageDictionary
        /// assigns it.
        /// </summary>
        int g_Lang = 1;

        /// <summary>
        /// One settings object per non-standard preset, created once and reused for the page's
        /// whole lifetime. Each one is asked to LoadSetting when its preset is chosen and again
        /// just before its dialog is shown.
        /// </summary>
        public DisplayGamingModeSetting cDisplayGamingModeSetting = new DisplayGamingModeSetting();
        public DisplayVideoModeSetting cDisplayVideoModeSetting = new DisplayVideoModeSetting();
        public DisplayReadModeSetting cDisplayReadModeSetting = new DisplayReadModeSetting();
        public DisplayCustomModeSetting cDisplayCustomModeSetting = new DisplayCustomModeSetting();

        double BtnDisplayX;
        double BtnDisplayY;
        public bool BtnDisplayFlag = true;

        public FastSwitchPage()
        {
            // Order matters here. InitializeComponent must create the named controls first.
            // PreserveComponentGeometry must save the XAML margins before SetLanguageDictionary
            // restores or shifts them. SetLightBarTextBlockName needs the merged language
            // dictionary for FindResource. MainWindow.instance and its GmCustomize must already
            // exist, because nearly every step reads them.
            this.InitializeComponent();
            Utility.FastSwitchLog("----------" + Utility.GetTime() + "----------");
            // Sets the support bits in the controller before LoadSetting reads any toggle state
            // back from it.
            Write_Support_BYTE();
            FastSwitchPage.instance = this;
            // If this ran after SetLanguageDictionary, the saved margins would already include any
            // language shift, and switching language later would stack a second shift on top.
            PreserveComponentGeometry();
            SetLanguageDictionary();
            LoadSetting();
            // Runs after the language dictionary is merged, because the row title is looked up by
            // resource key.
            SetLightBarTextBlockName();
            CustomizeInit();
        }

        /// <summary>
        /// Original positions of the preset labels and radio images as laid out in XAML. Every
        /// language branch derives its margins from these values and not from the current margins,
        /// so switching language again and again never accumulates offsets.
        /// </summary>
        Thickness orgMargin_text_Standard;
        Thickness orgMargin_text_Gaming;
        Thickness orgMargin_text_Video;
        Thickness orgMargin_text_Read;
        Thickness orgMargin_text_Customize;

        Thickness orgMargin_imgStandard;
        Thickness orgMargin_imgGaming;
        Thickness orgMargin_imgVideo;
        Thickness orgMargin_imgRead;
        Thickness orgMargin_imgCustomize;

        private void PreserveComponentGeometry()
        {
            // Must run before the first SetLanguageDictionary. Until then these fields hold the
            // default Thickness of all zeros, and restoring from them would pile every label and
            // image in the top-left corner.
            orgMargin_text_Standard = text_Standard.Margin;
            orgMargin_text_Gaming = text_Gaming.Margin;
            orgMargin_text_Video = text_Video.Margin;
            orgMargin_text_Read = text_Read.Margin;
            orgMargin_text_Customize = text_Customize.Margin;

            orgMargin_imgStandard = imgStandard.Margin;
            orgMargin_imgGaming = imgGaming.Margin;
            orgMargin_imgVideo = imgVideo.Margin;
            orgMargin_imgRead = imgRead.Margin;
            orgMargin_imgCustomize = imgCustomize.Margin;
        }

        public void SetLanguageDictionary()
        {
            string langname = "en-US";
            int lang = 1;
            try
            {
                // If the read throws, lang keeps 1 and the page loads zh-CN. A stored value
                // outside 0 to 8 falls to the default branch and loads en-US.
                lang = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 1);
            }
            catch
            {
            }

            ResourceDictionary dict = new ResourceDictionary();
            // g_Lang is assigned before the gear call so the gear is placed for this language. At
            // construction cDisplayMode is still 0, so that call only hides the gear; LoadSetting
            // places it later for the stored preset.
            g_Lang = lang;

            /// Set Display Advanced Setting Margin ( btn_DisplayAdvancedSetting )
            btn_DisplayAdvancedSettingMargin();


            // Each case picks a resource file and puts the preset labels and radio images back at
            // their saved margins. Only Russian (7) shifts them, with a second set of offsets when
            // CustomizeTarget is 12. Cases 0 and 4 also load a different file when CustomizeTarget
            // is 9.
            switch (lang)
            {
                case 0:
                    if (MainWindow.instance.CustomizeTarget == 9) dict.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    langname = "en-US";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 1:
                    dict.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    langname = "zh-CN";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 2:
                    dict.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    langname = "tr-TR";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 3:
                    dict.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    langname = "zh-TW";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 4:
                    if (MainWindow.instance.CustomizeTarget == 9) dict.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    else dict.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    langname = "de-DE";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 5:
                    dict.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    langname = "hu-HU";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 6:
                    dict.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    langname = "ko-KR";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                case 7:
                    // The Russian resource file and the label offsets below both depend on
                    // CustomizeTarget 12, so the layout matches the strings actually loaded.
                    if (MainWindow.instance.CustomizeTarget == 12) dict.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
                    else dict.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    langname = "ru-RU";

                    if (MainWindow.instance.CustomizeTarget == 12)
                    {
                        imgStandard.Margin = orgMargin_imgStandard;
                        // Each offset is taken from the saved original. Every image gets an offset
                        // 5 larger than its label so the label stays beside its radio: here
                        // imgGaming -30 and text_Gaming -35, or imgRead 15 and text_Read 10.
                        text_Standard.Margin = Utility.MarginOffset(orgMargin_text_Standard, -5, 0, 0, 0);

                        imgGaming.Margin = Utility.MarginOffset(orgMargin_imgGaming, -30, 0, 0, 0);
                        text_Gaming.Margin = Utility.MarginOffset(orgMargin_text_Gaming, -35, 0, 0, 0);

                        imgVideo.Margin = Utility.MarginOffset(orgMargin_imgVideo, -35, 0, 0, 0);
                        text_Video.Margin = Utility.MarginOffset(orgMargin_text_Video, -40, 0, 0, 0);

                        imgRead.Margin = Utility.MarginOffset(orgMargin_imgRead, 15, 0, 0, 0);
                        text_Read.Margin = Utility.MarginOffset(orgMargin_text_Read, 10, 0, 0, 0);

                        imgCustomize.Margin = Utility.MarginOffset(orgMargin_imgCustomize, 0, 0, 0, 0);
                        text_Customize.Margin = Utility.MarginOffset(orgMargin_text_Customize, -5, 0, 0, 0);
                    }
                    else
                    {
                        imgStandard.Margin = orgMargin_imgStandard;
                        text_Standard.Margin = Utility.MarginOffset(orgMargin_text_Standard, -5, 0, 0, 0);

                        // Without CustomizeTarget 12 the shifts are larger for the middle presets.
                        // For example, the video pair gets -70 and -75 against the saved 330 and
                        // 358 from XAML.
                        imgGaming.Margin = Utility.MarginOffset(orgMargin_imgGaming, -35, 0, 0, 0);
                        text_Gaming.Margin = Utility.MarginOffset(orgMargin_text_Gaming, -40, 0, 0, 0);

                        imgVideo.Margin = Utility.MarginOffset(orgMargin_imgVideo, -70, 0, 0, 0);
                        text_Video.Margin = Utility.MarginOffset(orgMargin_text_Video, -75, 0, 0, 0);

                        imgRead.Margin = Utility.MarginOffset(orgMargin_imgRead, -35, 0, 0, 0);
                        text_Read.Margin = Utility.MarginOffset(orgMargin_text_Read, -40, 0, 0, 0);

                        imgCustomize.Margin = Utility.MarginOffset(orgMargin_imgCustomize, -25, 0, 0, 0);
                        text_Customize.Margin = Utility.MarginOffset(orgMargin_text_Customize, -30, 0, 0, 0);
                    }
                    break;
                case 8:
                    dict.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    langname = "ja-JP";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
                default:
                    dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    langname = "en-US";
                    imgStandard.Margin = orgMargin_imgStandard;
                    text_Standard.Margin = orgMargin_text_Standard;
                    imgGaming.Margin = orgMargin_imgGaming;
                    text_Gaming.Margin = orgMargin_text_Gaming;
                    imgVideo.Margin = orgMargin_imgVideo;
                    text_Video.Margin = orgMargin_text_Video;
                    imgRead.Margin = orgMargin_imgRead;
                    text_Read.Margin = orgMargin_text_Read;
                    imgCustomize.Margin = orgMargin_imgCustomize;
                    text_Customize.Margin = orgMargin_text_Customize;
                    break;
            }

            // Load language from registry, and overwrite the language files.
            if (MainWindow.instance.CustomizeTarget == 16) Utility.LoadLanguageFromRegistry(langname, ref dict, "GamingCenter");

            // Adding the dictionary to this control's own Resources resolves the DynamicResource
            // texts in the XAML. Each call adds one more dictionary, and WPF searches merged
            // dictionaries from the last one added, so the newest language wins on any duplicate
            // key.
            this.Resources.MergedDictionaries.Add(dict);
            
            ///---- Test RGBW Gaming Glow Effect ----///
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
                // Assigning Text directly replaces the DynamicResource reference on this label.
                // The label keeps this string even if another dictionary is merged later.
                text_Gaming.Text = (this.FindResource("strGame_PF_Platform")).ToString();
            }

        }

        private void LoadSetting()
        {
            Utility.FastSwitchLog("------LoadSetting()------");
            byte status = 0;
            
            /// ------------------------------------------------------------------------------------ ///
            /// FastSwitchPage                                                                       ///
            /// Current feature status of macro keypad control is stored in the registry table.      ///
            /// While UI page is enter, feature status will be Loaded from registry and diplayed.    ///
            /// ------------------------------------------------------------------------------------ ///
            try
            {
                // All reads share one try. If any read throws, the catch writes defaults for every
                // key. Fields read before the failing call keep the values they read, and the rest
                // keep their current values.
                RegUSBCharger = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "USBCharger", 0);
                RegdGPU = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "dGPU", 0);
                cDisplayMode = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 0);
                OSD_Status = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "OSD_Status", 0);
                RegDisplayFeatureStatus = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayFeatureStatus", 1);
                if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
                {
                    // The single-colour keyboard state is read only for this project and keyboard
                    // combination; otherwise the field keeps its initial 1.
                    SingleColorKBBLOnOff = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "SingleColorKBBLOnOff", 1);
                }
            }
            catch
            {
                // First time in the control center - write the default values
                RegDisplayFeatureStatus = 1;
                // First-run defaults: every switch off, standard preset, the display feature on,
                // and the single-colour keyboard on where it is supported.
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "SilentMode", 0, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "USBCharger", 0, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "dGPU", 0, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 0, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "OSD_Status", 0, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "RGBLB_S3", 0, RegistryValueKind.DWord);

                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayFeatureStatus", 1, RegistryValueKind.DWord);

                if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
                {
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "SingleColorKBBLOnOff", 1, RegistryValueKind.DWord);
                    // The field is set along with the registry so InitKBL, called below, draws and
                    // applies the same default it just stored.
                    SingleColorKBBLOnOff = 1;
                }
            }
            /// --- Fast Switch Keyboard Light Setting ---
            App.IOdrvEC.READ(0x768, ref status);
            // Bit 0 of controller byte 0x768 is read as the Win-key lock state. For example, 0x03
            // reads as locked and 0x02 as unlocked, and the toggle image and WinKeySW follow it.
            if ((status & 0x01) == 1)
            {
                Utility.FastSwitchLog("WinKey Lock");
                WinKeySW = true;
                imgWinKey.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
            }
            else
            {
                Utility.FastSwitchLog("WinKey UnLock");
                WinKeySW = false;
                imgWinKey.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
            }

            /// --- Init KBL Status ---
            InitKBL();
            /// --- END ---

            /// --- Fast Switch LightBar Light Setting ---
            if (MainWindow.instance.SupportLightbar != 0 || MainWindow.instance.SupportRGBLB != 0xff)
            {
                // The light-bar row stays when either support value shows a light bar:
                // SupportLightbar is non-zero, or SupportRGBLB is anything other than 0xff.
                // Otherwise the row is hidden, not collapsed, so its space stays in the layout.
                InitLightBar();
            }
            else
            {
                grid_LB.Visibility = System.Windows.Visibility.Hidden;
            }


            // The stored USB choice is pushed to the controller in both directions at load, so the
            // controller bit matches the registry from the start.
            if (RegUSBCharger == 1)
            {
                imgUSBCharge.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                USBChargeOn();
                USBCharge = true;
            }
            else
            {
                imgUSBCharge.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                USBChargeOff();
                USBCharge = false;
            } 
            /// --- Fast Switch dGPU Setting ---
            if (RegdGPU == 1)
            {
                // The dGPU switch is only drawn here. SetNVCtrlPanel is called from the click
                // handler alone, so loading reflects the stored value without reapplying it.
                Utility.FastSwitchLog("dGPU ON");
                dGPUSw = true;
                imgMaxGPU.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
            }
            else
            {
                Utility.FastSwitchLog("dGPU OFF");
                dGPUSw = false;
                imgMaxGPU.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
            }
            /// --- Fast Switch OSD Setting ---
            if (OSD_Status == 1)
            {
                // OSD_Status 1 draws the toggle as on and stops MainWindow.instance.osd; 0 draws
                // it as off and starts it. GridOSD_MouseDown keeps the same pairing.
                OSDSW = true;
                imgOSD.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                MainWindow.instance.osd.Stop();
            }
            else
            {
                OSDSW = false;
                imgOSD.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                MainWindow.instance.osd.Start();
            }
            /// --- Fast Switch Display Feature Setting ---
            if (RegDisplayFeatureStatus == 1)
            {
                // DisplayFeatureSW decides which way the switch flips on the next click. The
                // preset radios below are only enabled and applied when it is on.
                DisplayFeatureSW = true;
                imgDisplayFeature.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
            }
            else
            {
                DisplayFeatureSW = false;
                imgDisplayFeature.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
            }
            /// --- Fast Switch Display Mode Setting ---
            Utility.FastSwitchLog("Dispaly Mode " + cDisplayMode.ToString());

            // With the feature on, only the stored preset's radio gets the focus image. The other
            // four keep whatever Source they already have, which at construction is none.
            if (RegDisplayFeatureStatus == 1)
            {

                switch (cDisplayMode)
                {
                    case 0:
                        imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                        // The standard preset applies its fixed values directly. The other presets
                        // hand the work to their settings object's LoadSetting.
                        SetDisplayStandardMode();
                        break;
                    case 1:
                        imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                        cDisplayGamingModeSetting.LoadSetting();
                        break;
                    case 2:
                        imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                        cDisplayVideoModeSetting.LoadSetting();
                        break;
                    case 3:
                        imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                        cDisplayReadModeSetting.LoadSetting();
                        break;
                    case 4:
                        imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                        cDisplayCustomModeSetting.LoadSetting();
                        break;
                    default:
                        break;
                }
                /// Set Display Advanced Setting Margin ( btn_DisplayAdvancedSetting )
                btn_DisplayAdvancedSettingMargin();
            }
            else // RegDisplayFeatureStatus == 0
            {
                // With the feature off, the radios are greyed out and no preset is applied.
                // cDisplayMode keeps the stored value, so turning the feature on later brings that
                // preset back.
                DisplayFeatureDisable();
            }
            
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
                // The game-mode row is hidden, not collapsed, for this project and keyboard
                // combination, so its space stays in the layout.
                grid_GameMode.Visibility = Visibility.Hidden;
            }
        }

        private void Write_Support_BYTE()
        {
            byte support_byte = 0;
            // Read-modify-write keeps the other bits of 0x766: 0x80 | 0x03 gives 0x83. This runs
            // at construction and again on every Resume.
            App.IOdrvEC.READ(0x766, ref support_byte);
            support_byte = (byte)(support_byte | 0x03);			//set bit0 , bit1=1  HAVE LightBar and KeyBoard 
            App.IOdrvEC.WRITE(0x766, support_byte);
        }

        private void USBChargeOn()
        {
            byte status = 0;
            App.IOdrvEC.READ(0x767, ref status);
            // Masking with 0xEF clears bit 4 and adding 0x10 sets it again, so the bit always ends
            // set and the other bits are kept. For example, 0x25 becomes 0x25 and then 0x35, and
            // 0x35 becomes 0x25 and then 0x35 again.
            status = (byte)(status & 0xEF);
            App.IOdrvEC.WRITE(0x767, (byte)(status + 0x10)); //turn on USB Charge
        }

        private void USBChargeOff()
        {
            byte status = 0;
            App.IOdrvEC.READ(0x767, ref status);
            // The same mask without the add, so bit 4 always ends cleared: 0x35 becomes 0x25.
            status = (byte)(status & 0xEF);
            App.IOdrvEC.WRITE(0x767, status); //turn off USB Charge
        }

        private void WinKeyOnOff()
        {
            byte status = 0;
            App.IOdrvEC.READ(0x767, ref status);
            // Bit 0 of 0x767 is always written as 1 whatever the current lock state, so 0x40
            // becomes 0x41. The lock state is read back from bit 0 of 0x768, and callers such as
            // EnableGamingMode check that bit first to decide whether to call this at all.
            status = (byte)(status & 0xFE);
            App.IOdrvEC.WRITE(0x767, (byte)(status + 0x01));
        }

        private void LightBarOnOff()
        {
            byte status = 0;
            App.IOdrvEC.READ(0x767, ref status);
            // The same pattern on bit 1: 0xFD clears it and adding 0x02 sets it, so 0x41 becomes
            // 0x43. InitLightBar reads the light-bar state back from bit 1 of 0x768.
            status = (byte)(status & 0xFD);
            App.IOdrvEC.WRITE(0x767, (byte)(status + 0x02)); 
        }

        public void InitKBL()
        {
            // Single-colour path: the image follows SingleColorKBBLOnOff, and the value is also
            // sent to the keyboard, so this method both draws and applies. Calling it is enough to
            // restore the keyboard after Resume rereads the registry.
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
                if (SingleColorKBBLOnOff == 1)
                {
                    imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));

                }
                else
                {
                    imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                }
                GamingCenter.SingleColorKeyboardCtrl.SetPower(SingleColorKBBLOnOff);
            }
            else
            {
                // Shared path: it only draws from MainWindow.instance.g_KBBLOnOff. A value of -1
                // leaves the image untouched, 1 draws on, and any other value draws off.
                if (MainWindow.instance.g_KBBLOnOff != -1)
                {
                    if (MainWindow.instance.g_KBBLOnOff == 1)
                    {
                        imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                    }
                    else
                    {
                        imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                    }
                }
            }
        }

        public void Resume()
        {
            Utility.FastSwitchLog("----------" + Utility.GetTime() + "----------");
            Utility.FastSwitchLog("Resume");

            // If the read fails it is logged, and the fields keep their previous values, so the
            // last known USB choice is still reapplied below.
            try
            {
                RegdGPU = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "dGPU", 0);
                RegUSBCharger = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "USBCharger", 0);
            }
            catch
            {
                Utility.FastSwitchLog("Resume read registry fail");
            }

            // The support bits are set again after wake, before the USB bit is written.
            Write_Support_BYTE();
           
            // Only the on state is pushed. When RegUSBCharger is 0, the controller byte is left as
            // it is.
            if (RegUSBCharger == 1)
            {
               USBChargeOn();
            }

        
            // Redraws the light-bar toggle from bit 1 of 0x768 or from g_LightBarOnOff. Nothing is
            // written to the controller here.
            InitLightBar();
            
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
                try
                {
                    // The stored single-colour state is read again and reapplied through InitKBL,
                    // which also sends it to the keyboard. If the read throws, the in-memory value
                    // is used.
                    SingleColorKBBLOnOff = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "SingleColorKBBLOnOff", 1);
                }
                catch
                {
                }
                InitKBL();
            }

        }

        public void InitLightBar()
        {
            // When SupportRGBLB is 0xff, the state comes from bit 1 of controller byte 0x768, and
            // a set 0x02 bit draws on. Otherwise it comes from g_LightBarOnOff, where only 1 draws
            // on, so -1 and 0 both draw off.
            if (MainWindow.instance.SupportRGBLB == 0xff)
            {
                byte status = 0;
                App.IOdrvEC.READ(0x768, ref status);
                if ((status & 0x02) == 0x02)
                {
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                }
                else
                {
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                }
            }
            else
            {
                if (MainWindow.instance.g_LightBarOnOff == 1)
                {
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                }
                else
                {
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                }
            }
        }

        private void imgWinKey_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("----------" + Utility.GetTime() + "----------");
            Utility.FastSwitchLog("WinKey Down");
            // Sends the controller request only. imgWinKey and WinKeySW are set in LoadSetting,
            // from bit 0 of 0x768.
            WinKeyOnOff();
        }

        //New UI( RGB Gaming Keyboard ) - 170424
        private void imgKBL_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored unless MainWindow.instance.PowerOn_Flag is true, so the keyboard
            // switch does nothing in that state.
            if (MainWindow.instance.PowerOn_Flag == true)
            {
                Utility.FastSwitchLog("[imgKBL_MouseDown]");
                if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
                {
                    // Any value other than 1 counts as off and flips to 1; 1 flips to 0. The new
                    // value is then sent to the keyboard and saved to the registry, in that order.
                    if (SingleColorKBBLOnOff != 1)
                    {
                        Utility.FastSwitchLog("[imgKBL_MouseDown] RGB Keyboard ON");
                        imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" +  @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                        SingleColorKBBLOnOff = 1;
                    }
                    else
                    {
                        Utility.FastSwitchLog("[imgKBL_MouseDown] RGB Keyboard OFF");
                        imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                        SingleColorKBBLOnOff = 0;
                    }

                    SingleColorKeyboardCtrl.SetPower(SingleColorKBBLOnOff);

                    /// Record Registry - "SingleColorKBBLOnOff"
                    SetSingleColorKBBLOnOff_Registry(SingleColorKBBLOnOff);
                }
                else
                {
                    // A value of -1 in g_KBBLOnOff makes the click do nothing. Otherwise the same
                    // flip rule applies: anything other than 1 becomes 1, and 1 becomes 0.
                    if (MainWindow.instance.g_KBBLOnOff != -1)
                    {
                        if (MainWindow.instance.g_KBBLOnOff != 1)
                        {
                            Utility.FastSwitchLog("[imgKBL_MouseDown] RGB Keyboard ON");
                            imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                            MainWindow.instance.g_KBBLOnOff = 1;
                        }
                        else
                        {
                            Utility.FastSwitchLog("[imgKBL_MouseDown] RGB Keyboard OFF");
                            imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                            MainWindow.instance.g_KBBLOnOff = 0;
                        }

                        /// Set Light_OnOff
                        MainWindow.instance.Set_Light_OnOff_Layout(0, MainWindow.instance.g_KBBLOnOff);
                        // The layout and the hardware both get the new keyboard state through
                        // MainWindow with 0 as the first argument; the light-bar handler makes the
                        // same two calls with 1. SetPowerOnHiddenTimer(1) follows the change.
                        MainWindow.instance.Set_Light_OnOff(0, MainWindow.instance.g_KBBLOnOff);
                        MainWindow.instance.SetPowerOnHiddenTimer(1);
                    }
                }
            }
        }

        private void imgLightBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("[imgLightBar_MouseDown]");
            // A value of -1 in g_LightBarOnOff blocks the click on both paths. The return also
            // skips the registry write at the end.
            if (MainWindow.instance.SupportRGBLB == 0xff)
            {
                if (MainWindow.instance.g_LightBarOnOff == -1)
                {
                    return;
                }
                try
                {
                    // Controller path: only the bit 1 request is sent. g_LightBarOnOff and the
                    // image are not changed here, and a failing call is written to the console and
                    // otherwise ignored.
                    LightBarOnOff();
                }
                catch
                {
                    Console.WriteLine("BarScroll_MyLightBarOnOff_Click failed");
                }
            }
            else
            {
                if (MainWindow.instance.g_LightBarOnOff == -1)
                {
                    return;
                }
                // Same flip rule as the keyboard: anything other than 1 becomes 1, and 1 becomes
                // 0. The new value then goes to MainWindow and to MyLightBar, together with
                // MyLightBar's current welcome mode.
                if (MainWindow.instance.g_LightBarOnOff != 1)
                {
                    MainWindow.instance.g_LightBarOnOff = 1;
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                }
                else
                {
                    MainWindow.instance.g_LightBarOnOff = 0;
                    imgLightBar.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                }

                /// Set Light_OnOff
                MainWindow.instance.Set_Light_OnOff_Layout(1, MainWindow.instance.g_LightBarOnOff);
                MainWindow.instance.Set_Light_OnOff(1, MainWindow.instance.g_LightBarOnOff);
                MyLightBar.instance.SetOEMService(MainWindow.instance.g_LightBarOnOff, MyLightBar.instance.g_WelcomeMode);
            }
            // Runs after either path and stores g_LightBarOnOff, as it stands at this point, under
            // LightBarOnOff.
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "LightBarOnOff", MainWindow.instance.g_LightBarOnOff, RegistryValueKind.DWord);

        }

        private void imgUSBCharge_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("USB Charger");
            // Each branch runs in the same order: image, registry, controller, then the USBCharge
            // flag that decides which way the next click flips.
            if (!(USBCharge))
            {
                Utility.FastSwitchLog("USB Charger ON");
                imgUSBCharge.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "USBCharger", 1, RegistryValueKind.DWord);
                USBChargeOn();
                USBCharge = true;
            }
            else
            {

                Utility.FastSwitchLog("USB Charger OFF");
                imgUSBCharge.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "USBCharger", 0, RegistryValueKind.DWord);
                USBChargeOff();
                USBCharge = false;
            }
        }

        private void imgdGPU_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("dGPU");

            // SetNVCtrlPanel receives 1 or 0 before the image, the registry value and dGPUSw are
            // updated. If it throws, none of those three change, and the next click tries the same
            // direction again.
            if (!(dGPUSw))
            {

                Utility.FastSwitchLog("dGPU ON");
                NVControlSetting.SetNVCtrlPanel(1);
                imgMaxGPU.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "dGPU", 1, RegistryValueKind.DWord);
                dGPUSw = true;
            }
            else
            {
                Utility.FastSwitchLog("dGPU OFF");
                NVControlSetting.SetNVCtrlPanel(0);
                imgMaxGPU.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "dGPU", 0, RegistryValueKind.DWord);
                dGPUSw = false;
            }

        }

        public void SetDisplayStandardMode()
        {
            // Fixed contrast, gamma and brightness arguments. The same call runs for the standard
            // radio, when loading with mode 0, and when the display feature is turned off.
            Mysetting.SetContrast(2);
            Mysetting.SetGamma(4);
            Mysetting.SetBrightness(0,0,0);
        }

        private void imgStandard_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Standard Mode");
            // Each preset handler sets all five radio images so only its own shows focus, applies
            // the preset, and sets cDisplayMode before the gear call, because that method places
            // the gear from it. It saves the mode last. The handlers never read their arguments,
            // which is why DisplayFeatureEnable can call them with null event args.
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            SetDisplayStandardMode();
            // Must be set before the gear call on the next line; for 0 that call hides the gear.
            cDisplayMode = 0;
            btn_DisplayAdvancedSettingMargin();
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 0, RegistryValueKind.DWord);
        }

        private void imgGaming_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Gaming Mode");
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            // Same sequence as the standard handler, but the gaming settings object loads its
            // stored values instead of the fixed standard ones, and the gear becomes visible
            // beside this label.
            cDisplayGamingModeSetting.LoadSetting();
            cDisplayMode = 1;
            btn_DisplayAdvancedSettingMargin();
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 1, RegistryValueKind.DWord);
        }

        private void imgVideo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Video Mode");
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            cDisplayVideoModeSetting.LoadSetting();
            cDisplayMode = 2;
            btn_DisplayAdvancedSettingMargin();
            // Stored as 2, the value that LoadSetting and DisplayFeatureEnable map back to the
            // video preset.
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 2, RegistryValueKind.DWord);
        }

        private void imgRead_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Read Mode");
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            cDisplayReadModeSetting.LoadSetting();
            cDisplayMode = 3;
            btn_DisplayAdvancedSettingMargin();
            // Stored as 3, the value that LoadSetting and DisplayFeatureEnable map back to the
            // read preset.
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 3, RegistryValueKind.DWord);
        }

        private void imgCustomize_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Customize Mode");
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            cDisplayCustomModeSetting.LoadSetting();
            cDisplayMode = 4;
            btn_DisplayAdvancedSettingMargin();
            // Stored as 4, the value that LoadSetting and DisplayFeatureEnable map back to the
            // custom preset.
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", 4, RegistryValueKind.DWord);
        }

        public void SetLightBarTextBlockName()
        {
            // The row title comes from the merged language dictionary, so this must run after
            // SetLanguageDictionary; FindResource throws if the key is absent. The text is
            // assigned once as a plain string, so merging another dictionary later does not change
            // it.
            if (MainWindow.instance.SupportRGBLB != 0xff)
            {
                text_LB.Text = (string)this.FindResource("strLightBar");
            }
            else
            {
                text_LB.Text = (string)this.FindResource("strProjectLight");
            }

        }
        ////---- Test for RGBW Solution ----////
        public void DisPlayOFF()
        {
            // Makes the same display library call as the display-power button, without touching
            // the button.
            Mysetting.DisplayOnOff(2);
        }
        private void btnDisplay_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled before the call, so further clicks on it are ignored.
            btnDisplay.IsEnabled = false;
            Mysetting.DisplayOnOff(2);
        }

        private void btnDisplay_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover and normal images come from the customization folder named by
            // GmCustomize.path, the same folder every toggle image uses.
            imgDisplay.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
        }

        private void btnDisplay_MouseLeave(object sender, MouseEventArgs e)
        {
            imgDisplay.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
        }

        //------------------ btn_DisplayAdvancedSetting ------------------//
        public void btn_DisplayAdvancedSettingMargin()
        {
            // Mode 0 hides the gear. For modes 1 to 4 the gear is shown, and its left margin comes
            // from a per-language table; Russian is split further on CustomizeTarget 12. For
            // example, g_Lang 3 with mode 2 gives 394, and Russian with CustomizeTarget 12 and
            // mode 4 gives 758. A g_Lang outside 0 to 8 matches no branch, so the margin stays
            // where it was, which at first is the 280 from the XAML.
            switch (cDisplayMode)
            {
                case 0:
                    grid_screensetting.Visibility = Visibility.Hidden;
                    break;
                case 1:
                    grid_screensetting.Visibility = Visibility.Visible;
                    if (g_Lang == 0) grid_screensetting.Margin = new Thickness(280, 31, 0, 0);
                    if (g_Lang == 1) grid_screensetting.Margin = new Thickness(258, 31, 0, 0);
                    if (g_Lang == 2) grid_screensetting.Margin = new Thickness(280, 31, 0, 0);
                    if (g_Lang == 3) grid_screensetting.Margin = new Thickness(258, 31, 0, 0);
                    if (g_Lang == 4) grid_screensetting.Margin = new Thickness(262, 31, 0, 0);
                    if (g_Lang == 5) grid_screensetting.Margin = new Thickness(262, 31, 0, 0);
                    if (g_Lang == 6) grid_screensetting.Margin = new Thickness(270, 31, 0, 0);
                    if (g_Lang == 7)
                    {
                        if (MainWindow.instance.CustomizeTarget == 12)
                            grid_screensetting.Margin = new Thickness(250, 31, 0, 0);
                        else
                            grid_screensetting.Margin = new Thickness(220, 31, 0, 0);
                    }
                    if (g_Lang == 8) grid_screensetting.Margin = new Thickness(273, 31, 0, 0);
                    break;
                case 2:
                    grid_screensetting.Visibility = Visibility.Visible;
                    // These left margins place the gear just after the video label. They differ by
                    // language because the label text widths differ.
                    if (g_Lang == 0) grid_screensetting.Margin = new Thickness(402, 31, 0, 0);
                    if (g_Lang == 1) grid_screensetting.Margin = new Thickness(394, 31, 0, 0);
                    if (g_Lang == 2) grid_screensetting.Margin = new Thickness(391, 31, 0, 0);
                    if (g_Lang == 3) grid_screensetting.Margin = new Thickness(394, 31, 0, 0);
                    if (g_Lang == 4) grid_screensetting.Margin = new Thickness(402, 31, 0, 0);
                    if (g_Lang == 5) grid_screensetting.Margin = new Thickness(390, 31, 0, 0);
                    if (g_Lang == 6) grid_screensetting.Margin = new Thickness(408, 31, 0, 0);
                    if (g_Lang == 7)
                    {
                        if (MainWindow.instance.CustomizeTarget == 12)
                            grid_screensetting.Margin = new Thickness(437, 31, 0, 0);
                        else
                            grid_screensetting.Margin = new Thickness(388, 31, 0, 0);
                    }
                    if (g_Lang == 8) grid_screensetting.Margin = new Thickness(406, 31, 0, 0);
                    break;
                case 3:
                    grid_screensetting.Visibility = Visibility.Visible;
                    if (g_Lang == 0) grid_screensetting.Margin = new Thickness(555, 31, 0, 0);
                    if (g_Lang == 1) grid_screensetting.Margin = new Thickness(530, 31, 0, 0);
                    if (g_Lang == 2) grid_screensetting.Margin = new Thickness(529, 31, 0, 0);
                    if (g_Lang == 3) grid_screensetting.Margin = new Thickness(530, 31, 0, 0);
                    if (g_Lang == 4) grid_screensetting.Margin = new Thickness(536, 31, 0, 0);
                    if (g_Lang == 5) grid_screensetting.Margin = new Thickness(550, 31, 0, 0);
                    if (g_Lang == 6) grid_screensetting.Margin = new Thickness(530, 31, 0, 0);
                    if (g_Lang == 7)
                    {
                        if (MainWindow.instance.CustomizeTarget == 12)
                            grid_screensetting.Margin = new Thickness(557, 31, 0, 0);
                        else
                            grid_screensetting.Margin = new Thickness(540, 31, 0, 0);
                    }
                    if (g_Lang == 8) grid_screensetting.Margin = new Thickness(528, 31, 0, 0);
                    break;
                case 4:
                    grid_screensetting.Visibility = Visibility.Visible;
                    // The custom-preset column is rightmost, so its gear positions are the
                    // largest; German uses 750 against 708 for English.
                    if (g_Lang == 0) grid_screensetting.Margin = new Thickness(708, 31, 0, 0);
                    if (g_Lang == 1) grid_screensetting.Margin = new Thickness(679, 31, 0, 0);
                    if (g_Lang == 2) grid_screensetting.Margin = new Thickness(666, 31, 0, 0);
                    if (g_Lang == 3) grid_screensetting.Margin = new Thickness(679, 31, 0, 0);
                    if (g_Lang == 4) grid_screensetting.Margin = new Thickness(750, 31, 0, 0);
                    if (g_Lang == 5) grid_screensetting.Margin = new Thickness(708, 31, 0, 0);
                    if (g_Lang == 6) grid_screensetting.Margin = new Thickness(710, 31, 0, 0);
                    if (g_Lang == 7)
                    {
                        if (MainWindow.instance.CustomizeTarget == 12)
                            grid_screensetting.Margin = new Thickness(758, 31, 0, 0);
                        else
                            grid_screensetting.Margin = new Thickness(772, 31, 0, 0);
                    }
                    if (g_Lang == 8) grid_screensetting.Margin = new Thickness(720, 31, 0, 0);
                    break;
                default:
                    break;
            }
        }


        private void GridOSD_MouseDown(object sender, MouseButtonEventArgs e)
        {
	        // Turning the switch on stops MainWindow.instance.osd, and turning it off starts it,
	        // the same pairing LoadSetting uses. The new state is also written to osd.txt as ON or
	        // OFF.
	        if (!OSDSW)
	        {
		        MainWindow.instance.osd.Stop();
		        Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "OSD_Status", 1, RegistryValueKind.DWord);
		        imgOSD.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
		        OSDSW = true;
		        WriteOSDFile("ON");
	        }
	        else
	        {
		        MainWindow.instance.osd.Start();
		        Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "OSD_Status", 0, RegistryValueKind.DWord);
		        imgOSD.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));
		        OSDSW = false;
		        WriteOSDFile("OFF");
	        }
        }

        private void WriteOSDFile(string status)
        {
	        // The file sits in the all-users documents folder. FileMode.Create creates it or
	        // truncates an existing one, so it only ever holds the latest status. Encoding.Default
	        // is the system ANSI code page.
	        string str_osd = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\osd.txt";

	        FileStream fs = new FileStream(str_osd, FileMode.Create);
	        StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
	        sw.Write(status);
	        // Closing the writer flushes the text and also closes fs, so the second Close has no
	        // further effect.
	        sw.Close();
	        fs.Close();
        }

        private void imgDisplayFeatureSW_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DisplayFeatureSW picks the direction. Both paths save DisplayFeatureStatus, redraw
            // the switch and then enable or disable the preset radios.
            if (!DisplayFeatureSW)
            {
                DisplayFeatureOn();
            }
            else
            {
                DisplayFeatureOff();
            }

        }

        private void DisplayFeatureDisable()
        {
            // Disabled images receive no mouse clicks, so the preset handlers cannot run while the
            // feature is off. cDisplayMode is left untouched so enabling can restore the last
            // preset.
            imgStandard.IsEnabled = false;
            imgGaming.IsEnabled = false;
            imgRead.IsEnabled = false;
            imgVideo.IsEnabled = false;
            imgCustomize.IsEnabled = false;

            // Standard gets the disabled radio image and the other four the unselected one, so no
            // preset looks active.
            imgStandard.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));

            imgGaming.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgVideo.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgRead.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            imgCustomize.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));

            // The gear is hidden as well, since no preset can be adjusted while the feature is
            // off.
            grid_screensetting.Visibility = Visibility.Hidden;
        }

        private void DisplayFeatureEnable()
        {
            imgStandard.IsEnabled = true;
            imgGaming.IsEnabled = true;
            imgRead.IsEnabled = true;
            imgVideo.IsEnabled = true;
            imgCustomize.IsEnabled = true;

            // Replays the stored preset's click handler. That redraws all five radios, reapplies
            // the preset, places the gear and rewrites DisplayMode. An out-of-range mode leaves
            // the radios as the disable step drew them.
            switch (cDisplayMode)
            {
                case 0:
                    imgStandard_MouseDown(imgStandard, null);
                    break;
                case 1:
                    imgGaming_MouseDown(imgGaming, null);
                    break;
                case 2:
                    imgVideo_MouseDown(imgVideo, null);
                    break;
                case 3:
                    imgRead_MouseDown(imgRead, null);
                    break;
                case 4:
                    imgCustomize_MouseDown(imgCustomize, null);
                    break;
                default:
                    break;
            }
        }

        private void DisplayFeatureOn()
        {
            // The registry value, image and both flags are updated before the radios are
            // re-enabled and the stored preset is replayed.
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayFeatureStatus", 1, RegistryValueKind.DWord);
            
            imgDisplayFeature.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));

            DisplayFeatureSW = true;
            RegDisplayFeatureStatus = 1;
            DisplayFeatureEnable();

        }

        private void DisplayFeatureOff()
        {
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayFeatureStatus", 0, RegistryValueKind.DWord);
            
            imgDisplayFeature.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOff, UriKind.Relative));

            DisplayFeatureSW = false;
            RegDisplayFeatureStatus = 0;

            DisplayFeatureDisable();
            // After the radios are disabled, the standard values are applied to the display.
            // cDisplayMode and the DisplayMode registry value still keep the chosen preset for
            // when the feature comes back on.
            SetDisplayStandardMode();
        }


        private void DisableGamingMode()
        {
            // Leaving game mode stores the standard preset. Through DisplayFeatureOn it also turns
            // the display feature on and replays the standard handler, which applies the fixed
            // standard values.
            cDisplayMode = 0;
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", cDisplayMode, Microsoft.Win32.RegistryValueKind.DWord);
            DisplayFeatureOn();

            //Tell EC MsgAP that we leave gaming mode now - 170410
            byte status = 0;
            //Write Enable Windows Key before leave game mode.
            App.IOdrvEC.READ(0x768, ref status);
            // WinKeyOnOff is sent only when bit 0 of 0x768 reads 1, so no request goes out when
            // the lock is already released.
            if ((status & 0x01) == 1)
            {
                Utility.ComputerMonitorLog("[SetPerfMode] WinKey OFF");
                WinKeyOnOff();
            }

            ///--- Test for Single ColorkKB ---///
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
            }
            else
            {
                // The RGB keyboard leaves gaming mode only when its page exists, its control is
                // enabled and g_KBBLOnOff is 1. A missing page is logged, and the remaining steps
                // still run.
                if (MainWindow.instance.cMyKBBL != null)
                {
                    if ((MainWindow.instance.cMyKBBL.control_RGBKB.IsEnabled) && (MainWindow.instance.g_KBBLOnOff == 1))
                    {
                        MainWindow.instance.cMyKBBL.control_RGBKB.EnableGamingMode(false);
                    }
                }
                else
                {
                    Utility.FastSwitchLog("DisableGamingMode: Error: kbbl page null");
                }
            }

            if (MainWindow.instance.cComputerMonitorPage != null)
            {
                // The monitor page gets SetPerfMode(3, true) when leaving game mode and
                // SetPerfMode(1, true) when entering it. A missing page is only logged.
                MainWindow.instance.cComputerMonitorPage.SetPerfMode(3, true);
            }
            else
            {
                Utility.FastSwitchLog("DisableGamingMode: Error: computer monitor page null");
            }

        }
        private void EnableGamingMode()
        {
            // The reverse of DisableGamingMode: the gaming preset is stored and then replayed
            // through DisplayFeatureOn, which loads the gaming settings object.
            cDisplayMode = 1;
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance", "DisplayMode", cDisplayMode, Microsoft.Win32.RegistryValueKind.DWord);
            DisplayFeatureOn();

            //Tell EC MsgAP that we enter gaming mode now - 170410
            byte status = 0;
            //Write Disable Windows Key while enter game mode.
            App.IOdrvEC.READ(0x768, ref status);
            // The lock request is sent only when bit 0 of 0x768 reads 0, so an already locked Win
            // key is left alone.
            if ((status & 0x01) == 0)
            {
                Utility.ComputerMonitorLog("[SetPerfMode] WinKey ON");
                WinKeyOnOff();
            }

            ///--- Test for Single ColorkKB ---///
            if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
            {
            }
            else
            {
                if (MainWindow.instance.cMyKBBL != null)
                {
                    if (MainWindow.instance.cMyKBBL.control_RGBKB.IsEnabled)
                    {
                        // Only a keyboard that is off (0) is switched on first, with imgKBL
                        // redrawn and the control powered on. A value of -1 is left as it is.
                        // EnableGamingMode(true) is still sent whenever the control is enabled.
                        if (MainWindow.instance.g_KBBLOnOff == 0)
                        {
                            MainWindow.instance.g_KBBLOnOff = 1;
                            imgKBL.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.toggleBarOn, UriKind.Relative));
                            MainWindow.instance.cMyKBBL.control_RGBKB.PowerOn(true, true);
                        }
                        MainWindow.instance.cMyKBBL.control_RGBKB.EnableGamingMode(true);
                    }
                }
                else
                {
                    Utility.FastSwitchLog("EnableGamingMode: Error: kbbl page null");
                }
            }
            if (MainWindow.instance.cComputerMonitorPage != null)
            {
                MainWindow.instance.cComputerMonitorPage.SetPerfMode(1, true);
            }
            else
            {
                Utility.FastSwitchLog("EnableGamingMode: Error: computer monitor page null");
            }
        }
        private void btnGameModeOn_Click(object sender, RoutedEventArgs e)
        {
            // The button always runs the full sequence, even when the page is already in that
            // state. The Win-key and keyboard steps check the current state; the preset and
            // performance-mode steps run every time.
            EnableGamingMode();
        }

        private void btnGameModeOff_Click(object sender, RoutedEventArgs e)
        {
            DisableGamingMode();
        }

        private void CustomizeInit()
        {
            // Gives the display-power button its normal-state image from the customization folder;
            // the hover handlers swap it after that.
            imgDisplay.Source = (ImageSource)BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
        }

        private void grid_screensetting_MouseEnter(object sender, MouseEventArgs e)
        {
            // A customized hover image is used only if its file exists; otherwise the bundled one
            // is used. Leaving always restores the bundled normal image, which is also the XAML
            // default.
            string str_filePath = MainWindow.instance.GmCustomize.path + "\\logo\\" + @MainWindow.instance.GmCustomize.btn_screensetting_h;
            if (Utility.CheckFilePath(str_filePath))
                img_screensetting.Source = (ImageSource)BitmapFrame.Create(new Uri(str_filePath, UriKind.Relative));
            else
                img_screensetting.Source = new BitmapImage(new Uri("..\\Image\\GM\\btn-screensetting-h.png", UriKind.Relative));
        }

        private void grid_screensetting_MouseLeave(object sender, MouseEventArgs e)
        {
            img_screensetting.Source = new BitmapImage(new Uri("..\\Image\\GM\\btn-screensetting-n.png", UriKind.Relative));
        }



        private void grid_screensetting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Utility.FastSwitchLog("Display Advanced Setting");
            // The main window's mask is shown before a dialog opens. Mode 0 has no dialog, and the
            // gear is hidden in that mode. LoadSetting runs before each ShowDialog so the dialog
            // opens with the stored values.
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Visible;
            Utility.FastSwitchLog("Display Mode " + cDisplayMode.ToString());
            switch (cDisplayMode)
            {
                case 0:
                    break;
                case 1:
                    cDisplayGamingModeSetting.LoadSetting();
                    cDisplayGamingModeSetting.ShowDialog();
                    break;
                case 2:
                    cDisplayVideoModeSetting.LoadSetting();
                    cDisplayVideoModeSetting.ShowDialog();
                    break;
                case 3:
                    cDisplayReadModeSetting.LoadSetting();
                    cDisplayReadModeSetting.ShowDialog();
                    break;
                case 4:
                    cDisplayCustomModeSetting.LoadSetting();
                    cDisplayCustomModeSetting.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// RGBKB Single Color Keyboard On/Off (registry)
        /// </summary>
        /// <param name="status"></param>
        private void SetSingleColorKBBLOnOff_Registry(int status)
        {
            // Any write failure is swallowed. By this point the click handler has already changed
            // SingleColorKBBLOnOff and sent it to the keyboard, so only the registry copy can lag
            // behind.
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\FastSwitch", "SingleColorKBBLOnOff", status, RegistryValueKind.DWord);
            }
            catch
            {
            }
        }
    }
}
