/*
 * Manages the utility's lifetime. At startup a named mutex admits one instance, the
 * embedded-controller driver is loaded, and then either a silent pass runs or the main window
 * opens. In the normal path AppAction sets bit 0 of controller register 0x741 at once, and again
 * on a one-minute Windows Forms timer for five ticks. App.IOdrvEC is the shared driver handle: it
 * must be loaded before any READ or WRITE, and it is unloaded on every path that shuts down after
 * loading it. On exit, unless in silent mode, the light bar is restored from registry values and
 * the driver is unloaded.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Threading;
using System.Windows;

namespace GamingCenter
{
    public static class AppAction
    {
        const int TimerInterval = 60000;
        private static System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Ticks left before the timer stops. It is reset to 5 on every start, so one start gives
        /// five writes over about five minutes, and the sixth tick only stops the timer.
        /// </summary>
        static int m_counter = 5;

        /// <summary>
        /// This is a read-modify-write, so the other bits of 0x741 are kept. A read of 0x04 gives
        /// 0x05, which is written. A read of 0x05 already has bit 0 set and causes no write.
        /// </summary>
        public static void Set_APExistToEC()
        {
            byte bFlag = 0;
            App.IOdrvEC.READ(0x741, ref bFlag);
            Utility.Log(string.Format("AppAction|Set_APExistToEC: READ 0x741:{0}", bFlag));

            Byte Data = (byte)(bFlag | 0x01);
            if ((bFlag & 0x01) != 0x01)
            {
                Utility.Log("AppAction|Set_APExistToEC: WRITE 0x741 bit0=1");
                App.IOdrvEC.WRITE(0x741, Data);
            }
        }

        public static void StartTimer_APExistToEC()
        {
            m_counter = 5;
            timer.Interval = TimerInterval;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }
        private static void StopTimer()
        {
            timer.Stop();
        }
        private static void timer_Tick(object sender, EventArgs e)
        {
            if (m_counter > 0)
            {
                Utility.Log(string.Format("AppAction|timer_Tick: counter:{0}", m_counter));
                m_counter--;
                AppAction.Set_APExistToEC();
            }
            else
            {
                timer.Stop();
            }
        }
    }

    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        public static IOdriverEC IOdrvEC = new IOdriverEC();
        private static Mutex OneInstMutex = new Mutex(true, "{AFFA9096-402A-4449-937A-315748804A23}");
        public bool MainWindowUpdateLanguage { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // A zero timeout makes the ownership test return at once. False means another process
            // owns the named mutex, so this instance shuts down before the driver is loaded.
            if (!OneInstMutex.WaitOne(TimeSpan.Zero, true))
            {
                Current.Shutdown();
                return;
            }
            base.OnStartup(e);
            Utility.EnableLog();
            Utility.Log("---------------" + Utility.GetTime() + "---------------");
            Utility.Log("[OnStartup] Start");
            InitGamingCenter.Init();

            Utility.Log("[OnStartup] LoadDrv");
            IOdrvEC.LoadDrv();

            // Silence Mode
            if (e.Args.Count() > 0)
            {
                // Only the -i argument selects silent mode. Arguments without -i start normally.
                Arguments.SilientMode = e.Args.Contains("-i");
                if (Arguments.SilientMode)
                {
                    Utility.Log("[OnStartup] SilientMode Start");
                    // Silent mode applies the default light-bar settings and then unloads the
                    // driver itself. That is why Application_Exit returns early when SilientMode
                    // is set.
                    MyLightBarDefault.OnDefaultFromCustomize(MyLightBarDefault.GetCustomizeTarget(), true, false);
                    Utility.Log("[OnStartup] SilientMode End");

                    Utility.Log("[OnStartup] UnloadDrv");
                    IOdrvEC.UnloadDrv();

                    Current.Shutdown();
                    return;
                }
            }
            {
                AppAction.Set_APExistToEC();
                AppAction.StartTimer_APExistToEC();
                // Setting StartupUri here, after base.OnStartup, is what opens the main window.
                // The shutdown paths above leave it unset.
                StartupUri = new Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
            }
        }

        void Application_Exit(object sender, ExitEventArgs e)
        {
            Utility.Log("[Application_Exit] Start");
            if (Arguments.SilientMode)
            {
                Utility.Log("[Application_Exit] End");
                return;
            }

            // Each exit step has its own catch, so a failure in one still lets the later steps and
            // the driver unload run.
            try
            {
                WMIEC.EndWMIRecieveEvent();
            }
            catch
            {
            }

            // Dynamic loading single color KBL for specific projects
            try
            {
                // A missing ProjectID reads as 0. The single-colour keyboard backlight is switched
                // on only for the ICL_TGL project, and only when the controller reports support as
                // 1.
                if ((int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "ProjectID", 0) == (int)SettingInfoTable.ProjectIDType.ICL_TGL && SingleColorKeyboardCtrl.IsSupport() == 1)
                {
                    Utility.Log("[Application_Exit] SingleColorKBL ON");

                    SingleColorKeyboardCtrl.SetPower(1);
                }
            }
            catch
            {
            }

            try
            {
                UInt32 mode = 0xFF, red = 9, green = 9, blue = 9;
                // A missing OemsvcMode reads as 0xFF. That value falls to the default case, which
                // writes nothing to the controller.
                mode = (UInt32)(int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\MyLightBar", "OemsvcMode", (int)0xFF);
                switch (mode)
                {
                    case 0x00:
                        IOdrvEC.WRITE(0x749, 0x00);
                        IOdrvEC.WRITE(0x74A, 0x00);
                        IOdrvEC.WRITE(0x74B, 0x00);
                        IOdrvEC.WRITE(0x748, 0x08);
                        Utility.Log("[Application_Exit] Set RGB Light Bar off");
                        break;


                    case 0x01:
                        // Unlike case 0x00, this branch writes 0x748 before it clears the three
                        // colour registers.
                        IOdrvEC.WRITE(0x748, 0x80);
                        IOdrvEC.WRITE(0x749, 0x00);
                        IOdrvEC.WRITE(0x74A, 0x00);
                        IOdrvEC.WRITE(0x74B, 0x00);
                        Utility.Log("[Application_Exit] Welcome mode");
                        break;
                    case 0xFE:
                        try
                        {
                            // Each level defaults to 9 when its value is absent. GetTable maps
                            // each level to a value whose low byte is written, so 0x749 to 0x74B
                            // receive the colours before 0x748 is set to 0x00. A failure here is
                            // logged and ends only this case.
                            red = (UInt32)(int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\MyLightBar", "RedLevel", 9);
                            green = (UInt32)(int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\MyLightBar", "GreenLevel", 9);
                            blue = (UInt32)(int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\MyLightBar", "BlueLevel", 9);

                            UInt64 Tabl = 0;
                            Tabl = RGBLightBarTable.GetTable("Red",red);
                            IOdrvEC.WRITE(0x749, (byte)Tabl);
                            Tabl = RGBLightBarTable.GetTable("Green", green);
                            IOdrvEC.WRITE(0x74A, (byte)Tabl);
                            Tabl = RGBLightBarTable.GetTable("Blue",blue);
                            IOdrvEC.WRITE(0x74B, (byte)Tabl);
                            IOdrvEC.WRITE(0x748, 0x00);
                            Utility.Log("[Application_Exit] Set RGB Light Bar on");
                        }
                        catch
                        {
                            Utility.Log("[Application_Exit] case 0xFE Exception.");
                        }
                        break;
                    default:break;
                }
            }
            catch
            {
            }

            Utility.Log("[Application_Exit] UnloadDrv");
            // The driver is unloaded last, after every register write above has been issued.
            IOdrvEC.UnloadDrv();
            Utility.Log("[Application_Exit] End");
        }
    }
}
