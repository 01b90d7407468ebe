/*
 * Reads brand settings from the OEM GamingCenter keys under HKLM through
 * Utility.RegistrySoftwareKeyRead, each read with its own fallback value, and keeps them in
 * instance fields. It then pushes them into MainWindow.instance in two ways: as images loaded from
 * the logo folder under the startup path, and as entries in the window's resource dictionary under
 * fixed keys. GetCustomizeReg must run before any layout entry point, or the fields still hold
 * their initial values. Each entry point (SetSTDLayout, SetWelvolinLayout,
 * SetCustomizeLayout(Window)) applies images first, then an optional model-specific step. The
 * Control Center layout runs last, only when AppType is 2, so its title text overrides earlier
 * text changes. Most failures are caught and only logged through Utility.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    public class GMCustomize
    {

        /// <summary>
        /// Set by every constructor call, so the most recently created instance is the one other
        /// code reaches through this field; it stays null until the first construction.
        /// </summary>
        public static GMCustomize instance;

        /// <summary>
        /// These hold file names, not paths: SetCustomizeImage prefixes each with path and the logo
        /// folder. They start empty and keep that value until GetCustomizeReg overwrites them.
        /// </summary>
        private string IconName = "";
        private string BannerName = "";
        private string TitleName = "";
        private string TitleLogoName = "";
        /// <summary>
        /// Public and static, so the value read from the registry is shared by every instance.
        /// SetCustomizeLayout shows AppName only when this is 2; the default 1 leaves text_logo
        /// untouched.
        /// </summary>
        public static int TitleNameType = 1;
        /// <summary>
        /// Static like TitleNameType. GetCustomizeReg writes it and SetCustomizeLayout reads it,
        /// placing it in text_logo when TitleNameType is 2.
        /// </summary>
        private static string AppName = "";
        private string BottomName = "";
        /// <summary>
        /// GetCustomizeReg fills these public fields. Each _f, _h, _n trio becomes three resource
        /// entries with the same endings in SetCustomizeImage; for example, BottomBtnFan_h feeds
        /// the key BtnBottomFanManagement_h.
        /// </summary>
        public string Window_Title_BG_400 = "";
        public string Window_Title_BG_500 = "";
        public string category_FastSwitch = "";
        public string category_LightSetting = "";
        public string category_FanManagement = "";
        public string category_ComputerMonitor = "";
        public string toggleBarOn = "";
        public string toggleBarOff = "";
        public string radioBtnFocus = "";
        public string radioBtnUnSelect = "";
        public string radioBtnDisable = "";
        public string BottomBtnBg_f = "";
        public string BottomBtnBg_h = "";
        public string BottomBtnBg_n = "";
        public string BottomBtnSwitch_f = "";
        public string BottomBtnSwitch_h = "";
        public string BottomBtnSwitch_n = "";
        public string BottomBtnLight_f = "";
        public string BottomBtnLight_h = "";
        public string BottomBtnLight_n = "";
        public string BottomBtnFan_f = "";
        public string BottomBtnFan_h = "";
        public string BottomBtnFan_n = "";
        public string BottomBtnMonitor_f = "";
        public string BottomBtnMonitor_h = "";
        public string BottomBtnMonitor_n = "";
        /// <summary>
        /// These are colour strings rather than file names. SetCustomizeImage turns them into
        /// SolidColorBrush resources through BrushConverter, so a value the converter cannot parse
        /// throws there.
        /// </summary>
        public string BtnBottomTextColor_f = "";
        public string BtnBottomTextColor_h = "";
        public string BtnBottomTextColor_n = "";
        public string checkBoxBtn = "";

        /// <summary>
        /// These feed the Btn110_d/f/h/n keys through ApplyResource, which only replaces an entry
        /// the window already defines.
        /// </summary>
        public string ImgBtn_d = "";
        public string ImgBtn_f = "";
        public string ImgBtn_h = "";
        public string ImgBtn_n = "";
        /// <summary>
        /// These are passed to ApplyResource under keys of the same name, so each is treated as a
        /// colour only if the existing resource under that key is a SolidColorBrush.
        /// </summary>
        public string BtnTextColor_f = "";
        public string BtnTextColor_h = "";
        public string BtnTextColor_n = "";
        public string ImgFanGamngMode_f = "";
        public string ImgFanOfficeMode_f = "";
        public string ImgFanGamngMode_h = "";
        public string ImgFanOfficeMode_h = "";
        public string ImgFanGamngMode_n = "";
        public string ImgFanOfficeMode_n = "";

        public string btn_mode_f = "";
        public string btn_mode_fh = "";
        public string btn_mode_ff = "";
        public string btn_mode_h = "";
        public string btn_mode_n = "";
        public string mode_font_color_n = "";
        public string mode_font_color_nh = "";
        public string mode_font_color_f = "";
        public string mode_font_color_fh = "";

        public string btn_category_f = "";
        public string category_font_color_n = "";
        public string category_font_color_f = "";
        public string text_display_save_color_n = "";
        public string text_display_save_color_h = "";
        public string btn_screensetting_h = "";
        public string btn_checkbox_checked = "";

        /// <summary>
        /// The program's folder, as the relative URI the pages build on (new Uri(path + "\logo\"
        /// + name, UriKind.Relative) resolves against the application, which carries the logo
        /// folder); for example, the default IconName logo.ico resolves to .\logo\logo.ico.
        /// </summary>
        public string path = ".";

        /// <summary>
        /// Registers this object as the shared instance; no registry reading or UI work happens
        /// here.
        /// </summary>
        public GMCustomize() { instance = this; }

        /// <summary>
        /// Applies images, then, for AppType 2 only, the Control Center title and fan page changes.
        /// Unlike the other two entry points, no model-specific layout step runs here.
        /// </summary>
        public void SetSTDLayout(Window window)
        {
            SetCustomizeImage(window);
            if (MainWindow.instance.AppType == 2)
            {
                SetCOML_Layout();
            }
        }

        /// <summary>
        /// Same as SetSTDLayout, with SetVelbelioStringLayout between the two steps. SetCOML_Layout
        /// still runs last, but it only touches text_logo, so the text_logo_Daltania text set in
        /// between survives.
        /// </summary>
        public void SetWelvolinLayout(Window window)
        {
            SetCustomizeImage(window);
            SetVelbelioStringLayout();

            if (MainWindow.instance.AppType == 2)
            {
                SetCOML_Layout();
            }
        }

        public void SetVelbelioStringLayout()
        {
            // FindResource throws when the key is not found, and the catch is empty. A missing
            // string therefore leaves the existing text in place, with nothing logged.
            try
            {
                // Only target 4 gets the replacement text; every other value returns without any
                // change.
                if (MainWindow.instance.CustomizeTarget == 4)
                {
                    MainWindow.instance.text_logo_Daltania.Text = (String)MainWindow.instance.FindResource("strDaltaniaZ2LogoTitle");
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Applies images, then the TitleNameType and CustomizeTarget tweaks, then the Control
        /// Center layout. Because SetCOML_Layout runs last, with AppType 2 the resource-bound title
        /// replaces AppName even when TitleNameType is 2.
        /// </summary>
        public void SetCustomizeLayout(Window window)
        {
            SetCustomizeImage(window);
            SetCustomizeLayout();
            if (MainWindow.instance.AppType == 2)
            {
                SetCOML_Layout();
            }
        }

        public void SetBaseCustomize(Window window)
        {
            
        }

        /// <summary>
        /// Each call names a subkey under the software key of HKLM, a value name, and a fallback as
        /// its last argument. The results are cast straight to the field's type.
        /// </summary>
        public void GetCustomizeReg()
        {
            // One try covers all reads, so the first exception stops the rest. Fields after the
            // failing read keep whatever they held before, and only a generic message is logged.
            try
            {
                // The icon name comes from the parent GamingCenter key rather than the Customize
                // subkey, under the value name MyAppIocn as written.
                IconName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
                    @"\OEM\GamingCenter", "MyAppIocn", "logo.ico");
                BannerName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Banner Name", "img-edm.png");
                TitleName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Title Name", "bg-title.png");
                TitleLogoName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Title Logo Name", "logo-myapp.png");
                // This is an unboxing cast: if the object read is not a boxed int, it throws. The
                // catch then runs, and AppName and every field below stay unread.
                TitleNameType = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "TitleNameType", 1);
                AppName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "MyAppName", "Gaming Center");

                Window_Title_BG_400 = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Window Title 400x40", "windowTitle 400x40.png");
                Window_Title_BG_500 = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Window Title 500x40", "windowTitle 500x40.png");
                BottomName = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
            @"\OEM\GamingCenter\Customize", "Bottom Name", "bg-bottom.png");
                category_FastSwitch = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
        @"\OEM\GamingCenter\Customize", "category_FastSwitch", "icon-switch.png");
                category_LightSetting = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "category_LightSetting", "icon-light.png");
                category_FanManagement = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "category_FanManagement", "icon-fan.png");
                category_ComputerMonitor = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "category_ComputerMonitor", "icon-category.png");
                toggleBarOn = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "toggleBarOn", "toggle-on.png");
                toggleBarOff = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "toggleBarOff", "toggle-off.png");
                radioBtnFocus = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "radioBtnFocus", "btn-radio-focus.png");
                radioBtnUnSelect = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "radioBtnUnSelect", "btn-radio-unselected.png");
                radioBtnDisable = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "radioBtnDisable", "btn-radio-disable.png");
                BottomBtnBg_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnBg_f", "btn-bottom-bg-f.png");
                BottomBtnBg_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnBg_h", "btn-bottom-bg-h.png");
                BottomBtnBg_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnBg_n", "btn-bottom-bg-n.png");
                BottomBtnSwitch_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnSwitch_f", "btn-bottom-switch-f.png");
                BottomBtnSwitch_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnSwitch_h", "btn-bottom-switch-h.png");
                BottomBtnSwitch_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnSwitch_n", "btn-bottom-switch-n.png");
                BottomBtnLight_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnLight_f", "btn-bottom-light-f.png");
                BottomBtnLight_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnLight_h", "btn-bottom-light-h.png");
                BottomBtnLight_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnLight_n", "btn-bottom-light-n.png");
                BottomBtnFan_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnFan_f", "btn-bottom-fan-f.png");
                BottomBtnFan_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnFan_h", "btn-bottom-fan-h.png");
                BottomBtnFan_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnFan_n", "btn-bottom-fan-n.png");
                BottomBtnMonitor_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnMonitor_f", "btn-bottom-monitor-f.png");
                BottomBtnMonitor_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnMonitor_h", "btn-bottom-monitor-h.png");
                BottomBtnMonitor_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BottomBtnMonitor_n", "btn-bottom-monitor-n.png");
                // The fallback colours are ARGB hex strings that BrushConverter accepts. A
                // registry value in a format it cannot parse makes the brush lines in
                // SetCustomizeImage throw.
                BtnBottomTextColor_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnBottomTextColor_f", "#FFFFB83B");
                BtnBottomTextColor_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnBottomTextColor_h", "#FFFFB83B");
                BtnBottomTextColor_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnBottomTextColor_n", "#FF50BCA7");

                ImgBtn_d = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgBtn_d", "btn-d.png");
                ImgBtn_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgBtn_f", "btn-f.png");
                ImgBtn_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgBtn_h", "btn-h.png");
                ImgBtn_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgBtn_n", "btn-n.png");
                BtnTextColor_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnTextColor_f", "#FFFFB83B");
                BtnTextColor_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnTextColor_h", "#FFFFB83B");
                BtnTextColor_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "BtnTextColor_n", "#FF50BCA7");

                ImgFanGamngMode_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanGamngMode_f", "btn-autofan-f.png");
                ImgFanOfficeMode_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanOfficeMode_f", "btn-userfan-f.png");
                ImgFanGamngMode_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanGamngMode_h", "btn-autofan-h.png");
                ImgFanOfficeMode_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanOfficeMode_h", "btn-userfan-h.png");
                ImgFanGamngMode_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanGamngMode_n", "btn-autofan-n.png");
                ImgFanOfficeMode_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "ImgFanOfficeMode_n", "btn-userfan-n.png");

                btn_mode_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_mode_f", "btn-mode-f.png");
                btn_mode_ff = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_mode_ff", "btn-mode-ff.png");
                btn_mode_fh = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_mode_fh", "btn-mode-fh.png");
                btn_mode_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_mode_h", "btn-mode-h.png");
                btn_mode_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_mode_n", "btn-mode-n.png");
                mode_font_color_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "mode_font_color_n", "#FF4E4E4E");
                mode_font_color_nh = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "mode_font_color_nh", "#FFFFB83B");
                mode_font_color_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "mode_font_color_f", "#FF3674FF");
                mode_font_color_fh = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "mode_font_color_fh", "#FF14CBFF");

                btn_category_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_category_f", "btn-category-f.png");
                category_font_color_f = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "category_font_color_f", "#FF0C7EFE");
                category_font_color_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "category_font_color_n", "#FF181818");

                text_display_save_color_n = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "text_display_save_color_n", "#FF50BCA7");
                text_display_save_color_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "text_display_save_color_h", "#FFFFB83B");

                btn_screensetting_h = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_screensetting_h", "btn-screensetting-h.png");
                btn_checkbox_checked = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
    @"\OEM\GamingCenter\Customize", "btn_checkbox_checked", "btn-checkbox-checked.png");
            }
            catch
            {
                Utility.CustomizeLog("Registry Exception");
            }
        }

        /// <summary>
        /// Set Customized Image
        /// </summary>
        public void SetCustomizeImage(Window window)
        {
            // Everything sits in one try, so a failure on any line, such as an unreadable image or
            // an unparsable colour, skips all later assignments and logs the full exception text.
            try
            {
                // The icon goes on the window passed in, while every other element is reached
                // through MainWindow.instance, so both must refer to live objects when this runs.
                window.Icon = BitmapFrame.Create(new Uri(path + "\\logo\\" + IconName, UriKind.Relative));
                MainWindow.instance.img_Banner.Source = BitmapFrame.Create(new Uri(path + "\\logo\\" + BannerName, UriKind.Relative));
                MainWindow.instance.imgTitle.Source = BitmapFrame.Create(new Uri(path + "\\logo\\" + TitleName, UriKind.Relative));
                MainWindow.instance.imgLogo.Source = BitmapFrame.Create(new Uri(path + "\\logo\\" + TitleLogoName, UriKind.Relative));
                MainWindow.instance.img_Bottom_bg.Source = BitmapFrame.Create(new Uri(path + "\\logo\\" + BottomName, UriKind.Relative));
                // The category image starts with the category_FastSwitch file.
                MainWindow.instance.img_category.Source = BitmapFrame.Create(new Uri(path + "\\logo\\" + category_FastSwitch, UriKind.Relative));

                // These keys go through ApplyResource, so they change only if the window already
                // defines them. The type of the existing entry decides whether the string is read
                // as a colour or as a file; the image keys here receive a full path.
                ApplyResource("BtnTextColor_f", BtnTextColor_f);
                ApplyResource("BtnTextColor_h", BtnTextColor_h);
                ApplyResource("BtnTextColor_n", BtnTextColor_n);
                ApplyResource("Btn110_d", path + "\\logo\\" + ImgBtn_d);
                ApplyResource("Btn110_f", path + "\\logo\\" + ImgBtn_f);
                ApplyResource("Btn110_h", path + "\\logo\\" + ImgBtn_h);
                ApplyResource("Btn110_n", path + "\\logo\\" + ImgBtn_n);

                // Unlike the ApplyResource calls above, these entries are assigned directly. The
                // key is created if absent, any previous value is replaced whatever its type, and
                // no file existence check is made.
                MainWindow.instance.Resources["BtnBottomBg_f"] = new ImageBrush(new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnBg_f, UriKind.Relative)));
                MainWindow.instance.Resources["BtnBottomBg_h"] = new ImageBrush(new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnBg_h, UriKind.Relative)));
                MainWindow.instance.Resources["BtnBottomBg_n"] = new ImageBrush(new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnBg_n, UriKind.Relative)));
                // The switch, light, fan and monitor entries are stored as BitmapImage objects,
                // whereas the three Bg entries above are ImageBrush objects.
                MainWindow.instance.Resources["BtnBottomFastSwitch_f"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnSwitch_f, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomFastSwitch_h"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnSwitch_h, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomFastSwitch_n"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnSwitch_n, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomLightSettings_f"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnLight_f, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomLightSettings_h"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnLight_h, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomLightSettings_n"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnLight_n, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomFanManagement_f"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnFan_f, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomFanManagement_h"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnFan_h, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomFanManagement_n"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnFan_n, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomComputerMonitor_f"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnMonitor_f, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomComputerMonitor_h"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnMonitor_h, UriKind.Relative));
                MainWindow.instance.Resources["BtnBottomComputerMonitor_n"] = new BitmapImage(new Uri(path + "\\logo\\" + BottomBtnMonitor_n, UriKind.Relative));
                // BrushConverter parses the colour string; a string it cannot parse throws and
                // ends the try, leaving the later text brushes unset.
                MainWindow.instance.Resources["BtnBottomTextBrush_f"] = (SolidColorBrush)new BrushConverter().ConvertFrom(BtnBottomTextColor_f);
                MainWindow.instance.Resources["BtnBottomTextBrush_h"] = (SolidColorBrush)new BrushConverter().ConvertFrom(BtnBottomTextColor_h);
                MainWindow.instance.Resources["BtnBottomTextBrush_n"] = (SolidColorBrush)new BrushConverter().ConvertFrom(BtnBottomTextColor_n);
            }
            catch (Exception ex)
            {
                Utility.CustomizeLog("Set Customize Exception " + ex.ToString());
            }
        }

        /// <summary>
        /// There is no exception handling here: a FindResource miss or a null page propagates to
        /// the caller, unlike in SetVelbelioStringLayout.
        /// </summary>
        public void SetCustomizeLayout()
        {
            // Only value 2 swaps in AppName; with the default 1, the existing logo text is left as
            // it is.
            if(TitleNameType == 2)
            {
                MainWindow.instance.text_logo.Text = AppName;
            }
            // Targets other than 3 and 15 get no layout change from this switch.
            switch (MainWindow.instance.CustomizeTarget)
            {
                // Target 3 changes the welcome text, hides the disk detail, moves and resizes the
                // banner, and uses the Grow page transition.
                case 3:
                    // The welcome text is replaced only while the RGB keyboard control is enabled.
                    // FindResource is called on that control, so its own resources and those of
                    // its ancestors are searched.
                    if (MainWindow.instance.cMyKBBL.control_RGBKB.IsEnabled)
                    {
                        MainWindow.instance.cMyKBBL.control_RGBKB.text_WelcomeMode.Text = (String)MainWindow.instance.cMyKBBL.control_RGBKB.FindResource("strIxridexWelcomeMode");
                    }
                    MainWindow.instance.cComputerMonitorPage.text_DiskDetail.Visibility = Visibility.Hidden;
                    // The fixed margin and height apply to this target only; other targets keep
                    // the banner geometry they already have.
                    MainWindow.instance.img_Banner.Margin = new Thickness(0, 39, 0, 0);
                    MainWindow.instance.img_Banner.Height = 91;
                    MainWindow.instance.pageTransitionControl1.TransitionType = WpfPageTransitions.PageTransitionType.Grow;
                    break;
                // Target 15 shares only the transition change with target 3.
                case 15:
                    MainWindow.instance.pageTransitionControl1.TransitionType = WpfPageTransitions.PageTransitionType.Grow;
                    break;
            }
        }

        /// <summary>
        /// All three entry points call this last, and only when AppType is 2.
        /// </summary>
        private void SetCOML_Layout()
        {
            // The window caption is set as plain text. text_logo is instead bound with
            // SetResourceReference, so it follows later changes to the strLogoTitleControlCenter
            // resource and overrides any earlier plain Text assignment.
            MainWindow.instance.Title = "Control Center"; 
            MainWindow.instance.text_logo.SetResourceReference(TextBlock.TextProperty, "strLogoTitleControlCenter");
            // When SupportMyFan3 is 0, the cold mode button and its question button are hidden;
            // any other value leaves them as they are.
            if (MainWindow.instance.SupportMyFan3 == 0)
            {
                MainWindow.instance.cFanManagementPage.btnColdMode.Visibility = Visibility.Hidden;
                MainWindow.instance.cFanManagementPage.Btn_Question.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Replaces an existing resource by key, building the new value from resourceData according
        /// to the current value's type name. For example, if Btn110_f holds an ImageBrush and the
        /// file exists, it becomes a new ImageBrush of that file; if the file is missing, the old
        /// brush is written back.
        /// </summary>
        public void ApplyResource(String resourceKey, String resourceData)
        {
            try
            {
                // The ResourceDictionary indexer returns null for an unknown key rather than
                // throwing. A missing key is therefore logged here, and this method never adds new
                // keys.
                Object oldResource = MainWindow.instance.Resources[resourceKey];
                if (oldResource == null)
                {
                    Utility.CustomizeLog("ApplyResource fail, key: " + resourceKey + " not found");
                    return;
                }
                // Matching on the simple type name means any other type falls to the default
                // branch and keeps its current value.
                String brushType = oldResource.GetType().Name;
                switch (brushType)
                {
                    case "ImageBrush":
                        // In this branch, resourceData serves as the complete path for both the
                        // existence check and the Uri.
                        if (Utility.CheckFilePath(resourceData))
                        {
                            oldResource = new ImageBrush(new BitmapImage(new Uri(resourceData, UriKind.Relative)));
                        }
                        else
                        {
                            Utility.Log("file for resource " + resourceKey + " not exist, file: " + resourceData);
                        }
                        break;
                    case "BitmapImage":
                        if (!Utility.CheckFilePath(resourceData))
                        {
                            Utility.Log("file for resource " + resourceKey + " not exist, file: " + resourceData);
                        }
                        else
                        {
                            oldResource = new BitmapImage(new Uri(resourceData, UriKind.Relative));
                        }
                        break;
                    case "SolidColorBrush":
                        // A string BrushConverter cannot parse throws here, so the write below is
                        // skipped and the old brush stays.
                        oldResource = (SolidColorBrush)new BrushConverter().ConvertFrom(resourceData);
                        break;
                    default:
                        Utility.Log("ApplyResource: unhandled resource type, key: " + resourceKey + ", type: " + brushType);
                        break;
                }
                // This also runs after the log-only branches, where it reassigns the same object,
                // so the entry is unchanged in those cases.
                MainWindow.instance.Resources[resourceKey] = oldResource;
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a bad colour or a failed image load, is only logged; the
                // resource keeps its previous value.
                Utility.CustomizeLog("ApplyResource fail, key: " + resourceKey + ", " + ex.ToString());
            }
        }
    }
}
