/*
 * Drives the fan-control page: it reads capability bits and a default PWM table from
 * embedded-controller addresses, restores the saved mode, customize sub-mode, single level and
 * five-point curve from the MyFanBoost registry key, then pushes them to the controller and paints
 * the matching images. Clicks, drags, wheel turns and gauge changes update the g_ fields first and
 * then call the Set* methods, which write command bytes to EC address 0x751 (or curve bytes to
 * 0x743–0x747) and mirror the values into the registry. The static instance lets other windows and
 * the hidden test handlers drive the live page through the same methods. The rule flags
 * m_bCommercialRule, SupportMyFan2NewRule and DefaultMode, and the PWM defaults, must be known
 * before LoadRegistry and PWM2Byte run, which the constructor ensures by its order of calls.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

using Microsoft.Win32;


using System.Collections.Concurrent;
using System.Windows.Threading;

using System.Windows.Markup;



namespace GamingCenter
{
    /// <summary>
    /// FanManagementPage.xaml 的互動邏輯
    /// </summary>
    public partial class FanManagementPage : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Starts true and is cleared whenever the user picks Smart or Customize with the mouse.
        /// </summary>
        public bool g_isPressQkey = true;

        //fan mode state
        ///////////////////////////////////////////////////
        public uint g_FanMode;
        /// <summary>
        /// Customize sub-mode: 1 is the single-level basic page, 2 the five-point curve page;
        /// SetFanCustomizeMode turns any other value, including the 0 that LoadRegistry accepts,
        /// into 2 and saves it.
        /// </summary>
        public uint g_FanCustomizeMode;
        /// <summary>
        /// Single fan level for the basic page, 0 to 5; SetFanMode places the level ball at 210 +
        /// 28 × level, so level 3 puts it at 294.
        /// </summary>
        public uint g_FanLevel = 1;//default Level 1
        /// <summary>
        /// Curve points 1 to 5 for the advanced page, each a level 0 to 5 that PWM2Byte turns into
        /// a byte for EC addresses 0x743 to 0x747; the gauge handlers keep them non-decreasing, so
        /// point n never goes above point n+1 through those handlers.
        /// </summary>
        public uint g_FanLeveTem1 = 1;//default Level 1
        public uint g_FanLeveTem2 = 2;
        public uint g_FanLeveTem3 = 3;
        public uint g_FanLeveTem4 = 4;
        public uint g_FanLeveTem5 = 5;
        //fan speed state level
        public const uint g_FanLeveTemMin = 0;//default Level 0
        public const uint g_FanLeveTemMax = 5;//default Level 5

        //fan mode values
        private const uint FanMode_SMART = 0;
        /// <summary>
        /// g_FanMode holds one of these three values; LoadRegistry resets anything outside 0 to 2
        /// to Smart, and in SetFanMode only Smart and Cold write a fixed byte to 0x751.
        /// </summary>
        private const uint FanMode_COLD = 1;
        private const uint FanMode_CUSTOMIZE = 2;
        /// <summary>
        /// Customize sub-modes kept in g_FanCustomizeMode and in the CustomizeMode registry value.
        /// </summary>
        private const uint FanCustomizeMode_BASIC = 1;
        private const uint FanCustomizeMode_HIGH = 2;
        /// <summary>
        /// Levels passed to SetFanLevel, which sends 0x80 plus the level to 0x751, so FanLevel_4
        /// goes out as 0x84.
        /// </summary>
        private const uint FanLevel_0 = 0;
        private const uint FanLevel_1 = 1;
        private const uint FanLevel_2 = 2;
        private const uint FanLevel_3 = 3;
        private const uint FanLevel_4 = 4;
        private const uint FanLevel_5 = 5;
        /// <summary>
        /// Values written to the tray monitor's FanMode mode value; they match FanMode_SMART and
        /// FanMode_CUSTOMIZE, and Cold has no counterpart.
        /// </summary>
        private const int SWITCH_TO_SMART = 0;
        private const int SWITCH_TO_CUSTOZMIZE = 2;

        /// <summary>
        /// Set by the constructor; OverTEMP_Speed70 and the test handlers call through it, so they
        /// act on the most recently constructed page.
        /// </summary>
        public static FanManagementPage instance = null;

        /// <summary>
        /// Language index read from the registry, 0 to 8, that picks both the resource dictionary
        /// and the Lang_Layout margins; other values get the default English dictionary and leave
        /// the Lang_Layout margins unchanged.
        /// </summary>
        private int g_Lang = 1;

        /// <summary>
        /// Set to 1 by isSupportMyFanboost2 when bit 0x02 of EC byte 0x742 is set; the 0xAC and
        /// 0xAA test handlers return at once while it is 0.
        /// </summary>
        public uint g_supportMyFanboost2 = 0;

        public System.Windows.Threading.DispatcherTimer timer1;
        public System.Windows.Threading.DispatcherTimer timer2;
        public int g_counter1 = 0;
        public int g_counter2 = 0;
        /// <summary>
        /// Raised when the page enters Customize mode and cleared when the user moves to Smart or
        /// Cold.
        /// </summary>
        public bool g_bFanCustomizeMouseDown = false;
        /// <summary>
        /// Stays false until SetAdvancedFanSpeedLayout first runs; until then the gauge
        /// ValueChanged handlers only clamp and never write to the controller or registry, so
        /// values a gauge takes before that point are not sent.
        /// </summary>
        private bool AdvancedFanSpeedInitlized;
        /// <summary>
        /// 1 while the forced level from OverTEMP_Speed70 is in effect; the Smart and Customize
        /// mouse-down handlers return at once in that state, and it goes back to 0 through the Cold
        /// button or the 0xAD handler.
        /// </summary>
        public int m_btnCustomize_OnLock_Status = 0;
        public int m_btnCustomize_Click_Status = 0;
        //Fan customize mode status 
        private bool FanSpeedBallDown = false;
        /// <summary>
        /// Ball margin and pointer position captured at mouse-down; a move places the ball at the
        /// captured margin plus the pointer's horizontal travel, so it follows the pointer without
        /// jumping to it.
        /// </summary>
        private double FanSpeedBallDownX;
        private double FanSpeedBallDownY;
        private double MouseDownX;
        private double MouseDownY;
        private double FanSpeedBallMoveX;
        /// <summary>
        /// Drag state for the vertical imgSlider that switches between the basic and advanced
        /// grids; MouseDownX and MouseDownY are shared with the ball drag and hold whichever drag
        /// started last.
        /// </summary>
        private bool SliderDown = false;
        /// <summary>
        /// True only while the curve page has been set up by SetFanCustomizeMode; the wheel handler
        /// does nothing while it is false, and SetOnlyOnePage and the Smart click clear it.
        /// </summary>
        public bool AdvancedWheel;
        private double SliderDownX;
        private double SliderDownY;
        private double SliderMoveY;
        /// <summary>
        /// -1 until a mode is first applied, then 0 for the basic layout and 1 for the advanced
        /// one; SetLanguageDictionary reads it on later calls to choose the Lang_Layout variant.
        /// </summary>
        private int CustomizeLayoutStatus = -1;
        /// <summary>
        /// Makes the first SetLanguageDictionary call lay out the basic variant, because
        /// CustomizeLayoutStatus is still -1 at that point.
        /// </summary>
        private bool firstFlag = false;

        /// <summary>
        /// Toggle state of grid_ColdMode; the Cold button's mouse-leave picks its focus or normal
        /// look from this flag, not from g_FanMode.
        /// </summary>
        public bool g_ColdModeMouseDown;

        /// <summary>
        /// 1 when the chosen mode should be remembered; SetFanModeRegistry writes Mode only when it
        /// is 1, and the checkbox handler stores the flag under FanModeAutoSave.
        /// </summary>
        private int FanModeAutoSave = 0;
        /// <summary>
        /// Set by QkeyDefine from bit 0x02 of EC byte 0x782 when the new rule applies; it stays 0
        /// otherwise.
        /// </summary>
        private int FanQkey = 0;



        //R18 Power Table Default PWM
        private ulong L1_PWM_Default = 0;
        /// <summary>
        /// Default PWM bytes read from EC addresses 0x789 to 0x78D; under the new rule PWM2Byte
        /// sends these for levels 1 to 5, and the LoadRegistry fallback treats all five being zero
        /// as a separate case with its own curve defaults.
        /// </summary>
        private ulong L2_PWM_Default = 0;
        private ulong L3_PWM_Default = 0;
        private ulong L4_PWM_Default = 0;
        private ulong L5_PWM_Default = 0;

        /// <summary>
        /// From bit 0x10 of EC byte 0x782: 0 when clear, 1 when set. The registry fallback and the
        /// autosave checkbox map 0 to Customize mode and 1 to Smart mode.
        /// </summary>
        public int DefaultMode = 0;//[0]:"Smart"  [1]:"Normal"
        /// <summary>
        /// Mode in effect just before the Cold button was pressed; only btnColdMode_Click assigns
        /// it.
        /// </summary>
        public uint ORG_FanMode;

        /// <summary>
        /// True for CustomizeTarget 4, 6 and 14; it hides the autosave box, selects the 60–100 PWM
        /// scale and changes the registry and reset defaults.
        /// </summary>
        private bool m_bCommercialRule;
        /// <summary>
        /// Bit 0x01 of EC byte 0x782; when true PWM2Byte sends the EC default table, and that check
        /// runs before the commercial scale is considered.
        /// </summary>
        public bool SupportMyFan2NewRule = true; 

        ///////////////////////////////////////////////////

        //constructor
        public FanManagementPage()
        {
            // The rule flags and the PWM defaults are resolved first because LoadRegistry uses
            // them to validate and default the saved values, and the SetFanCustomize_L*_PWM calls
            // below turn levels into bytes through PWM2Byte.
            Utility.FanManagementLog("---------------" + Utility.GetTime() + "---------------");
            InitializeComponent();
            SupportMyFan2NewRule = IsNewMyFan2Rule();



            // MainWindow.instance must already exist here; the page reads CustomizeTarget, image
            // paths and AppType from it throughout.
            isCommercialRule(MainWindow.instance.CustomizeTarget);
            QkeyDefine();           
            ReadFanTableDefaultPWM(ref L1_PWM_Default, ref L2_PWM_Default, ref L3_PWM_Default, ref L4_PWM_Default, ref L5_PWM_Default);           
            DefaultMode = GetDefaultMode();//[0]:"Smart"  [1]:"Normal"

            // Published before the language and mode setup below, so every call that goes through
            // instance acts on this page.
            instance = this;      

            SetLanguageDictionary();
            isSupportMyFanboost2();
            LoadRegistry();
            // Applies the saved mode with a controller write; in Customize mode SetFanMode writes
            // nothing to 0x751, so the sub-mode call below sends the command byte.
            SetFanMode(g_FanMode, true);
            if (g_FanMode == 2)//FAN_MODE_CUSTOMIZE)
            {
                g_bFanCustomizeMouseDown = true;
                SetFanCustomizeMode(g_FanCustomizeMode, true);
            }
            else
            {
                g_bFanCustomizeMouseDown = false;
            }
            // Sends all five curve points to 0x743–0x747 and saves them again whatever the current
            // mode, so the controller holds the saved curve even while Smart is active.
            SetFanCustomize_L1_PWM(g_FanLeveTem1, true);
            SetFanCustomize_L2_PWM(g_FanLeveTem2, true);
            SetFanCustomize_L3_PWM(g_FanLeveTem3, true);
            SetFanCustomize_L4_PWM(g_FanLeveTem4, true);
            SetFanCustomize_L5_PWM(g_FanLeveTem5, true);

            // Depends on FanModeAutoSave as loaded by LoadRegistry above, so it must come after
            // that call.
            InitAutoSave();
            CustomizeInit();
            InitRegistry_TrayIconMode(g_FanMode);



            //for test//
            btn_test_0xAC.Visibility = Visibility.Hidden;
            btn_test_0xAA.Visibility = Visibility.Hidden;
            btn_test_0xAD.Visibility = Visibility.Hidden;
            btn_test_0xB0.Visibility = Visibility.Hidden;
        }

        //[Fan Customize_R18_B7_Task]Change Layout

        void CustomizeTarget_Layout(int _CustomizeTarget)
        {
            // Target 3 gets a reduced page with no basic level bar, no Basic/Advanced choice and
            // no basic reset link; this runs at the end of both EnableCustomizeMode and
            // DisableCustomizeMode, so the hiding survives their making the bar images visible
            // again.
            if (_CustomizeTarget == 3)
            {
                text_FanSpeed.Visibility = Visibility.Hidden;
                img_FanSpeedBar_b.Visibility = Visibility.Hidden;
                img_FanSpeedBar_d.Visibility = Visibility.Hidden;
                img_FanSpeedBar.Visibility = Visibility.Hidden;
                img_Line1.Visibility = Visibility.Hidden;
                img_Line2.Visibility = Visibility.Hidden;
                img_Line3.Visibility = Visibility.Hidden;
                img_Line4.Visibility = Visibility.Hidden;
                imgFanSpeedBall.Visibility = Visibility.Hidden;
                imgBasicSetting.Visibility = Visibility.Hidden;
                text_BasicSetting.Visibility = Visibility.Hidden;
                imgAdvancedSetting.Visibility = Visibility.Hidden;
                text_AdvancedSetting.Visibility = Visibility.Hidden;
                text_BasicRecovery.Visibility = Visibility.Hidden;
            }

        }

        //[AutoSave]Init
        void InitAutoSave()
        {
            // Prefers the checked-box image from the customization folder and falls back to the
            // bundled one when that file is absent; the unchecked state always uses the bundled
            // image.
            if (FanModeAutoSave == 1)
            {
                String PathToWrite = MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.btn_checkbox_checked;
                if (Utility.CheckFilePath(PathToWrite))
                {
                    ImgFanModeAutoSave.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(PathToWrite, UriKind.Relative));
                }
                else
                {
                    ImgFanModeAutoSave.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Image\\GM_Setting\\btn-checkbox-checked.png", UriKind.Relative));
                }
            }
            else
            {
                ImgFanModeAutoSave.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Image\\GM_Setting\\btn-checkbox-unchecked.png", UriKind.Relative));
            }
        }

        void QkeyDefine()
        {
            // Commercial targets never show the autosave box. Otherwise the box stays only under
            // the new rule, where FanQkey also records bit 0x02 of byte 0x782; without the new
            // rule the box is hidden and FanQkey keeps 0.
            if (m_bCommercialRule)
            {
                grid_AutoSave.Visibility = Visibility.Hidden;
            }
            else
            {
                byte Qkey = 0;
                App.IOdrvEC.READ(0x782, ref Qkey);
                // Only bit 1 survives the mask, so the result is 0x00 or 0x02.
                byte QkeyParameter = (byte)(Convert.ToUInt64(Qkey) & 0x02);
                
                if (SupportMyFan2NewRule)
                {
                    if (QkeyParameter == 0x02) { FanQkey = 1; } else { FanQkey = 0; }
                }
                else
                {
                    grid_AutoSave.Visibility = Visibility.Hidden;
                }
                
            }                            
        }

        /// <summary>
        /// Rereads byte 0x782 on every call instead of using FanQkey, so it reflects the controller
        /// at that moment; 0x13 gives 1 and 0x11 gives 0.
        /// </summary>
        public static uint GetQkeyDefine()
        {
            byte Qkey = 0;
            App.IOdrvEC.READ(0x782, ref Qkey);
            byte QkeyParameter = (byte)(Convert.ToUInt64(Qkey) & 0x02);

            if (QkeyParameter == 0x02) { return 1; } else { return 0; }

        }

        //[FanMode NewRule] Control the Default Mode when startup system 
        int GetDefaultMode()
        {
            // Reads bit 0x10 of the same EC byte: set gives 1, clear gives 0, and since the two
            // branches cover every masked value the result is always 0 or 1.
            int FanMode = 0;
            byte OrgPRo_ModeFast_Byte = 0;
            App.IOdrvEC.READ(0x782, ref OrgPRo_ModeFast_Byte);
            byte OrgPRo_ModeFast_ByteParameter = (byte)(Convert.ToUInt64(OrgPRo_ModeFast_Byte) & 0x10);
            if (OrgPRo_ModeFast_ByteParameter == 0x00)
            {
                FanMode = 0;//0:SmartMode
            }
            else if (OrgPRo_ModeFast_ByteParameter == 0x10)
            {
                FanMode = 1; //1:PreformanceMode if 0x10
            }
            return FanMode;
        }

        /// <summary>
        /// Reads bit 0x01 of EC byte 0x782; 0x11 gives true and 0x10 gives false.
        /// </summary>
        public static bool IsNewMyFan2Rule()
        {
            bool m_bRet = false;
            byte OrgPRo_ModeFast_Byte = 0;
            App.IOdrvEC.READ(0x782, ref OrgPRo_ModeFast_Byte);

            if ((byte)((Convert.ToUInt64(OrgPRo_ModeFast_Byte)) & (0x01)) == 0x01)
            {
                m_bRet = true;
            }
            else
            {
                m_bRet = false;
            }

            return m_bRet;
        }
        //R18_0x789/0x78A/0x78B/0x78C/0x78D
        void ReadFanTableDefaultPWM(ref ulong L1_PWM_d, ref ulong L2_PWM_d, ref ulong L3_PWM_d, ref ulong L4_PWM_d, ref ulong L5_PWM_d)
        {
            // Reads the five bytes at 0x789 through 0x78D in order into the ref parameters; the
            // 0xFF mask and the casts keep each raw byte as it is, so every result lies between 0
            // and 255.
            byte L1_PWM = 0;
            byte L2_PWM = 0;
            byte L3_PWM = 0;
            byte L4_PWM = 0;
            byte L5_PWM = 0;

            byte L1_PWM_Ori = 0;
            byte L2_PWM_Ori = 0;
            byte L3_PWM_Ori = 0;
            byte L4_PWM_Ori = 0;
            byte L5_PWM_Ori = 0;

            ulong L1_PWM_Ori_Parameter = 0;
            ulong L2_PWM_Ori_Parameter = 0;
            ulong L3_PWM_Ori_Parameter = 0;
            ulong L4_PWM_Ori_Parameter = 0;
            ulong L5_PWM_Ori_Parameter = 0;

            App.IOdrvEC.READ(0x789, ref L1_PWM_Ori);
            App.IOdrvEC.READ(0x78A, ref L2_PWM_Ori);
            App.IOdrvEC.READ(0x78B, ref L3_PWM_Ori);
            App.IOdrvEC.READ(0x78C, ref L4_PWM_Ori);
            App.IOdrvEC.READ(0x78D, ref L5_PWM_Ori);



            L1_PWM_Ori_Parameter = (ulong)((Convert.ToUInt64(L1_PWM_Ori)) & (0xFF));
            L2_PWM_Ori_Parameter = (ulong)((Convert.ToUInt64(L2_PWM_Ori)) & (0xFF));
            L3_PWM_Ori_Parameter = (ulong)((Convert.ToUInt64(L3_PWM_Ori)) & (0xFF));
            L4_PWM_Ori_Parameter = (ulong)((Convert.ToUInt64(L4_PWM_Ori)) & (0xFF));
            L5_PWM_Ori_Parameter = (ulong)((Convert.ToUInt64(L5_PWM_Ori)) & (0xFF));
            L1_PWM = (byte)L1_PWM_Ori_Parameter;
            L2_PWM = (byte)L2_PWM_Ori_Parameter;
            L3_PWM = (byte)L3_PWM_Ori_Parameter;
            L4_PWM = (byte)L4_PWM_Ori_Parameter;
            L5_PWM = (byte)L5_PWM_Ori_Parameter;

            L1_PWM_d = L1_PWM;
            L2_PWM_d = L2_PWM;
            L3_PWM_d = L3_PWM;
            L4_PWM_d = L4_PWM;
            L5_PWM_d = L5_PWM;
            
        }

        //Transfomer PWM to Level
        private uint PWMtoLevel(ulong pwm)
        {
            // Inverse of the fixed scales in PWM2Byte: commercial maps 60, 70, 80, 90, 100 to
            // levels 1–5, others map 60, 80, 100, 120, 140; 0 maps to 0 and any other byte, such
            // as 75, falls back to level 1. It does not consult the EC default table used under
            // the new rule.
            uint level = 0;
            if (m_bCommercialRule)
            {
                switch (pwm)
                {
                    case 0:
                        level = 0;
                        break;
                    case 60:
                        level = 1;
                        break;
                    case 70:
                        level = 2;
                        break;
                    case 80:
                        level = 3;
                        break;
                    case 90:
                        level = 4;
                        break;
                    case 100:
                        level = 5;
                        break;
                    default:
                        level = 1;
                        break;
                }
            }
            else
            {
                switch (pwm)
                {
                    case 0:
                        level = 0;
                        break;
                    case 60:
                        level = 1;
                        break;
                    case 80:
                        level = 2;
                        break;
                    case 100:
                        level = 3;
                        break;
                    case 120:
                        level = 4;
                        break;
                    case 140:
                        level = 5;
                        break;
                    default:
                        level = 1;
                        break;
                }
            }
            
           

           

            return level;
        }
        /// <summary>
        /// Reloads the saved settings and reapplies them after a one-second pause on the calling
        /// thread, then reads the command byte at 0x751 back and, if it is 0, waits another second
        /// and applies the same mode again.
        /// </summary>
        public void Resume()
        {
            Utility.FanManagementLog("---------------" + Utility.GetTime() + "---------------");
            Utility.FanManagementLog("Resume");
            LoadRegistry();
            Thread.Sleep(1000);
            SetFanMode(g_FanMode, true);

            if (g_FanMode == 2)//FAN_MODE_CUSTOMIZE)
            {
                g_bFanCustomizeMouseDown = true;
                SetFanCustomizeMode(g_FanCustomizeMode, true);
            }
            else
            {
                g_bFanCustomizeMouseDown = false;
            }

            // A zero readback at 0x751 triggers the second pass; in Smart mode SetFanMode itself
            // writes 0 there, so Smart is applied twice whenever the controller keeps that value.
            byte boost_button = 0;
            App.IOdrvEC.READ(0x751, ref boost_button);
            byte boost_button_Parameter = (byte)(Convert.ToUInt64(boost_button) & 0xFF);
            if (boost_button_Parameter == 0x00)
            {
                Thread.Sleep(1000);
                SetFanMode(g_FanMode, true);
                if (g_FanMode == 2)//FAN_MODE_CUSTOMIZE)
                {
                    g_bFanCustomizeMouseDown = true;
                    SetFanCustomizeMode(g_FanCustomizeMode, true);
                }
                else
                {
                    g_bFanCustomizeMouseDown = false;
                }
            }
        }

        /// <summary>
        /// Same sequence as Resume, run only for the Resume power mode, with three-second waits,
        /// and it rechecks the MyFanboost2 capability bit before reloading.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            if (e.Mode == Microsoft.Win32.PowerModes.Resume)
            {
                isSupportMyFanboost2();
                LoadRegistry();
                Thread.Sleep(3000);
                SetFanMode(g_FanMode, true);
                if (g_FanMode == 2)//FAN_MODE_CUSTOMIZE)
                {
                    g_bFanCustomizeMouseDown = true;
                    SetFanCustomizeMode(g_FanCustomizeMode, true);
                }
                else
                {
                    g_bFanCustomizeMouseDown = false;
                }

                byte boost_button = 0;
                App.IOdrvEC.READ(0x751, ref boost_button);
                byte boost_button_Parameter = (byte)(Convert.ToUInt64(boost_button) & 0xFF);
                if (boost_button_Parameter == 0x00)
                {
                    Thread.Sleep(3000);
                    SetFanMode(g_FanMode, true);
                    if (g_FanMode == 2)//FAN_MODE_CUSTOMIZE)
                    {
                        g_bFanCustomizeMouseDown = true;
                        SetFanCustomizeMode(g_FanCustomizeMode, true);
                    }
                    else
                    {
                        g_bFanCustomizeMouseDown = false;
                    }
                }
            }
        }

        //language dictionary
        public void SetLanguageDictionary()
        {
            // Reads the Language index from the registry, keeping 0 (English) if the read or cast
            // throws, then positions the Basic/Advanced controls, loads that language's dictionary
            // and sizes the help bubble for its text.
            String strCulture = "en-US";
            int lang = 0;
            try
            {
                lang = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 0);
            }
            catch
            { }

            g_Lang = lang;

            System.Windows.ResourceDictionary dict = new System.Windows.ResourceDictionary();

            // The first call always uses layout 0; later calls follow CustomizeLayoutStatus, so a
            // language change while the curve page is shown keeps the advanced positions.
            if (!firstFlag) { Lang_Layout(g_Lang, 0); firstFlag = true; }
            else if(CustomizeLayoutStatus == 0) { Lang_Layout(g_Lang, 0); }
            else { Lang_Layout(g_Lang, 1); }
            // Each case sets the dictionary source, the culture name used by the registry
            // override, and the QuestionGrid box, image and text sizes; the text keeps its current
            // left margin.
            switch (lang)
            {
                case 0:
                    //"en-US"
                    int customizetarget = MainWindow.instance.CustomizeTarget;
                    // CustomizeTarget 9 gets its own English and German dictionaries; every other
                    // target uses the standard file.
                    if (customizetarget.Equals(9))
                    {
                        dict.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    }
                    strCulture = "en-US";
                    QuestionGrid.Margin = new Thickness(734, -5, 0, 0);
                    QuestionGrid.Width = 220;
                    QuestionGrid.Height = 93;
                    imgQuestion.Width = 220;
                    imgQuestion.Height = 93;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 195;
                    break;
                case 1:
                    //"zh-CN"
                    dict.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    strCulture = "zh-CN";
                    QuestionGrid.Margin = new Thickness(756, 9, 0, 0);
                    QuestionGrid.Width = 177;
                    QuestionGrid.Height = 70;
                    imgQuestion.Width = 177;
                    imgQuestion.Height = 70;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 141;
                    break;
                case 2:
                    //"tr-TR"
                    dict.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    strCulture = "tr-TR";
                    QuestionGrid.Margin = new Thickness(748, 0, 0, 0);
                    QuestionGrid.Width = 210;
                    QuestionGrid.Height = 75;
                    imgQuestion.Width = 210;
                    imgQuestion.Height = 75;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 195;
                    break;
                case 3:
                    //"zh-TW"
                    dict.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    strCulture = "zh-TW";
                    QuestionGrid.Margin = new Thickness(756, 9, 0, 0);
                    QuestionGrid.Width = 177;
                    QuestionGrid.Height = 70;
                    imgQuestion.Width = 177;
                    imgQuestion.Height = 70;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 141;
                    break;
                case 4:
                    //"de-DE"
                    if (MainWindow.instance.CustomizeTarget.Equals(9))
                    {
                        dict.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        dict.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    }
                    strCulture = "de-DE";
                    QuestionGrid.Margin = new Thickness(715, -13, 0, 0);
                    QuestionGrid.Width = 240;
                    QuestionGrid.Height = 98;
                    imgQuestion.Width = 240;
                    imgQuestion.Height = 98;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left,11,0,0);
                    text_Question.Width = 225;
                    break;
                case 5:
                    //"hu-HU"
                    dict.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    strCulture = "hu-HU";
                    QuestionGrid.Margin = new Thickness(715, -13, 0, 0);
                    QuestionGrid.Width = 240;
                    QuestionGrid.Height = 98;
                    imgQuestion.Width = 240;
                    imgQuestion.Height = 98;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 225;
                    break;
                case 6:
                    //"ko-KR"
                    dict.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    strCulture = "ko-KR";
                    QuestionGrid.Margin = new Thickness(765, 9, 0, 0);
                    QuestionGrid.Width = 177;
                    QuestionGrid.Height = 65;
                    imgQuestion.Width = 177;
                    imgQuestion.Height = 65;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 141;
                    break;
                case 7:
                    //"ru-RU"
                    int user_define = MainWindow.instance.CustomizeTarget;
                    // Target 12 gets its own Russian dictionary, and Lang_Layout spaces the
                    // controls wider for it.
                    if (user_define == 12)
                    {
                        dict.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
                    }
                    else
                    {
                        dict.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    }
                    strCulture = "ru-RU";
                    QuestionGrid.Margin = new Thickness(570, 7, 0, 0);
                    QuestionGrid.Width = 380;
                    QuestionGrid.Height = 65;
                    imgQuestion.Width = 380;
                    imgQuestion.Height = 65;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 4, 0, 0);
                    text_Question.Width = 360;
                    break;
                case 8:
                    //"ja-JP"
                    dict.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    strCulture = "ja-JP";
                    QuestionGrid.Margin = new Thickness(729, 0, 0, 0);
                    QuestionGrid.Width = 220;
                    QuestionGrid.Height = 78;
                    imgQuestion.Width = 220;
                    imgQuestion.Height = 78;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 200;
                    break;
                // Any index outside 0 to 8 lands here, with a narrower bubble and a fixed text
                // height that no other case sets.
                default:
                    //"en-US"
                    dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    strCulture = "en-US";
                    QuestionGrid.Margin = new Thickness(740, 0, 0, 0);
                    QuestionGrid.Width = 200;
                    QuestionGrid.Height = 93;
                    imgQuestion.Width = 200;
                    imgQuestion.Height = 93;
                    text_Question.Margin = new Thickness(text_Question.Margin.Left, 11, 0, 0);
                    text_Question.Width = 164;
                    text_Question.Height = 68;
                    break;
            }

            //overwrite language from outside css xaml (meant for white labeling)
            if (MainWindow.instance.CustomizeTarget.Equals(16))
            {
                // For target 16 the chosen dictionary is passed by ref to be overridden from the
                // registry under the culture name chosen above, before it is merged.
                Utility.LoadLanguageFromRegistry(strCulture, ref dict, "GamingCenter");
            }

            // A new dictionary is appended on every call; WPF resolves keys from the last merged
            // dictionary first, so the newest language takes effect.
            this.Resources.MergedDictionaries.Add(dict);

            // AppType 2 swaps in platform-specific Smart and Customize captions, looked up after
            // the merge so they resolve against the new dictionary.
            if (MainWindow.instance.AppType.Equals(2))
            {
                text_SmartMode.Text = this.FindResource("strSmartMode_PF_Platform").ToString();
                text_Customize.Text = this.FindResource("strCustomize_PF_Platform").ToString();
            }

            // Target 3 gets its own Cold button caption from the same dictionary.
            if(MainWindow.instance.CustomizeTarget == 3)
            {
                Text_Cold.Text = (string)FindResource("strIxridexColdMode");
            }
        }

        /// <summary>
        /// Reads the whole MyFanBoost state, repairs out-of-range values in both the registry and
        /// the local copy, and only then publishes them to the g_ fields. If any read or cast
        /// throws, the catch branch builds a complete default state from the rule flags and writes
        /// it back.
        /// </summary>
        private void LoadRegistry()
        {
            try
            {
                int FanMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", 0u);
                int FanCustomizeMode = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "CustomizeMode", 0u);
                int FanLevel = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Level", 1u);
                int FanLeveTem1 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", 1u);
                int FanLeveTem2 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", 2u);
                int FanLeveTem3 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", 3u);
                int FanLeveTem4 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", 4u);
                int FanLeveTem5 = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", 5u);


                
                FanModeAutoSave = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "FanModeAutoSave", 0);

                
                // Mode must be 0 to 2; a stored 7, for example, is rewritten as 0 and the page
                // starts in Smart.
                if (FanMode > 2 || FanMode < 0)
                {                 
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", (uint)0, RegistryValueKind.DWord);
                    FanMode = 0;
                }

                // CustomizeMode accepts 0 to 2 here even though only 1 and 2 name sub-modes;
                // SetFanCustomizeMode later turns 0 into 2.
                if (FanCustomizeMode > 2 || FanCustomizeMode < 0)
                {                    
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "CustomizeMode", (uint)0, RegistryValueKind.DWord);
                    FanCustomizeMode = 0;
                }

                // Level must be 0 to 5; anything else is rewritten as 1.
                if (FanLevel > 5 || FanLevel < 0)
                {
                    
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Level", (uint)1, RegistryValueKind.DWord);
                    FanLevel = 1;
                }

                
                // Out-of-range curve points are repaired one at a time, so the valid points keep
                // their stored values; commercial targets fall back to a rising set, others to
                // level 1.
                if (m_bCommercialRule)//Rules
                {
                    if (FanLeveTem1 > 5 || FanLeveTem1 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem1 = 1;
                    }
                    if (FanLeveTem2 > 5 || FanLeveTem2 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)2, RegistryValueKind.DWord);
                        FanLeveTem2 = 2;
                    }
                    if (FanLeveTem3 > 5 || FanLeveTem3 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)3, RegistryValueKind.DWord);
                        FanLeveTem3 = 3;
                    }
                    if (FanLeveTem4 > 5 || FanLeveTem4 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)4, RegistryValueKind.DWord);
                        FanLeveTem4 = 4;
                    }
                    if (FanLeveTem5 > 5 || FanLeveTem5 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)5, RegistryValueKind.DWord);
                        FanLeveTem5 = 5;
                    }
                }
                else
                {        
                    
                    
                    if (FanLeveTem1 > 5 || FanLeveTem1 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem1 = 1;
                    }
                    if (FanLeveTem2 > 5 || FanLeveTem2 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem2 = 1;
                    }
                    if (FanLeveTem3 > 5 || FanLeveTem3 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem3 = 1;
                    }
                    if (FanLeveTem4 > 5 || FanLeveTem4 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem4 = 1;
                    }
                    if (FanLeveTem5 > 5 || FanLeveTem5 < 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)1, RegistryValueKind.DWord);
                        FanLeveTem5 = 1;
                    }
                }
                
                // Reached only after every range check, so this path never publishes a value
                // outside the checked ranges.
                g_FanMode = (uint)FanMode;
                g_FanCustomizeMode = (uint)FanCustomizeMode;
                g_FanLevel = (uint)FanLevel;
                g_FanLeveTem1 = (uint)FanLeveTem1;
                g_FanLeveTem2 = (uint)FanLeveTem2;
                g_FanLeveTem3 = (uint)FanLeveTem3;
                g_FanLeveTem4 = (uint)FanLeveTem4;
                g_FanLeveTem5 = (uint)FanLeveTem5;


                //Semi-Customize support  - turn on basic mode only need default l1 in customize item
                if (MainWindow.instance.CustomizeTarget == 3)
                {                    
                    // Target 3 has no curve page, so its sub-mode is forced to Basic at level 1 in
                    // memory, without changing what the registry holds.
                    g_FanCustomizeMode = FanCustomizeMode_BASIC;
                    g_FanLevel = FanLevel_1;
                }


            }
            catch
            {   
                // Default mode: commercial and old-rule targets start in Customize/High with
                // autosave on; new-rule targets start with autosave off, in Customize/High when
                // DefaultMode is 0 and in Smart when it is 1.
                if (m_bCommercialRule)//Rules
                {
                    g_FanMode = FanMode_CUSTOMIZE;
                    g_FanCustomizeMode = FanCustomizeMode_HIGH;
                    FanModeAutoSave = 1;
                }
                else
                {
                    if (SupportMyFan2NewRule)
                    {
                        if (DefaultMode == 0)//AC10-AP0-4 B3 Cover New Rule   [0]:"Smart"  [1]:"Normal"
                        {
                            g_FanMode = FanMode_CUSTOMIZE;
                            g_FanCustomizeMode = FanCustomizeMode_HIGH;
                            FanModeAutoSave = 0;
                        }
                        else if(DefaultMode == 1)
                        {
                            g_FanMode = FanMode_SMART;
                            g_FanCustomizeMode = FanCustomizeMode_HIGH;
                            FanModeAutoSave = 0;
                        }
                    }
                    else
                    {
                        g_FanMode = FanMode_CUSTOMIZE;
                        g_FanCustomizeMode = FanCustomizeMode_HIGH;
                        FanModeAutoSave = 1;
                    }
                }

                // Target 3 again gets the Basic sub-mode, and this value is the one saved below.
                if(MainWindow.instance.CustomizeTarget == 3)
                {
                    g_FanCustomizeMode = FanCustomizeMode_BASIC;
                }             

                // The chosen defaults are written back, so the next LoadRegistry finds complete
                // values and takes the normal path.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", g_FanMode, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "CustomizeMode", g_FanCustomizeMode, RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "FanModeAutoSave", FanModeAutoSave, RegistryValueKind.DWord);
                g_FanLevel = 1;
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Level", (uint)1, RegistryValueKind.DWord);
                // The PWM table is reread here because the curve defaults below depend on whether
                // all five default bytes are zero.
                ReadFanTableDefaultPWM(ref L1_PWM_Default, ref L2_PWM_Default, ref L3_PWM_Default, ref L4_PWM_Default, ref L5_PWM_Default);

                
                // Curve defaults: commercial targets get 1,2,3,4,4 when the table is all zero or
                // the old rule applies, otherwise 1 to 5; new-rule others get all 1 for an
                // all-zero table, otherwise 1 to 5; old-rule others get all 1.
                if(m_bCommercialRule)//Rules
                {
                    if (SupportMyFan2NewRule)
                    {
                        if (L1_PWM_Default == 0 && L2_PWM_Default == 0 && L3_PWM_Default == 0 && L4_PWM_Default == 0 && L5_PWM_Default == 0)
                        {
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                            g_FanLeveTem1 = 1;
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)2, RegistryValueKind.DWord);
                            g_FanLeveTem2 = 2;
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)3, RegistryValueKind.DWord);
                            g_FanLeveTem3 = 3;
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)4, RegistryValueKind.DWord);
                            g_FanLeveTem4 = 4;
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)4, RegistryValueKind.DWord);
                            g_FanLeveTem5 = 4;
                        }
                        else
                        {
                            g_FanLeveTem1 = 1;
                            g_FanLeveTem2 = 2;
                            g_FanLeveTem3 = 3;
                            g_FanLeveTem4 = 4;
                            g_FanLeveTem5 = 5;
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", g_FanLeveTem1, RegistryValueKind.DWord);
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", g_FanLeveTem2, RegistryValueKind.DWord);
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", g_FanLeveTem3, RegistryValueKind.DWord);
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", g_FanLeveTem4, RegistryValueKind.DWord);
                            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", g_FanLeveTem5, RegistryValueKind.DWord);
                        }
                    }
                    else
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem1 = 1;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)2, RegistryValueKind.DWord);
                        g_FanLeveTem2 = 2;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)3, RegistryValueKind.DWord);
                        g_FanLeveTem3 = 3;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)4, RegistryValueKind.DWord);
                        g_FanLeveTem4 = 4;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)4, RegistryValueKind.DWord);
                        g_FanLeveTem5 = 4;
                    }
                }else if (SupportMyFan2NewRule)
                {  //MyFan2 Rule    
                    if(L1_PWM_Default == 0 && L2_PWM_Default == 0 && L3_PWM_Default == 0 && L4_PWM_Default == 0 && L5_PWM_Default == 0)
                    {
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem1 = 1;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem2 = 1;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem3 = 1;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem4 = 1;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)1, RegistryValueKind.DWord);
                        g_FanLeveTem5 = 1;
                    }
                    else
                    {
                        g_FanLeveTem1 = 1;
                        g_FanLeveTem2 = 2;
                        g_FanLeveTem3 = 3;
                        g_FanLeveTem4 = 4;
                        g_FanLeveTem5 = 5;
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", g_FanLeveTem1, RegistryValueKind.DWord);
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", g_FanLeveTem2, RegistryValueKind.DWord);
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", g_FanLeveTem3, RegistryValueKind.DWord);
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", g_FanLeveTem4, RegistryValueKind.DWord);
                        Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", g_FanLeveTem5, RegistryValueKind.DWord);
                    }
                }                          
                else
                {     
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", (uint)1, RegistryValueKind.DWord);
                    g_FanLeveTem1 = 1;
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", (uint)1, RegistryValueKind.DWord);
                    g_FanLeveTem2 = 1;
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", (uint)1, RegistryValueKind.DWord);
                    g_FanLeveTem3 = 1;
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", (uint)1, RegistryValueKind.DWord);
                    g_FanLeveTem4 = 1;
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", (uint)1, RegistryValueKind.DWord);
                    g_FanLeveTem5 = 1;
                }
            }
        }

        //////////////////////////////////////////// support myfan2 0x742 bit1 == 1
        private void isSupportMyFanboost2()
        {
            // Only ever sets the flag to 1, so once set it stays set even when a later check, such
            // as the one on resume, finds the bit clear; each check is logged.
            byte supportFlags = 0;
            App.IOdrvEC.READ(0x742, ref supportFlags);
            if (((byte)(Convert.ToUInt64(supportFlags) & 0xFF) & (byte)(0x02)) == (byte)(0x02))
            {
                g_supportMyFanboost2 = 1;
            }
            Utility.FanManagementLog(string.Format("[isSupportMyFanboost2]g_supportMyFanboost2={0}", g_supportMyFanboost2));
        }
        ////////////////////////////////////////////       

        private void isCommercialRule(int CustomizeTarget)
        {
            // Targets 4, 6 and 14 follow the commercial rule; every other target, including
            // unknown ones, does not.
            switch (CustomizeTarget)
            {
                case 4:
                    m_bCommercialRule = true;
                    break;
                case 6:
                    m_bCommercialRule = true;
                    break;
                case 14:
                    m_bCommercialRule = true;
                    break;
                default:
                    m_bCommercialRule = false;
                    break;
            }
        }

        /// <summary>
        /// Repaints the mode images and enables or greys the customize controls for the given mode,
        /// writes the mode's byte to 0x751 when asked (0 for Smart, 0x40 for Cold), and finally
        /// repositions the level ball from g_FanLevel whatever the mode. It does not change
        /// g_FanMode; callers assign it themselves.
        /// </summary>
        public void SetFanMode(uint mode, bool bWriteToECRam)
        {
            if (mode == FanMode_SMART)
            {
                // The _f image marks the active mode and _n the others, the same choice the
                // mouse-leave handlers make.
                imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_f, UriKind.Relative));
                imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
                imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));

                //Layout
                CustomizeLayoutStatus = 0;

                //Cold
                btnColdMode_normal();                
                // Outside Customize the page slider is hidden, so the curve page can't be dragged
                // into view.
                imgSlider.Visibility = Visibility.Hidden;

                DisableCustomizeMode();
                if (bWriteToECRam)
                {
                    App.IOdrvEC.WRITE(0x751, 0);
                }
            }
            else if (mode == FanMode_COLD)
            {                
                imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
                imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
                imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));

                //Layout
                CustomizeLayoutStatus = 0;

                //Cold
                btnColdMode_focus();                
                imgSlider.Visibility = Visibility.Hidden;

                DisableCustomizeMode();
                if (bWriteToECRam)
                {
                    App.IOdrvEC.WRITE(0x751, 0x40);
                }
            }
            else if (mode == FanMode_CUSTOMIZE)
            {                
                // Customize writes nothing to 0x751 here; SetFanCustomizeMode or SetFanLevel sends
                // the customize command, so callers follow this with one of them.
                imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
                imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));
                imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));

                //Cold
                btnColdMode_normal();
                EnableCustomizeMode();

                // On the curve page the basic level bar is greyed again right after
                // EnableCustomizeMode showed it.
                if (g_FanCustomizeMode == FanCustomizeMode_HIGH)
                {
                    DisableFanSpeedBar();
                }
            }
            else
            {
                // Any other mode value only resets the Cold button and, when writing is requested,
                // sends 0 to 0x751 and greys the customize controls.
                btnColdMode_normal();
                if (bWriteToECRam)
                {
                    App.IOdrvEC.WRITE(0x751, 0);
                    DisableCustomizeMode();
                }
            }

            // Ball x = 210 + 28 × level and bar right margin = 725 − 28 × level; level 2 gives 266
            // and 669.
            imgFanSpeedBall.Margin = new Thickness(210 + (28 * g_FanLevel), imgFanSpeedBall.Margin.Top, 0, 0);
            img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 725 - (28 * g_FanLevel), 0);
        }

        /// <summary>
        /// Forces the page into Customize with the basic controls greyed and slider and wheel
        /// switching off, sends level 4 (0x84) to 0x751 unless the target is 3, where it sends 0,
        /// and sets the lock flag that makes the Smart and Customize images ignore clicks.
        /// </summary>
        public void OverTEMP_Speed70()
        {
            instance.SetFanMode(FanMode_CUSTOMIZE, true);

            //for format type
            imgBasicSetting.IsEnabled = false;
            imgAdvancedSetting.IsEnabled = false;
            text_BasicRecovery.IsEnabled = false;
            imgFanSpeedBall.IsEnabled = false;
            imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));
            imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            text_BasicRecovery.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#aaaaaa"));
            img_FanSpeedBar.Visibility = Visibility.Hidden;
            img_FanSpeedBar_b.Visibility = Visibility.Hidden;
            img_FanSpeedBar_d.Visibility = Visibility.Visible;
            DisableFanSpeedBar();
            if (MainWindow.instance.CustomizeTarget != 3)
            {
                // g_FanLevel is not changed here, so SetFanLevel saves the user's earlier level to
                // the registry while the controller receives level 4.
                SetFanLevel(FanLevel_4, true);
            }
            else
            {
                App.IOdrvEC.WRITE(0x751, 0);
            }
            SetOnlyOnePage();

            // Fixed ball at 322 and bar right margin 935 − 322 = 613, replacing the
            // g_FanLevel-based placement SetFanMode just made.
            imgFanSpeedBall.Margin = new Thickness(322, imgFanSpeedBall.Margin.Top, 0, 0);
            img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - 322, 0);

            CustomizeLayoutStatus = 0;
            instance.m_btnCustomize_OnLock_Status = 1;

        }
        /// <summary>
        /// Shows only the basic grid, parks the slider hidden at its top stop (y 125) and turns off
        /// wheel switching.
        /// </summary>
        public void SetOnlyOnePage()
        {
            Lang_Layout(g_Lang, 0);
            GridFanAdvanced.Visibility = Visibility.Hidden;
            GridFanBasic.Visibility = Visibility.Visible;
            imgSlider.Margin = new Thickness(933, 125, 0, 0);
            imgSlider.Visibility = Visibility.Hidden;
            AdvancedWheel = false;
        }

        /// <summary>
        /// Applies a customize sub-mode: Basic shows the single-level page and sends the level,
        /// High shows the curve page, sends 0xA0 and loads the gauges, and any other value is
        /// stored as High and handled like High.
        /// </summary>
        public void SetFanCustomizeMode(uint mode, bool bWriteToECRam)
        {
            EnableCustomizeMode();

            if (mode == FanCustomizeMode_BASIC)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                //Redefine One Layout 
                SetOnlyOnePage();
                // Basic sends 0x80 + g_FanLevel to 0x751 when writing is requested; level 3, for
                // example, sends 0x83.
                SetFanLevel(g_FanLevel, bWriteToECRam);

                //Change Layout
                CustomizeLayoutStatus = 0;
            }
            else if (mode == FanCustomizeMode_HIGH)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                GridFanAdvanced.Visibility = Visibility.Visible;
                GridFanBasic.Visibility = Visibility.Hidden;
                imgSlider.Visibility = Visibility.Visible;
                imgSlider.Margin = new Thickness(933, 330, 0, 0);
                // High sends 0xA0 even when bWriteToECRam is false, so reapplying the curve page
                // from code always reaches the controller.
                App.IOdrvEC.WRITE(0x751, 0xA0);

                // The curve is pushed into the gauges, and the flag raised there lets the gauge
                // handlers write each value they accept.
                SetAdvancedFanSpeedLayout();
                Lang_Layout(g_Lang, 1);
                AdvancedWheel = true;
                DisableFanSpeedBar();

                //Change Layout
                CustomizeLayoutStatus = 1;
            }
            else
            {
                // Any other sub-mode, such as the 0 LoadRegistry allows, is stored as High before
                // the High layout is applied.
                g_FanCustomizeMode = FanCustomizeMode_HIGH;
                SetFanCustomizeModeRegistry();
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                GridFanAdvanced.Visibility = Visibility.Visible;
                GridFanBasic.Visibility = Visibility.Hidden;
                imgSlider.Visibility = Visibility.Visible;
                imgSlider.Margin = new Thickness(933, 330, 0, 0);
                App.IOdrvEC.WRITE(0x751, 0xA0);

                SetAdvancedFanSpeedLayout();
                Lang_Layout(g_Lang, 1);
                AdvancedWheel = true;
                DisableFanSpeedBar();

                //Change Layout
                CustomizeLayoutStatus = 1;
            }
        }
        
        /// <summary>
        /// The command byte is 0x80 plus the level, which is not range-checked; the registry
        /// receives g_FanLevel rather than the argument, so callers assign g_FanLevel first.
        /// </summary>
        public void SetFanLevel(uint level, bool bWriteToECRam)
        {
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x751, (byte)((0x80) + (level)));//fan level
            }

            SetFanLevelRegistry();
        }

        public void SetFanCustomize_L1_PWM(uint level, bool bWriteToECRam)
        {
            // Stores the level, sends the byte PWM2Byte gives for it to 0x743 when asked, and
            // always saves LevelTem1; the L2 to L5 setters do the same for 0x744 to 0x747 and
            // LevelTem2 to LevelTem5.
            g_FanLeveTem1 = level;
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x743, (byte)(PWM2Byte(g_FanLeveTem1)));//fan level            
            }
            SetFanCustomizeTemLevelRegistry("LevelTem1");
        }

        public void SetFanCustomize_L2_PWM(uint level, bool bWriteToECRam)
        {
            g_FanLeveTem2 = level;
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x744, (byte)(PWM2Byte(g_FanLeveTem2)));//fan level                        
            }
            SetFanCustomizeTemLevelRegistry("LevelTem2");
        }

        public void SetFanCustomize_L3_PWM(uint level, bool bWriteToECRam)
        {
            g_FanLeveTem3 = level;
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x745, (byte)(PWM2Byte(g_FanLeveTem3)));//fan level                        
            }
            SetFanCustomizeTemLevelRegistry("LevelTem3");
        }

        public void SetFanCustomize_L4_PWM(uint level, bool bWriteToECRam)
        {
            g_FanLeveTem4 = level;
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x746, (byte)(PWM2Byte(g_FanLeveTem4)));//fan level                        
            }
            SetFanCustomizeTemLevelRegistry("LevelTem4");
        }
        
        public void SetFanCustomize_L5_PWM(uint level, bool bWriteToECRam)
        {
            g_FanLeveTem5 = level;
            if (bWriteToECRam)
            {
                App.IOdrvEC.WRITE(0x747, (byte)(PWM2Byte(g_FanLeveTem5)));//fan level            
            }
            SetFanCustomizeTemLevelRegistry("LevelTem5");
        }

        

        /// <summary>
        /// New rule: level n sends the nth EC default byte; otherwise the commercial scale 60–100
        /// in steps of 10, else 60–140 in steps of 20. Level 0 gives 0 on every scale and a level
        /// above 5 also gives 0; level 3, for example, gives 80 commercial and 100 otherwise.
        /// </summary>
        private ulong PWM2Byte(uint level)
        {
            ulong ret = 0;



            if (SupportMyFan2NewRule)
            {
                switch (level)
                {
                    case 0: ret = 0; break;
                    case 1: ret = L1_PWM_Default; break;
                    case 2: ret = L2_PWM_Default; break;
                    case 3: ret = L3_PWM_Default; break;
                    case 4: ret = L4_PWM_Default; break;
                    case 5: ret = L5_PWM_Default; break;
                    default:
                        break;
                }
            }
            else if (m_bCommercialRule)//Rules
            {
                switch (level)
                {
                    case 0: ret = 0; break;
                    case 1: ret = 60; break;
                    case 2: ret = 70; break;
                    case 3: ret = 80; break;
                    case 4: ret = 90; break;
                    case 5: ret = 100; break;
                    default:
                        break;
                }
            }
            else
            {
                switch (level)
                {
                    case 0: ret = 0; break;
                    case 1: ret = 60; break;
                    case 2: ret = 80; break;
                    case 3: ret = 100; break;
                    case 4: ret = 120; break;
                    case 5: ret = 140; break;
                    default:
                        break;
                }

            }
            return ret;
        }

        //This function would only accept mode value that is availible
        public void SetFanModeRegistry()
        {
            try
            {
                // Mode is saved only while autosave is on; otherwise the stored Mode keeps
                // whatever was last written, such as the default stored by the autosave checkbox.
                if (FanModeAutoSave == 1)
                {
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", g_FanMode, RegistryValueKind.DWord);
                }
            }
            catch
            { }
        }

        //This function would only accept CustomizeMode value that is availible("Basic" or "High")
        public void SetFanCustomizeModeRegistry()
        {
            try
            {
                // Saved regardless of autosave, so the sub-mode survives a restart even when the
                // mode does not; write failures are swallowed.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "CustomizeMode", g_FanCustomizeMode, RegistryValueKind.DWord);
            }
            catch
            { }
        }

        //This function would only accept level value that is availible
        public void SetFanLevelRegistry()
        {
            try
            {
                // Saves g_FanLevel as it is now; write failures are swallowed.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Level", g_FanLevel, RegistryValueKind.DWord);
            }
            catch
            { }
        }

        public void SetFanCustomizeTemLevelRegistry(String Key)
        {
            // Unknown keys are ignored; unlike the other setters, this one does not catch registry
            // exceptions.
            if (Key == "LevelTem1")
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem1", g_FanLeveTem1, RegistryValueKind.DWord);
            }
            else if (Key == "LevelTem2")
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem2", g_FanLeveTem2, RegistryValueKind.DWord);
            }
            else if (Key == "LevelTem3")
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem3", g_FanLeveTem3, RegistryValueKind.DWord);
            }
            else if (Key == "LevelTem4")
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem4", g_FanLeveTem4, RegistryValueKind.DWord);
            }
            else if (Key == "LevelTem5")
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "LevelTem5", g_FanLeveTem5, RegistryValueKind.DWord);
            }
        }

        ////////////////////////////////////////////////////////////////
        private void btnColdMode_Click(object sender, RoutedEventArgs e)
        {
            // g_FanMode becomes Cold here, so SetFanModeRegistry saves Cold and other handlers
            // compare against it while the Cold look and the 0x40 command are applied.
            if (g_FanMode != FanMode_COLD)
            {
                //Backup ORG Status
                ORG_FanMode = instance.g_FanMode;
                // Leaving the curve page first collapses it to the basic grid, so the advanced
                // page doesn't stay in view under Cold.
                if (g_FanMode == FanMode_CUSTOMIZE && g_FanCustomizeMode == FanCustomizeMode_HIGH)
                {
                    SetOnlyOnePage();
                }
                g_bFanCustomizeMouseDown = false;
                g_FanMode = FanMode_COLD;
                SetFanModeRegistry();
                SetFanMode(FanMode_COLD, true);
                // Pressing Cold clears the lock set by OverTEMP_Speed70.
                if(instance.m_btnCustomize_OnLock_Status == 1) instance.m_btnCustomize_OnLock_Status = 0;
            }
        }

        private void btnColdMode_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnColdMode_hover();
        }

        private void btnColdMode_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The look after hovering follows the toggle flag: focused while the toggle is on,
            // normal otherwise.
            if (!g_ColdModeMouseDown)
            {
                btnColdMode_normal();
            }
            else
            {
                btnColdMode_focus();
            }
        }

        private void btnColdMode_normal()
        {
            img_FanBoost.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            Text_Cold.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));

        }

        private void btnColdMode_hover()
        {
            img_FanBoost.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            Text_Cold.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
        }

        private void btnColdMode_focus()
        {
            img_FanBoost.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_f, UriKind.Relative));
            Text_Cold.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
        }

        /// <summary>
        /// Flips only the on/off labels, the toggle image and g_ColdModeMouseDown; nothing here
        /// writes to the controller or registry.
        /// </summary>
        private void grid_ColdMode_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!g_ColdModeMouseDown)
            {
                text_ColdModeOFF.Visibility = Visibility.Hidden;
                text_ColdModeON.Visibility = Visibility.Visible;
                img_ColdMode.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\toggle-on.png", UriKind.Relative));
                g_ColdModeMouseDown = true;
            }
            else
            {
                text_ColdModeOFF.Visibility = Visibility.Visible;
                text_ColdModeON.Visibility = Visibility.Hidden;
                img_ColdMode.Source = new BitmapImage(new Uri("..\\Image\\GM_MyLightBar\\toggle-off.png", UriKind.Relative));
                g_ColdModeMouseDown = false;
            }
        }

        private void Btn_Question_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The help bubble is shown only while the pointer is over the question button.
            QuestionGrid.Visibility = Visibility.Visible;
        }

        private void Btn_Question_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            QuestionGrid.Visibility = Visibility.Hidden;
        }

        ////////////////////////////////////////////////////////////////        

        private void btn_test_0xAC_Click(object sender, RoutedEventArgs e)
        {
            // Switches to Smart with a controller write, but only when MyFanboost2 support was
            // detected.
            if (g_supportMyFanboost2 == 0)
                return;

            g_FanMode = FanMode_SMART;
            SetFanModeRegistry();
            SetFanMode(FanMode_SMART, true);
        }
        private void btn_test_0xAA_Click(object sender, RoutedEventArgs e)
        {
            // Runs the over-temperature sequence only from Customize or Smart and only with
            // MyFanboost2 support.
            if (instance.g_FanMode == FanMode_CUSTOMIZE || instance.g_FanMode == FanMode_SMART)
            {
                if (instance.g_supportMyFanboost2 == 0)
                    return;
                
                instance.OverTEMP_Speed70();

            }
        }

        

        private void imgSmartMode_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover always shows the _h image; leave restores _f or _n depending on whether Smart
            // is active.
            imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_h, UriKind.Relative));
        }

        private void imgSmartMode_MouseLeave(object sender, MouseEventArgs e)
        {
            if (g_FanMode == FanMode_SMART)
            {
                imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_f, UriKind.Relative));
            }
            else
            {
                imgSmartMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanGamngMode_n, UriKind.Relative));
            }
        }

        private void imgSmartMode_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored while the OverTEMP_Speed70 lock is set and when Smart is already
            // active.
            if(m_btnCustomize_OnLock_Status == 1) { return; }
            if (g_FanMode != FanMode_SMART)
            {

                g_FanMode = FanMode_SMART;
                g_bFanCustomizeMouseDown = false;
                g_isPressQkey = false;
                SetFanModeRegistry();
                SetFanMode(g_FanMode, true);
                AdvancedWheel = false;
                DisableCustomizeMode();
                // Tells the tray monitor about the switch through its registry value.
                SetRegistry_TrayMonitor(SWITCH_TO_SMART);
            }
        }

        private void imgCustomizeMode_MouseEnter(object sender, MouseEventArgs e)
        {
            imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_h, UriKind.Relative));
        }

        private void imgCustomizeMode_MouseLeave(object sender, MouseEventArgs e)
        {
            if (g_FanMode == FanMode_CUSTOMIZE)
            {
                imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));
            }
            else
            {
                imgCustomizeMode.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
            }
            
        }

        private void imgCustomizeMode_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike Smart, this runs even when Customize is already active, reapplying the mode
            // and the stored sub-mode and resending its command byte.
            if (m_btnCustomize_OnLock_Status == 1) { return; }

            m_btnCustomize_Click_Status = 1;
            g_FanMode = FanMode_CUSTOMIZE;

            SetFanModeRegistry();
            g_bFanCustomizeMouseDown = true;
            g_isPressQkey = false;
            SetFanMode(g_FanMode, true);
            SetFanCustomizeMode(g_FanCustomizeMode, true);
            SetRegistry_TrayMonitor(SWITCH_TO_CUSTOZMIZE);
        }

        private void imgCustomize_MouseEnter(object sender, MouseEventArgs e)
        {
            imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_h, UriKind.Relative));
        }

        private void imgCustomize_MouseLeave(object sender, MouseEventArgs e)
        {
            if (g_FanMode == FanMode_CUSTOMIZE)
            {
                imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_f, UriKind.Relative));
            }
            else
            {
                imgCustomize.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgFanOfficeMode_n, UriKind.Relative));
            }
        }

        private void imgBasicSetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Switches to Customize/Basic from any state, saving both values (Mode only with
            // autosave) before applying them with controller writes.
            if (g_FanCustomizeMode != FanCustomizeMode_BASIC)
            {
                g_FanMode = FanMode_CUSTOMIZE;
                g_FanCustomizeMode = FanCustomizeMode_BASIC;
                g_bFanCustomizeMouseDown = true;
                SetFanModeRegistry();
                SetFanCustomizeModeRegistry();
                SetFanMode(FanMode_CUSTOMIZE, true);
                SetFanCustomizeMode(FanCustomizeMode_BASIC, true);
            }
        }

        private void text_BasicRecovery_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (g_FanCustomizeMode == FanCustomizeMode_BASIC)
            {
                // Basic reset sets the level to 1 and sends 0x81; the ball goes to 238 and the bar
                // right margin to 935 − 238 = 697.
                g_FanLevel = 1;
                SetFanLevel(FanLevel_1, true);
                imgFanSpeedBall.Margin = new Thickness(238, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
            }
            else if (g_FanCustomizeMode == FanCustomizeMode_HIGH)
            {
                // Curve reset chooses defaults by rule and leaves the gauges to carry them to the
                // controller; under the new rule the EC table is reread first so PWM2Byte sends
                // the current defaults.
                if (SupportMyFan2NewRule)
                {
                    ReadFanTableDefaultPWM(ref L1_PWM_Default, ref L2_PWM_Default, ref L3_PWM_Default, ref L4_PWM_Default, ref L5_PWM_Default);                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 2;
                    g_FanLeveTem3 = 3;
                    g_FanLeveTem4 = 4;
                    g_FanLeveTem5 = 5;
                }
                else if (m_bCommercialRule)//security rules.
                {                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 2;
                    g_FanLeveTem3 = 3;
                    g_FanLeveTem4 = 4;
                    g_FanLeveTem5 = 4;
                }
                else
                {                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 1;
                    g_FanLeveTem3 = 1;
                    g_FanLeveTem4 = 1;
                    g_FanLeveTem5 = 1;
                }
                SetAdvancedFanSpeedLayout();
            }
        }

        private void imgFanSpeedBall_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps move and up events arriving at the ball after the pointer
            // leaves it.
            imgFanSpeedBall.CaptureMouse();
            FanSpeedBallDown = true;
            // Positions are measured against the page, not the ball, so the ball's own movement
            // does not shift the reference point.
            Point mousePos = e.GetPosition(this);
            FanSpeedBallDownX = imgFanSpeedBall.Margin.Left;
            FanSpeedBallDownY = imgFanSpeedBall.Margin.Top;
            MouseDownX = mousePos.X;
            MouseDownY = mousePos.Y;
        }

        private void imgFanSpeedBall_MouseMove(object sender, MouseEventArgs e)
        {
            if (FanSpeedBallDown)
            {
                Point mousePos = e.GetPosition(this);
                // Pressed with the ball at 266 and dragged 100 px right gives 366, clamped to 350;
                // the bar's right margin follows as 935 − x.
                FanSpeedBallMoveX = FanSpeedBallDownX + (mousePos.X - MouseDownX);
                if (FanSpeedBallMoveX < 210)
                {
                    FanSpeedBallMoveX = 210;
                }
                else if (FanSpeedBallMoveX > 350)
                {
                    FanSpeedBallMoveX = 350;
                }
                imgFanSpeedBall.Margin = new Thickness(FanSpeedBallMoveX, FanSpeedBallDownY, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - FanSpeedBallMoveX, 0);
            }
        }

        private void imgFanSpeedBall_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The ball is snapped before capture is released; the registry write afterwards saves
            // g_FanLevel again, which SetFanLevel has already done if the level changed.
            UpdateCustomizeBarLevel(imgFanSpeedBall.Margin.Left);
            imgFanSpeedBall.ReleaseMouseCapture();
            FanSpeedBallDown = false;
            SetFanLevelRegistry();
        }

        /// <summary>
        /// Snaps x to one of six stops and changes the level only when it differs, so a drag ending
        /// on the same stop sends nothing. Bands: below 215 is level 0 at 210, below 255 level 1 at
        /// 242, below 283 level 2 at 268, below 312 level 3 at 296, below 336 level 4 at 325,
        /// otherwise level 5 at 350; x = 300 snaps to 296 and sends 0x83.
        /// </summary>
        private void UpdateCustomizeBarLevel(double x)
        {
            if (x < 215)
            {
                imgFanSpeedBall.Margin = new Thickness(210, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_0)
                {
                    instance.g_FanLevel = FanLevel_0;
                    instance.SetFanLevel(FanLevel_0, true);
                }
            }
            else if (x < 255)
            {
                imgFanSpeedBall.Margin = new Thickness(242, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_1)
                {
                    instance.g_FanLevel = FanLevel_1;
                    instance.SetFanLevel(FanLevel_1, true);
                }
            }
            else if (x < 283)
            {
                imgFanSpeedBall.Margin = new Thickness(268, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_2)
                {
                    instance.g_FanLevel = FanLevel_2;
                    instance.SetFanLevel(FanLevel_2, true);
                }
            }
            else if (x < 312)
            {
                imgFanSpeedBall.Margin = new Thickness(296, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_3)
                {
                    instance.g_FanLevel = FanLevel_3;
                    instance.SetFanLevel(FanLevel_3, true);
                }
            }
            else if (x < 336)
            {
                imgFanSpeedBall.Margin = new Thickness(325, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_4)
                {
                    instance.g_FanLevel = FanLevel_4;
                    instance.SetFanLevel(FanLevel_4, true);
                }
            }
            else if (x >= 336)
            {
                imgFanSpeedBall.Margin = new Thickness(350, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
                if (instance.g_FanLevel != FanLevel_5)
                {
                    instance.g_FanLevel = FanLevel_5;
                    instance.SetFanLevel(FanLevel_5, true);
                }
            }
        }

        /// <summary>
        /// Greys the Basic/Advanced radios, the reset link and the level ball and shows the dim
        /// bar; the radio matching the stored sub-mode gets the disabled image so the last choice
        /// stays visible, and a sub-mode of 0 leaves both radio images unchanged.
        /// </summary>
        public void DisableCustomizeMode()
        {
            //for format type
            imgBasicSetting.IsEnabled = false;
            imgAdvancedSetting.IsEnabled = false;
            text_BasicRecovery.IsEnabled = false;
            imgFanSpeedBall.IsEnabled = false;
            if (g_FanCustomizeMode == FanCustomizeMode_BASIC)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            }
            else if (g_FanCustomizeMode == FanCustomizeMode_HIGH)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnDisable, UriKind.Relative));
            }
            text_BasicRecovery.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#aaaaaa"));
            img_FanSpeedBar.Visibility = Visibility.Hidden;
            img_FanSpeedBar_b.Visibility = Visibility.Hidden;
            img_FanSpeedBar_d.Visibility = Visibility.Visible;

            CustomizeTarget_Layout(MainWindow.instance.CustomizeTarget);
        }

        private void DisableFanSpeedBar()
        {
            // Greys only the level ball and bar, leaving the radios and reset link usable.
            imgFanSpeedBall.IsEnabled = false;
            img_FanSpeedBar.Visibility = Visibility.Hidden;
            img_FanSpeedBar_b.Visibility = Visibility.Hidden;
            img_FanSpeedBar_d.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Counterpart of DisableCustomizeMode: re-enables the controls, marks the stored
        /// sub-mode's radio as focused, makes the reset link white and shows the live bar.
        /// </summary>
        public void EnableCustomizeMode()
        {
            //for format type
            imgBasicSetting.IsEnabled = true;
            imgAdvancedSetting.IsEnabled = true;
            text_BasicRecovery.IsEnabled = true;
            imgFanSpeedBall.IsEnabled = true;
            if (g_FanCustomizeMode == FanCustomizeMode_BASIC)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
            }
            else if (g_FanCustomizeMode == FanCustomizeMode_HIGH)
            {
                imgBasicSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnUnSelect, UriKind.Relative));
                imgAdvancedSetting.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.radioBtnFocus, UriKind.Relative));
            }
            text_BasicRecovery.Foreground = (Brush)new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            img_FanSpeedBar.Visibility = Visibility.Visible;
            img_FanSpeedBar_b.Visibility = Visibility.Visible;
            img_FanSpeedBar_d.Visibility = Visibility.Hidden;
            CustomizeTarget_Layout(MainWindow.instance.CustomizeTarget);
        }

        private void imgAdvancedSetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Switches to Customize/High from any state with controller writes;
            // SetFanCustomizeMode then sends 0xA0 and loads the curve into the gauges.
            if (g_FanCustomizeMode != FanCustomizeMode_HIGH)
            {
                g_FanMode = FanMode_CUSTOMIZE;
                g_FanCustomizeMode = FanCustomizeMode_HIGH;
                g_bFanCustomizeMouseDown = true;
                SetFanModeRegistry();
                SetFanCustomizeModeRegistry();
                SetFanMode(FanMode_CUSTOMIZE, true);
                SetFanCustomizeMode(FanCustomizeMode_HIGH, true);
            }
        }

        private void btn_test_0xAD_Click(object sender, RoutedEventArgs e)
        {
            Utility.FanManagementLog("---------------" + Utility.GetTime() + "---------------");
            Utility.FanManagementLog(string.Format("AP receive 0xAD"));

            // Clears the lock and reapplies the current mode with controller writes; in Cold or
            // any other mode nothing is reapplied.
            instance.m_btnCustomize_OnLock_Status = 0;
            if (instance.g_FanMode == FanMode_CUSTOMIZE)
            {
                instance.SetFanMode(FanMode_CUSTOMIZE, true);
                instance.EnableCustomizeMode();
                instance.SetFanCustomizeMode(instance.g_FanCustomizeMode, true);
            }
            else if (instance.g_FanMode == FanMode_SMART)
            {
                instance.SetFanMode(FanMode_SMART, true);
            }
        }

        private void btn_test_0xB0_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between Customize and Smart, updates the tray value, reapplies and saves the
            // new mode, shows the on-screen display unless OSDSW is set, and refreshes the
            // first-run window's fan layout when it is open. In any other mode the current mode is
            // only reapplied.
            String BasicLog = "[QKey_FanModeSwitch] ";

            Utility.FanManagementLog("---------------" + Utility.GetTime() + "---------------");
            Utility.FanManagementLog("AP receive 0xB0");

            //0.3.3.1.4 the commercial rules
            if (instance.g_FanMode == FanMode_CUSTOMIZE)
            {
                Utility.FanManagementLog(BasicLog + "FAN_MODE_NORMAL");
                instance.g_FanMode = FanMode_SMART;
                // Leaving Customize collapses the curve page; SetFanMode below then greys the
                // customize controls and writes 0.
                instance.SetOnlyOnePage();
                instance.SetRegistry_TrayMonitor(SWITCH_TO_SMART);

            }
            else if (instance.g_FanMode == FanMode_SMART)
            {
                Utility.FanManagementLog(BasicLog + "FAN_MODE_CUSTOMIZE");
                instance.g_FanMode = FanMode_CUSTOMIZE;

                if (instance.g_FanCustomizeMode == FanCustomizeMode_BASIC)
                {
                    Utility.FanManagementLog(BasicLog + "FAN_CUSTOMIZEMODE_BASIC");
                }
                else if (instance.g_FanCustomizeMode == FanCustomizeMode_HIGH)
                {
                    Utility.FanManagementLog(BasicLog + "FAN_CUSTOMIZEMODE_HIGH");
                }
                // The sub-mode is applied before SetFanMode, which writes nothing to 0x751 in
                // Customize, so the sub-mode's byte is the last command the controller receives.
                instance.SetFanCustomizeMode(instance.g_FanCustomizeMode, true);
                instance.SetRegistry_TrayMonitor(SWITCH_TO_CUSTOZMIZE);
            }
            instance.SetFanMode(instance.g_FanMode, true);
            instance.SetFanModeRegistry();

            if (!MainWindow.instance.cFastSwitchPage.OSDSW)
            {
                MainWindow.instance.osd.ShowOSD(OSDItem.Item_SmartAndPreformance);
            }
            if (GMCallOOBE.g_OOBEWndFlag)
            {
                GMCallOOBE.cOOBEWnd.control_OOBE.SetFanModeLayout();
            }
        }

        private void SetAdvancedFanSpeedLayout()
        {
            // All g_ curve fields are final before any gauge is set, so each handler checks its
            // gauge against the new neighbours; a non-decreasing curve such as 1,2,3,4,5 passes
            // every check and is written.
            AdvancedFanSpeedInitlized = true;
            FanSpeedGauge1.Value = g_FanLeveTem1;
            FanSpeedGauge2.Value = g_FanLeveTem2;
            FanSpeedGauge3.Value = g_FanLeveTem3;
            FanSpeedGauge4.Value = g_FanLeveTem4;
            FanSpeedGauge5.Value = g_FanLeveTem5;
        }

        private void FanSpeedGauge1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Gauge 1 may range from 0 up to the current point 2. A value outside that is pushed
            // back to the bound; a value inside is stored and sent to 0x743 once
            // AdvancedFanSpeedInitlized is true. With point 2 at 3, moving gauge 1 to 4 resets it
            // to 3.
            FanSpeedGauge fsg = sender as FanSpeedGauge;
            double value = fsg.Value;
            uint low = g_FanLeveTemMin;

            uint high = g_FanLeveTem2;

            if (value < low)
            {
                fsg.Value = low;
            }
            else if (value > high)
            {
                fsg.Value = high;
            }
            else if(AdvancedFanSpeedInitlized) 
            { 
                g_FanLeveTem1 = (UInt32)value;
                SetFanCustomize_L1_PWM(g_FanLeveTem1, true);
            }
        }

        private void FanSpeedGauge2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Bounded by points 1 and 3, which keeps the curve non-decreasing; with those at 2 and
            // 4, gauge 2 may take 2, 3 or 4 and is sent to 0x744.
            FanSpeedGauge fsg = sender as FanSpeedGauge;
            double value = fsg.Value;


            uint low = g_FanLeveTem1;
            uint high = g_FanLeveTem3;


            if (value < low)
            {
                fsg.Value = low;
            }
            else if (value > high)
            {
                fsg.Value = high;
            }
            else if (AdvancedFanSpeedInitlized)
            {
                g_FanLeveTem2 = (UInt32)value;
                SetFanCustomize_L2_PWM(g_FanLeveTem2, true);
            }
        }

        private void FanSpeedGauge3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Bounded by points 2 and 4; accepted values go to 0x745.
            FanSpeedGauge fsg = sender as FanSpeedGauge;
            double value = fsg.Value;


            uint low = g_FanLeveTem2;
            uint high = g_FanLeveTem4;


            if (value < low)
            {
                fsg.Value = low;
            }
            else if (value > high)
            {
                fsg.Value = high;
            }
            else if (AdvancedFanSpeedInitlized)
            {
                g_FanLeveTem3 = (UInt32)value;
                SetFanCustomize_L3_PWM(g_FanLeveTem3, true);
            }
        }

        private void FanSpeedGauge4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Bounded by points 3 and 5; accepted values go to 0x746.
            FanSpeedGauge fsg = sender as FanSpeedGauge;
            double value = fsg.Value;

            uint low = g_FanLeveTem3;
            uint high = g_FanLeveTem5;


            if (value < low)
            {
                fsg.Value = low;
            }
            else if (value > high)
            {
                fsg.Value = high;
            }
            else if (AdvancedFanSpeedInitlized)
            {
                g_FanLeveTem4 = (UInt32)value;
                SetFanCustomize_L4_PWM(g_FanLeveTem4, true);
            }
        }

        private void FanSpeedGauge5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Bounded below by point 4 and above by the fixed top level 5; accepted values go to
            // 0x747.
            FanSpeedGauge fsg = sender as FanSpeedGauge;
            double value = fsg.Value;

            uint low = g_FanLeveTem4;
            uint high = g_FanLeveTemMax;


            if (value < low)
            {
                fsg.Value = low;
            }
            else if (value > high)
            {
                fsg.Value = high;
            }
            else if (AdvancedFanSpeedInitlized)
            {
                g_FanLeveTem5 = (UInt32)value;
                SetFanCustomize_L5_PWM(g_FanLeveTem5, true);
            }

        }

        private void imgSlider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same capture-and-offset pattern as the ball, but vertical.
            imgSlider.CaptureMouse();
            SliderDown = true;
            Point mousePos = e.GetPosition(this);
            SliderDownX = imgSlider.Margin.Left;
            SliderDownY = imgSlider.Margin.Top;
            MouseDownX = mousePos.X;
            MouseDownY = mousePos.Y;
        }

        private void imgSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (SliderDown)
            {
                Point mousePos = e.GetPosition(this);
                // Pressed at y 330 and dragged 150 px up gives 180, which is under 250 and shows
                // the basic grid; the clamp keeps y between 125 and 330.
                SliderMoveY = SliderDownY + (mousePos.Y - MouseDownY);
                if (SliderMoveY < 125)
                {
                    SliderMoveY = 125;
                }
                else if (SliderMoveY > 330)
                {
                    SliderMoveY = 330;
                }
                imgSlider.Margin = new Thickness(imgSlider.Margin.Left, SliderMoveY, 0, 0);
                // The page switches live during the drag, and the slider stays where it is
                // released instead of snapping to an end.
                if (SliderMoveY < 250)
                {
                    GridFanAdvanced.Visibility = Visibility.Hidden;
                    GridFanBasic.Visibility = Visibility.Visible;
                    CustomizeLayoutStatus = 0;
                    Lang_Layout(g_Lang, 0);
                    CustomizeTarget_Layout(MainWindow.instance.CustomizeTarget);
                }
                else
                {
                    GridFanAdvanced.Visibility = Visibility.Visible;
                    GridFanBasic.Visibility = Visibility.Hidden;
                    CustomizeLayoutStatus = 1;
                    Lang_Layout(g_Lang, 1);
                }
            }
        }

        private void imgSlider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            imgSlider.ReleaseMouseCapture();
            SliderDown = false;
        }

        private void text_AdvancedRecovery_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same reset as text_BasicRecovery_MouseDown, chosen by the stored sub-mode rather
            // than by which grid is visible.
            if (g_FanCustomizeMode == FanCustomizeMode_BASIC)
            {
                g_FanLevel = 1;
                SetFanLevel(FanLevel_1, true);
                imgFanSpeedBall.Margin = new Thickness(238, imgFanSpeedBall.Margin.Top, 0, 0);
                img_FanSpeedBar.Margin = new Thickness(img_FanSpeedBar.Margin.Left, img_FanSpeedBar.Margin.Top, 935 - imgFanSpeedBall.Margin.Left, 0);
            }
            else if (g_FanCustomizeMode == FanCustomizeMode_HIGH)
            {
                if (SupportMyFan2NewRule)
                {
                    ReadFanTableDefaultPWM(ref L1_PWM_Default, ref L2_PWM_Default, ref L3_PWM_Default, ref L4_PWM_Default, ref L5_PWM_Default);                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 2;
                    g_FanLeveTem3 = 3;
                    g_FanLeveTem4 = 4;
                    g_FanLeveTem5 = 5;
                }
                else if (m_bCommercialRule)//security rules.
                {                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 2;
                    g_FanLeveTem3 = 3;
                    g_FanLeveTem4 = 4;
                    g_FanLeveTem5 = 4;
                }
                else
                {                    
                    g_FanLeveTem1 = 1;
                    g_FanLeveTem2 = 1;
                    g_FanLeveTem3 = 1;
                    g_FanLeveTem4 = 1;
                    g_FanLeveTem5 = 1;
                }

                SetAdvancedFanSpeedLayout();
            }
        }

        private void GridFanMamgement_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only the sign matters: one notch up gives Delta 120 × 3 scroll lines = 360, which
            // shows the basic grid and moves the slider to 125; a notch down shows the curve page
            // with the slider at 330.
            double m_Delta = e.Delta * System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
            if (AdvancedWheel)
            {
                if (m_Delta >= 0)
                {
                    GridFanAdvanced.Visibility = Visibility.Hidden;
                    GridFanBasic.Visibility = Visibility.Visible;
                    CustomizeLayoutStatus = 0;
                    Lang_Layout(g_Lang, 0);
                    imgSlider.Margin = new Thickness(imgSlider.Margin.Left, 125, 0, 0);
                    CustomizeTarget_Layout(MainWindow.instance.CustomizeTarget);
                }
                else
                {
                    GridFanAdvanced.Visibility = Visibility.Visible;
                    GridFanBasic.Visibility = Visibility.Hidden;
                    CustomizeLayoutStatus = 1;
                    Lang_Layout(g_Lang, 1);
                    imgSlider.Margin = new Thickness(imgSlider.Margin.Left, 330, 0, 0);
                }
            }
        }

        private void ImgFanModeAutoSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Turning autosave on saves the current mode right away through SetFanModeRegistry,
            // which now sees the flag as 1.
            if (FanModeAutoSave == 0)
            {
                FanModeAutoSave = 1;
                String PathToWrite = MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.btn_checkbox_checked;
                if (Utility.CheckFilePath(PathToWrite))
                {
                    ImgFanModeAutoSave.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(PathToWrite, UriKind.Relative));
                }
                else
                {
                    ImgFanModeAutoSave.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Image\\GM_Setting\\btn-checkbox-checked.png", UriKind.Relative));
                }

                SetFanModeRegistry();
            }
            else
            {
                // Turning autosave off stores the startup default in Mode: DefaultMode 0 stores
                // Customize and 1 stores Smart, so the next LoadRegistry starts there.
                if (DefaultMode == 0)//AC10-AP0-4 B3 Cover New Rule. [0]:"Smart"  [1]:"Normal"
                {
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", FanMode_CUSTOMIZE, RegistryValueKind.DWord);
                }
                else if (DefaultMode == 1)
                {
                    Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "Mode", FanMode_SMART, RegistryValueKind.DWord);
                }                

                FanModeAutoSave = 0;
                ImgFanModeAutoSave.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Image\\GM_Setting\\btn-checkbox-unchecked.png", UriKind.Relative));
            }


            // The flag itself is saved whichever way it was toggled.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\MyFanBoost", "FanModeAutoSave", FanModeAutoSave, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Positions the Basic/Advanced radio pairs, the fan-speed caption and both reset links per
        /// language. LayoutStatus 0 puts the radios at y 337 under the basic bar and 1 at y 170
        /// above the curve; other statuses move only the caption and links. Longer labels push the
        /// Advanced radio from x 265 to 280, 330 or 370.
        /// </summary>
        private void Lang_Layout(int Lang, int LayoutStatus)
        {
            switch (Lang)
            {
                case 0:
                    //English
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(280, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(308, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(280, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(308, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(149, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(460, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(460, 170, 0, 0);
                    break;
                case 1:
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(149, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(400, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(400, 170, 0, 0);
                    break;
                case 2:
                    //Turkey
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(280, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(308, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(280, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(308, 171, 0, 0);
                    }
                    // Turkish leaves text_FanSpeed where an earlier layout put it.
                    text_BasicRecovery.Margin = new Thickness(460, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(460, 170, 0, 0);
                    break;
                case 3:
                    //Taiwan
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(149, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(400, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(400, 170, 0, 0);
                    break;
                case 4:
                    //German
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(50, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(540, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(540, 170, 0, 0);
                    break;
                case 5:
                    //Hungarian
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(50, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(540, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(540, 170, 0, 0);
                    break;
                case 6:
                    //Korean
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(330, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(358, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(50, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(540, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(540, 170, 0, 0);
                    break;
                case 7:
                    //Russian
                    int CustomizeTarget = MainWindow.instance.CustomizeTarget;
                    // Target 12 moves the Advanced radio to 370 and the reset links to 608 to fit
                    // its longer labels.
                    if (CustomizeTarget == 12)
                    {
                        if (LayoutStatus == 0)
                        {
                            imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                            imgAdvancedSetting.Margin = new Thickness(370, 337, 0, 0);
                            text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                            text_AdvancedSetting.Margin = new Thickness(398, 337, 0, 0);
                        }
                        else if (LayoutStatus == 1)
                        {
                            imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                            imgAdvancedSetting.Margin = new Thickness(370, 170, 0, 0);
                            text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                            text_AdvancedSetting.Margin = new Thickness(398, 171, 0, 0);
                        }
                        text_FanSpeed.Margin = new Thickness(50, 382, 0, 0);
                        text_BasicRecovery.Margin = new Thickness(608, 337, 0, 0);
                        text_AdvancedRecovery.Margin = new Thickness(608, 170, 0, 0);
                    }
                    else
                    {
                        if (LayoutStatus == 0)
                        {
                            imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                            imgAdvancedSetting.Margin = new Thickness(330, 337, 0, 0);
                            text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                            text_AdvancedSetting.Margin = new Thickness(358, 337, 0, 0);
                        }
                        else if (LayoutStatus == 1)
                        {
                            imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                            imgAdvancedSetting.Margin = new Thickness(330, 170, 0, 0);
                            text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                            text_AdvancedSetting.Margin = new Thickness(358, 171, 0, 0);
                        }
                        text_FanSpeed.Margin = new Thickness(50, 382, 0, 0);
                        text_BasicRecovery.Margin = new Thickness(540, 337, 0, 0);
                        text_AdvancedRecovery.Margin = new Thickness(540, 170, 0, 0);
                    }

                    break;
                case 8:
                    //Japenese
                    if (LayoutStatus == 0)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 337, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 337, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 337, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 337, 0, 0);
                    }
                    else if (LayoutStatus == 1)
                    {
                        imgBasicSetting.Margin = new Thickness(154, 170, 0, 0);
                        imgAdvancedSetting.Margin = new Thickness(265, 170, 0, 0);
                        text_BasicSetting.Margin = new Thickness(182, 171, 0, 0);
                        text_AdvancedSetting.Margin = new Thickness(293, 171, 0, 0);
                    }
                    text_FanSpeed.Margin = new Thickness(120, 382, 0, 0);
                    text_BasicRecovery.Margin = new Thickness(400, 337, 0, 0);
                    text_AdvancedRecovery.Margin = new Thickness(400, 170, 0, 0);
                    break;
            }
        }

        private void CustomizeInit()
        {
            String Node_FanCustomize = "\\OEM\\GamingCenter\\Customize";

            String LogoPic = string.Empty;

            try
            {
                // The image name comes from the Customize registry key, with the bundled bar file
                // name as the default value.
                LogoPic = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, Node_FanCustomize, "fan_office_basic_bar", "fan-office-basic-bar.png");
            }
            catch
            { }

            // Also sets the normal Cold button image and, for target 3, its own Cold caption.
            img_FanBoost.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));

            if(MainWindow.instance.CustomizeTarget == 3)
            {
                Text_Cold.Text = (string)FindResource("strIxridexColdMode");
            }

            img_FanSpeedBar.Source = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + LogoPic, UriKind.Relative));
        }

        //Tray Mode Monitor
        #region TrayMode

        //Setting RegistryKey Value
        public void SetRegistry_TrayMonitor(int SwitchMode)
        {
            try
            {
                // Tells the tray monitor which mode is active; write failures are swallowed.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\Monitor\\FanMode", "mode", SwitchMode, RegistryValueKind.DWord);
            }
            catch
            { }

        }

        private void InitRegistry_TrayIconMode(uint FanMode)
        {
            // Cold (1) has no tray value, so nothing is written for it.
            if (FanMode == FanMode_SMART)
            {
                SetRegistry_TrayMonitor(SWITCH_TO_SMART);
            }
            else if (FanMode == FanMode_CUSTOMIZE)
            {
                SetRegistry_TrayMonitor(SWITCH_TO_CUSTOZMIZE);
            }
        }
        #endregion
        uint Optimize_CustomizeModeTempBar(String key, int A , int B , int C)
        {
            // Chooses a bound from three values: "mid" returns B when A ≤ B ≤ C and A otherwise,
            // "left" the smaller of A and B, "right" the larger of B and C, and any other key 0.
            // Mid with 1, 4, 3 returns 1; a negative result wraps when cast to uint.
            int Bound = 0;
            switch (key)
            {
                case "mid":
                    {
                        Bound = B; //Default PWMvalue Fan Level
                        if (B < A || B > C) { Bound = A; }
                        else Bound = B;
                        break;
                    }
                case "left":
                    if (A > B) { Bound = B; }
                    else Bound = A;
                    break;
                case "right":
                    if (C < B) { Bound = B; }
                    else Bound = C;
                    break;
                default:
                    Bound = 0; //Default MIN Fan Level
                    break;
            }
            return (uint)Bound;
        }
    }
}
