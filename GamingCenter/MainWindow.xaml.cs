/*
 * The main window: reads the machine's capabilities and the customize target, builds the pages
 * (quick switches, lighting, fan control of the MyFan2 or MyFan3 generation, computer monitor), shows
 * one at a time through the bottom buttons, applies the branding, hands power events on to the
 * pages and opens the settings dialog and the welcome wizard. Every page reaches it through
 * MainWindow.instance, so instance is set before any page is built.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    public partial class MainWindow : Window
    {
        public static MainWindow instance;

        /// <summary>Customize-target names used by GPUMoreWindow2; the numbers are Utility.em_CustomizeTarget's.</summary>
        public enum Customize
        {
            BRATEVEL = (int)Utility.em_CustomizeTarget.BRATEVEL,
            DNS = (int)Utility.em_CustomizeTarget.DNS,
            DraneLio = (int)Utility.em_CustomizeTarget.PARTNER,
        }

        public int CustomizeTarget = 0;
        /// <summary>2 = the "Control Center" edition (title and captions).</summary>
        public int AppType = 1;
        public int MainBtnNum = 4;
        public int SupportAnimation = 1;
        public int SupportLightbar = 1;
        /// <summary>0xff = the light bar is the EC's own (on/off only); else the RGB light bar page.</summary>
        public int SupportRGBLB = 0;
        public int SupportMyFan3 = 0;
        public int SupportSingleColorKeyboard = 0;
        public int m_ProjectID = 0;
        /// <summary>0 = battery, 1 = AC.</summary>
        public int g_ACLineStatus = 1;
        /// <summary>-1 = no such light; else 0 off / 1 on.</summary>
        public int g_KBBLOnOff = -1;
        public int g_LightBarOnOff = -1;
        public string g_RGBLBSetting = "";
        /// <summary>False for a moment after a light is switched, so a second click waits for the first.</summary>
        public bool PowerOn_Flag = true;

        public GMCustomize GmCustomize;
        public OSD osd = new OSD();
        private string Target = "Welvolin";

        public FanManagementPage cFanManagementPage;
        public FanManagementPage2 cFanManagementPage2;
        public FanPowerSettingPage cFanPowerSettingPage;
        public FastSwitchPage cFastSwitchPage;
        public ComputerMonitorPage cComputerMonitorPage;
        public MyKBBL cMyKBBL;
        public MyLightBar cMyLightBar;

        private UserControl LightPage;
        private UserControl FanPage;
        private System.Windows.Forms.Timer PowerOnHiddenTimer = new System.Windows.Forms.Timer();

        public MainWindow()
        {
            instance = this;
            InitializeComponent();
            LoadFeatures();
            GmCustomize = new GMCustomize();
            GmCustomize.GetCustomizeReg();
            SetLanguageDictionary();

            cMyKBBL = new MyKBBL();
            if (cMyKBBL.control_RGBKB.IsEnabled)
            {
                g_KBBLOnOff = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\RGBKeyboardView", "Power", 1));
            }
            if (SupportRGBLB != 0xff)
            {
                cMyLightBar = new MyLightBar();
            }
            LightPage = BuildLightPage();
            cComputerMonitorPage = new ComputerMonitorPage();
            if (SupportMyFan3 == 1)
            {
                cFanPowerSettingPage = new FanPowerSettingPage();
                cFanManagementPage2 = new FanManagementPage2();
                FanPage = MainBtnNum == 3 ? (UserControl)cFanManagementPage2 : new UserControl { Content = new StackPanel { Children = { cFanManagementPage2, cFanPowerSettingPage } } };
            }
            else
            {
                cFanManagementPage = new FanManagementPage();
                FanPage = cFanManagementPage;
            }
            cFastSwitchPage = new FastSwitchPage();

            Btn_LightSetting.Visibility = (cMyKBBL.control_RGBKB.IsEnabled || cMyLightBar != null) ? Visibility.Visible : Visibility.Collapsed;
            if (Target.Equals("Customize"))
                GmCustomize.SetCustomizeLayout(this);
            else if (Target.Equals("Welvolin"))
                GmCustomize.SetWelvolinLayout(this);
            else
                GmCustomize.SetSTDLayout(this);

            PowerOnHiddenTimer.Tick += PowerOnHiddenTimer_Tick;
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            ShowPage(Btn_FastSwitch, cFastSwitchPage, GmCustomize.category_FastSwitch);
        }

        /// <summary>What this machine has: \OEM\GamingCenter\Features, the target, the project and the power source.</summary>
        private void LoadFeatures()
        {
            const string features = @"\OEM\GamingCenter\Features";
            AppType = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "AppType", AppType));
            MainBtnNum = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "MainBtnNum", MainBtnNum));
            SupportAnimation = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "SupportAnimation", SupportAnimation));
            SupportLightbar = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "SupportLightbar", SupportLightbar));
            SupportRGBLB = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "SupportRGBLB", SupportRGBLB));
            SupportMyFan3 = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, features, "SupportMyFan3", SupportMyFan3));
            SupportSingleColorKeyboard = SingleColorKeyboardCtrl.IsSupport();
            CustomizeTarget = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\Customize", "CustomizeTarget", 0));
            m_ProjectID = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "ProjectID", 0));
            Target = Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Target", Target).ToString();
            g_ACLineStatus = System.Windows.Forms.SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline ? 0 : 1;
            if (SupportLightbar != 0 || SupportRGBLB != 0xff)
            {
                g_LightBarOnOff = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "LightBarOnOff", 1));
            }
        }

        /// <summary>The lighting page: RGB keyboard, light bar, and their Save and Default buttons.</summary>
        private UserControl BuildLightPage()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(cMyKBBL);
            if (cMyLightBar != null) panel.Children.Add(cMyLightBar);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button save = new Button { Style = (Style)FindResource("Btn110Style"), Width = 110, Height = 30, Margin = new Thickness(10) };
            save.SetResourceReference(ContentProperty, "strSave");
            save.Click += (s, e) => { cMyKBBL.control_RGBKB.Save(); if (cMyLightBar != null) cMyLightBar.Save(g_ACLineStatus); };
            Button recovery = new Button { Style = (Style)FindResource("Btn110Style"), Width = 110, Height = 30, Margin = new Thickness(10) };
            recovery.SetResourceReference(ContentProperty, "strRecovery");
            recovery.Click += (s, e) => { cMyKBBL.control_RGBKB.LoadDefault(); if (cMyLightBar != null) { MyLightBarDefault.OnDefaultFromCustomize(CustomizeTarget, true, false); cMyLightBar.Default(g_ACLineStatus); } };
            buttons.Children.Add(recovery);
            buttons.Children.Add(save);
            panel.Children.Add(buttons);
            return new UserControl { Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto } };
        }

        public void SetLanguageDictionary()
        {
            Resources.MergedDictionaries.Add(GetLanguageDictionary());
            SetLightBarBtnLanguage();
        }

        /// <summary>The texts of the stored language (\OEM\GamingCenter\Language, em_Languge), with the target's variants.</summary>
        public ResourceDictionary GetLanguageDictionary()
        {
            string culture = "en-US";
            int language = 0;
            try
            {
                language = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch { }
            switch (language)
            {
                case (int)Utility.em_Languge.English: culture = CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL ? "en-US-BRATEVEL" : "en-US"; break;
                case (int)Utility.em_Languge.Chinese: culture = "zh-CN"; break;
                case (int)Utility.em_Languge.Turkish: culture = "tr-TR"; break;
                case (int)Utility.em_Languge.TraditionalChinese: culture = "zh-TW"; break;
                case (int)Utility.em_Languge.German: culture = CustomizeTarget == (int)Utility.em_CustomizeTarget.BRATEVEL ? "de-DE-BRATEVEL" : "de-DE"; break;
                case (int)Utility.em_Languge.Hungarian: culture = "hu-HU"; break;
                case (int)Utility.em_Languge.Korean: culture = "ko-KR"; break;
                case (int)Utility.em_Languge.Russian: culture = CustomizeTarget == (int)Utility.em_CustomizeTarget.DNS ? "ru-RU-DNS" : "ru-RU"; break;
                case (int)Utility.em_Languge.Japanese: culture = "ja-JP"; break;
            }
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri("..\\Language\\" + culture + ".xaml", UriKind.Relative);
            if (CustomizeTarget == (int)Utility.em_CustomizeTarget.PARTNER) Utility.LoadLanguageFromRegistry(culture, ref dict, "GamingCenter");
            return dict;
        }

        /// <summary>The lighting button's caption and the light bar page's heading: RGB light bar or the EC's own light.</summary>
        public void SetLightBarBtnLanguage()
        {
            g_RGBLBSetting = (string)FindResource(SupportRGBLB != 0xff ? "strLightBar" : "strProjectLight");
            text_LightSetting.Text = (string)FindResource("strLightSetting");
        }

        private void ShowPage(ToggleButton button, UserControl page, string category)
        {
            foreach (ToggleButton b in new[] { Btn_FastSwitch, Btn_LightSetting, Btn_FanManagement, Btn_PowerSettingItem, Btn_ComputerMonitor })
            {
                b.IsChecked = b == button;
            }
            try
            {
                img_category.Source = BitmapFrame.Create(new Uri(GmCustomize.path + "\\logo\\" + category, UriKind.Relative));
            }
            catch (Exception ex)
            {
                Utility.CustomizeLog("category image: " + ex.Message);
            }
            pageTransitionControl1.ShowPage(page);
        }

        public void ShowFanManagementPage()
        {
            ShowPage(Btn_FanManagement, FanPage, GmCustomize.category_FanManagement);
        }

        private void Btn_FastSwitch_Click(object sender, RoutedEventArgs e) { ShowPage(Btn_FastSwitch, cFastSwitchPage, GmCustomize.category_FastSwitch); }
        private void Btn_LightSetting_Click(object sender, RoutedEventArgs e) { ShowPage(Btn_LightSetting, LightPage, GmCustomize.category_LightSetting); }
        private void Btn_FanManagement_Click(object sender, RoutedEventArgs e) { ShowFanManagementPage(); }
        private void Btn_PowerSettingItem_Click(object sender, RoutedEventArgs e) { ShowPage(Btn_PowerSettingItem, cFanPowerSettingPage, GmCustomize.category_FanManagement); }
        private void Btn_ComputerMonitor_Click(object sender, RoutedEventArgs e) { ShowPage(Btn_ComputerMonitor, cComputerMonitorPage, GmCustomize.category_ComputerMonitor); }

        /// <summary>which 0 = keyboard backlight, 1 = light bar: greys the light's part of the lighting page when it is off.</summary>
        public void Set_Light_OnOff_Layout(int which, int on)
        {
            UIElement part = which == 0 ? (UIElement)cMyKBBL : cMyLightBar;
            if (part != null) part.Opacity = on == 1 ? 1.0 : 0.5;
        }

        /// <summary>which 0 = keyboard backlight, 1 = light bar: switches the light itself.</summary>
        public void Set_Light_OnOff(int which, int on)
        {
            if (which == 0)
            {
                cMyKBBL.control_RGBKB.PowerOn(on == 1, true);
            }
            else if (cMyLightBar != null)
            {
                cMyLightBar.SetMyLightBarOnOff(on);
            }
        }

        /// <summary>Blocks the light switches (PowerOn_Flag) for the given seconds while the last switch settles.</summary>
        public void SetPowerOnHiddenTimer(int seconds)
        {
            PowerOn_Flag = false;
            PowerOnHiddenTimer.Interval = seconds * 1000;
            PowerOnHiddenTimer.Start();
        }

        private void PowerOnHiddenTimer_Tick(object sender, EventArgs e)
        {
            PowerOnHiddenTimer.Stop();
            PowerOn_Flag = true;
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                switch (e.Mode)
                {
                    case PowerModes.Resume:
                        Utility.Log("[MainWindow] Resume");
                        if (cFanManagementPage != null) cFanManagementPage.Resume();
                        if (cFanManagementPage2 != null) cFanManagementPage2.Resume();
                        cFastSwitchPage.Resume();
                        if (cMyLightBar != null) cMyLightBar.Resume();
                        break;
                    case PowerModes.Suspend:
                        if (cMyLightBar != null) cMyLightBar.Suspend();
                        break;
                    case PowerModes.StatusChange:
                        int status = System.Windows.Forms.SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline ? 0 : 1;
                        if (status == g_ACLineStatus) break;
                        g_ACLineStatus = status;
                        Utility.Log("[MainWindow] AC line status " + status);
                        if (cFanManagementPage2 != null) cFanManagementPage2.PowerModeChanged(status);
                        if (cMyLightBar != null) cMyLightBar.PowerModeChanged(status);
                        if (cComputerMonitorPage.cGPUMoreWindow2 != null) cComputerMonitorPage.cGPUMoreWindow2.PowerModeChanged(status);
                        break;
                }
            }));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GMCallOOBE.RunOOBE(true);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            Application.Current.Shutdown();
        }

        private void Btn_Setting_Click(object sender, RoutedEventArgs e)
        {
            RecMaskBG.Visibility = Visibility.Visible;
            SettingPage setting = new SettingPage();
            setting.Owner = this;
            setting.ShowDialog();
        }

        private void grid_Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Btn_Minimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
