/*
 * Reads the language choice, the startup flag, the installed version and a "Target" value from the
 * machine registry when the window is built, then lays out the controls to match. Picking a
 * language previews it at once by merging a new resource dictionary into this window only, and
 * clicking the checkbox flips the startup flag in memory. Save writes the values back under
 * \OEM\GamingCenter, asks the main window and its child pages to reload their language
 * dictionaries, sets a trigger value and closes. The chosen index, startup flag and version live
 * in static fields shared by the constructor steps and the handlers, and every exit path hides the
 * main window's mask.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;


namespace GamingCenter
{
    public partial class SettingPage : Window
    {
        /// <summary>
        /// Holds the registry "Target" value read in CheckCustomize. It starts empty, so if that
        /// read throws, CheckCustomize takes its final branch. Btn_Save_Click also uses it to
        /// choose which GmCustomize layout refresh runs.
        /// </summary>
        String Target = "";
        /// <summary>
        /// Bit mask of visible language items, read in CheckCustomize and passed to
        /// CustomizeLangType only when Target is neither "STD" nor "Welvolin".
        /// </summary>
        int CustomizeLang;

        /// <summary>
        /// Used once, by the constructor, to play the opening animation.
        /// </summary>
        CustomAnimation Animation = new CustomAnimation();

        /// <summary>
        /// Name of the uninstall subkey whose DisplayVersion value LoadRegistry shows as the
        /// version text.
        /// </summary>
        static string SetupKey = "{B62409AB-421C-4004-BDFA-2CE25BDC9EFF}_is1";
        readonly String path = System.Windows.Forms.Application.StartupPath;

        /// <summary>
        /// Static, so the last value read stays after the dialog closes. When the read fails it
        /// stays "ERROR", and the label then shows "VERROR".
        /// </summary>
        static string g_strVersion = "ERROR";
        /// <summary>
        /// Mirrors the CheckUpdates registry value. After LoadRegistry it is always 0 or 1, and
        /// Save writes it back as read.
        /// </summary>
        static uint g_strStartUpdate = 1;    //default enable first
        /// <summary>
        /// The combo index and the registry Language value share one numbering, 0 to 8, in the XAML
        /// item order. SetLanguageDictionary sets it from the registry, selection changes overwrite
        /// it, and Save stores it.
        /// </summary>
        static int g_selectedIndex = 0;    //defalt English
        /// <summary>
        /// 0 or 1. It picks the checkbox image, is flipped by clicking the checkbox, and is written
        /// to the registry only on Save.
        /// </summary>
        static int BootingShow = 0;
        /// <summary>
        /// Order matters: the named controls must exist before SetLanguageDictionary moves them.
        /// SetLanguageDictionary and LoadRegistry fill the statics that InitializeComponentLayout
        /// shows. Setting the combo index there also raises SelectionChanged, which merges a
        /// dictionary for the same language a second time.
        /// </summary>
        public SettingPage()
        {
            InitializeComponent();
            SetLanguageDictionary();
            LoadRegistry();
            CheckCustomize();
            InitializeComponentLayout();
            Animation.WindowOpen80Percent(this);
            CustomizeTitle();
            InitCustomizedLayout();
        }

        /// <summary>
        /// Reads the stored Language index and loads the matching language file into this window.
        /// It records the index in g_selectedIndex and adjusts label margins and info font size per
        /// language. For example, a stored 2 loads tr-TR and moves three labels left from 61 to 33.
        /// Any value outside 0 to 8 falls to default and gives English.
        /// </summary>
        private void SetLanguageDictionary()
        {
            string langType = "en-US";
            int iSelectedLang = 0;
            try
            {
                // If the value is missing or not a DWORD, the cast throws, the catch keeps 0, and
                // English is chosen.
                iSelectedLang = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch
            {
            }

            ResourceDictionary rd = new ResourceDictionary();
            switch (iSelectedLang)
            {
                case 0:
                    // Under the PELRAVEL_GS73 target an alternative English file is loaded. German
                    // in case 4 follows the same rule, and Russian in case 7 swaps its file under
                    // PELRAVEL_DNS_0898.
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_GS73)
                        rd.Source = new Uri(@"..\Language\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    langType = "en-US";
                    g_selectedIndex = 0;

                    // Only the left edge changes; the current top margin is kept. Text_About is
                    // reset to its XAML top of 183.
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 1:
                    rd.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    langType = "zh-CN";
                    g_selectedIndex = 1;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 2:
                    rd.Source = new Uri(@"..\Language\tr-TR.xaml", UriKind.Relative);
                    langType = "tr-TR";
                    g_selectedIndex = 2;
                    text_DisplaySetting.Margin = new Thickness(33, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(33, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(33, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 3:
                    rd.Source = new Uri(@"..\Language\zh-TW.xaml", UriKind.Relative);
                    langType = "zh-TW";
                    g_selectedIndex = 3;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 4:
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_GS73)
                        rd.Source = new Uri(@"..\Language\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\de-DE.xaml", UriKind.Relative);
                    langType = "de-DE";
                    g_selectedIndex = 4;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 5:
                    rd.Source = new Uri(@"..\Language\hu-HU.xaml", UriKind.Relative);
                    langType = "hu-HU";
                    g_selectedIndex = 5;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    // Hungarian, Korean and Russian shrink the wrapped info text to 12 and
                    // Japanese to 13. All other languages use 14.
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 6:
                    rd.Source = new Uri(@"..\Language\ko-KR.xaml", UriKind.Relative);
                    langType = "ko-KR";
                    g_selectedIndex = 6;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 7:
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_DNS_0898)
                        rd.Source = new Uri(@"..\Language\ru-RU-DNS.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\ru-RU.xaml", UriKind.Relative);
                    langType = "ru-RU";
                    g_selectedIndex = 7;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 8:
                    rd.Source = new Uri(@"..\Language\ja-JP.xaml", UriKind.Relative);
                    langType = "ja-JP";
                    g_selectedIndex = 8;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 13;
                    break;
                default:
                    rd.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    langType = "en-US";
                    g_selectedIndex = 0;
                    text_DisplaySetting.Margin = new Thickness(61, text_DisplaySetting.Margin.Top, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;

                    break;
            }

            // When CustomizeTarget is 16, rd is passed by ref with the language code, so the
            // helper can change or replace it before it is merged.
            if(MainWindow.instance.CustomizeTarget == 16)
            {
                Utility.LoadLanguageFromRegistry(langType, ref rd, "GamingCenter");
            }

            // Dictionaries are added and never removed. WPF searches merged dictionaries from the
            // last added backwards, so the newest language wins for every DynamicResource label.
            this.Resources.MergedDictionaries.Add(rd);
        }
        /// <summary>
        /// Fills the version, update flag and startup flag from the registry. An exception in any
        /// read or cast jumps to the catch, which writes defaults back to the registry and resets
        /// version and update flag.
        /// </summary>
        private void LoadRegistry()
        {
            int checkUpdate = 1;
            try
            {
                // The version comes from the installer's uninstall entry, not from the running
                // assembly.
                string ver = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "" + "\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + SetupKey, "DisplayVersion", "");
                checkUpdate = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "CheckUpdates", 1);
                BootingShow = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "BootingShow", 0);
                // Out-of-range values are repaired in the registry as well as in memory. For
                // example, a stored 5 is rewritten as 1 and treated as enabled.
                if (checkUpdate < 0 || checkUpdate > 1)
                {
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "CheckUpdates", 1, RegistryValueKind.DWord);
                    checkUpdate = 1;
                }
                // The statics are assigned only after every read has succeeded, so a failure
                // part-way leaves the catch's values in place.
                g_strVersion = ver.ToString();
                g_strStartUpdate = (uint)checkUpdate;
            }
            catch
            {
                // Recreates both values with their defaults: update checks on, startup display
                // off.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "CheckUpdates", 1, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "BootingShow", 0, RegistryValueKind.DWord);
                g_strVersion = "ERROR";
                g_strStartUpdate = 1;
            }
        }

        /// <summary>
        /// Copies the loaded state into the controls. A version of 1.2.3 shows as "V1.2.3". Setting
        /// SelectedIndex raises SelectionChanged.
        /// </summary>
        private void InitializeComponentLayout()
        {
            text_Version.Text = "V" + g_strVersion;
            Combobox_lang.SelectedIndex = g_selectedIndex;
            // 0 shows the built-in unchecked image and 1 the checked image, from the customize
            // folder when it has one, as the click does. Any other value leaves the XAML image unchanged.
            switch (BootingShow)
            {
                case 0:
                    imgCheckBox.Source = new BitmapImage(new Uri(@"..\Image/GM_Setting/btn-checkbox-unchecked.png", UriKind.Relative));
                    break;
                case 1:
                    imgCheckBox.Source = CheckedBoxImage();
                    break;
            }
        }
        /// <summary>
        /// The window has no system frame, so pressing on the title strip drags it.
        /// </summary>
        private void BackgroundGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Swaps between the hover (-h) and normal (-n) close icons.
        /// </summary>
        private void imgClose_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-h.png", UriKind.Relative));
        }

        private void imgClose_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-n.png", UriKind.Relative));
        }

        /// <summary>
        /// Hides the main window's dimming mask before closing. window_Closing hides it again for
        /// every other way the window closes.
        /// </summary>
        private void imgClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            if (MainWindow.instance.SupportAnimation == 1)
            {
                Close();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Writes all choices to the machine registry first, then asks each open page to reload its
        /// language, then closes. The language writes cover only indexes 0 to 8; any other value
        /// writes nothing.
        /// </summary>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            switch (g_strStartUpdate)
            {
                case 0:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "CheckUpdates", 0, RegistryValueKind.DWord);
                    break;
                case 1:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "CheckUpdates", 1, RegistryValueKind.DWord);
                    break;
            }
            switch (g_selectedIndex)
            {
                case 0:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 0, RegistryValueKind.DWord);
                    break;
                case 1:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 1, RegistryValueKind.DWord);
                    break;
                case 2:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 2, RegistryValueKind.DWord);
                    break;
                case 3:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 3, RegistryValueKind.DWord);
                    break;
                case 4:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 4, RegistryValueKind.DWord);
                    break;
                case 5:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 5, RegistryValueKind.DWord);
                    break;
                case 6:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 6, RegistryValueKind.DWord);
                    break;
                case 7:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 7, RegistryValueKind.DWord);
                    break;
                case 8:
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 8, RegistryValueKind.DWord);
                    break;

            }
            // Stored as a DWORD of 0 or 1, matching what LoadRegistry reads back next time.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "BootingShow", BootingShow, RegistryValueKind.DWord);
            MainWindow.instance.SetLanguageDictionary();
            MainWindow.instance.cComputerMonitorPage.SetLanguageDictionary();
            // Keyboard and light bar pages are skipped only when the project is PELRAVEL_GE65 and
            // SupportSingleColorKeyboard is 1. Inside, the keyboard page refreshes only while its
            // RGB control is enabled, and the light bar parts refresh only when SupportRGBLB is
            // not 255.
            if (MainWindow.instance.m_ProjectID != (int)Project_ID.PELRAVEL_GE65 || MainWindow.instance.SupportSingleColorKeyboard !=1)
            {
                if (MyKBBL.instance.control_RGBKB.IsEnabled)
                {
                    MainWindow.instance.cMyKBBL.SetLanguageDictionary();
                }
                if (MainWindow.instance.SupportRGBLB != 255)
                {
                    MainWindow.instance.cMyLightBar.SetLanguageDictionary();
                    MainWindow.instance.SetLightBarBtnLanguage();
                    MyLightBar.instance.SetLightBarSettingLanguage();
                }
            }
            // SupportMyFan3 of 1 refreshes the power setting page and the second fan page, and 0
            // refreshes the first fan page. Any other value refreshes no fan page.
            if (MainWindow.instance.SupportMyFan3 == 1)
            {
                MainWindow.instance.cFanPowerSettingPage.SetLanguageDictionary();
                MainWindow.instance.cFanManagementPage2.SetLanguageDictionary();
            }
            else if(MainWindow.instance.SupportMyFan3 == 0)
            {
                MainWindow.instance.cFanManagementPage.SetLanguageDictionary();
            }
            // The fast switch page, its light bar label and its four display mode setting pages
            // are refreshed in every case.
            MainWindow.instance.cFastSwitchPage.SetLanguageDictionary();
            FastSwitchPage.instance.SetLightBarTextBlockName();
            MainWindow.instance.cFastSwitchPage.cDisplayGamingModeSetting.SetLanguageDictionary();
            MainWindow.instance.cFastSwitchPage.cDisplayReadModeSetting.SetLanguageDictionary();
            MainWindow.instance.cFastSwitchPage.cDisplayVideoModeSetting.SetLanguageDictionary();
            MainWindow.instance.cFastSwitchPage.cDisplayCustomModeSetting.SetLanguageDictionary();

            // Only the "Customize" and "Welvolin" targets rebuild GmCustomize strings. "STD" and
            // other targets skip this step.
            if (Target.Equals("Customize"))
            {
                MainWindow.instance.GmCustomize.SetCustomizeLayout();
            }
            else if (Target.Equals("Welvolin"))
            {
                MainWindow.instance.GmCustomize.SetVelbelioStringLayout();

            }
            // Sets Triggle to 1 under TraySetLanguage. A failed write is ignored, so the dialog
            // still closes.
            try
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\TraySetLanguage", "Triggle", 1, RegistryValueKind.DWord);
            }
            catch
            {
            }
            this.Close();
        }

        /// <summary>
        /// Hover loads the customized hover button image and switches the label to #FFFFB83B.
        /// MouseLeave restores the normal image and the XAML colour #FF50BCA7.
        /// </summary>
        private void Btn_Save_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + @"\logo\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            text_Save.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFFFB83B"));
        }

        private void Btn_Save_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + @"\logo\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            text_Save.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF50BCA7"));
        }

        /// <summary>
        /// Previews the picked language in this window only, and the new index is kept for Save.
        /// The constructor re-reads Language from the registry, so an unsaved pick is dropped the
        /// next time the dialog opens. If the index is -1, no case matches, and the dictionary
        /// merged has no source, so the current strings stay in effect.
        /// </summary>
        private void Combobox_lang_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string langType = "en-US";
            g_selectedIndex = Combobox_lang.SelectedIndex;
            ResourceDictionary rd = new ResourceDictionary();
            switch (g_selectedIndex)
            {
                case 0:
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_GS73)
                        rd.Source = new Uri(@"..\Language\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    langType = "en-US";

                    // Unlike SetLanguageDictionary, this branch sets the top of
                    // text_DisplaySetting to a fixed 85 instead of keeping the current value.
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 1:
                    rd.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    langType = "zh-CN";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 2:
                    rd.Source = new Uri(@"..\Language\tr-TR.xaml", UriKind.Relative);
                    langType = "tr-TR";
                    text_DisplaySetting.Margin = new Thickness(33, 85, 0, 0);
                    text_Lang.Margin = new Thickness(33, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(33, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 3:

                    rd.Source = new Uri(@"..\Language\zh-TW.xaml", UriKind.Relative);
                    langType = "zh-TW";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 4:
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_GS73)
                        rd.Source = new Uri(@"..\Language\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\de-DE.xaml", UriKind.Relative);
                    langType = "de-DE";
                    // For German this handler uses a left edge of 30.
                    text_DisplaySetting.Margin = new Thickness(30, 85, 0, 0);
                    text_Lang.Margin = new Thickness(30, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(30, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 14;
                    break;
                case 5:
                    rd.Source = new Uri(@"..\Language\hu-HU.xaml", UriKind.Relative);
                    langType = "hu-HU";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 6:
                    rd.Source = new Uri(@"..\Language\ko-KR.xaml", UriKind.Relative);
                    langType = "ko-KR";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 7:
                    if (MainWindow.instance.CustomizeTarget == (int)Customize_Target.PELRAVEL_DNS_0898)
                        rd.Source = new Uri(@"..\Language\ru-RU-DNS.xaml", UriKind.Relative);
                    else
                        rd.Source = new Uri(@"..\Language\ru-RU.xaml", UriKind.Relative);
                    langType = "ru-RU";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 12;
                    break;
                case 8:
                    rd.Source = new Uri(@"..\Language\ja-JP.xaml", UriKind.Relative);
                    langType = "ja-JP";
                    text_DisplaySetting.Margin = new Thickness(61, 85, 0, 0);
                    text_Lang.Margin = new Thickness(61, text_Lang.Margin.Top, 0, 0);
                    Text_About.Margin = new Thickness(61, 183, 0, 0);
                    text_DisplaySettingInfo.FontSize = 13;
                    break;
            }

            // Same registry overlay rule as in SetLanguageDictionary, keyed by the language code
            // just chosen.
            if (MainWindow.instance.CustomizeTarget == 16)
            {
                Utility.LoadLanguageFromRegistry(langType, ref rd, "GamingCenter");
            }
            this.Resources.MergedDictionaries.Add(rd);
        }

        /// <summary>
        /// Shrinks the given window's height from its current value to 0 over 0.6 seconds. The
        /// Completed handler then closes this dialog.
        /// </summary>
        private void WindowcloseAnimation4(Window window)
        {
            System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation();
            animation.From = window.Height;
            animation.To = 0;
            animation.Duration = new Duration(TimeSpan.Parse("0:0:0.6"));
            animation.Completed += new EventHandler(closeWindow_Completed);
            window.BeginAnimation(SettingPage.HeightProperty, animation);
        }

        private void closeWindow_Completed(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reopens the first-run guide: an existing guide window is shown again if the flag says
        /// one exists, otherwise a new run starts with false. The settings dialog then hides the
        /// mask and closes.
        /// </summary>
        private void Text_View_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Utility.Log("Text_View_MouseDown to Launch OOBE");
            if (GMCallOOBE.g_OOBEWndFlag)
            {
                GMCallOOBE.cOOBEWnd.Show();
            }
            else
            {
                GMCallOOBE.RunOOBE(false);
            }

            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            Close();
        }
        /// <summary>
        /// Reads Target and CustomizeLang, with "Welvolin" and 0 passed to the reads as fallbacks.
        /// "STD" hides the guide row, shrinks the window to 300 and moves Save up to 230, the guide
        /// row's place. "Welvolin" shows the guide row and keeps only the first two languages. Any
        /// other target hides the guide row like "STD" and filters languages through the bit mask.
        /// Hiding items keeps their indexes, so g_selectedIndex still follows the XAML order.
        /// </summary>
        private void CheckCustomize()
        {
            try
            {
                Target = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Target", "Welvolin");
                CustomizeLang = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\Customize", "CustomizeLang", 0);
            }
            catch
            {
            }

            if (Target.Equals("STD"))
            {
                Text_OOBE.Visibility = Visibility.Hidden;
                Text_View.Visibility = Visibility.Hidden;
                this.Height = 300;
                Btn_Save.Margin = new Thickness(145, 230, 0, 0);
            }
            else if (Target.Equals("Welvolin"))
            {
                Text_OOBE.Visibility = Visibility.Visible;
                Text_View.Visibility = Visibility.Visible;
                this.ComboBoxItem_lang_3.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_4.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_5.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_6.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_7.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_8.Visibility = Visibility.Collapsed;
                this.ComboBoxItem_lang_9.Visibility = Visibility.Collapsed;

            }
            else
            {
                Text_OOBE.Visibility = Visibility.Hidden;
                Text_View.Visibility = Visibility.Hidden;
                this.Height = 300;
                Btn_Save.Margin = new Thickness(145, 230, 0, 0);
                CustomizeLangType(CustomizeLang);
            }
        }

        /// <summary>
        /// Runs on every close, including closes not started by this dialog's own handlers, so the
        /// main window is never left masked.
        /// </summary>
        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// The title strip image comes from the customize folder. If loading fails, the error is
        /// swallowed and the dark grid background shows instead.
        /// </summary>
        private void CustomizeTitle()
        {
            try
            {
                imgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + @"\logo\" + MainWindow.instance.GmCustomize.Window_Title_BG_400, UriKind.Relative));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Bit n of type, counted from the least significant bit, makes item n+1 visible, and only
        /// bits 0 to 8 are used. The number is turned into a 32-character binary string, so index
        /// 31 is bit 0. For example, 3 gives "...011", which shows English and 简体中文. A value of 0
        /// hides every item.
        /// </summary>
        private void CustomizeLangType(int type)
        {

            char[] bitarrayTemp = Convert.ToString(type, 2).PadLeft(32, '0').ToArray();

            // Hides all items first, so only the set bits decide what shows.
            ComboBoxItem_lang_1.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_2.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_3.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_4.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_5.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_6.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_7.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_8.Visibility = Visibility.Collapsed;
            ComboBoxItem_lang_9.Visibility = Visibility.Collapsed;

            if (bitarrayTemp[31] == '1')
            {
                ComboBoxItem_lang_1.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[30] == '1')
            {
                ComboBoxItem_lang_2.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[29] == '1')
            {
                ComboBoxItem_lang_3.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[28] == '1')
            {
                ComboBoxItem_lang_4.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[27] == '1')
            {
                ComboBoxItem_lang_5.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[26] == '1')
            {
                ComboBoxItem_lang_6.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[25] == '1')
            {
                ComboBoxItem_lang_7.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[24] == '1')
            {
                ComboBoxItem_lang_8.Visibility = Visibility.Visible;
            }
            if (bitarrayTemp[23] == '1')
            {
                ComboBoxItem_lang_9.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The XAML gives imgSave no source, so the Save button needs its normal image set here.
        /// </summary>
        private void InitCustomizedLayout()
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + @"\logo\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
        }

        /// <summary>
        /// The checked image: the customize folder file, or the built-in one when that file is absent.
        /// </summary>
        private System.Windows.Media.ImageSource CheckedBoxImage()
        {
            string checkboxPath = MainWindow.instance.GmCustomize.path + @"\logo\" + MainWindow.instance.GmCustomize.btn_checkbox_checked;
            if (Utility.CheckFilePath(checkboxPath))
            {
                return BitmapFrame.Create(new Uri(checkboxPath, UriKind.Relative));
            }
            return new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-checked.png", UriKind.Relative));
        }

        /// <summary>
        /// Flips only the in-memory flag and its image; nothing reaches the registry until Save.
        /// </summary>
        private void imgCheckBox_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            if (BootingShow == 1)
            {
                imgCheckBox.Source = new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-unchecked.png", UriKind.Relative));
                BootingShow = 0;
            }
            else
            {
                imgCheckBox.Source = CheckedBoxImage();
                BootingShow = 1;
            }
        }
    }
}
