/*
 * Restores each peripheral's saved on/off and power state when the main page starts. It also sets
 * up the rotate and busy-indicator controls and wires up system and device notifications.
 * InitializeUIControls walks the devices in a fixed order: detect, enable the button, and, only
 * while UpdateByRegistry is on, push the stored state through the managers. Static callbacks reach
 * the page through mpContext and forward to instance methods. Each instance method reads the new
 * state into DeviceStatusViewModel on a BackgroundWorker, then refreshes the UI on the dispatcher
 * thread.
 */
#region Using directives
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.ComponentModel;
using System.Management;
using log4net;
using Microsoft.Win32;

using DeviceControlCenter.ViewModel;
using DeviceControlCenter.Utils;
using System.Windows.Threading;
#endregion

namespace DeviceControlCenter
{
    public partial class MainPage : Page
    {
        #region #初始化函数区#

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeUIControls()
        {
            // A single try covers every device block. An exception in one device stops all devices
            // after it from being restored, and the finally still clears UpdateByRegistry.
            try
            {
                // Wi-Fi
                DeviceInfoManager.WaitDevicesAlready();
                // Detect runs before Found, so the button state and the condition below both use
                // the result of this detection pass.
                WiFiUtil.Detect();
                // The button follows detection alone, even when the assembly flags say Wi-Fi is
                // unsupported or not assembled.
                wifi.IsEnabled = WiFiUtil.Found(false);
                // Stored state is applied only when all three hold: the model supports Wi-Fi, it
                // is assembled, and it was just detected.
                if ((PeripheralAssemblyManager.getInstance().WifiSupport)
                    && (PeripheralAssemblyManager.getInstance().WifiAssembled)
                    && WiFiUtil.Found(false))
                {
                    // UpdateByRegistry gates the stored Wi-Fi state being written to hardware. The
                    // finally below turns it off, so this happens at most once per flag.
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Wifi.Equals(ConfigurationManager.VALUE_ON);
                        // If the requested state cannot be set, the view model records the
                        // opposite of what was requested. For example, stored ON with a failed
                        // call leaves Wifi as VALUE_OFF.
                        if (!PeripheralOperationManager.getInstance().getWifiManager().SetWiFiStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Wifi = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set wifi failed!");
                        }
                    }
                    // A PowerWifi value of VALUE_OFF overrides the restored state, whether or not
                    // the step above ran. The radio is switched off through the manager, the model
                    // is set to off, and then EC power is cut.
                    if (DeviceStatusViewModel.GetInstance().PowerWifi.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        // The return value is not checked here, so the model and EC power are
                        // changed even if this call fails.
                        PeripheralOperationManager.getInstance().getWifiManager().SetWiFiStatus(false);
                        DeviceStatusViewModel.GetInstance().Wifi = ConfigurationManager.VALUE_OFF;
                        // strModelName selects the model for the EC call, and WLAN_POWER selects
                        // the rail. The two false flags are passed as they stand.
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.WLAN_POWER, false, false);
                    }
                }

