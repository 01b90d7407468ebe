/*
 * Hosts the main navigation window of a device control application and ties it to a tray icon, two
 * named global events and helper executables. The constructor stops early in Killer and Apply
 * modes. Otherwise it sends a pin list to the EC layer, waits for the taskbar and devices, creates
 * the tray icon and navigates to MainPage. It then starts a background thread for show/hide
 * requests, shows or hides the window according to Minimum mode, and starts a second thread
 * waiting for a quit request. Closing the window only hides it. Real exit goes through the private
 * Close(object, EventArgs), reached from the tray Exit item, Reset or the quit thread.
 * powerShortcut starts at -1 and is the state shared by PowerShortcut, InitialPowerShortcut and
 * Close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using log4net;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using ListViewItem = System.Windows.Controls.ListViewItem;
using System.Diagnostics;
using Application = System.Windows.Application;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventHandler = System.Windows.Forms.MouseEventHandler;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using System.Threading.Tasks;

using System.Threading;
using System.Collections.Generic;

using System.Windows.Interop;

namespace DeviceControlCenter.View
{
    /// <summary>
    /// DeviceControlCenter.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceControlCenter : NavigationWindow
    {
        /// <summary>
        /// Delegate types used to marshal ShowOrHideCC and QuitControlCenter from the background
        /// event threads onto the UI dispatcher.
        /// </summary>
        private delegate void ShowOrHideCCCallBack();
        private delegate void QuitControlCenterCallBack();

        /// <summary>
        /// Read once when the window is built. It is passed to ECDevice_PowerControl and checked
        /// for the "DT370" prefix in InitDTRotateMgr.
        /// </summary>
        private string strModelName = DeviceInfoManager.GetHwModelName(true);       

        /// <summary>
        /// Command codes for ControlPowerShortCut, each mapped to a FloatingBall.exe switch: 0
        /// gives /Exit, 1 gives /Show, 2 gives /Hide.
        /// </summary>
        private const int POWERSHORTCUT_EXIT = 0;
        private const int POWERSHORTCUT_SHOW = 1;
        private const int POWERSHORTCUT_HIDE = 2;

        /// <summary>
        /// Created by InitialTray only when the Tray setting is on, so it can stay null; Close
        /// checks for null before disposing it.
        /// </summary>
        private NotifyIcon notifyIcon;
       
        /// <summary>
        /// -1 means the floating-ball helper was never shown or toggled in this session, and Close
        /// sends /Exit only when the value differs from -1. InitialPowerShortcut sets it to SHOW,
        /// and PowerShortcut toggles it between SHOW and EXIT.
        /// </summary>
        private int powerShortcut = -1;
       
               
        public DeviceControlCenter()
        {
            // Runs outside the try block, so a failure loading the XAML is not caught by the
            // handler below.
            InitializeComponent();

            try
            {
                LogManager.GetLogger(GetType().Name).Info(
                MethodBase.GetCurrentMethod());

                // In Killer and Apply modes the constructor returns right after logging. No tray
                // icon, page, event thread or key handler is set up, and ShowWindow is never
                // called.
                if (AppModeManager.getInstance().GetAppMode() ==
                    AppModeManager.AppMode.Killer)
                {
                    LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() +
                    "Just a killer for kill CC, no more UI or function.");
                    return;
                }
                else if (AppModeManager.getInstance().GetAppMode() ==
                     AppModeManager.AppMode.Apply)
                {                                        
                    LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() +
                    "CC runs for apply settings, no more UI or function.");
                    return;
                }
                
                // Eight pin entries, each constructed with true, handed to ECManager together with
                // the model name before any UI is prepared.
                List<ECRAMDISABLEPINDATA> listRamDisablePin = new List<ECRAMDISABLEPINDATA>() {
                    new ECRAMDISABLEPINDATA(1, true),
                    new ECRAMDISABLEPINDATA(10, true),
                    new ECRAMDISABLEPINDATA(9, true),
                    new ECRAMDISABLEPINDATA(2, true),
                    new ECRAMDISABLEPINDATA(7, true),
                    new ECRAMDISABLEPINDATA(12, true),
                    new ECRAMDISABLEPINDATA(8, true),
                    new ECRAMDISABLEPINDATA(5, true)
                };                
                ECManager.ECDevice_PowerControl(strModelName, listRamDisablePin, true);

                LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() + "Wait TaskBar Already.");
                // Both waits block the constructor on the UI thread, so the tray icon and window
                // appear only after they return.
                DeviceInfoManager.WaitTaskBar();
                LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() + "Wait Devices Already.");
                DeviceInfoManager.WaitDevicesAlready();

                LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() + "InitialTray.");
                // The first call passes false and only creates the icon when the Tray setting is
                // on. The menu and click handler are attached by the call with true at the end,
                // after the window is shown. Because notifyIcon is non-null by then, that second
                // call does not create another icon.
                InitialTray(false);
                LogManager.GetLogger(GetType().Name).Info(
                    MethodBase.GetCurrentMethod() + "Initialize Navigation Window.");

                // OnClosing always cancels, so a user close never ends the application through
                // this mode. Exit happens only through the explicit Shutdown call in Close.
                Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
                Title = "Control Center V" + System.Windows.Forms.Application.ProductVersion.ToString();
                NavigationService.Navigate(new MainPage());

                //BM Event
                Thread BMEventHandle = new Thread(new ThreadStart(BMEventHandler));
                // Both event threads are background threads, so their endless or blocking waits do
                // not keep the process alive after Shutdown.
                BMEventHandle.IsBackground = true;
                BMEventHandle.Start();
                

                // Has an effect only on DT370 models.
                InitDTRotateMgr();

                // Minimum mode starts with the window hidden and out of the taskbar; every other
                // mode shows it maximized.
                if (AppModeManager.getInstance().GetAppMode() ==
AppModeManager.AppMode.Minimum)
                {
                    LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod() + " Set app run as min.");
                    ShowWindow(false);
                }
                else
                {
                    ShowWindow(true);
                }

                KeyDown += new KeyEventHandler(DeviceControlCenter_KeyDown);
                Thread quitHandle = new Thread(new ThreadStart(QuitEventHandler));
                quitHandle.IsBackground = true;
                quitHandle.Start();

                // Second tray call with true, adding the context menu and left-click handler to
                // the icon created earlier.
                InitialTray(true);
            }
            catch (Exception e)
            {
                // Any exception skips all remaining steps and is only logged, so the window can be
                // left partly set up.
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Loops for the life of the process, waiting on the named event in 5-second slices; a
        /// timeout just loops again. On each signal it toggles visibility on the UI thread with
        /// Dispatcher.Invoke, which blocks this thread until the toggle returns. If the event
        /// cannot be opened, the thread ends at once and external show/hide requests are never
        /// seen.
        /// </summary>
        private void BMEventHandler()
        {
            LogManager.GetLogger(GetType().Name).Info("Create BM event handler...");

            IntPtr pBmEvent2Cc = AuxUtil.OpenEvent("Global\\ShowHideMimeraControlCenter");
            if (IntPtr.Zero == pBmEvent2Cc) return;
            while (true)
            {
                if (AuxUtil.WaitEvent(pBmEvent2Cc, 5000) == WinApi.WAIT_OBJECT_0)
                {
                    LogManager.GetLogger(GetType().Name).Info("Got event from BM...");
                    Dispatcher.Invoke(new ShowOrHideCCCallBack(ShowOrHideCC));

                }
            }
        }

        /// <summary>
        /// Waits once with no timeout. When the event is signalled, it runs QuitControlCenter
        /// synchronously on the UI thread and then closes the handle; the thread then ends.
        /// </summary>
        private void QuitEventHandler()
        {
            LogManager.GetLogger(GetType().Name).Info("Create Quit event handler...");

            IntPtr pQuitEvent = AuxUtil.OpenEvent("Global\\QuitMimeraControlCenter");         
            if (AuxUtil.WaitEvent(pQuitEvent, WinApi.INFINITE) == WinApi.WAIT_OBJECT_0)
            {
                LogManager.GetLogger(GetType().Name).Info("Got Quit event...");
                Dispatcher.Invoke(new QuitControlCenterCallBack(QuitControlCenter));
            }
            AuxUtil.CloseEvent(pQuitEvent);
        }

        /// <summary>
        /// Any state other than Visible, including Collapsed, counts as hidden and leads to a show.
        /// </summary>
        private void ShowOrHideCC()
        {
            if (this.Visibility == Visibility.Visible)
                ShowWindow(false);
            else
                ShowWindow(true);
        }

        private void QuitControlCenter()
        {
            // Calls the private Close overload with null arguments, not Window.Close, so the full
            // exit sequence runs instead of the hide in OnClosing.
            Close(null, null);
        }

		private void InitDTRotateMgr()
		{
			// Automatic display rotation is switched on only when the model name begins with
			// "DT370"; other models skip it.
			if (strModelName.StartsWith("DT370"))
			{
				DTScreenRotateManager.getInstance().AutoDisplayRotate(true);
			}
		}

        /// <summary>
        /// Always cancels the close and only sets Visibility to Hidden. Unlike ShowWindow(false),
        /// it leaves ShowInTaskbar unchanged, so the app keeps running in the tray.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                this.Visibility = Visibility.Hidden;
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        private void LaunchApplication(string strApp, string strCmdLine, bool hideWindow = false)
        {
            try
            {
                // The executable is resolved against the directory of the running assembly, so
                // helpers must sit beside it. When hideWindow is true, the process starts both
                // with a hidden window style and with no window. Launch failures, such as a
                // missing file, are logged and swallowed, so callers cannot tell whether the
                // process started.
                strApp = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), strApp);
                Process.Start(new ProcessStartInfo
                {
                    FileName = strApp,
                    Arguments = strCmdLine,
                    WindowStyle = hideWindow ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                    CreateNoWindow = hideWindow,
                });
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        private void ControlPowerShortCut(int ctrl)
        {
            try
            {              
                // Any other code, including -1, falls to default and launches nothing; each
                // matching call starts a new helper process.
                switch (ctrl)
                {
                    case POWERSHORTCUT_EXIT:
                        LaunchApplication("FloatingBall.exe", "/Exit", false);
                        break;
                    case POWERSHORTCUT_SHOW:
                        LaunchApplication("FloatingBall.exe", "/Show", false);
                        break;
                    case POWERSHORTCUT_HIDE:
                        LaunchApplication("FloatingBall.exe", "/Hide", false);
                        break;                   
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        private void InitialPowerShortcut()
        {
            try
            {
                // Only the ON value changes anything. In that case the state becomes SHOW and the
                // helper is started with /Show; otherwise powerShortcut keeps its current value.
                if (DeviceStatusViewModel.GetInstance().PowerShortcut.Equals(
                        ConfigurationManager.VALUE_ON))
                {
                    this.powerShortcut = POWERSHORTCUT_SHOW;
                    ControlPowerShortCut(POWERSHORTCUT_SHOW);             
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing when the Tray setting is off. A call with false only creates the icon. A
        /// call with true also builds a new context menu and adds another MouseClick handler, so
        /// each call with true adds one more handler.
        /// </summary>
        private void InitialTray(bool bAddHandler)
        {
            try
            {
                if (DeviceStatusViewModel.GetInstance().Tray.
                    Equals(ConfigurationManager.VALUE_ON))
                {
                    if (notifyIcon == null)
                    {
                        LogManager.GetLogger(GetType().Name).Info(
                            MethodBase.GetCurrentMethod() + "Initial Tray");
                        notifyIcon = new NotifyIcon();
                        notifyIcon.BalloonTipText = "ControlCenter running...";
                        notifyIcon.Text = "Control Center";
                        Stream iconStream = Application.GetResourceStream(
                            new Uri("pack://application:,,,/Resource/control_center.ico")).Stream;

                        // The icon comes from the embedded WPF resource control_center.ico.
                        notifyIcon.Icon = new System.Drawing.Icon(iconStream);
                        notifyIcon.Visible = true;
                    }

                    if (bAddHandler)
                    {
                        LogManager.GetLogger(GetType().Name).Info(
                            MethodBase.GetCurrentMethod() + "Add Tray Handler");
                        MenuItem menuReset = new MenuItem("Reset");
                        menuReset.Click += new EventHandler(Reset);

                        MenuItem menuHelp = new MenuItem("Help");
                        menuHelp.Click += new EventHandler(Help);

                        MenuItem menuAbout = new MenuItem("About");
                        menuAbout.Click += new EventHandler(About);

                        MenuItem menuExit = new MenuItem("Exit");
                        // Exit runs the full shutdown in the private Close.
                        menuExit.Click += new EventHandler(Close);

                        ContextMenu menuTray = new ContextMenu();
                        menuTray.MenuItems.Add(menuReset);
                        // Each "-" entry is a menu separator.
                        menuTray.MenuItems.Add("-");
                        menuTray.MenuItems.Add(menuHelp);
                        menuTray.MenuItems.Add("-");
                        menuTray.MenuItems.Add(menuAbout);
                        menuTray.MenuItems.Add("-");
                        menuTray.MenuItems.Add(menuExit);

                        notifyIcon.ContextMenu = menuTray;
                        notifyIcon.MouseClick += new MouseEventHandler(
                            delegate (object o, MouseEventArgs e)
                            {
                                // Only a left click shows the window; the context menu is left to
                                // NotifyIcon.
                                if (e.Button == MouseButtons.Left)
                                {                                    
                                    ShowWindow(true);
                                }
                            }
                        );
                    }
                    LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod() + "End InitialTray");
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        private void DeviceControlCenter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                UsageHelp();
            }
        }
        private void UsageHelp()
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                // F1 and the tray Help item both end here; a new HelpWindow is created on every
                // request.
                HelpWindow aboutWindow = new HelpWindow();
                aboutWindow.ShowHelp();
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Showing runs on a thread-pool task. It first queues a foreground request for this
        /// window's handle without waiting, sleeps 50 ms, then synchronously maximizes, shows,
        /// activates and calls SetForegroundWindow with IntPtr.Zero on the UI thread.
        /// ShowWindow(true) therefore returns before the window appears, and errors inside the task
        /// are not caught here. Hiding runs directly on the caller's thread.
        /// </summary>
        private void ShowWindow(bool bShow)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());

                if (bShow)
                {                    
                    Task.Factory.StartNew(() =>
                    {                       
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            var pHwnd = new WindowInteropHelper(this).Handle;
                            // Before the window has ever been shown the handle can be zero, and
                            // then the foreground call is skipped.
                            if (IntPtr.Zero != pHwnd)
                            {
                                DeviceInfoManager.SetForegroundWindow(pHwnd);
                            }
                        }));

                        // Both blocks are queued at the same default dispatcher priority, so the
                        // foreground request runs before the show block.
                        Thread.Sleep(50);

                        this.Dispatcher.Invoke(new Action(() => 
                        {
                            this.WindowState = WindowState.Maximized;
                            this.Visibility = Visibility.Visible;
                            this.ShowInTaskbar = true;
                            this.Show();
                            this.Activate();
                            DeviceInfoManager.SetForegroundWindow(IntPtr.Zero);
                        }));                                               
                    });                    
                }
                else
                {                    
                    this.ShowInTaskbar = false;
                    this.Visibility = Visibility.Hidden;
                    this.Hide();
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + e.Message + e.StackTrace);
            }
        }
        
        /// <summary>
        /// SHOW becomes EXIT; any other value, including -1, becomes SHOW. The setting is saved as
        /// ON or OFF and the helper gets /Show or /Hide, never /Exit, so EXIT here means hidden.
        /// From -1, the first call stores ON and sends /Show, and the second stores OFF and sends
        /// /Hide. After any call the value is no longer -1, so Close will send /Exit.
        /// </summary>
        private void PowerShortcut(object sender, EventArgs e)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                
                if (POWERSHORTCUT_SHOW == powerShortcut)
                {
                    powerShortcut = POWERSHORTCUT_EXIT;
                }
                else
                {
                    powerShortcut = POWERSHORTCUT_SHOW;
                }

                DeviceStatusViewModel.GetInstance().PowerShortcut = 
                    (POWERSHORTCUT_SHOW == powerShortcut)?
                    ConfigurationManager.VALUE_ON : ConfigurationManager.VALUE_OFF;
                ControlPowerShortCut((POWERSHORTCUT_SHOW == powerShortcut)?
                    POWERSHORTCUT_SHOW : POWERSHORTCUT_HIDE);
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        private void Reset(object sender, EventArgs e)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                
                // Close runs first: helper exit, sensor release, tray disposal and the shutdown
                // request. Shutdown returns to its caller, so the hidden /Clean launch below still
                // runs.
                Close(sender, e);
                LaunchApplication("ControlCenterHelper.exe", "/Clean", true);
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        private void Help(object sender, EventArgs e)
        {
            UsageHelp();
        }

        private void About(object sender, EventArgs e)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                // A new AboutWindow is created each time.
                AboutWindow aboutWindow = new AboutWindow();
                aboutWindow.ShowHelp();
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }

        }

        /// <summary>
        /// Hides the window and drops it from the taskbar like ShowWindow(false), but without
        /// calling Window.Hide.
        /// </summary>
        private void Hide(object sender, EventArgs e)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                this.ShowInTaskbar = false;
                this.Visibility = Visibility.Hidden;
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        /// <summary>
        /// Shared by the tray Exit item, Reset and the quit thread; sender and e are never read, so
        /// null is accepted. The order is: stop the helper if it was ever used, release the sensor
        /// library, dispose the icon, request shutdown, then refresh the tray for "Control Center".
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            try
            {
                LogManager.GetLogger(GetType().Name).Debug(
                MethodBase.GetCurrentMethod());
                if (-1 != this.powerShortcut)
                {
                    ControlPowerShortCut(POWERSHORTCUT_EXIT);
                }
                ReleaseLowLayerRes();

                if (notifyIcon != null)
                {
                    notifyIcon.Dispose();
                }

                Application.Current.Shutdown();

                DeviceInfoManager.RefreshTray("Control Center");
            }
            catch (Exception exp)
            {
                LogManager.GetLogger(GetType().Name).Debug(
                    MethodBase.GetCurrentMethod() + exp.Message + exp.StackTrace);
            }
        }

        /// <summary>
        /// 释放底层资源
        /// </summary>
        private void ReleaseLowLayerRes()
        {
            try
            {
                // Any failure is logged and swallowed so Close still disposes the tray icon and
                // shuts down.
                RotateManager.getInstance().ReleaseSensorLib();
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }
    }
}
