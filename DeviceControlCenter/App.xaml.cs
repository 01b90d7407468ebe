/*
 * Sets up the app as a single instance by creating a system-wide named mutex and checking whether
 * it already existed. A second launch does nothing but exit, unless its first argument is "quit",
 * in which case it signals a named event, waits, kills other processes with the same name and then
 * exits. The process that holds the mutex first sets up logging and records its environment and
 * device status. It then stores a mode in the AppModeManager singleton based on the first
 * argument, and exits at once for "quit" and "apply".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using log4net;
using log4net.Config;
using log4net.Core;

namespace DeviceControlCenter
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and owned, for the life of the
        /// process.
        /// </summary>
        public static Mutex mutex;
        protected override void OnStartup(StartupEventArgs e)
        {
            bool ret;
            // With initiallyOwned set to true, ret is true only when this call created the mutex.
            // The "Global\\" prefix makes the name visible across user sessions.
            mutex = new Mutex(true, "Global\\DEFUALT_MIMERA_DEVICE_CONTROL_CENTER_SINGLE_INSTANCE_MUTEX", out ret);
            if (ret == false)
            {
                // Only the first argument is checked, and the comparison is case-sensitive. Any
                // other argument, or none, exits and leaves the running instance alone.
                if ((e.Args.Length != 0) && e.Args[0].Equals("quit"))
                {
                    // Quit app CC.
                    IntPtr m_hModel = AuxUtil.OpenEvent("Global\\QuitMimeraControlCenter");
                    // The running instance gets five seconds after the signal to close by itself
                    // before it is killed.
                    AuxUtil.NotifyEvent(m_hModel);
                    Thread.Sleep(5000);
                    AppModeManager.getInstance().SetAppMode(AppModeManager.AppMode.Killer);
                    var current = System.Diagnostics.Process.GetCurrentProcess();
                    // Every process with this executable's name except the current one is killed,
                    // and RefreshTray is called after each kill.
                    foreach (var process in System.Diagnostics.Process.GetProcessesByName(current.ProcessName))
                    {
                        if (process.Id != current.Id)
                        {
                            LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Found app CC, kill it.");
                            process.Kill();
                            DeviceInfoManager.RefreshTray("Control Center");
                        }
                    }
                    AuxUtil.CloseEvent(m_hModel);
                }
                // Releases the handle and exits at once, so a second instance never reaches the
                // rest of startup.
                mutex.Close();
                Current.Shutdown();
                Environment.Exit(0);
                return;
            }

            base.OnStartup(e);
            try
            {
                InitLog4Net();


                LogUtil.LogEnv();

                LogUtil.LogDevStatus();

                // An unrecognized first argument matches no branch, so no mode is set here.
                if (e.Args.Length == 0)
                {
                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Normal start up.");
                    AppModeManager.getInstance().SetAppMode(AppModeManager.AppMode.Normal);
                }
                else if (e.Args[0].Equals("quit"))
                {
                    // This repeats the second-instance quit steps even though this process owns
                    // the mutex, then exits without showing a window.
                    IntPtr m_hModel = AuxUtil.OpenEvent("Global\\QuitMimeraControlCenter");
                    AuxUtil.NotifyEvent(m_hModel);
                    Thread.Sleep(5000);
                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " App args is quit.");
                    AppModeManager.getInstance().SetAppMode(AppModeManager.AppMode.Killer);
                    var current = System.Diagnostics.Process.GetCurrentProcess();

                    foreach (var process in System.Diagnostics.Process.GetProcessesByName(current.ProcessName))
                    {
                        if (process.Id != current.Id)
                        {
                            LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Found app CC, kill it.");
                            process.Kill();
                            DeviceInfoManager.RefreshTray("Control Center");
                        }

                    }
                    AuxUtil.CloseEvent(m_hModel);
                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " After kill the exist CC, quit.");

                    Current.Shutdown();
                    
                    Environment.Exit(0);
                }
                else if (e.Args[0].Equals("min"))
                {
                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " App args is min");
                    AppModeManager.getInstance().SetAppMode(AppModeManager.AppMode.Minimum);
                }
                else if (e.Args[0].Equals("apply"))
                {
                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " App args is apply");
                    AppModeManager.getInstance().SetAppMode(AppModeManager.AppMode.Apply);
                    // Saved settings are applied synchronously, and then the process exits without
                    // showing a window.
                    PeripheralOperationManager.getInstance().ApplyConfigurationToSystem();

                    LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " After apply the configuration to system, quit.");

                    Current.Shutdown();
                    Environment.Exit(0);
                }
            }
            catch (Exception e1)
            {
                // Any failure is logged. In apply or quit mode the process then exits, as it does when
                // those steps succeed; otherwise startup goes on after it.
                LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + e1.Message + e1.StackTrace);
                if (AppModeManager.getInstance().GetAppMode() == AppModeManager.AppMode.Apply || AppModeManager.getInstance().GetAppMode() == AppModeManager.AppMode.Killer)
                {
                    Current.Shutdown();
                    Environment.Exit(1);
                }
            }


        }


        /// <summary>
        /// Logging is configured only when a "Log.dbg" file sits in the base directory. The log
        /// name is "CC_" followed by the device serial number. If there is no serial number, it
        /// uses the first Wi-Fi MAC address, and if there is none of those either, a fixed
        /// fallback.
        /// </summary>
        private void InitLog4Net()
        {
            try
            {
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Log.dbg"))
                {
                    //change log file name
                    string ls_filename = "CC_";
                    string l_sn = DeviceInfoManager.GetSerialNumber();
                    if (string.IsNullOrEmpty(l_sn))
                    {
                        List<LocalMacHelper> mac = LocalMacHelper.GetWifiList();
                        if ((mac != null) && (mac.Count) > 0)
                        {
                            l_sn = "MAC_" + mac[0]._Mac;
                        }
                        else
                        {
                            // This fallback is used when there is no serial number and no Wi-Fi
                            // entry.
                            l_sn = "0000000000000";
                        }
                    }
                    ls_filename += l_sn;
                    // Configuration is skipped when a file with this exact name already exists in
                    // the base directory.
                    if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + ls_filename))
                    {
                        // The "fname" global property is set before XmlConfigurator.Configure()
                        // loads the configuration from the application's config file.
                        log4net.GlobalContext.Properties["fname"] = ls_filename;
                        XmlConfigurator.Configure();
                    }
                    LogManager.GetLogger(this.GetType().Name).Info("ControlCenter version : " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                }
            }
            catch (Exception e)
            {
                // Exceptions here are logged and never rethrown, so startup goes on even when
                // logging setup fails.
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }
    }
}