                // Bluetooth
                DeviceInfoManager.WaitDevicesAlready();
                // The Bluetooth block repeats the Wi-Fi pattern: detect, enable the button, apply
                // the stored state once, then force it off if PowerBT is off.
                BluetoothUtil.Detect();
                bluetooth.IsEnabled = BluetoothUtil.Found(false);
                if ((PeripheralAssemblyManager.getInstance().BtSupport)
                    && (PeripheralAssemblyManager.getInstance().BtAssembled)
                    && BluetoothUtil.Found(false))
                {
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Bluetooth.Equals(ConfigurationManager.VALUE_ON);
                        // On failure the stored Bluetooth value is flipped to the opposite of the
                        // requested state, the same as for Wi-Fi.
                        if (!PeripheralOperationManager.getInstance().getBluetoothManager().SetBlueToothStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Bluetooth = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set bluetooth failed!");
                        }
                    }
                    // PowerBT off turns Bluetooth off in software, in the model and at the
                    // BT_POWER rail, in that order.
                    if (DeviceStatusViewModel.GetInstance().PowerBT.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        PeripheralOperationManager.getInstance().getBluetoothManager().SetBlueToothStatus(false);
                        DeviceStatusViewModel.GetInstance().Bluetooth = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.BT_POWER, false, false);
                    }
                }

                // Cellular
                DeviceInfoManager.WaitDevicesAlready();
                // Cellular is driven through CellularUtil directly, not through
                // PeripheralOperationManager as Wi-Fi and Bluetooth are.
                CellularUtil.Detect();
                mobile.IsEnabled = CellularUtil.Found(false);
                if ((PeripheralAssemblyManager.getInstance().CellularSupport)
                        && (PeripheralAssemblyManager.getInstance().CellularAssembled)
                        && CellularUtil.Found(false))
                {
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Cellular.Equals(ConfigurationManager.VALUE_ON);
                        // A failed SetCellularStatus leaves Cellular set to the opposite of the
                        // requested state.
                        if (!CellularUtil.SetCellularStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Cellular = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set Cellular failed!");
                        }
                    }
                    // Power4G is the power flag checked for the cellular modem. VALUE_OFF forces
                    // the modem off and cuts CELL_POWER.
                    if (DeviceStatusViewModel.GetInstance().Power4G.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        CellularUtil.SetCellularStatus(false);
                        DeviceStatusViewModel.GetInstance().Cellular = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.CELL_POWER, false, false);
                    }
                }
                
                // Scanner
                DeviceInfoManager.WaitDevicesAlready();
                // Scanner detection is queried with Found() and no argument, unlike the
                // Found(false) calls above.
                ScannerUtil.Detect();
                scanner.IsEnabled = ScannerUtil.Found();
                if ((PeripheralAssemblyManager.getInstance().ScannerSupport)
                        && (PeripheralAssemblyManager.getInstance().ScannerAssembled)
                        && ScannerUtil.Found())
                {
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Scanner.Equals(ConfigurationManager.VALUE_ON);
                        // A failed scanner switch flips the stored Scanner value to the opposite
                        // of the request.
                        if (!ScannerUtil.SetScannerStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Scanner = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set scanner failed!");
                        }
                    }
                    // PowerScanner off disables the scanner, marks it off and cuts the JP_POWER
                    // rail.
                    if (DeviceStatusViewModel.GetInstance().PowerScanner.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        ScannerUtil.SetScannerStatus(false);
                        DeviceStatusViewModel.GetInstance().Scanner = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.JP_POWER, false, false);
                    }
                }
                
                // SmartCard
                DeviceInfoManager.WaitDevicesAlready();
                // Smart card follows the same sequence, with its state held in SmartCard and
                // PowerSmartCard.
                SmartCardUtil.Detect();
                smartcard.IsEnabled = SmartCardUtil.Found(false);
                if ((PeripheralAssemblyManager.getInstance().SmartCardSupport)
                        && (PeripheralAssemblyManager.getInstance().SmartCardAssembled)
                        && SmartCardUtil.Found(false))
                {
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().SmartCard.Equals(ConfigurationManager.VALUE_ON);
                        // A failed smart-card switch stores the opposite of the requested state.
                        if (!SmartCardUtil.SetSmartCardStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().SmartCard = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set smartcard failed!");
                        }
                    }
                    // PowerSmartCard off forces the reader off and cuts SC_POWER.
                    if (DeviceStatusViewModel.GetInstance().PowerSmartCard.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        SmartCardUtil.SetSmartCardStatus(false);
                        DeviceStatusViewModel.GetInstance().SmartCard = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.SC_POWER, false, false);
                    }
                }
               
                // Gps
                DeviceInfoManager.WaitDevicesAlready();
                // GPS, like the scanner, uses the argument-less Found().
                GpsUtil.Detect();
                gps.IsEnabled = GpsUtil.Found();
                if ((PeripheralAssemblyManager.getInstance().GpsSupport)
                        && (PeripheralAssemblyManager.getInstance().GpsAssembled)
                        && GpsUtil.Found())
                {
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().GPS.Equals(ConfigurationManager.VALUE_ON);
                        // A failed GPS switch stores the opposite of the requested state in GPS.
                        if (!GpsUtil.SetGpsStatus(curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().GPS = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set gps failed!");
                        }
                    }
                    // PowerGPS off forces GPS off and cuts GPS_POWER.
                    if (DeviceStatusViewModel.GetInstance().PowerGPS.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        GpsUtil.SetGpsStatus(false);
                        DeviceStatusViewModel.GetInstance().GPS = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.GPS_POWER, false, false);
                    }
                }
               
                // Camera 1
                DeviceInfoManager.WaitDevicesAlready();

                // Camera 1 is index 0 in the camera manager. No Detect call runs first, so
                // IsCamFounded alone decides the button state.
                camera1.IsEnabled = PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(0);
                // The same IsCamFounded(0) query is repeated here as the third condition for
                // restoring stored state.
                if ((PeripheralAssemblyManager.getInstance().Camera1Support)
                        && (PeripheralAssemblyManager.getInstance().Camera1Assembled)
                        && PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(0))
                {
                    // The stored Camera1 state is applied to camera index 0 only during the
                    // one-time registry update.
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Camera1.Equals(ConfigurationManager.VALUE_ON);
                        // If SetCamStatus(0, …) fails, Camera1 is stored as the opposite of the
                        // requested value.
                        if (!PeripheralOperationManager.getInstance().getCameraManager().SetCamStatus(0, curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Camera1 = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set front camera failed!");
                        }
                    }
                    // PowerCamera1 off turns camera 0 off, records it and cuts FCAM_POWER.
                    if (DeviceStatusViewModel.GetInstance().PowerCamera1.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        PeripheralOperationManager.getInstance().getCameraManager().SetCamStatus(0, false);
                        DeviceStatusViewModel.GetInstance().Camera1 = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.FCAM_POWER, false, false);
                    }
                }

                // Camera 2
                DeviceInfoManager.WaitDevicesAlready();

                // Camera 2 is index 1 in the camera manager.
                camera2.IsEnabled = PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(1);
                if ((PeripheralAssemblyManager.getInstance().Camera2Support)
                        && (PeripheralAssemblyManager.getInstance().Camera2Assembled)
                        && PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(1))
                {
                    // The flash mode selection is restored whenever camera 2 qualifies, even when
                    // UpdateByRegistry is off. FlashMode is used directly as the combobox index.
                    combobox_flash_mode.SelectedIndex = DeviceStatusViewModel.GetInstance().FlashMode;
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        Boolean curStatus = DeviceStatusViewModel.GetInstance().Camera2.Equals(ConfigurationManager.VALUE_ON);
                        // If SetCamStatus(1, …) fails, Camera2 is stored as the opposite of the
                        // requested value.
                        if (!PeripheralOperationManager.getInstance().getCameraManager().SetCamStatus(1, curStatus))
                        {
                            DeviceStatusViewModel.GetInstance().Camera2 = curStatus ? ConfigurationManager.VALUE_OFF : ConfigurationManager.VALUE_ON;
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + "set rear camera failed!");
                        }
                    }
                    // PowerCamera2 off turns camera 1 off, records it and cuts BCAM_POWER.
                    if (DeviceStatusViewModel.GetInstance().PowerCamera2.Equals(ConfigurationManager.VALUE_OFF))
                    {
                        PeripheralOperationManager.getInstance().getCameraManager().SetCamStatus(1, false);
                        DeviceStatusViewModel.GetInstance().Camera2 = ConfigurationManager.VALUE_OFF;
                        ECManager.ECDevice_PowerControl(strModelName, (byte)POWER_DEVICES.BCAM_POWER, false, false);
                    }
                }

                // Brightness
                if ((PeripheralAssemblyManager.getInstance().BrightnessSupport)
                        && (PeripheralAssemblyManager.getInstance().BrightnessAssembled))
                {
                    // Brightness has no detection step. The mode combobox is restored from
                    // BrightMode whenever the feature is supported and assembled.
                    combobox_bright_mode.SelectedIndex = DeviceStatusViewModel.GetInstance().BrightMode;
                    // A Brightness of -1 means no stored level, so nothing is written. Otherwise
                    // the level is sent only during the registry update.
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON)
                        && (-1  != DeviceStatusViewModel.GetInstance().Brightness))
                    {
                        // The stored int is cast to byte. For example, 80 is sent as 80. In the
                        // default unchecked context a value above 255 wraps, so 300 is sent as 44.
                        PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)DeviceStatusViewModel.GetInstance().Brightness);
                    }
                }

                // Volume
                if((PeripheralAssemblyManager.getInstance().VolumeSupport)
                        && (PeripheralAssemblyManager.getInstance().VolumeAssembled)
                        && DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                {
                    // A Volume of -1 skips setting the level. The mute state below is still
                    // applied.
                    if (-1 != DeviceStatusViewModel.GetInstance().Volume)
                    {
                        PeripheralOperationManager.getInstance().getVolumeManager().SetSystemVolume(DeviceStatusViewModel.GetInstance().Volume);
                    }
                    // Mute is restored as true only when the stored Mute matches VALUE_ON. Any
                    // other value unmutes.
                    PeripheralOperationManager.getInstance().getVolumeManager().SetSystemMute((DeviceStatusViewModel.GetInstance().Mute == ConfigurationManager.VALUE_ON));
                }

                // AutoRotate
                if ((PeripheralAssemblyManager.getInstance().OrientationSupport)
                        && (PeripheralAssemblyManager.getInstance().OrientationAssembled))
                {
                    // RotateMode is restored as the combobox index whenever orientation is
                    // supported and assembled.
                    combobox_rotate.SelectedIndex = DeviceStatusViewModel.GetInstance().RotateMode;
                    if(DeviceStatusViewModel.GetInstance().UpdateByRegistry.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // System auto-rotation is enabled only when the stored Rotate value is
                        // VALUE_ON.
                        PeripheralOperationManager.getInstance().getRotateManager().SetSystemAutoRotation(DeviceStatusViewModel.GetInstance().Rotate == ConfigurationManager.VALUE_ON);
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions are only logged. The page continues with whatever devices were
                // restored before the failure.
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
            finally
            {
                //registry values are applied only once
                DeviceStatusViewModel.GetInstance().UpdateByRegistry = ConfigurationManager.VALUE_OFF;
            }
        }
        
        /// <summary>
        /// create default registry values for BM sync
        /// </summary>
        private void SyncWithBM()
        {
            // The default registry values come from BMSyncRegManager's singleton, and this method
            // adds no logic of its own.
            BMSyncRegManager.GetInstance().CreateDefaultReg();
        }
        /// <summary>
        /// 初始化当前模式
        /// </summary>
        private void InitUserMode()
        {
            // bUserMode decides which of the two mode setups runs. Exactly one of them runs on
            // each call.
            if (bUserMode)
            {
                EnterUserMode();
            }
            else
            {
                EnterAdminMode();
            }
        }

        /// <summary>
        /// Sets up the rotate controls by model name. "DT395CR" must match exactly, while the DT370
        /// branch accepts any name starting with "DT370". Every other model gets the hidden-control
        /// branch.
        /// </summary>
        private void InitRotateCtrls()
        {
            // For DT395CR no controls are changed. The stored orientation and auto-rotate flag are
            // pushed to the RotateManager singleton instead.
            if(strModelName.Equals("DT395CR"))
            {
                // RotateMode is cast to OrientationMode without a range check, so it must hold a
                // value the enum defines.
                DeviceControlCenter.ViewModel.RotateManager.getInstance().SetDisplay((DeviceControlCenter.ViewModel.RotateManager.OrientationMode)DeviceStatusViewModel.GetInstance().RotateMode);
                // Auto-rotate is enabled only when Rotate equals VALUE_ON. A null Rotate yields
                // false here instead of throwing, because the call is made on VALUE_ON.
                DeviceControlCenter.ViewModel.RotateManager.getInstance().SetAutoRotateEnable(ConfigurationManager.VALUE_ON.Equals(DeviceStatusViewModel.GetInstance().Rotate));
            }
            else if (strModelName.StartsWith("DT370"))
            {
                // On DT370 models the combobox shows the stored mode.
                combobox_rotate.SelectedIndex = DeviceStatusViewModel.GetInstance().RotateMode;
                // The combobox stays editable only while auto-rotation is off, so a fixed
                // orientation can be chosen only when the sensor is not driving it.
                combobox_rotate.IsEnabled = DeviceStatusViewModel.GetInstance().Rotate.Equals(ConfigurationManager.VALUE_OFF);
            }
                
            else
            {
                // Other models hide the orientation combobox and its label.
                combobox_rotate.Visibility = System.Windows.Visibility.Hidden;
                des_rotate.Visibility = System.Windows.Visibility.Hidden;

                // The enable button stays visible only when a G-sensor is reported, since
                // auto-rotation needs one.
                if(!PeripheralOperationManager.getInstance().getRotateManager().IsGSensorExist())
                {
                    btn_rotate_enable.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Creates nine busy indicators, one per device canvas, and stops each one, so every
        /// spinner starts idle. This must run before any code that starts or stops a busy_ field,
        /// because they are assigned only here.
        /// </summary>
        private void InitBusyCtls()
        {
            busy_camera1 = new BusyDecorator(canvas_busy_camera1);
            busy_camera2 = new BusyDecorator(canvas_busy_camera2);
            busy_wifi = new BusyDecorator(canvas_busy_wifi);
            busy_bt = new BusyDecorator(canvas_busy_bt);
            busy_cellular = new BusyDecorator(canvas_busy_mobile);
            busy_scanner = new BusyDecorator(canvas_busy_scanner);
            busy_smartcard = new BusyDecorator(canvas_busy_smartcard);
            busy_gps = new BusyDecorator(canvas_busy_gps);
            busy_touch = new BusyDecorator(canvas_busy_touch);

            // Each decorator is stopped right after creation, so none is shown spinning before an
            // operation starts it.
            busy_camera1.StopDecorator();
            busy_camera2.StopDecorator();
            busy_wifi.StopDecorator();
            busy_bt.StopDecorator();
            busy_cellular.StopDecorator();
            busy_scanner.StopDecorator();
            busy_smartcard.StopDecorator();
            busy_gps.StopDecorator();
            busy_touch.StopDecorator();
        }

        /// <summary>
        /// Registers every notification source the page listens to. Calling this more than once
        /// adds each handler again, so each event would then run its handler once per call.
        /// </summary>
        private void BindEvents()
        {
            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Slider brightness mouse up Event Handler.");
            // Passing true for handledEventsToo lets the handler run even after the slider has
            // marked the mouse-up as handled. Without it, releasing the thumb would not reach
            // slider_brightness_MouseLeftButtonUp.
            this.slider_brightness.AddHandler(Slider.MouseLeftButtonUpEvent, new MouseButtonEventHandler(slider_brightness_MouseLeftButtonUp), true);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Session ending Event Handler.");
            // SessionEnding, SessionEnded, DisplaySettingsChanged and PowerModeChanged are static
            // SystemEvents. They keep a reference to this page while the handlers stay subscribed.
            Microsoft.Win32.SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Session ended Event Handler.");
            Microsoft.Win32.SystemEvents.SessionEnded += new SessionEndedEventHandler(SystemEvents_SessionEnded);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Display settings changed Event Handler.");
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Power mode changed Event Handler.");
            Microsoft.Win32.SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Device changed Event Handler.");
            // deviceFunCallback is held in a field of the page and handed to DeviceControlUtil, so
            // device-change notifications can reach the page.
            DeviceControlUtil.getInstance().BindDeviceNotifyEvents(this.deviceFunCallback);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Backlight changed Event Handler.");
            // Backlight changes are reported through brightnessFunCallback, which is registered
            // with the brightness manager.
            PeripheralOperationManager.getInstance().getBrightnessManager().BindBacklightEvents(this.brightnessFunCallback);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Volume changed Event Handler.");
            // Volume changes are reported through volumeFunCallback, which is registered with the
            // volume manager.
            PeripheralOperationManager.getInstance().getVolumeManager().BindVolumeEvents(this.volumeFunCallback);

            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " AutoRotate changed Event Handler.");
            // The handler has the System.Management EventArrived signature and is registered on
            // the ViewModel RotateManager singleton.
            DeviceControlCenter.ViewModel.RotateManager.getInstance().BindAutoRotateNotifyEvent(new EventArrivedEventHandler(AutoRotateNotifyCallback));
        }
       
        #endregion

        //events callback
        private static void AutoRotateNotifyCallback(object sender, EventArrivedEventArgs e)
        {
            // The static callback reaches the page only through mpContext. It does nothing when
            // mpContext is null or orientation is unsupported or not assembled.
            if (PeripheralAssemblyManager.getInstance().OrientationSupport && PeripheralAssemblyManager.getInstance().OrientationAssembled && mpContext != null)
            {
                mpContext.UpdateRotateAsync();
            }
        }
        /// <summary>
        /// Reads the auto-rotation state on a worker thread, then refreshes the "rotate" UI.
        /// </summary>
        private void UpdateRotateAsync()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                try
                {
                    // Without a G-sensor, Rotate is left unchanged, but the completion handler
                    // still refreshes the UI.
                    if (PeripheralOperationManager.getInstance().getRotateManager().IsGSensorExist())
                    {
                        if(PeripheralOperationManager.getInstance().getRotateManager().IsSystemAutoRotationEnable())
                        {
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_ON;
                        }
                        else
                        {
                            DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_OFF;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged inside DoWork, so RunWorkerCompleted always runs with
                    // the last known Rotate value.
                    log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
                }
            };
            worker.RunWorkerCompleted += (sw, ew) =>
            {
                // RunWorkerCompleted runs on the synchronization context that was current when
                // RunWorkerAsync was called. When this is started from a notification thread, that
                // may not be the UI thread, so Dispatcher.Invoke marshals the refresh onto it.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        UpdateUIStatus("rotate");
                    }
                    catch (Exception ex)
                    {
                        log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
                    }
                }));
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// pData and lpContext are not read. The callback checks only the volume support and
        /// assembly flags and that mpContext is set.
        /// </summary>
        private static void VolumeNotifyCallback(ref DeviceControlCenter.ViewModel.VolumeManager.VOLUMENOTIFYDATA pData, UInt32 lpContext)
        {
            if (PeripheralAssemblyManager.getInstance().VolumeSupport && PeripheralAssemblyManager.getInstance().VolumeAssembled && mpContext != null)
            {
                mpContext.UpdateVolumeAsync();
            }
        }

        /// <summary>
        /// Queries the system volume off the UI thread, then refreshes the "volume" UI.
        /// </summary>
        private void UpdateVolumeAsync()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                try
                {
                    // The value returned by GetSystemVolume is not used in this method. The
                    // refresh comes from UpdateUIStatus("volume") below.
                    PeripheralOperationManager.getInstance().getVolumeManager().GetSystemVolume();
                }
                catch (Exception ex)
                {
                    log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
                }
            };
            worker.RunWorkerCompleted += (sw, ew) =>
                {
                    // As with rotation, the UI refresh is marshalled to the page's dispatcher,
                    // because the worker may have been started off the UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            UpdateUIStatus("volume");
                        }
                        catch (Exception ex)
                        {
                            log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
                        }
                    }));
                };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Device-change notifications are forwarded only while bAllowNotify is true and a page is
        /// registered in mpContext. Unlike the rotate and volume callbacks, no assembly flags are
        /// checked.
        /// </summary>
        private static void DeviceNotifyCallback(UInt32 lpContext)
        {
            if (mpContext != null && bAllowNotify)
            {
                mpContext.UpdateMainPageUIAsync();
            }
        }
    }
}
