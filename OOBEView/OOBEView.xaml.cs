/*
 * Drives a five-page first-run wizard hosted as a WPF user control. The constructor does all the
 * setup before any page is shown: it reads the autorun choice, starts the looping music, reads the
 * product name and touchpad type, applies the customize-target texts and arms a file watcher.
 * g_Page holds the current page; the Start, Next and Back handlers change it, swap the visible
 * page grids and navigation buttons, and then call SetPointsLayout and UpdatePageComponentlayout,
 * so each page's content is rebuilt from live data every time it is entered. On page 2, five
 * hotkey markers sit over a laptop picture chosen by matching the product name, and clicking a
 * marker or its list row expands that row through SetFunction_grid. Page 3 shows Wi-Fi, touchpad
 * and fan icons from bits of embedded-controller bytes, while I2C touchpads take their icon from
 * Utility.ReadTxt() whenever oobe.txt changes. Page 5 toggles the stored autorun value and starts
 * companion programs located through Utility.FindAppPath.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;
using WMPLib;
using System.Text;
using System.Text.RegularExpressions;
using GamingCenter;


namespace OOBEView
{
    using Utility = GamingCenter.Utility;

    /// <summary>
    /// OOBEView.xaml 的互動邏輯
    /// </summary>
    public partial class OOBEView : UserControl
    {
        /// <summary>
        /// Set to the most recently constructed view in the constructor so other code can reach it
        /// statically; it stays null until the first view has been built.
        /// </summary>
        public static OOBEView instance;
        /// <summary>
        /// Key handed to Utility.FindAppPath when locating TORRETROGamingWizard; both
        /// Btn_SerJoin_Click and Btn_SerOpen1_Click read its DisplayIcon value through it.
        /// </summary>
        private string GUID_TORRETROGamingWizard = "{324472C9-3A0A-4A39-B725-1803CEFA0AF5}";
        /// <summary>
        /// Key handed to Utility.FindAppPath by Btn_SerOpen2_Click to read the InstallLocation
        /// value used to start CallGM.
        /// </summary>
        private string GUID_GamingCenter = "{B62409AB-421C-4004-BDFA-2CE25BDC9EFF}_is1";
        /// <summary>
        /// Autorun choice held as the text "True" or "False". LoadRegistry replaces it with the
        /// stored string, image_AutoRun_MouseDown flips it, and SetAutoRunRegistry writes it back
        /// as a registry string. Every comparison here tests only for "True", so any other stored
        /// text behaves as "False".
        /// </summary>
        private string AutoRun = "False";
        /// <summary>
        /// Current wizard page, 1 for the welcome page through 5. The Start, Next and Back handlers
        /// move it by exactly one, and UpdatePageComponentlayout and SetPointsLayout switch on it.
        /// Hiding Next on page 5 and Back on page 2 keeps it between 2 and 5 once Start has been
        /// pressed.
        /// </summary>
        private int g_Page = 1;
        /// <summary>
        /// Hotkey row the user last clicked, 1 to 5, or 0 before any click. The MouseLeave handler
        /// skips this row so the expanded entry keeps its highlight after the pointer leaves.
        /// </summary>
        private int OnFunction = 0;
        /// <summary>
        /// Product name read once in the constructor and matched by SetKeyBoardModeLayout every
        /// time page 2 is entered; a name that matches no pattern falls through to picture type 2.
        /// </summary>
        private string g_ProductName = "";
        /// <summary>
        /// A Windows Forms timer rather than a WPF one; only BeginTimer sets its interval and
        /// attaches timer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Source of g_ProductName through getComputerInfo in the constructor.
        /// </summary>
        private HardwareInfoCollect hardwareInfoCollect = new HardwareInfoCollect();
        /// <summary>
        /// Player kept as a field so the music started by MusicPlay keeps looping after the
        /// constructor returns and can be stopped later by Close_OOBE.
        /// </summary>
        private WindowsMediaPlayer newMedia = new WindowsMediaPlayer();
        /// <summary>
        /// True when the touchpad is reported as I2C. In that case the touchpad icon comes from
        /// UpdateI2CTpComponent, and SetTouchpadStatusLayout returns without reading the
        /// controller.
        /// </summary>
        private bool g_isI2CTP;
        /// <summary>
        /// Vertical offset added to the top margin of rows 2 to 5, never row 1, in every
        /// SetFunction_grid case; changing it moves the lower four rows as a block.
        /// </summary>
        private double g_ItemsLayoutCorrection;
        /// <summary>
        /// Customize target read in SetTypeLayout. It keeps this initial 1 if the read or the cast
        /// throws. Page 3 and the fixed HK texts depend on whether it equals
        /// CustomizeTargetDefinition.HK.
        /// </summary>
        private int g_CustomizeTarget = 1;
        /// <summary>
        /// Arguments passed to CallGM by Btn_SerOpen2_Click; only SetTypeLayout changes it from the
        /// empty string.
        /// </summary>
        private string g_CallGM_Arg = "";
        /// <summary>
        /// Set in the constructor; together with QkeyDefine it decides which fan icon style page 3
        /// shows when the target is not HK.
        /// </summary>
        public bool SupportMyFan2NewRule = true;
        /// <summary>
        /// Configured by MyFileSystemWatcher and kept as a field so it stays alive and keeps
        /// raising events for the life of the view.
        /// </summary>
        private FileSystemWatcher _watch = new FileSystemWatcher();

        /// <summary>
        /// Under the new fan rule, 0 makes page 3 show the mode icon and any other value the fan
        /// on/off icon; the value is read once and never refreshed.
        /// </summary>
        private int QkeyDefine = 0;


        /// <summary>
        /// Step order matters here. InitializeComponent must run first because every later step
        /// touches named elements. LoadRegistry fills AutoRun before page 5 can show it. g_isI2CTP
        /// must be known before the first UpdateI2CTpComponent call. The fan values are read before
        /// SetTypeLayout and well before page 3 uses them. The watcher is armed last, so its events
        /// find a fully built view.
        /// </summary>
        public OOBEView()
        {
            Utility.EnableLog();
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[MainWindow] Start");
            InitializeComponent();

            // Published only after InitializeComponent, so code that reaches the view through the
            // static field finds the named elements already created.
            instance = this;

            WMIEC.StartWMIReceiveEvent();

            LoadRegistry();
            Utility.Log("LoadRegistry() END");

            // Starts the looping background track; MusicPlay resolves the file next to the
            // executing assembly, and Close_OOBE is the only place here that stops it.
            MusicPlay("oobeaaron.mp3");
            Utility.Log("開啟mp3並持續播放 END");

            //Keyboard
            g_ProductName = hardwareInfoCollect.getComputerInfo();
            Utility.Log("取得keyboard Product Name: " + g_ProductName);
            
            ////TP
            g_isI2CTP = GetI2CTouchpadStatus.OnGetI2CTouchpadStatus();
            Utility.Log("判斷是否為I2CTouchpad END");

            // For I2C touchpads the icon is set once here from the text file. After that only the
            // watcher events refresh it, because page 3 skips the controller read for these
            // models.
            if (g_isI2CTP)
            {
                Utility.Log("為I2CTouchpad, 開始讀取OOBE.txt END");
                UpdateI2CTpComponent();
            }

            ////Smart Fan
            SupportMyFan2NewRule = MyFanDecision.IsNewMyFan2Rule(); //判斷是否支援新萬風模式

            // Read once here; UpdatePageComponentlayout uses the stored value each time page 3 is
            // entered rather than asking MyFanDecision again.
            QkeyDefine = MyFanDecision.QkeyDefine(); ////鍵盤設定值

            // Runs after the fan values are read. It can overwrite page texts written by
            // InitializeComponent and sets g_CallGM_Arg for the HK target.
            SetTypeLayout();
            Utility.Log(string.Format("g_Page =  {0}", g_Page));
            Utility.Log("[MainWindow] END");

            
            // Armed last; its events call UpdateI2CTpComponent, which needs the named touchpad
            // image created by InitializeComponent.
            MyFileSystemWatcher();

        }

        /// <summary>
        /// Reads CustomizeTarget under the OEM customize key. Only for the HK target does it
        /// replace several page texts with fixed Chinese strings, show the fan-mode grid instead of
        /// the fan grid and set the CallGM argument; for every other target, the texts from the
        /// XAML and the language resources stay as they are.
        /// </summary>
        public void SetTypeLayout()
        {
            try
            {
                // The default is passed as the string "0" and the result is unboxed straight to
                // int, so a string result or any exception from the read lands in the empty catch,
                // which keeps the field's initial 1.
                g_CustomizeTarget = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\Customize", "CustomizeTarget", "0");
            }
            catch
            {
            }

            // These strings are written straight into the controls, so they stay Chinese whatever
            // culture SetLanguage loads.
            if (g_CustomizeTarget == (int)CustomizeTargetDefinition.HK)
            {
                text_Title1Info.Text = "欢迎您成为革命军的一员!准备好深入了解您的笔记本了吗 ?";
                text_SerFun3.Text = "控制台";
                text_SerFun3Info.Text = "建立您的专属笔记本风格设置个性化键盘背光";

                text_Function1.Text = "游戏模式";
                text_Function1Info.Text = "一键切换游戏模式/办公室模式";

                // Only the initial state; page 3 sets both fan grids again every time it is shown,
                // through SetFanModeLayout for this target.
                grid_fan.Visibility = Visibility.Hidden;
                grid_fan_mode.Visibility = Visibility.Visible;
                g_CallGM_Arg = " 4";  //default type of HK

            }


        }

        /// <summary>
        /// Builds a resource dictionary for the given culture and merges it into this control's
        /// resources. Only "en-US" picks the English file; "zh-CN" and every other value, null
        /// included, fall to the Chinese file.
        /// </summary>
        public void SetLanguage(string strLang)
        {
            ResourceDictionary langRd = new ResourceDictionary();

            switch (strLang)
            {
                case "en-US":
                    langRd.Source = new Uri(@"..\OOBEView\Language\en-US.xaml", UriKind.Relative);
                    break;
                case "zh-CN":
                    langRd.Source = new Uri(@"..\OOBEView\Language\zh-CN.xaml", UriKind.Relative);
                    break;

                default:
                    langRd.Source = new Uri(@"..\OOBEView\Language\zh-CN.xaml", UriKind.Relative);
                    break;
            }

            // For target 16, registry entries for this culture under "OOBE" are loaded into the
            // same dictionary through the ref parameter before it is merged.
            // GamingCenter.MainWindow.instance must already exist, or this line throws.
            if (GamingCenter.MainWindow.instance.CustomizeTarget == 16)
            {
                GamingCenter.Utility.LoadLanguageFromRegistry(strLang, ref langRd, "OOBE");
            }
            // Each call appends another merged dictionary instead of replacing the last one. WPF
            // resolves a key from the last merged dictionary that defines it, so the newest
            // language wins while older dictionaries stay loaded.
            this.Resources.MergedDictionaries.Add(langRd);
        }

        /// <summary>
        /// Maps the product name to a picture type from 0 to 6, with a default of 2, and applies it
        /// through SetKeyBoardMode. The fixed-position checks use IndexOf(value, start, count),
        /// which returns the start index only when the text sits exactly at that position. The
        /// regex checks run after them, and the last one that matches sets the type.
        /// </summary>
        public void SetKeyBoardModeLayout(string Name)
        {
            int Type = 2;   //default line mode
            // If the name is shorter than start plus count for any check, IndexOf throws
            // ArgumentOutOfRangeException. The empty catch then skips every later check, and the
            // type reached so far is applied. For example, "X2 Series" alone throws at the "5CN"
            // check and keeps type 2; a name under 11 characters throws before the regexes.
            try
            {
                if (Name.IndexOf("X2 Series" , 0, 9) == 0)
                {
                    // Characters 12 to 14 must be "5CN" and character 16 must be "A". For "X2
                    // Series GK5CNXA", index 12 is '5', 13 is 'C', 14 is 'N' and 16 is 'A', so the
                    // type becomes 0; index 15 can be anything.
                    if(Name.IndexOf("5CN", 12, 3) == 12 && Name.IndexOf("A", 16, 1) == 16)
                    {
                        Type = 0;   //gk5cnxa mode
                    }
                }
                else if (Name.IndexOf("Z2 Series", 0, 9) == 0)
                {
                    // For "Z2 Series GK5CNXZ", the 15-character prefix matches and index 16 is
                    // 'Z', which gives type 1; index 15 is not checked.
                    if (Name.IndexOf("Z2 Series GK5CN", 0, 15) == 0)
                    {
                        if (Name.IndexOf("Z", 16, 1) == 16)
                        {
                            Type = 1;   //gk5cnxZ mode
                        }
                    }
                    else if (Name.IndexOf("Z2 Series 1050 SW", 0, 17) == 0)
                    {
                        Type = 3;   //SW mode
                    }
                }
                else if (Name.IndexOf("X8Ti Series" , 0, 11) == 0)
                {
                    if(Name.IndexOf("X8Ti Series GK5CN", 0, 17) == 0)
                    {
                        // For "X8Ti Series GK5CN61", index 18 is '1', which sets type 2, the same
                        // value as the default.
                        if(Name.IndexOf("1", 18, 1) == 18)
                            Type = 2;   //GK5CN 6v mode
                    }
                }

                //For medium
                Regex Cn = new Regex(@"Z2 Air Series GK[5]{1}C(N|M[6][X])");
                // Match.Value is the first match found anywhere in the name, or "" when there is
                // none, so the equality holds only when the whole name is a single match; text
                // before or after it fails the test. "Z2 Air Series GK5CN" and "Z2 Air Series
                // GK5CM6X" both give type 4.
                if (Name == Cn.Match(Name).Value)
                {
                    Type = 4;
                }

                //For high
                Regex X3Plus = new Regex(@"X3 (Plus Series GK[7]{1}CN|Series GK[7]{1}CN([6][R]){0,1})");
                // Accepts exactly "X3 Plus Series GK7CN", "X3 Series GK7CN" or "X3 Series
                // GK7CN6R", because {0,1} makes the "6R" suffix optional.
                if (Name == X3Plus.Match(Name).Value)
                {
                    Type = 5; //gk-7-cn NEW high 
                }

                //X8Ti Plus diff with x3plus
                Regex X8TiPlus = new Regex(@"X8Ti Plus Series GK[7]{1}C[NP]{1}");
                // Accepts "X8Ti Plus Series GK7CN" or "X8Ti Plus Series GK7CP". These names fail
                // the 11-character "X8Ti Series" prefix test above, so only this check sets their
                // type.
                if(Name == X8TiPlus.Match(Name).Value)
                {
                    Type = 6;
                }
            }
            catch { }
            // Sits after the catch, so a picture is applied even when a check threw part-way.
            SetKeyBoardMode(Type);
        }

        /// <summary>
        /// Sets the laptop picture and the five marker positions for one type. The marker margins
        /// are tied to the artwork of that particular picture, so swapping an image means retuning
        /// its five margins. Types 1 and 3 share positions and differ only in the picture.
        /// </summary>
        private void SetKeyBoardMode(int num)
        {
            switch (num)
            {
                case 0: //gk5cnxa
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\pic-gi-5-cnxa-thin-c-6-views-for-mr@2x.png", UriKind.Relative));
                    // Only the left and top offsets are used, measured from the page 2 grid's
                    // top-left corner, because the markers are left- and top-aligned; right and
                    // bottom stay 0.
                    grid_Function1.Margin = new Thickness(446.0, 186.0, 0, 0);
                    grid_Function2.Margin = new Thickness(216.0, 186.0, 0, 0);
                    grid_Function3.Margin = new Thickness(330.0, 266.0, 0, 0);
                    grid_Function4.Margin = new Thickness(231.0, 379.0, 0, 0);
                    grid_Function5.Margin = new Thickness(277.0, 431.0, 0, 0);
                    break;

                case 1: //gk5cnxz
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\pic-gk-5-c-nx-z-6-view-mr@2x.png", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(379.0, 176.0, 0, 0);
                    grid_Function2.Margin = new Thickness(450.0, 176.0, 0, 0);
                    grid_Function3.Margin = new Thickness(330.0, 266.0, 0, 0);
                    grid_Function4.Margin = new Thickness(283.0, 363.0, 0, 0);
                    grid_Function5.Margin = new Thickness(315.0, 415.0, 0, 0);
                    break;

                case 2: //gk5cn 6v
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\pic-gk-5-cn-61-6-view-180315@2x.png", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(443, 173.0, 0, 0);
                    grid_Function2.Margin = new Thickness(518, 173.0, 0, 0);
                    grid_Function3.Margin = new Thickness(330.0, 266.0, 0, 0);
                    grid_Function4.Margin = new Thickness(258, 372.0, 0, 0);
                    grid_Function5.Margin = new Thickness(295, 432.0, 0, 0);
                    break;

                case 3: //sw medium
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\pic-gk-5-c-nx-z-6-view-mr-c@2x.png", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(379.0, 176.0, 0, 0);
                    grid_Function2.Margin = new Thickness(450.0, 176.0, 0, 0);
                    grid_Function3.Margin = new Thickness(330.0, 266.0, 0, 0);
                    grid_Function4.Margin = new Thickness(283.0, 363.0, 0, 0);
                    grid_Function5.Margin = new Thickness(315.0, 415.0, 0, 0);
                    break;

                case 4: //gk5cn fingerprint medium
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\GK5CNXX_Finger_Printer_MR.png", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(450.0, 180.0, 0, 0);
                    grid_Function2.Margin = new Thickness(485.0, 180.0, 0, 0);
                    grid_Function3.Margin = new Thickness(290.0, 280.0, 0, 0);
                    grid_Function4.Margin = new Thickness(260.0, 400.0, 0, 0);
                    grid_Function5.Margin = new Thickness(300.0, 460.0, 0, 0);
                    break;

                //for x3 plus series
                case 5: //gk5cn NEW high
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\GK7_IDR_C_TOP.PNG", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(430.0, 170.0, 0, 0);
                    grid_Function2.Margin = new Thickness(460.0, 170.0, 0, 0);
                    grid_Function3.Margin = new Thickness(290.0, 250.0, 0, 0);
                    grid_Function4.Margin = new Thickness(260.0, 380.0, 0, 0);
                    grid_Function5.Margin = new Thickness(260.0, 430.0, 0, 0);
                    break;
                //for x8 ti plus series
                case 6:
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\GK7CNXS_MR.png", UriKind.Relative));
                    grid_Function1.Margin = new Thickness(470, 170, 0, 0);
                    grid_Function2.Margin = new Thickness(510, 170, 0, 0);
                    grid_Function3.Margin = new Thickness(290, 250, 0, 0);
                    grid_Function4.Margin = new Thickness(260, 400, 0, 0);
                    grid_Function5.Margin = new Thickness(300, 450, 0, 0);
                    break;

                // Any type outside 0 to 6 hides the laptop picture, and the markers take the same
                // positions as type 1.
                default: //Nomal model
                    img_laptop.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\pic-gk-5-c-nx-z-6-view-mr@2x.png", UriKind.Relative));
                    img_laptop.Visibility = Visibility.Hidden;
                    grid_Function1.Margin = new Thickness(379.0, 176.0, 0, 0);
                    grid_Function2.Margin = new Thickness(450.0, 176.0, 0, 0);
                    grid_Function3.Margin = new Thickness(330.0, 266.0, 0, 0);
                    grid_Function4.Margin = new Thickness(283.0, 363.0, 0, 0);
                    grid_Function5.Margin = new Thickness(315.0, 415.0, 0, 0);
                    break;
            }
        }

        /// <summary>
        /// Lays out the five expandable rows on page 2. Case 0 collapses every row: tops of 116,
        /// 166, 216, 266 and 316, each 50 apart, plus g_ItemsLayoutCorrection from row 2 on;
        /// heights of 50, down-arrow images, no fill and all detail text hidden. Cases 1 to 5
        /// expand one row and push the rows below it down, but they do not undo other rows, so
        /// callers reset with 0 first, as grid_Function1_MouseDown does.
        /// </summary>
        public void SetFunction_grid(int Function)
        {
            switch (Function)
            {
                case 0:
                    grid_Function1Info.Margin = new Thickness(626.0, 116.0, 0, 0);
                    grid_Function2Info.Margin = new Thickness(626.0, 166.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 216.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 266.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 316.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function1Info.Height = 50;
                    grid_Function2Info.Height = 50;
                    grid_Function3Info.Height = 50;
                    grid_Function4Info.Height = 50;
                    grid_Function5Info.Height = 50;

                    // A down arrow marks each collapsed row; an expanded row gets btn-up.png in
                    // its own case.
                    image_Function1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-down.png", UriKind.Relative));
                    image_Function2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-down.png", UriKind.Relative));
                    image_Function3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-down.png", UriKind.Relative));
                    image_Function4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-down.png", UriKind.Relative));
                    image_Function5.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-down.png", UriKind.Relative));

                    ellipse_Function1.Fill = null;
                    ellipse_FunctionInfo1.Fill = null;
                    text_Function1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    label_FunctionInfo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                    ellipse_Function2.Fill = null;
                    ellipse_FunctionInfo2.Fill = null;
                    text_Function2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    label_FunctionInfo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                    ellipse_Function3.Fill = null;
                    ellipse_FunctionInfo3.Fill = null;
                    text_Function3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    label_FunctionInfo3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                    ellipse_Function4.Fill = null;
                    ellipse_FunctionInfo4.Fill = null;
                    text_Function4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    label_FunctionInfo4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                    ellipse_Function5.Fill = null;
                    ellipse_FunctionInfo5.Fill = null;
                    text_Function5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    label_FunctionInfo5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                    // Hides every detail block, including all five lines of row 3, so no text from
                    // a previously expanded row stays visible.
                    text_Function1Info.Visibility = Visibility.Hidden;
                    text_Function2Info.Visibility = Visibility.Hidden;
                    text_Function3Info_1.Visibility = Visibility.Hidden;
                    text_Function3Info_2.Visibility = Visibility.Hidden;
                    text_Function3Info_3.Visibility = Visibility.Hidden;
                    text_Function3Info_4.Visibility = Visibility.Hidden;
                    text_Function3Info_5.Visibility = Visibility.Hidden;
                    text_Function4Info.Visibility = Visibility.Hidden;
                    text_Function5Info.Visibility = Visibility.Hidden;
                    break;

                // Row 1 grows to 150 and ends at 116 + 150 = 266, so rows 2 to 5 each move down
                // 100, to 266, 316, 366 and 416. Row 1 keeps the top that case 0 gave it.
                case 1:
                    grid_Function2Info.Margin = new Thickness(626.0, 266.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 316.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 366.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 416.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function1Info.Height = 150;

                    image_Function1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-up.png", UriKind.Relative));

                    // Same colours as the hover handler; because MouseLeave skips the row stored
                    // in OnFunction, these stay after the pointer leaves.
                    ellipse_Function1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    ellipse_FunctionInfo1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    text_Function1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    label_FunctionInfo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                    text_Function1Info.Visibility = Visibility.Visible;
                    break;

                // Row 2 keeps its top of 166 and grows to 150, so rows 3 to 5 start at 166 + 150 =
                // 316 and follow 50 apart.
                case 2:
                    grid_Function2Info.Margin = new Thickness(626.0, 166.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 316.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 366.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 416.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function2Info.Height = 150;

                    image_Function2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-up.png", UriKind.Relative));

                    ellipse_Function2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    ellipse_FunctionInfo2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    text_Function2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    label_FunctionInfo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                    text_Function2Info.Visibility = Visibility.Visible;
                    break;

                // Row 3 gets 200 to fit its five detail lines, so rows 4 and 5 move down 150
                // instead of 100: 216 + 200 = 416, then 466.
                case 3:
                    grid_Function2Info.Margin = new Thickness(626.0, 166.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 216.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 416.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 466.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function3Info.Height = 200;

                    image_Function3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-up.png", UriKind.Relative));

                    ellipse_Function3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    ellipse_FunctionInfo3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    text_Function3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    label_FunctionInfo3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                    text_Function3Info_1.Visibility = Visibility.Visible;
                    text_Function3Info_2.Visibility = Visibility.Visible;
                    text_Function3Info_3.Visibility = Visibility.Visible;
                    text_Function3Info_4.Visibility = Visibility.Visible;
                    text_Function3Info_5.Visibility = Visibility.Visible;
                    break;

                // Only row 5 moves, to 266 + 150 = 416, because row 4 is the last one above it.
                case 4:
                    grid_Function2Info.Margin = new Thickness(626.0, 166.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 216.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 266.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 416.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function4Info.Height = 150;

                    image_Function4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-up.png", UriKind.Relative));

                    ellipse_Function4.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    ellipse_FunctionInfo4.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    text_Function4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    label_FunctionInfo4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                    text_Function4Info.Visibility = Visibility.Visible;
                    break;

                // The last row grows in place, so every top keeps its collapsed value.
                case 5:
                    grid_Function2Info.Margin = new Thickness(626.0, 166.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function3Info.Margin = new Thickness(626.0, 216.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function4Info.Margin = new Thickness(626.0, 266.0 + g_ItemsLayoutCorrection, 0, 0);
                    grid_Function5Info.Margin = new Thickness(626.0, 316.0 + g_ItemsLayoutCorrection, 0, 0);

                    grid_Function5Info.Height = 150;

                    image_Function5.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-up.png", UriKind.Relative));

                    ellipse_Function5.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    ellipse_FunctionInfo5.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    text_Function5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                    label_FunctionInfo5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                    text_Function5Info.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Highlights the page dot n - 1 for page n and dims the other three; a page outside 2 to 5
        /// leaves all four images unchanged.
        /// </summary>
        public void SetPointsLayout(int Page)
        {
            switch (Page)
            {
                case 2:
                    image_point1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-focus-hover.png", UriKind.Relative));
                    image_point2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    break;
                case 3:
                    image_point1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-focus-hover.png", UriKind.Relative));
                    image_point3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    break;
                case 4:
                    image_point1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-focus-hover.png", UriKind.Relative));
                    image_point4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    break;
                case 5:
                    image_point1.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point2.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point3.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-normal.png", UriKind.Relative));
                    image_point4.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\btn-indicator-focus-hover.png", UriKind.Relative));
                    break;
            }
        }

        /// <summary>
        /// Reads the stored AutoRun value. The result is cast to string, so a value of any other
        /// type, or any exception from the read, goes to the empty catch and leaves AutoRun at
        /// "False".
        /// </summary>
        private void LoadRegistry()
        {
            try
            {
                AutoRun = (string)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\OOBE", "AutoRun", 0xFF);
            }
            catch
            {
                ;
            }
        }

        private void MusicPlay(string name)
        {
            // Resolves the track in the OOBE folder beside the executing assembly: an assembly in
            // folder D gives D\OOBE\oobeaaron.mp3.
            string oobePath = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName + @"\OOBE\" + name; ;
            Utility.Log("[MusicPlay] " + oobePath);
            newMedia.URL = oobePath;
            // Loop mode makes the track restart at its end until controls.stop is called.
            newMedia.settings.setMode("loop", true);
            newMedia.controls.play();
        }

        /// <summary>
        /// Shutdown step: it writes the current AutoRun value once more and stops the music. The
        /// player itself stays in the field, so calling MusicPlay again on the same view would
        /// restart playback.
        /// </summary>
        public void Close_OOBE()
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[btn_close_MouseDown] START");

            SetAutoRunRegistry();
            Utility.Log("[btn_close_MouseDown] SetAutoRunRegistry END");

            if (g_isI2CTP)
            {
                Utility.Log("[btn_close_MouseDown] StopTimer END");
            }

            newMedia.controls.stop();

            Utility.Log("[btn_close_MouseDown] END");
        }

        /// <summary>
        /// Moves from page 1 to page 2 through the same steps as Btn_Start_Click.
        /// </summary>
        private void grid_Start_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[grid_Start_MouseDown] START");
            g_Page++;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            grid_Page1.Visibility = Visibility.Hidden;
            Btn_Start.Visibility = Visibility.Hidden;
            image_bg.Visibility = Visibility.Collapsed;
            image_bg_panel.Visibility = Visibility.Visible;
            grid_Page2.Visibility = Visibility.Visible;

            Btn_Next.Visibility = Visibility.Visible;

            grid_Points.Visibility = Visibility.Visible;
            
            UpdatePageComponentlayout();

            Utility.Log("grid_Page1 Hidden");

            Utility.Log("[grid_Start_MouseDown] END");

        }

        /// <summary>
        /// Advances g_Page as Btn_Next_Click does, but only changes Btn_Next and never Btn_Back.
        /// </summary>
        private void grid_Next_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[grid_Next_MouseDown] START");
            g_Page++;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            switch (g_Page)
            {
                case 3:
                    grid_Page2.Visibility = Visibility.Hidden;
                    grid_Page3.Visibility = Visibility.Visible;
                    Btn_Next.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page2 Hidden");
                    break;

                case 4:
                    grid_Page3.Visibility = Visibility.Hidden;
                    grid_Page4.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page3 Hidden");
                    break;

                case 5:
                    grid_Page4.Visibility = Visibility.Hidden;
                    grid_Page5.Visibility = Visibility.Visible;
                    Btn_Next.Visibility = Visibility.Hidden;

                    Utility.Log("grid_Page4 Hidden");
                    break;
            }

            SetPointsLayout(g_Page);
            UpdatePageComponentlayout();
            Utility.Log("[grid_Next_MouseDown] END");
        }

        /// <summary>
        /// Steps g_Page back as Btn_Back_Click does; on page 2 it hides Btn_Back, and on page 4 it
        /// shows Btn_Next again.
        /// </summary>
        private void grid_Back_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[grid_Back_MouseDown] START");

            g_Page--;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            switch (g_Page)
            {
                case 2:
                    grid_Page2.Visibility = Visibility.Visible;
                    grid_Page3.Visibility = Visibility.Hidden;

                    Btn_Back.Visibility = Visibility.Hidden;

                    Utility.Log("grid_Page3 Hidden");
                    break;

                case 3:
                    grid_Page3.Visibility = Visibility.Visible;
                    grid_Page4.Visibility = Visibility.Hidden;

                    Utility.Log("grid_Page4 Hidden");
                    break;

                case 4:
                    grid_Page4.Visibility = Visibility.Visible;
                    grid_Page5.Visibility = Visibility.Hidden;

                    Btn_Next.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page5 Hidden");
                    break;
            }
            SetPointsLayout(g_Page);
            UpdatePageComponentlayout();
            Utility.Log("[grid_Back_MouseDown] END");
        }

        /// <summary>
        /// Refreshes the current page from live data each time it is entered, so going back to page
        /// 3 reads the controller again. Page 4 has nothing to refresh.
        /// </summary>
        private void UpdatePageComponentlayout()
        {
            switch (g_Page)
            {
                case 2:
                    SetKeyBoardModeLayout(g_ProductName);
                    break;

                // Wi-Fi and touchpad are read first; the branches below then make exactly one of
                // the two fan grids visible.
                case 3:
                    SetWifiStatusLayout();
                    SetTouchpadStatusLayout();

                    // The HK target always uses the mode icon, whatever the fan rule says; this
                    // break leaves the switch early.
                    if (g_CustomizeTarget == (int)CustomizeTargetDefinition.HK)
                    {
                        SetFanModeLayout();
                        break;
                    }

                    // Otherwise, under the new rule, QkeyDefine 0 picks the mode icon and any
                    // other value the fan status icon; without the new rule it is always the fan
                    // status icon.
                    if (SupportMyFan2NewRule)
                    {
                        if (QkeyDefine == 0)
                            SetFanModeLayout();
                        else
                            SetFanStatusLayout();
                    }
                    else
                    {
                        SetFanStatusLayout();
                    }
                    break;

                case 4:
                    
                    break;

                case 5:
                    // AutoRun "True" selects the e-btn-checkbox-uncheck image, and any other value
                    // the check image. image_AutoRun_MouseDown keeps the same pairing when it
                    // flips the value.
                    if (AutoRun == "True")
                        image_AutoRun.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\e-btn-checkbox-uncheck.png", UriKind.Relative));
                    else
                        image_AutoRun.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\e-btn-checkbox-check.png", UriKind.Relative));
                    
                    break;
            }
        }

        /// <summary>
        /// Reads one controller byte and tests its top bit, 0x80: set shows the Wi-Fi on icon,
        /// clear shows off. For example, 0x82 &amp; 0x80 = 0x80 gives on, and 0x02 &amp; 0x80 = 0
        /// gives off. Data starts at 0, so a byte that READ leaves untouched shows off.
        /// </summary>
        private void SetWifiStatusLayout()
        {
            byte Data = 0;
            GamingCenter.App.IOdrvEC.READ(0x47B, ref Data);
            if ((Convert.ToUInt64(Data) & 0x80) == 0x80)    
            {
                Console.WriteLine("[SetWifiStatusLayout] ON");
                img_wifi.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-wifi-on.png", UriKind.Relative));
            }
            else
            {
                Console.WriteLine("[SetWifiStatusLayout] OFF");
                img_wifi.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-wifi-off.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Sets a one-second interval, attaches timer_Tick and starts ticking. Call it once: every
        /// call adds another subscription, so two calls make each tick run UpdateI2CTpComponent
        /// twice.
        /// </summary>
        public void BeginTimer()
        {
            Utility.Log("[BeginTimer] ");
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        /// <summary>
        /// Resumes ticking after StopTimer. It attaches no handler, so without BeginTimer first the
        /// ticks do nothing.
        /// </summary>
        public void StartTimer()
        {
            Utility.Log("[StartTimer] ");
            timer.Start();
        }

        public void StopTimer()
        {
            Utility.Log("[StopTimer] ");
            timer.Stop();
        }

        /// <summary>
        /// Polls the touchpad text once per second while the timer runs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateI2CTpComponent();
        }

        /// <summary>
        /// Sets the touchpad icon from Utility.ReadTxt(). Exactly "I2CTp_ON" shows on; anything
        /// else, including null, different case or extra whitespace, shows off. It is reached from
        /// the constructor, the timer and the watcher. FileSystemWatcher raises its events on
        /// thread-pool threads, which may not touch WPF elements, so the image change goes through
        /// Dispatcher.Invoke, which blocks the caller until the UI thread has run it.
        /// </summary>
        private void UpdateI2CTpComponent()
        {
            if (Utility.ReadTxt() == "I2CTp_ON")
            {
                Console.WriteLine("[SetTouchpadStatusLayout] ON");
                
                    Dispatcher.Invoke(new Action(() =>
                    {
                        img_touchpad.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-touchpad-on.png", UriKind.Relative));
                    }));
            }
            else
            {
                Console.WriteLine("[SetTouchpadStatusLayout] OFF");
                Dispatcher.Invoke(new Action(() =>
                {
                    img_touchpad.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-touchpad-off.png", UriKind.Relative));
                }));
            }
        }

        /// <summary>
        /// For non-I2C touchpads, reads the same controller byte as SetWifiStatusLayout but tests
        /// bit 0x02, with the opposite sense: set means off. A byte of 0x82 therefore shows Wi-Fi
        /// on and touchpad off, and 0x00 shows Wi-Fi off and touchpad on.
        /// </summary>
        private void SetTouchpadStatusLayout()
        {
            // I2C models return here so the icon taken from the text file is not overwritten by
            // the controller bit.
            if (g_isI2CTP)
                return;
            
            //for other model
            byte Data = 0;
            GamingCenter.App.IOdrvEC.READ(0x47B, ref Data);
            if ((Convert.ToUInt64(Data) & 0x02) == 0x02)
            {
                Console.WriteLine("[SetTouchpadStatusLayout] OFF");
                img_touchpad.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-touchpad-off.png", UriKind.Relative));
            }
            else
            {
                Console.WriteLine("[SetTouchpadStatusLayout] ON");
                img_touchpad.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-touchpad-on.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// 單爆開關切換
        /// 
        /// </summary>
        public void SetFanStatusLayout()
        {
            // Shows the fan grid and hides the mode grid, then reads another controller byte. Bit
            // 0x04 set shows the fan on icon and logs boost; clear shows off and logs smart. For
            // example, 0x06 & 0x04 = 0x04 gives on.
            grid_fan.Visibility = Visibility.Visible;
            grid_fan_mode.Visibility = Visibility.Hidden;

            byte Data = 0;
            GamingCenter.App.IOdrvEC.READ(0x768, ref Data);

            if ((Convert.ToUInt64(Data) & 0x04) == 0x04)
            {
                Console.WriteLine("[SetFanStatusLayout] FAN_MODE_BOOST");
                img_fan.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-fan-on.png", UriKind.Relative));
            }
            else
            {
                Console.WriteLine("[SetFanStatusLayout] FAN_MODE_SMART");
                img_fan.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-fan-off.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// 按鍵開關切換
        /// 
        /// </summary>
        public void SetFanModeLayout()
        {
            // Shows the mode grid instead and masks a third controller byte with 0xC0. Only when
            // both top bits are clear, as in 0x3F & 0xC0 = 0, does the on icon appear, logged as
            // gaming mode. If either bit is set, as with 0x40 or 0x80, the off icon appears and
            // office mode is logged.
            grid_fan.Visibility = Visibility.Hidden;
            grid_fan_mode.Visibility = Visibility.Visible;
            byte Data = 0;
            GamingCenter.App.IOdrvEC.READ(0x751, ref Data);
            if ((Convert.ToUInt64(Data) & 0xC0) == 0x00)
            {
                GamingCenter.Utility.Log("[SetFanModeLayout] gaming mode");
                Console.WriteLine("[SetFanModeLayout] gaming mode");
                img_fan_mode.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-mode-on.png", UriKind.Relative));
            }
            else
            {
                GamingCenter.Utility.Log("[SetFanModeLayout] office mode");
                Console.WriteLine("[SetFanModeLayout] office mode");
                img_fan_mode.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\icon-mode-off.png", UriKind.Relative));

            }
        }

        /// <summary>
        /// One hover handler serves all five markers and their five list rows. Sender identifies
        /// the pair, and both halves get the same highlight, so hovering either the marker or the
        /// row lights them together.
        /// </summary>
        private void grid_Function1_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender == grid_Function1 || sender == grid_Function1Info)
            {
                ellipse_Function1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                ellipse_FunctionInfo1.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                text_Function1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                label_FunctionInfo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                return;
            }
            else if (sender == grid_Function2 || sender == grid_Function2Info)
            {
                ellipse_Function2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                ellipse_FunctionInfo2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                text_Function2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                label_FunctionInfo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                return;
            }
            else if (sender == grid_Function3 || sender == grid_Function3Info)
            {
                ellipse_Function3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                ellipse_FunctionInfo3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                text_Function3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                label_FunctionInfo3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                return;
            }
            else if (sender == grid_Function4 || sender == grid_Function4Info)
            {
                ellipse_Function4.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                ellipse_FunctionInfo4.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                text_Function4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                label_FunctionInfo4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                return;
            }
            else if (sender == grid_Function5 || sender == grid_Function5Info)
            {
                ellipse_Function5.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                ellipse_FunctionInfo5.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                text_Function5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4cb29f"));
                label_FunctionInfo5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                return;
            }
        }

        /// <summary>
        /// Clears the highlight of the pair the pointer left, except for the row stored in
        /// OnFunction, which keeps its colours while it is expanded.
        /// </summary>
        private void grid_Function1_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender == grid_Function1 || sender == grid_Function1Info)
            {
                if (OnFunction == 1)
                    return;

                ellipse_Function1.Fill = null;
                ellipse_FunctionInfo1.Fill = null;
                text_Function1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                label_FunctionInfo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
            else if (sender == grid_Function2 || sender == grid_Function2Info)
            {
                if (OnFunction == 2)
                    return;

                ellipse_Function2.Fill = null;
                ellipse_FunctionInfo2.Fill = null;
                text_Function2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                label_FunctionInfo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
            else if (sender == grid_Function3 || sender == grid_Function3Info)
            {
                if (OnFunction == 3)
                    return;

                ellipse_Function3.Fill = null;
                ellipse_FunctionInfo3.Fill = null;
                text_Function3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                label_FunctionInfo3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
            else if (sender == grid_Function4 || sender == grid_Function4Info)
            {
                if (OnFunction == 4)
                    return;

                ellipse_Function4.Fill = null;
                ellipse_FunctionInfo4.Fill = null;
                text_Function4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                label_FunctionInfo4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
            else if (sender == grid_Function5 || sender == grid_Function5Info)
            {
                if (OnFunction == 5)
                    return;

                ellipse_Function5.Fill = null;
                ellipse_FunctionInfo5.Fill = null;
                text_Function5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                label_FunctionInfo5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
        }

        /// <summary>
        /// Clicking a marker or a row records it in OnFunction, collapses all rows with
        /// SetFunction_grid(0) and then expands the chosen one. The reset must come first, because
        /// each expand case only changes its own row and the rows below it. Clicking the row that
        /// is already expanded expands it again rather than closing it.
        /// </summary>
        private void grid_Function1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender == grid_Function1 || sender == grid_Function1Info)
            {
                OnFunction = 1;
                SetFunction_grid(0);
                SetFunction_grid(OnFunction);
                return;
            }
            else if (sender == grid_Function2 || sender == grid_Function2Info)
            {
                OnFunction = 2;
                SetFunction_grid(0);
                SetFunction_grid(OnFunction);
                return;
            }
            else if (sender == grid_Function3 || sender == grid_Function3Info)
            {
                OnFunction = 3;
                SetFunction_grid(0);
                SetFunction_grid(OnFunction);
                return;
            }
            else if (sender == grid_Function4 || sender == grid_Function4Info)
            {
                OnFunction = 4;
                SetFunction_grid(0);
                SetFunction_grid(OnFunction);
                return;
            }
            else if (sender == grid_Function5 || sender == grid_Function5Info)
            {
                OnFunction = 5;
                SetFunction_grid(0);
                SetFunction_grid(OnFunction);
                return;
            }
        }

        /// <summary>
        /// Shared by the checkbox image and its text, so clicking either one toggles. It flips
        /// AutoRun between "True" and "False", with any value other than "True" becoming "True". It
        /// swaps the image using the same pairing as page 5 and writes the value immediately, so
        /// the choice is stored even if Close_OOBE never runs.
        /// </summary>
        private void image_AutoRun_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[image_AutoRun_MouseDown]");
            if (AutoRun == "True")
            {
                AutoRun = "False";
                image_AutoRun.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\e-btn-checkbox-check.png", UriKind.Relative));
                
            }
            else
            {
                AutoRun = "True";
                image_AutoRun.Source = new BitmapImage(new Uri(@"..\OOBEView\Image\e-btn-checkbox-uncheck.png", UriKind.Relative));
                
            }
            SetAutoRunRegistry();
            Utility.Log("AutoRun = " + AutoRun);

            
        }

        /// <summary>
        /// Removes the OOBEI2CTpOnOffDetect.exe value from the Run key path under LocalMachine
        /// through the registry helper; any exception is swallowed.
        /// </summary>
        private void ClearRunRegistry_I2CTpDetectAp()
        {
            try
            {
                Utility.RegistrySoftwareKeyDelete(Microsoft.Win32.RegistryHive.LocalMachine, @"\Microsoft\Windows\CurrentVersion\Run", "OOBEI2CTpOnOffDetect.exe");
            }
            catch
            {
                ;
            }


        }

        /// <summary>
        /// Writes AutoRun as a string value. It is called on every toggle and from Close_OOBE.
        /// Failures are swallowed, so after a failed write the in-memory choice can differ from the
        /// stored one.
        /// </summary>
        private void SetAutoRunRegistry()
        {
            try
            {
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\OOBE", "AutoRun", AutoRun, RegistryValueKind.String);
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Looks up the wizard's DisplayIcon value, takes its parent folder and starts
        /// TORRETROGamingWizard there with " register oobe"; an empty lookup result only logs and
        /// returns. With UseShellExecute set to true, WorkingDirectory is where the executable
        /// named by FileName is looked for, which is why the folder goes there instead of being
        /// joined into FileName. If no such program exists, Process.Start throws a Win32Exception
        /// out of this handler.
        /// </summary>
        private void Btn_SerJoin_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_SerJoin_Click]");

            string Path = "";

            Path = Utility.FindAppPath(GUID_TORRETROGamingWizard, "DisplayIcon");
            if (Path == "")
            {
                Utility.Log("[Btn_SerOpen1_Click] AppPath = NULL");
                return;
            }

            string path = Utility.GetParentDirectoryPath(Path) + "\\";
            Utility.Log(string.Format("[Btn_SerJoin_Click] BaseDirectoryPath = {0}", path));

            if (path != "")
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "TORRETROGamingWizard",
                    WorkingDirectory = path,
                    UseShellExecute = true,
                    CreateNoWindow = false,
                    RedirectStandardInput = false,
                    RedirectStandardOutput = false,
                    Arguments = " register oobe"
                });
            else
                Utility.Log("TORRETROGamingWizard is not find.");
        }

        /// <summary>
        /// Same lookup and launch as Btn_SerJoin_Click, but passes only " oobe".
        /// </summary>
        private void Btn_SerOpen1_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_SerOpen1_Click]");

            string Path = "";

            Path = Utility.FindAppPath(GUID_TORRETROGamingWizard, "DisplayIcon");
            if (Path == "")
            {
                Utility.Log("[Btn_SerOpen1_Click] AppPath = NULL");
                return;

            }

            

            string path = Utility.GetParentDirectoryPath(Path) + "\\";
            Utility.Log(string.Format("[Btn_SerOpen1_Click] BaseDirectoryPath = {0}", path));

            if (path != "")
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = "TORRETROGamingWizard",
                        WorkingDirectory = path,
                        UseShellExecute = true,
                        CreateNoWindow = false,
                        RedirectStandardInput = false,
                        RedirectStandardOutput = false,
                        Arguments = " oobe"
                    });
            else
                Utility.Log("TORRETROGamingWizard is not find.");
        }

        /// <summary>
        /// Reads GamingCenter's InstallLocation, takes the parent folder of that value and starts
        /// CallGM from there with g_CallGM_Arg as its arguments; an empty lookup result only logs
        /// and returns.
        /// </summary>
        private void Btn_SerOpen2_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_SerOpen2_Click]");

            string Path = "";

            Path = Utility.FindAppPath(GUID_GamingCenter, "InstallLocation");
            if (Path == "")
            {
                Utility.Log("[Btn_SerOpen1_Click] AppPath = NULL");
                return;
                
            }

            string path = Utility.GetParentDirectoryPath(Path) + "\\";
            Utility.Log(string.Format("[Btn_SerOpen2_Click] BaseDirectoryPath = {0}", path));
            if (path != "")
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "CallGM",
                    WorkingDirectory = path,
                    UseShellExecute = true,
                    CreateNoWindow = false,
                    RedirectStandardInput = false,
                    RedirectStandardOutput = false,
                    Arguments = g_CallGM_Arg
                });
            else
                Utility.Log("CallGM is not find.");
        }

        /// <summary>
        /// Drag state for the scrollbar image: the margin and pointer position at press time and
        /// the last computed top. SliderDown is true only between MouseDown and MouseUp.
        /// </summary>
        double SliderDownX = 0, SliderDownY = 0, SliderMoveY = 0, MouseDownX = 0, MouseDownY = 0;
        bool SliderDown = false;

        /// <summary>
        /// Captures the mouse so MouseMove and MouseUp keep reaching the image even when the
        /// pointer leaves it, then records the starting margin and the pointer position in this
        /// control's coordinates.
        /// </summary>
        private void img_scrollbar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            img_scrollbar.CaptureMouse();
            SliderDown = true;
            Point p = e.GetPosition(this); 
            SliderDownX = img_scrollbar.Margin.Left;
            SliderDownY = img_scrollbar.Margin.Top;
            MouseDownX = p.X;
            MouseDownY = p.Y;
        }

        /// <summary>
        /// Moves the image by the pointer's vertical travel since the press, clamped to tops of 125
        /// to 420. Example: pressed at top 200 with the mouse at Y 300; at Y 350 the top becomes
        /// 250, and at Y 600 the sum of 500 is clamped to 420. The left margin is kept, and
        /// horizontal travel is ignored.
        /// </summary>
        private void img_scrollbar_MouseMove(object sender, MouseEventArgs e)
        {
            if(SliderDown == true)
            {
                Point p = e.GetPosition(this); //Mouse Y 
                SliderMoveY = SliderDownY + (p.Y - MouseDownY);
                if (SliderMoveY < 125) SliderMoveY = 125;
                else if (SliderMoveY > 420) SliderMoveY = 420;
                img_scrollbar.Margin = new Thickness(img_scrollbar.Margin.Left, SliderMoveY, 0, 0);
            }
        }

        private void img_scrollbar_MouseUp(object sender, MouseButtonEventArgs e)
        {

            // Releasing capture ends the drag; with SliderDown false, later moves change nothing.
            img_scrollbar.ReleaseMouseCapture();
            SliderDown = false;

        }

        /// <summary>
        /// Leaves the welcome page: g_Page goes from 1 to 2, and the page 1 grid, Start button and
        /// full background give way to the panel background, page 2, Next and the page dots.
        /// UpdatePageComponentlayout then picks the keyboard picture for page 2.
        /// </summary>
        private void Btn_Start_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_Start_Click] START");
            g_Page++;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            grid_Page1.Visibility = Visibility.Hidden;
            Btn_Start.Visibility = Visibility.Hidden;
            image_bg.Visibility = Visibility.Collapsed;
            image_bg_panel.Visibility = Visibility.Visible;
            grid_Page2.Visibility = Visibility.Visible;

            Btn_Next.Visibility = Visibility.Visible;

            grid_Points.Visibility = Visibility.Visible;

            UpdatePageComponentlayout();

            Utility.Log("grid_Page1 Hidden");

            Utility.Log("[Btn_Start_Click] END");
        }

        /// <summary>
        /// Advances one page and sets both navigation buttons for it. Back appears from page 3 on,
        /// and Next disappears on page 5, which keeps g_Page at most 5 through this handler. The
        /// dots and the page content are refreshed after the switch.
        /// </summary>
        private void Btn_Next_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_Next_Click] START");
            g_Page++;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            switch (g_Page)
            {
                case 3:
                    grid_Page2.Visibility = Visibility.Hidden;
                    grid_Page3.Visibility = Visibility.Visible;

                    Btn_Next.Visibility = Visibility.Visible;
                    Btn_Back.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page2 Hidden");
                    break;

                case 4:
                    grid_Page3.Visibility = Visibility.Hidden;
                    grid_Page4.Visibility = Visibility.Visible;

                    Btn_Next.Visibility = Visibility.Visible;
                    Btn_Back.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page3 Hidden");
                    break;

                case 5:
                    grid_Page4.Visibility = Visibility.Hidden;
                    grid_Page5.Visibility = Visibility.Visible;

                    Btn_Next.Visibility = Visibility.Hidden;
                    Btn_Back.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page4 Hidden");
                    break;
            }

            SetPointsLayout(g_Page);
            UpdatePageComponentlayout();
            Utility.Log("[Btn_Next_Click] END");
        }

        /// <summary>
        /// Mirrors Btn_Next_Click: returning to page 2 hides Back, which stops g_Page from going
        /// below 2, and returning to page 4 shows Next again. Because UpdatePageComponentlayout
        /// runs again, page 3's icons are read anew on the way back.
        /// </summary>
        private void Btn_Back_Click(object sender, RoutedEventArgs e)
        {
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[Btn_Back_Click] START");
            g_Page--;
            Utility.Log(string.Format("g_Page =  {0}", g_Page));

            switch (g_Page)
            {
                case 2:
                    grid_Page2.Visibility = Visibility.Visible;
                    grid_Page3.Visibility = Visibility.Hidden;

                    Btn_Next.Visibility = Visibility.Visible;
                    Btn_Back.Visibility = Visibility.Hidden;

                    Utility.Log("grid_Page3 Hidden");
                    break;

                case 3:
                    grid_Page3.Visibility = Visibility.Visible;
                    grid_Page4.Visibility = Visibility.Hidden;

                    Btn_Next.Visibility = Visibility.Visible;
                    Btn_Back.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page4 Hidden");
                    break;

                case 4:
                    grid_Page4.Visibility = Visibility.Visible;
                    grid_Page5.Visibility = Visibility.Hidden;

                    Btn_Next.Visibility = Visibility.Visible;
                    Btn_Back.Visibility = Visibility.Visible;

                    Utility.Log("grid_Page5 Hidden");
                    break;
            }

            SetPointsLayout(g_Page);
            UpdatePageComponentlayout();
            Utility.Log("[Btn_Back_Click] END");
        }

        /// <summary>
        /// 封裝 FileSystemWatcher 共用方法 - 視Path判斷是否需要增加
        /// </summary>
        public void MyFileSystemWatcher()
        {
            // Watches only oobe.txt directly in the shared public documents folder, not in its
            // subfolders. Both Created and Changed refresh the touchpad icon. A single save often
            // raises several Changed events, and each one reads the file again.
            _watch.Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
            _watch.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.DirectoryName | NotifyFilters.FileName;
            _watch.Filter = "oobe.txt";

            _watch.IncludeSubdirectories = false;
            _watch.EnableRaisingEvents = true;

            //Add Event
            _watch.Created += new FileSystemEventHandler(_watch_Created);
            _watch.Changed += new FileSystemEventHandler(_watch_Changed);
        }

        #region Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle - Event Handle
        /// <summary>
        /// Scratch objects shared by the rename and delete handlers; each event replaces them.
        /// </summary>
        private StringBuilder sb;
        private FileInfo fi;


        private void _watch_Created(object sender, System.IO.FileSystemEventArgs e)
        {
            UpdateI2CTpComponent();
        }
        
        private void _watch_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            UpdateI2CTpComponent();
        }

        /// <summary>
        /// Builds a report of the old and new names and full paths plus the file's last access
        /// time, and shows it in a message box.
        /// </summary>
        private void _watch_Renamed(object sender, System.IO.RenamedEventArgs e)
        {
            sb = new StringBuilder();
            fi = new FileInfo(e.FullPath.ToString());
            sb.AppendLine("檔名更新前：" + e.OldName.ToString());
            sb.AppendLine("檔名更新後：" + e.Name.ToString());
            sb.AppendLine("檔名更新前路徑：" + e.OldFullPath.ToString());
            sb.AppendLine("檔名更新後路徑：" + e.FullPath.ToString());
            sb.AppendLine("建立時間：" + fi.LastAccessTime.ToString());
            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// Reports the deleted file's name, its folder and the current time in a message box; the
        /// folder is obtained by removing the name from the full path.
        /// </summary>
        private void _watch_Deleted(object sender, System.IO.FileSystemEventArgs e)
        {
            sb = new StringBuilder();
            sb.AppendLine("被刪除的檔名為：" + e.Name);
            sb.AppendLine("檔案所在位址為：" + e.FullPath.Replace(e.Name, ""));
            sb.AppendLine("刪除時間：" + DateTime.Now.ToString());
            MessageBox.Show(sb.ToString());
        }
        #endregion
    }
}
