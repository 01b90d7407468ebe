/*
 * Sets up the main device control page. The constructor hides the navigation UI, stores the page
 * in mpContext, then runs a fixed series of setup calls inside one try block, logging entry, exit
 * and any exception. The class also declares callback delegate fields, one BusyDecorator field per
 * device area and a touch mode list for later use.
 */
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using static DeviceControlCenter.ViewModel.TouchManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DeviceControlCenter
{
    public partial class MainPage : Page
    {
        /// <summary>
        /// Each delegate wraps a static MainPage handler rather than an instance method, so the
        /// callbacks capture no page instance.
        /// </summary>
        private DeviceControlUtil.DeviceNotifyCallbackDelegate deviceFunCallback = new DeviceControlUtil.DeviceNotifyCallbackDelegate(MainPage.DeviceNotifyCallback);
        private BrightnessManager.BacklightNotifyCallbackDelegate brightnessFunCallback = new BrightnessManager.BacklightNotifyCallbackDelegate(MainPage.BacklightNotifyCallback);
        private VolumeManager.VolumeNotifyCallbackDelegate volumeFunCallback = new VolumeManager.VolumeNotifyCallbackDelegate(MainPage.VolumeNotifyCallback);
        private BusyDecorator busy_camera1;
        private BusyDecorator busy_camera2;
        private BusyDecorator busy_cellular;
        private BusyDecorator busy_wifi;
        private BusyDecorator busy_bt;
        private BusyDecorator busy_scanner;
        private BusyDecorator busy_smartcard;
        private BusyDecorator busy_gps;
        private BusyDecorator busy_touch;
        private List<TouchManager.TouchMode> touchModeList = new List<TouchManager.TouchMode>();
        
        public MainPage()
        {
            this.InitializeComponent();
            this.ShowsNavigationUI = false;

            log4net.LogManager.GetLogger(GetType().Name).Info("Load Main Page [+]");

            try
            {
                log4net.LogManager.GetLogger(GetType().Name).Debug(MethodInfo.GetCurrentMethod());
                // Assigned before any setup call runs, so a step that reads mpContext finds this
                // page.
                mpContext = this;
                log4net.LogManager.GetLogger(GetType().Name).Info("Initialize UI Controls");
                // The controls are initialized first, before they are synced and updated.
                this.InitializeUIControls();
                this.SyncWithBM();
                this.UpdateMainPageUI();
                log4net.LogManager.GetLogger(GetType().Name).Info("Initialize UI Features");
                this.InitTouchCtrls();
                this.InitAntennaCtrls();
                this.InitHighBrightPanel();
                this.InitBatteryMode();
                this.InitRotateCtrls();
                log4net.LogManager.GetLogger(GetType().Name).Info("Initialize Others Features");
                this.InitBusyCtls();
                this.InitUserMode();
                this.AdjustUIByModelName();
                this.BindEvents();
            }
            catch (Exception e)
            {
                // An exception in any step skips every later step, but the page still constructs;
                // the log line joins the method, message and stack trace.
                log4net.LogManager.GetLogger(GetType().Name).Error(MethodInfo.GetCurrentMethod()?.ToString() + e.Message + e.StackTrace);
            }
            
            // Logged whether or not setup failed.
            log4net.LogManager.GetLogger(GetType().Name).Info("Load Main Page [-]");
        }
    }
}
