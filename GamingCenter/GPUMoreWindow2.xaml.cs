/*
 * Runs a borderless GPU details window that polls graphics-card data every three seconds and lets
 * the user change GPU clocks, power states and CPU voltage. The constructor loads the stored steps
 * from the OverGPU registry key and draws them on the sliders and toggles. It pushes those steps
 * to the hardware only when AutoApply is 1, and closing the window resets every setting to step 0
 * without touching the registry. Each setter turns a slider step into a hardware value and applies
 * it per GPU, through the embedded controller or through the XTU command line. It writes the step
 * back only when its save flag is true, and PowerMode decides whether the D state is set or
 * cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using GamingCenter;
using System.Text;
using System.Windows.Input;
using System.ComponentModel;
using System.Reflection;

namespace GamingCenter
{
    /// <summary>
    /// Interaction logic for GPUMoreWindow2.xaml
    /// </summary>
    public partial class GPUMoreWindow2 : Window
    {
        /// <summary>
        /// Log prefix built from the declaring type's name, so every message from this window
        /// starts with "[GPUMoreWindow2] ".
        /// </summary>
        private string className = "[" + MethodBase.GetCurrentMethod().DeclaringType.Name + "] ";

        /// <summary>
        /// The call order matters. Settings must be loaded and PowerMode set before
        /// InitAdjustmentComponent, which draws the stored steps and disables the D state controls
        /// on battery. Both must also come before ApplyOverclockSettings, which picks between
        /// setting and clearing the D state from PowerMode.
        /// </summary>
        public GPUMoreWindow2()
        {
            // Must run first so the named controls used by every later step exist.
            InitializeComponent();
            SetLanguageDictionary();
            // Only sets the interval and attaches the handler; polling starts in Window_Loaded.
            TimerInit();
            LoadSettings();

            //power mode
            PowerMode = MainWindow.instance.g_ACLineStatus;

            // Draws the loaded values on the controls before any hardware call, so the sliders
            // show the stored steps even when applying them fails.
            InitAdjustmentComponent();

            // Only a stored AutoApply of 1 sends the saved steps to the hardware at open. With 0
            // the controls show them, but nothing changes until the user acts.
            if (OverAutoApply == 1)
            {
                ApplyOverclockSettings();
            }

            // One read right away so the labels are filled before the first three-second tick,
            // done after applying so the clocks shown already include any change.
            GetGPUMoreInfo();
            UpdateComponent();

            // Opens over the main window's top-left corner.
            Left = MainWindow.instance.Left;
            Top = MainWindow.instance.Top;
        }

        /// <summary>
        /// Polling stops first so no further tick queries the cards. Then every clock, state and
        /// voltage goes back to step 0 with save false, leaving the registry steps in place for the
        /// next AutoApply.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Utility.Log(className + "Window_Closing: stop timer");
            TimerStop();

            CleanOverclockSettings();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Utility.Log(className + "Window_Loaded");
            TimerStart();
        }

        /// <summary>
        /// Start runs on every activation too, so polling resumes when the window is shown again
        /// after Btn_close_MouseDown stopped it. Starting a timer that is already running leaves it
        /// running.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            Utility.Log(className + "Window_Activated");
            TimerStart();
        }

        /// <summary>
        /// Picks the language XAML from the Language DWORD and merges it into this window's own
        /// resources, so localized keys used by this window resolve from it.
        /// </summary>
        public void SetLanguageDictionary()
        {
            string language = "en-US";
            int registry_value = 0;

            // A missing or unreadable value leaves registry_value at 0, which selects English; the
            // catch swallows the error without logging.
            try
            {
                registry_value = (Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 0);
            }
            catch { }

            ResourceDictionary dict = new ResourceDictionary();

            // Values 0 to 8 each map to a culture. English, German and Russian have a
            // customer-specific file chosen by CustomizeTarget, and any other number falls back to
            // the plain en-US file.
            switch (registry_value)
            {
                case 0:
                    if (MainWindow.instance.CustomizeTarget == (int)MainWindow.Customize.BRATEVEL) //BRATEVEL
                        dict.Source = new Uri(@"..\Language\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        dict.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);

                    language = "en-US";
                    break;

                case 1:
                    dict.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    language = "zh-CN";
                    break;

                case 2:
                    dict.Source = new Uri(@"..\Language\tr-TR.xaml", UriKind.Relative);
                    language = "tr-TR";
                    break;

                case 3:
                    dict.Source = new Uri(@"..\Language\zh-TW.xaml", UriKind.Relative);
                    language = "zh-TW";
                    break;

                case 4:
                    if (MainWindow.instance.CustomizeTarget == (int)MainWindow.Customize.BRATEVEL) //BRATEVEL
                        dict.Source = new Uri(@"..\Language\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    else
                        dict.Source = new Uri(@"..\Language\de-DE.xaml", UriKind.Relative);

                    language = "de-DE";
                    break;

                case 5:
                    dict.Source = new Uri(@"..\Language\hu-HU.xaml", UriKind.Relative);
                    language = "hu-HU";
                    break;

                case 6:
                    dict.Source = new Uri(@"..\Language\ko-KR.xaml", UriKind.Relative);
                    language = "ko-KR";
                    break;

                case 7:
                    if (MainWindow.instance.CustomizeTarget == (int)MainWindow.Customize.DNS) //DNS
                        dict.Source = new Uri(@"..\Language\ru-RU-DNS.xaml", UriKind.Relative);
                    else
                        dict.Source = new Uri(@"..\Language\ru-RU.xaml", UriKind.Relative);

                    language = "ru-RU";
                    break;

                case 8:
                    dict.Source = new Uri(@"..\Language\ja-JP.xaml", UriKind.Relative);
                    language = "ja-JP";
                    break;

                default:
                    dict.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    language = "en-US";
                    break;
            }

            // For the DraneLio target the culture tag and the dictionary, already pointed at its
            // XAML source, go by reference to LoadLanguageFromRegistry before merging.
            if (MainWindow.instance.CustomizeTarget == (int)MainWindow.Customize.DraneLio) //DraneLio
                Utility.LoadLanguageFromRegistry(language, ref dict, "GamingCenter");

            this.Resources.MergedDictionaries.Add(dict);
        }

        #region TimeAction
        /// <summary>
        /// Windows Forms timer; its Tick is raised on the thread that started it, here the UI
        /// thread, so TimerTick can update WPF controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer2 = new System.Windows.Forms.Timer();

        private void TimerInit()
        {
            Utility.Log(className+"TimerInit");

            // Three-second polling period. The handler is attached here, so TimerInit must run
            // only once per window or each tick would call TimerTick more than once.
            timer2.Interval = 3000;
            timer2.Tick += TimerTick;
        }

        public void TimerStart()
        {
            Utility.Log(className+"TimerStart");
            timer2.Start();

        }

        public void TimerStop()
        {
            Utility.Log(className+"TimerStop");
            timer2.Stop();
        }


        /// <summary>
        /// Each tick rereads card data into the per-GPU arrays, then redraws the clock and P state
        /// labels from slot 0.
        /// </summary>
        private void TimerTick(Object sender, EventArgs e)
        {
            GetGPUMoreInfo();
            UpdateComponent();
        }
        #endregion

        #region showGPU

        /// <summary>
        /// GPU count last reported by GetNVGpuCount; every read and every setter refreshes it
        /// before looping over GPUs.
        /// </summary>
        private uint GpuCount;
        /// <summary>
        /// Per-GPU readings indexed by GPU number, three slots each. A slot keeps its previous
        /// value when the read for that GPU throws.
        /// </summary>
        private uint[] GPUCoreClock = new uint[3];
        private uint[] GPUMemClock = new uint[3];
        private uint[] GPUpstate = new uint[3];
        private uint[] NVGpuType = new uint[3];

        #endregion

        #region OverGPU

        /// <summary>
        /// Inclusive bounds applied through LimitToRange to registry values and setter steps. The
        /// XAML sliders use the same ranges: 0 to 10 for steps and P state, 1 to 5 for D state. The
        /// STS and AutoApply pairs are on/off flags.
        /// </summary>
        private const UInt32 OverGPUCoreSTS_MIN = 0;
        private const UInt32 OverGPUCoreSTS_MAX = 1;
        private const UInt32 OverGPUCoreStep_MIN = 0;
        private const UInt32 OverGPUCoreStep_MAX = 10;
        private const UInt32 OverGPUMemSTS_MIN = 0;
        private const UInt32 OverGPUMemSTS_MAX = 1;
        private const UInt32 OverGPUMemStep_MIN = 0;
        private const UInt32 OverGPUMemStep_MAX = 10;
        private const UInt32 OverGPUpstate_MIN = 0;
        private const UInt32 OverGPUpstate_MAX = 10;
        private const UInt32 OverGPUdstate_MIN = 1;
        private const UInt32 OverGPUdstate_MAX = 5;
        private const UInt32 OverCPUVoltageStep_MIN = 0;
        private const UInt32 OverCPUVoltageStep_MAX = 10;
        private const UInt32 OverCPUVoltageOffsetStep_MIN = 0;
        private const UInt32 OverCPUVoltageOffsetStep_MAX = 10;
        private const UInt32 OverAutoApply_MIN = 0;
        private const UInt32 OverAutoApply_MAX = 1;

        /// <summary>
        /// GPU clocks move 20 per step, so step 10 gives 200, shown as MHz. CPU voltage drops 0.02
        /// per step from 1.5, and the voltage offset moves -10 per step, so step 10 gives -100.
        /// </summary>
        private const UInt32 OverGPUCoreStepScale = 20;
        private const UInt32 OverGPUMemStepScale = 20;
        private const Double OverCPUVoltageStepScale = 0.02;
        private const Int32 OverCPUVoltageOffsetStepScale = -10;

        /// <summary>
        /// Defaults written back to the registry when LoadSettings fails. The default voltage 1.5
        /// and offset 0 are what step 0 gives in the formulas.
        /// </summary>
        private const UInt32 Default_OverGPUCoreSTS = 0;
        private const UInt32 Default_OverGPUCoreStep = 0;
        private const UInt32 Default_OverGPUMemSTS = 0;
        private const UInt32 Default_OverGPUMemStep = 0;
        private const UInt32 Default_OverGPUpstate = 0;
        private const UInt32 Default_OverGPUdstate = 1;
        private const UInt32 Default_OverCPUVoltageStep = 0;
        private const UInt32 Default_OverCPUVoltageOffsetStep = 0;
        private const Decimal Default_OverCPUVoltage = 1.5M;
        private const Int32 Default_OverCPUVoltageOffset = 0;
        private const UInt32 Default_OverAutoApply = 0;

        /// <summary>
        /// Current settings. Steps are slider positions; OverCPUVoltage and OverCPUVoltageOffset
        /// are derived from their steps and are never written to the registry themselves.
        /// </summary>
        private UInt32 OverGPUCoreSTS;
        private UInt32 OverGPUCoreStep;
        private UInt32 OverGPUMemSTS;
        private UInt32 OverGPUMemStep;
        private UInt32 OverGPUpstate;
        /// <summary>
        /// Starts at 1, the lowest D state the slider allows, matching Default_OverGPUdstate.
        /// </summary>
        private UInt32 OverGPUdstate = 1;
        private UInt32 OverCPUVoltageStep;
        private UInt32 OverCPUVoltageOffsetStep;
        private Decimal OverCPUVoltage = Default_OverCPUVoltage;
        private Int32 OverCPUVoltageOffset;
        private UInt32 OverAutoApply;

        /// <summary>
        /// 1 for AC and 0 for battery, as PowerModeChanged treats them. Seeded from the main
        /// window's g_ACLineStatus in the constructor.
        /// </summary>
        private int PowerMode;

        /// <summary>
        /// Reads the nine OverGPU DWORDs under HKLM in a fixed order. Each result is cast to Int32
        /// and then to UInt32, because unboxing a boxed int straight to UInt32 throws. A stored
        /// negative number wraps to a large unsigned value before LimitToRange.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                OverGPUCoreSTS = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                                "\\OEM\\GamingCenter\\OverGPU", "GPUCoreMode", Default_OverGPUCoreSTS);
                OverGPUCoreSTS = OverGPUCoreSTS.LimitToRange(OverGPUCoreSTS_MIN, OverGPUCoreSTS_MAX);

                OverGPUCoreStep = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                                "\\OEM\\GamingCenter\\OverGPU", "GPUCoreStep", Default_OverGPUCoreStep);
                OverGPUCoreStep = OverGPUCoreStep.LimitToRange(OverGPUCoreStep_MIN, OverGPUCoreStep_MAX);

                OverGPUMemSTS = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                               "\\OEM\\GamingCenter\\OverGPU", "GPUMemMode", Default_OverGPUMemSTS);
                OverGPUMemSTS = OverGPUMemSTS.LimitToRange(OverGPUMemSTS_MIN, OverGPUMemSTS_MAX);

                OverGPUMemStep = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                               "\\OEM\\GamingCenter\\OverGPU", "GPUMemStep", Default_OverGPUMemStep);
                OverGPUMemStep = OverGPUMemStep.LimitToRange(OverGPUMemStep_MIN, OverGPUMemStep_MAX);

                OverGPUpstate = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                               "\\OEM\\GamingCenter\\OverGPU", "GPUpstate", Default_OverGPUpstate);
                OverGPUpstate = OverGPUpstate.LimitToRange(OverGPUpstate_MIN, OverGPUpstate_MAX);

                OverGPUdstate = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                               "\\OEM\\GamingCenter\\OverGPU", "GPUdstate", Default_OverGPUdstate);
                OverGPUdstate = OverGPUdstate.LimitToRange(OverGPUdstate_MIN, OverGPUdstate_MAX);

                OverCPUVoltageStep = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                                    "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageStep", Default_OverCPUVoltageStep);
                OverCPUVoltageStep = OverCPUVoltageStep.LimitToRange(OverCPUVoltageStep_MIN, OverCPUVoltageStep_MAX);
                // The voltage follows from the step: step 5 gives 1.5 - 5 * 0.02 = 1.4.
                OverCPUVoltage = (Decimal)(1.5 - (OverCPUVoltageStep * OverCPUVoltageStepScale));

                OverCPUVoltageOffsetStep = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                                          "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageOffsetStep", Default_OverCPUVoltageOffsetStep);
                OverCPUVoltageOffsetStep = OverCPUVoltageOffsetStep.LimitToRange(OverCPUVoltageOffsetStep_MIN, OverCPUVoltageOffsetStep_MAX);
                // The unsigned step times the negative Int32 scale is computed as a long, so step
                // 3 gives -30 instead of wrapping, then narrows to Int32.
                OverCPUVoltageOffset = (Int32)(OverCPUVoltageOffsetStep * OverCPUVoltageOffsetStepScale);

                OverAutoApply = (UInt32)(Int32)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                               "\\OEM\\GamingCenter\\OverGPU", "AutoApply", Default_OverAutoApply);
                OverAutoApply = OverAutoApply.LimitToRange(OverAutoApply_MIN, OverAutoApply_MAX);
            }
            catch (Exception ex)
            {
                // Any exception rewrites all nine values with their defaults. Fields read before
                // the failure keep those values in memory; the rest keep their initializers, which
                // equal the defaults.
                Utility.Log(className+"LoadSettings fail " + ex.ToString());
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUCoreMode", Default_OverGPUCoreSTS, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUCoreStep", Default_OverGPUCoreStep, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUMemMode", Default_OverGPUMemSTS, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUMemStep", Default_OverGPUMemStep, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUpstate", Default_OverGPUpstate, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUdstate", Default_OverGPUdstate, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageStep", Default_OverCPUVoltageStep, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageOffsetStep", Default_OverCPUVoltageOffsetStep, Microsoft.Win32.RegistryValueKind.DWord);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "AutoApply", Default_OverAutoApply, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Draws the loaded settings onto the controls. It only touches the UI and never calls a
        /// setter, so nothing reaches the hardware from here.
        /// </summary>
        private void InitAdjustmentComponent()
        {
            TextOverGPUCore.Text = (OverGPUCoreStep * OverGPUCoreStepScale).ToString();
            // Setting a slider value raises its ValueChanged handler when the value differs, and
            // that handler writes the same text, so box and slider agree.
            slider_OverGPUCore.Value = OverGPUCoreStep;
            // STS 0 shows the off image with the ON text visible, and STS 1 swaps both. The
            // overlaid text shows the state a click would switch to.
            if (OverGPUCoreSTS == 0)
            {
                imgOverGPUCore.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-off.png", UriKind.Relative));
                text_OverGPUCoreON.Visibility = Visibility.Visible;
                text_OverGPUCoreOFF.Visibility = Visibility.Hidden;
            }
            else if (OverGPUCoreSTS == 1)
            {
                imgOverGPUCore.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-on.png", UriKind.Relative));
                text_OverGPUCoreON.Visibility = Visibility.Hidden;
                text_OverGPUCoreOFF.Visibility = Visibility.Visible;
            }

            TextOverGPUMem.Text = (OverGPUMemStep * OverGPUMemStepScale).ToString();
            slider_OverGPUMem.Value = OverGPUMemStep;
            if (OverGPUMemSTS == 0)
            {
                imgOverGPUMem.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-off.png", UriKind.Relative));
                text_OverGPUMemON.Visibility = Visibility.Visible;
                text_OverGPUMemOFF.Visibility = Visibility.Hidden;
            }
            else if (OverGPUMemSTS == 1)
            {
                imgOverGPUMem.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-on.png", UriKind.Relative));
                text_OverGPUMemON.Visibility = Visibility.Hidden;
                text_OverGPUMemOFF.Visibility = Visibility.Visible;
            }

            tbox_OverGPUpstate.Text = Convert.ToString(OverGPUpstate);
            slider_OverGPUpstate.Value = OverGPUpstate;

            tbox_OverGPUdstate.Text = Convert.ToString(OverGPUdstate);
            slider_OverGPUdstate.Value = OverGPUdstate;
            // On battery the D state box, button and slider are disabled; only PowerModeChanged(1)
            // enables them again.
            if (PowerMode == 0)
            {
                tbox_OverGPUdstate.IsEnabled = false;
                btn_OverGPUdstate.IsEnabled = false;
                slider_OverGPUdstate.IsEnabled = false;
            }

            // Decimal text such as 1.4 from LoadSettings; the slider's ValueChanged handler
            // rewrites this box later.
            tbox_OverCPUCoreVoltage.Text = OverCPUVoltage.ToString();
            slider_OverCPUCoreVoltage.Value = OverCPUVoltageStep;
            tbox_OverCPUCoreVoltageOffset.Text = OverCPUVoltageOffset.ToString();
            slider_OverCPUCoreVoltageOffset.Value = OverCPUVoltageOffsetStep;

            // Any nonzero AutoApply shows the checked image.
            if (OverAutoApply == 0)
            {
                imgOverAutoApply.Source = new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-unchecked.png", UriKind.Relative));
            }
            else
            {
                imgOverAutoApply.Source = new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-checked.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Pushes the loaded settings to the hardware with save false, since the values came from
        /// the registry. Core and memory clocks are sent only when their toggles are on; P state
        /// and both CPU voltages are always sent, even at step 0. Each failure shows its own
        /// message and the later steps still run.
        /// </summary>
        private void ApplyOverclockSettings()
        {
            if (OverGPUCoreSTS == 1)
            {
                if (SetGPUCoreFreqByStep(OverGPUCoreStep, false) == false)
                {
                    MessageBox.Show("Unable to change GPU core frequency");
                }
            }

            if (OverGPUMemSTS == 1)
            {
                if (SetGPUMemFreqByStep(OverGPUMemStep, false) == false)
                {
                    MessageBox.Show("Unable to change GPU memory frequency");
                }
            }

            if (SetGPUpstate(OverGPUpstate, false) == false)
            {
                MessageBox.Show("Unable to change GPU P State");
            }

            // The D state is written only on AC. For battery or any other PowerMode its low bits
            // are cleared instead.
            if (PowerMode == 1)
            {
                if (SetGPUdstate(OverGPUdstate, false) == false)
                {
                    MessageBox.Show("Unable to change GPU D State");
                }
            }
            else
            {
                if (CleanGPUdstate() == false)
                {
                    MessageBox.Show("Unable to clean GPU D State");
                }
            }

            if (SetCPUCoreVoltageByStep(OverCPUVoltageStep, false) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage");
            }

            if (SetCPUCoreVoltageOffsetByStep(OverCPUVoltageOffsetStep, false) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage offset");
            }
        }

        /// <summary>
        /// Sends step 0 everywhere without saving and ignores every result, so a failed reset shows
        /// no message while the window closes. Step 0 means a clock offset of 0, P state 0, D state
        /// bits cleared, 1.5 V and an offset of 0.
        /// </summary>
        private void CleanOverclockSettings()
        {
            SetGPUCoreFreqByStep(0, false);

            SetGPUMemFreqByStep(0, false);

            SetGPUpstate(0, false);

            CleanGPUdstate();

            SetCPUCoreVoltageByStep(0, false);

            SetCPUCoreVoltageOffsetByStep(0, false);
        }
        #endregion

        /// <summary>
        /// Shows only GPU 0's readings; a zero clock counts as no data and shows N/A.
        /// </summary>
        private void UpdateComponent()
        {
            //GPU BoostClock
            if (GPUCoreClock[0] == 0)
            {
                lblGPUCoreFreq.Content = "N/A";
            }
            else
            {
                lblGPUCoreFreq.Content = GPUCoreClock[0] + " MHz";
            }

            //GPU MemClock
            if (GPUMemClock[0] == 0)
            {
                lblGPUMemFreq.Content = "N/A";
            }
            else
            {
                lblGPUMemFreq.Content = GPUMemClock[0] + " MHz";
            }

            //GPU Pstate
            if (GPUpstate[0] == 0 && GPUMemClock[0] == 0 && GPUCoreClock[0] == 0)
            {
                lblGPU_Pstate.Content = "N/A";
            }
            else
            {
                lblGPU_Pstate.Content = "P" + GPUpstate[0];
            }
        }

        /// <summary>
        /// Refreshes the count, then reads clocks, P state and type for each GPU. Each call has its
        /// own try, so one failing call does not stop the others and only gets logged.
        /// </summary>
        private void GetGPUMoreInfo()
        {
            GPUInfo.GetNVGpuCount(ref GpuCount);

            for (UInt32 i = 0; i < GpuCount; i++)
            {
                try
                {
                    GPUInfo.GetNVCoreFreq(i, ref GPUCoreClock[i]);
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: GetNVCoreFreq " + i + " fail, " + ex.Message);
                }

                try
                {
                    GPUInfo.GetNVMemFreq(i, ref GPUMemClock[i]);
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: GetNVMemFreq " + i + " fail, " + ex.Message);
                }

                try
                {
                    GPUInfo.GetNVPState(i, ref GPUpstate[i]);
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: GetNVPState " + i + " fail, " + ex.Message);
                }

                try
                {
                    GPUInfo._NvAPI_GPU_GetGPUType(i, ref NVGpuType[i]);
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: Get GPU type " + i + " fail, " + ex.Message);
                }

                // Every GPU writes the same label, so the last GPU's type is what shows. A type
                // outside the three listed leaves the label as it was.
                switch (NVGpuType[i])
                {
                    case (UInt32)GPUInfo.NV_SYSTEM_TYPE.NV_SYSTEM_TYPE_UNKNOWN:
                        lblNVGpuType.Content = "Unknown";
                        break;

                    case (UInt32)GPUInfo.NV_SYSTEM_TYPE.NV_SYSTEM_TYPE_GPU_INTEGRATED:
                        lblNVGpuType.Content = "Integrated";
                        break;

                    case (UInt32)GPUInfo.NV_SYSTEM_TYPE.NV_SYSTEM_TYPE_GPU_DISCRETE:
                        lblNVGpuType.Content = "Nvidia  Discrete";
                        break;
                }
            }

            // Name, interface version, VBIOS version and frame buffer size are read for GPU 0
            // only, and only when at least one GPU was reported.
            if (GpuCount > 0)
            {
                // 64-character buffer for the native call to fill; the label displays the
                // builder's text.
                var strGpuBrand = new StringBuilder(64);
                try
                {
                    GPUInfo._NvAPI_GPU_GetFullName(0, strGpuBrand);
                    lblNVGpuBrandName.Content = strGpuBrand;
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: Get GPU brand name fail, " + ex.Message);
                    lblNVGpuBrandName.Content = "N/A";
                }

                var strInterfaceVersion = new StringBuilder(64);
                try
                {
                    GPUInfo._NvAPI_GPU_GetInterfaceVersionString(strInterfaceVersion);
                    lblInterfaceVersionString.Content = strInterfaceVersion;
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: Get GPU interface fail, " + ex.Message);
                    lblInterfaceVersionString.Content = "N/A";
                }

                var strVbiosVersion = new StringBuilder(64);
                try
                {
                    GPUInfo._NvAPI_GPU_GetVbiosVersionString(0, strVbiosVersion);
                    lblVbiosVersion.Content = strVbiosVersion;
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: Get GPU VBIOS version fail, " + ex.Message);
                    lblVbiosVersion.Content = "N/A";
                }

                // The size is written into _FB[0] and shown with an MB suffix.
                UInt64[] _FB = new UInt64[2];
                try
                {
                    GPUInfo._NvAPI_GPU_GetPhysicalFrameBufferSize(0, ref _FB[0]);
                    lblFrameBufferSize.Content = _FB[0]+" MB";
                }
                catch (Exception ex)
                {
                    Utility.Log(className + "GetGPUMoreInfo: Get GPU frame buffer size fail, " + ex.Message);
                    lblFrameBufferSize.Content = "N/A";
                }
            }
            else
            {
                // With no GPU reported, every detail label reads N/A.
                lblNVGpuBrandName.Content = "N/A";
                lblInterfaceVersionString.Content = "N/A";
                lblVbiosVersion.Content = "N/A";
                lblFrameBufferSize.Content = "N/A";
            }
        }

        #region UI Element

        private void BackgroundGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which the XAML wiring to
            // MouseLeftButtonDown on the title grid guarantees.
            this.DragMove();
        }

        private void Btn_close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //切換至系統資訊頁面,待機畫面解除
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;
            // Hides rather than closes, so Window_Closing does not run and any applied overclock
            // stays in effect. Polling stops and the NV API is unloaded; an unload failure is only
            // logged.
            Visibility = Visibility.Hidden;
            Utility.Log(className + "Btn_close_MouseDown: stop timer");
            TimerStop();
            try
            {
                GPUInfo._NvAPI_Unload();
                Utility.Log(className + "Btn_close_MouseDown: unload NV API");
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Btn_close_MouseDown: unload NV API fail, " + ex.Message);
            }
        }

        /// <summary>
        /// Turns a step into a core clock value (step 7 gives 140) and sets it on each GPU in turn.
        /// It stops at the first GPU that fails or throws, and GPUs before it keep the new value.
        /// The step field and registry change only when every GPU succeeded and save is true, which
        /// lets the toggle-off and reset paths send 0 without losing the stored step.
        /// </summary>
        private Boolean SetGPUCoreFreqByStep(UInt32 step, Boolean save = true)
        {
            step = step.LimitToRange(OverGPUCoreStep_MIN, OverGPUCoreStep_MAX);

            // Declared outside the loop so the catch can log which GPU threw.
            UInt32 i = 0;
            UInt32 freq = step * OverGPUCoreStepScale;

            try
            {
                GPUInfo.GetNVGpuCount(ref GpuCount);
                for (i = 0; i < GpuCount; i++)
                {
                    if (GPUInfo.SetNVCoreclock(i, ref freq))
                    {
                        Utility.Log(className + "Set GPU core " + i + " freq " + freq);
                    }
                    else
                    {
                        Utility.Log(className + "Set GPU core " + i + " freq " + freq + " fail");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set GPU core " + i + " freq " + freq + " exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverGPUCoreStep = step;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUCoreStep", OverGPUCoreStep, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        /// <summary>
        /// When the toggle is off, a click applies the slider's step with save and marks it on.
        /// When it is on, a click sends 0 without save, so the stored step survives, and marks it
        /// off. The flag and its GPUCoreMode DWORD change only after the hardware call succeeds; on
        /// failure a message shows and the toggle stays as it was.
        /// </summary>
        private void imgOverGPUCore_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (OverGPUCoreSTS == 0)
            {
                UInt32 step = (UInt32)slider_OverGPUCore.Value;

                if (SetGPUCoreFreqByStep(step))
                {
                    imgOverGPUCore.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-on.png", UriKind.Relative));
                    text_OverGPUCoreON.Visibility = Visibility.Hidden;
                    text_OverGPUCoreOFF.Visibility = Visibility.Visible;

                    OverGPUCoreSTS = 1;
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                     "\\OEM\\GamingCenter\\OverGPU", "GPUCoreMode", OverGPUCoreSTS, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    MessageBox.Show("Unable to change GPU core frequency");
                }
            }
            else if (OverGPUCoreSTS == 1)
            {
                if (SetGPUCoreFreqByStep(0, false))
                {
                    imgOverGPUCore.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-off.png", UriKind.Relative));
                    text_OverGPUCoreON.Visibility = Visibility.Visible;
                    text_OverGPUCoreOFF.Visibility = Visibility.Hidden;

                    OverGPUCoreSTS = 0;
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                     "\\OEM\\GamingCenter\\OverGPU", "GPUCoreMode", OverGPUCoreSTS, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    MessageBox.Show("Unable to change GPU core frequency");
                }
            }
        }

        private void slider_OverGPUCore_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Live preview while dragging: shows step times 20 without touching the hardware.
            // Truncating to UInt32 is exact because the slider snaps to whole ticks.
            UInt32 step = (UInt32)slider_OverGPUCore.Value;

            TextOverGPUCore.Text = (step * OverGPUCoreStepScale).ToString();
        }

        /// <summary>
        /// The hardware changes on release, and only while the toggle is on. With it off, the new
        /// position waits on the slider until the toggle applies it.
        /// </summary>
        private void slider_OverGPUCore_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider GPU Core: step=" + step);
            if (OverGPUCoreSTS == 1)
            {
                if (SetGPUCoreFreqByStep(step) == false)
                {
                    MessageBox.Show("Unable to change GPU core frequency");
                }
            }
        }

        /// <summary>
        /// Same flow as the core setter, using SetNVMemclock and the GPUMemStep value; step 3 gives
        /// 60.
        /// </summary>
        private Boolean SetGPUMemFreqByStep(UInt32 step, Boolean save = true)
        {
            step = step.LimitToRange(OverGPUMemStep_MIN, OverGPUMemStep_MAX);

            UInt32 i = 0;
            UInt32 freq = step * OverGPUMemStepScale;

            try
            {
                GPUInfo.GetNVGpuCount(ref GpuCount);
                for (i = 0; i < GpuCount; i++)
                {
                    if (GPUInfo.SetNVMemclock(i, ref freq))
                    {
                        Utility.Log(className + "Set GPU memory " + i + " freq " + freq);
                    }
                    else
                    {
                        Utility.Log(className + "Set GPU memory " + i + " freq " + freq + " fail");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set GPU memory " + i + " freq " + freq + " exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverGPUMemStep = step;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUMemStep", OverGPUMemStep, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        /// <summary>
        /// Mirrors the core toggle for memory, writing GPUMemMode only after a successful change.
        /// </summary>
        private void imgOverGPUMem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (OverGPUMemSTS == 0)
            {
                UInt32 step = (UInt32)slider_OverGPUMem.Value;

                if (SetGPUMemFreqByStep(step))
                {
                    imgOverGPUMem.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-on.png", UriKind.Relative));
                    text_OverGPUMemON.Visibility = Visibility.Hidden;
                    text_OverGPUMemOFF.Visibility = Visibility.Visible;

                    OverGPUMemSTS = 1;
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                     "\\OEM\\GamingCenter\\OverGPU", "GPUMemMode", OverGPUMemSTS, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    MessageBox.Show("Unable to change GPU memory frequency");
                }
            }
            else if (OverGPUMemSTS == 1)
            {
                if (SetGPUMemFreqByStep(0, false))
                {
                    imgOverGPUMem.Source = new BitmapImage(new Uri(@"..\Image\GM_MyLightBar\toggle-off.png", UriKind.Relative));
                    text_OverGPUMemON.Visibility = Visibility.Visible;
                    text_OverGPUMemOFF.Visibility = Visibility.Hidden;

                    OverGPUMemSTS = 0;
                    Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                     "\\OEM\\GamingCenter\\OverGPU", "GPUMemMode", OverGPUMemSTS, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    MessageBox.Show("Unable to change GPU memory frequency");
                }
            }
        }

        private void slider_OverGPUMem_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UInt32 step = (UInt32)slider_OverGPUMem.Value;

            // Preview only, step times 20; the value is applied on release.
            TextOverGPUMem.Text = (step * OverGPUMemStepScale).ToString();
        }

        private void slider_OverGPUMem_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider GPU Mem: step=" + step);
            // Applied only while the memory toggle is on.
            if (OverGPUMemSTS == 1)
            {
                if (SetGPUMemFreqByStep(step) == false)
                {
                    MessageBox.Show("Unable to change GPU memory frequency");
                }
            }
        }

        /// <summary>
        /// Sets the P state on each GPU and stores what each call leaves in its ref argument into
        /// GPUpstate, so the next redraw shows it even before the timer rereads. It stops at the
        /// first failure. With save, the requested value goes to the registry, not the per-GPU
        /// results.
        /// </summary>
        private Boolean SetGPUpstate(UInt32 pstate, Boolean save = true)
        {
            UInt32 i = 0;

            pstate = pstate.LimitToRange(OverGPUpstate_MIN, OverGPUpstate_MAX);

            try
            {
                GPUInfo.GetNVGpuCount(ref GpuCount);
                for (i = 0; i < GpuCount; i++)
                {
                    // Fresh copy for each GPU, so whatever one call writes back into its argument
                    // does not become the request for the next GPU.
                    UInt32 pstate_writed = pstate;

                    if (GPUInfo.SetNVPState(i, ref pstate_writed))
                    {
                        GPUpstate[i] = pstate_writed;
                        Utility.Log(className + "Set GPU " + i + " P state " + GPUpstate[i]);
                    }
                    else
                    {
                        Utility.Log(className + "Set GPU " + i + " P state " + GPUpstate[i] + " fail");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set GPU " + i + " P state " + pstate + " exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverGPUpstate = pstate;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUpstate", OverGPUpstate, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        private void btn_OverGPUpstate_Click(object sender, RoutedEventArgs e)
        {
            // Sends the slider position; the text box is not read.
            if (SetGPUpstate((UInt32)slider_OverGPUpstate.Value) == false)
            {
                MessageBox.Show("Unable to change GPU P State");
            }
        }

        private void slider_OverGPUpstate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void slider_OverGPUpstate_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider GPU P state: step=" + step);
            // Unlike the clock sliders, releasing this slider applies at once, with no toggle
            // needed.
            if (SetGPUpstate(step) == false)
            {
                MessageBox.Show("Unable to change GPU P State");
            }
        }

        /// <summary>
        /// Read-modify-write of one embedded controller byte. The AND with 0xF8 clears the low
        /// three bits and the OR puts the D state there, leaving the upper five bits untouched. For
        /// example, a read of 0xA5 becomes 0xA0, then 0xA3 for D state 3; slider values 1 to 5 fit
        /// in those three bits.
        /// </summary>
        public Boolean SetGPUdstate(UInt32 dstate, Boolean save = true)
        {
            dstate = dstate.LimitToRange(OverGPUdstate_MIN, OverGPUdstate_MAX);

            try
            {
                Byte gpu_ctrl_val = 0;
                App.IOdrvEC.READ(0x78B, ref gpu_ctrl_val);

                // Widened to UInt64 so the OR with the unsigned D state is well typed; the cast
                // back to Byte keeps the low eight bits.
                UInt64 gpu_ctrl_val_new = Convert.ToUInt64(gpu_ctrl_val);
                gpu_ctrl_val_new &= 0xF8;
                gpu_ctrl_val_new |= dstate;

                App.IOdrvEC.WRITE(0x78B, (Byte)gpu_ctrl_val_new);
                Utility.Log(className + "Set GPU D state " + dstate);
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set GPU D state " + dstate + " exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverGPUdstate = dstate;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "GPUdstate", OverGPUdstate, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        /// <summary>
        /// Same read-modify-write as SetGPUdstate with nothing ORed in, so the low three bits end
        /// up zero. It never touches the registry, so PowerModeChanged(1) can reapply the stored D
        /// state.
        /// </summary>
        public Boolean CleanGPUdstate()
        {
            try
            {
                Byte gpu_ctrl_val = 0;
                App.IOdrvEC.READ(0x78B, ref gpu_ctrl_val);

                UInt64 gpu_ctrl_val_new = Convert.ToUInt64(gpu_ctrl_val);
                gpu_ctrl_val_new &= 0xF8;
                 
                App.IOdrvEC.WRITE(0x78B, (Byte)gpu_ctrl_val_new);
                Utility.Log(className + "Clean GPU D state");
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Clean GPU D state exception, " + ex.Message);
                return false;
            }
            return true;
        }

        private void btn_OverGPUdstate_Click(object sender, RoutedEventArgs e)
        {
            // Disabled controls take no input, so this button and the slider below only act on AC.
            if (SetGPUdstate((UInt32)slider_OverGPUdstate.Value) == false)
            {
                MessageBox.Show("Unable to change GPU D State");
            }
        }

        private void slider_OverGPUdstate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void slider_OverGPUdstate_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider GPU D state: step=" + step);
            if (SetGPUdstate(step) == false)
            {
                MessageBox.Show("Unable to change GPU D State");
            }
        }

        /// <summary>
        /// Turns a step into an absolute voltage from 1.5 down to 1.3 and sends it through the XTU
        /// command line; any exception from that call counts as failure. With save, both the step
        /// and the derived voltage are kept in fields, but only the step goes to the registry.
        /// </summary>
        private Boolean SetCPUCoreVoltageByStep(UInt32 step, Boolean save = true)
        {
            step = step.LimitToRange(OverCPUVoltageStep_MIN, OverCPUVoltageStep_MAX);
            // Computed in double and converted: step 10 gives 1.5 - 0.2 = 1.3.
            Decimal cVoltage = (Decimal)(1.5 - (step * OverCPUVoltageStepScale));

            try
            {
                XtuSetCpuCoreVoltage(cVoltage);
                Utility.Log(className + "Set CPU core voltage " + cVoltage + "v");
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set CPU core voltage " + cVoltage + "v exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverCPUVoltageStep = step;
                OverCPUVoltage = cVoltage;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageStep", OverCPUVoltageStep, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        private void btn_OverCPUCoreVoltage_Click(object sender, RoutedEventArgs e)
        {
            // Logs the raw slider double before it is truncated to a step.
            Utility.Log(className + "btn_OverCPUCoreVoltage_Click: step = " + slider_OverCPUCoreVoltage.Value);
            if (SetCPUCoreVoltageByStep((UInt32)slider_OverCPUCoreVoltage.Value) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage");
            }
        }

        private void slider_OverCPUCoreVoltage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Rounds the new value before computing, so the box shows a whole-step voltage such as
            // 1.38 for step 6.
            double roundStep = Math.Round(e.NewValue, 0);
            double voltage = 1.5 - (roundStep * OverCPUVoltageStepScale);

            tbox_OverCPUCoreVoltage.Text = (voltage).ToString();
        }

        private void slider_OverCPUCoreVoltage_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider CPU Core Voltage: step=" + step);
            // Applies on release with save, like the Apply button.
            if (SetCPUCoreVoltageByStep(step) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage");
            }
        }

        /// <summary>
        /// Turns a step into an integer offset from 0 to -100 (step 4 gives -40), which the XAML
        /// labels as mV, and passes it as Decimal to the XTU call. Saving keeps the step and offset
        /// in fields and writes only the step.
        /// </summary>
        private Boolean SetCPUCoreVoltageOffsetByStep(UInt32 step, Boolean save = true)
        {
            step = step.LimitToRange(OverCPUVoltageOffsetStep_MIN, OverCPUVoltageOffsetStep_MAX);
            Int32 cVoltageOffset = (Int32)step * OverCPUVoltageOffsetStepScale;

            try
            {
                XtuSetCpuCoreVoltageOffset(cVoltageOffset);
                Utility.Log(className + "Set CPU core voltage offset " + cVoltageOffset);
            }
            catch (Exception ex)
            {
                Utility.Log(className + "Set CPU core voltage offset " + cVoltageOffset + " exception, " + ex.Message);
                return false;
            }

            if (save)
            {
                OverCPUVoltageOffsetStep = step;
                OverCPUVoltageOffset = cVoltageOffset;
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "CPUVoltageOffsetStep", OverCPUVoltageOffsetStep, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return true;
        }

        private void btn_OverCPUCoreVoltageOffset_Click(object sender, RoutedEventArgs e)
        {
            if (SetCPUCoreVoltageOffsetByStep((UInt32)slider_OverCPUCoreVoltageOffset.Value) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage offset");
            }
        }

        private void slider_OverCPUCoreVoltageOffset_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same rounding as the voltage preview; step 7 shows -70.
            double roundStep = Math.Round(e.NewValue, 0);
            double offset = roundStep * OverCPUVoltageOffsetStepScale;

            tbox_OverCPUCoreVoltageOffset.Text = (offset).ToString();
        }

        private void slider_OverCPUCoreVoltageOffset_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UInt32 step = (UInt32)((Slider)sender).Value;
            Utility.Log(className + "slider CPU Core Voltage Offset: step=" + step);
            if (SetCPUCoreVoltageOffsetByStep(step) == false)
            {
                MessageBox.Show("Unable to change CPU core voltage offset");
            }
        }

        /// <summary>
        /// Flips AutoApply between 0 and 1 and writes it right away. Only the constructor reads it,
        /// so the change takes effect the next time this window is created.
        /// </summary>
        private void imgOverAutoApply_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (OverAutoApply == 0)
            {
                OverAutoApply = 1;
                imgOverAutoApply.Source = new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-checked.png", UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "AutoApply", OverAutoApply, Microsoft.Win32.RegistryValueKind.DWord);
            }
            else
            {
                OverAutoApply = 0;
                imgOverAutoApply.Source = new BitmapImage(new Uri(@"..\Image\GM_Setting\btn-checkbox-unchecked.png", UriKind.Relative));
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine,
                                                 "\\OEM\\GamingCenter\\OverGPU", "AutoApply", OverAutoApply, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }
        #endregion
        #region XTU

        private void XtuSetCpuCoreVoltage(Decimal dValue)
        {
            // Builds "-t -id <setting id> -v <value>", with the id taken from the XTU enum as a
            // number and the value in Decimal's default string form, such as 1.4.
            XTUService.XtuCLI_Command("-t -id " + (UInt32)XTUService.XTU.CPUCoreVoltage + " -v " + dValue);
        }

        private void XtuSetCpuCoreVoltageOffset(Decimal dValue)
        {
            // Same command shape for the offset setting id; an offset of -30 is sent as -30.
            XTUService.XtuCLI_Command("-t -id " + (UInt32)XTUService.XTU.CPUCoreVoltageOffset + " -v " + dValue);
        }

        #endregion

        #region Power Mode
        /// <summary>
        /// Stores the new mode, then acts on it. Battery (0) clears the D state bits and locks its
        /// controls; AC (1) reapplies the stored D state without saving and unlocks them. Any other
        /// value is only stored. Results of both hardware calls are ignored here, so failures are
        /// only logged by the callees.
        /// </summary>
        public void PowerModeChanged(int mode)
        {
            Utility.Log(className + "PowerModeChanged: " + mode);

            PowerMode = mode;

            if (mode == 0) //battery
            {
                CleanGPUdstate();

                tbox_OverGPUdstate.IsEnabled = false;
                btn_OverGPUdstate.IsEnabled = false;
                slider_OverGPUdstate.IsEnabled = false;
            }
            else if (mode == 1) //AC
            {
                SetGPUdstate(OverGPUdstate, false);

                tbox_OverGPUdstate.IsEnabled = true;
                btn_OverGPUdstate.IsEnabled = true;
                slider_OverGPUdstate.IsEnabled = true;
            }
        }
        #endregion
    }
}
