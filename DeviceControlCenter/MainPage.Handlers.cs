/*
 * The MainPage handlers the layout wires, and the refresh, notify and system-event members the other
 * parts call. A device switch runs on a worker while the module's busy spinner turns; its callback
 * then stores the new state and redraws the module through UpdateUIStatus.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;

namespace DeviceControlCenter
{
    public partial class MainPage : Page
    {
        #region page refresh

        private void UpdateMainPageUI()
        {
            GetSystemSettings();
            UpdateUIStatus("all");
        }

        private void UpdateMainPageUIAsync()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                GetSystemSettings();
            };
            worker.RunWorkerCompleted += (sw, ew) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UpdateUIStatus("all");
                }));
            };
            worker.RunWorkerAsync();
        }

        private void btn_refresh_Click(object sender, RoutedEventArgs e)
        {
            UpdateMainPageUIAsync();
        }

        private void btn_info_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new View.AboutWindow().ShowHelp();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_lock_Click(object sender, RoutedEventArgs e)
        {
            if (bUserMode)
            {
                ShowPasswordDialog(true);
            }
            else
            {
                EnterUserMode();
                UpdateUIStatus("lock");
            }
        }

        #endregion

        #region device switches

        private static string OnOff(bool bOn)
        {
            return bOn ? ConfigurationManager.VALUE_ON : ConfigurationManager.VALUE_OFF;
        }

        /// <summary>
        /// Runs a device operation on a worker while the busy spinner turns and device notifications
        /// are held back, then hands its result to the callback on the page's thread.
        /// </summary>
        private void RunDeviceOperation(BusyDecorator busy, Func<Object> operation, Delegate callBack)
        {
            bAllowNotify = false;
            busy.StartDecorator();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                ea.Result = operation();
            };
            worker.RunWorkerCompleted += (sw, ew) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    busy.StopDecorator();
                    bAllowNotify = true;
                    if (ew.Error != null)
                    {
                        log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ew.Error.Message + ew.Error.StackTrace);
                        return;
                    }
                    callBack.DynamicInvoke(ew.Result);
                }));
            };
            worker.RunWorkerAsync();
        }

        private void btn_wifi_Click(object sender, RoutedEventArgs e)
        {
            wifi_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().Wifi.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_wifi, () =>
            {
                wifi_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = PeripheralOperationManager.getInstance().getWifiManager().SetWiFiStatus(args.bSetOnOff);
                return results;
            }, new WifiOperationCallBackDelegate(WifiOperationCallBack));
        }

        private void WifiOperationCallBack(Object results)
        {
            wifi_operation_results res = (wifi_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().Wifi = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("wifi");
        }

        private void btn_bluetooth_Click(object sender, RoutedEventArgs e)
        {
            bt_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().Bluetooth.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_bt, () =>
            {
                bt_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = PeripheralOperationManager.getInstance().getBluetoothManager().SetBlueToothStatus(args.bSetOnOff);
                return results;
            }, new BtOperationCallBackDelegate(BtOperationCallBack));
        }

        private void BtOperationCallBack(Object results)
        {
            bt_operation_results res = (bt_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().Bluetooth = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("bluetooth");
        }

        private void btn_mobile_Click(object sender, RoutedEventArgs e)
        {
            mobile_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().Cellular.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_cellular, () =>
            {
                mobile_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = CellularUtil.SetCellularStatus(args.bSetOnOff);
                return results;
            }, new MobileOperationCallBackDelegate(MobileOperationCallBack));
        }

        private void MobileOperationCallBack(Object results)
        {
            mobile_operation_results res = (mobile_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().Cellular = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("mobile");
        }

        private void btn_scanner_Click(object sender, RoutedEventArgs e)
        {
            scanner_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().Scanner.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_scanner, () =>
            {
                scanner_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = ScannerUtil.SetScannerStatus(args.bSetOnOff);
                return results;
            }, new ScannerOperationCallBackDelegate(ScannerOperationCallBack));
        }

        private void ScannerOperationCallBack(Object results)
        {
            scanner_operation_results res = (scanner_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().Scanner = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("scanner");
        }

        private void btn_smartcard_Click(object sender, RoutedEventArgs e)
        {
            smartcard_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().SmartCard.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_smartcard, () =>
            {
                smartcard_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = SmartCardUtil.SetSmartCardStatus(args.bSetOnOff);
                return results;
            }, new SmartCardOperationCallBackDelegate(SmartCardOperationCallBack));
        }

        private void SmartCardOperationCallBack(Object results)
        {
            smartcard_operation_results res = (smartcard_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().SmartCard = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("smartcard");
        }

        private void btn_gps_Click(object sender, RoutedEventArgs e)
        {
            gps_operation_args args;
            args.bSetOnOff = !DeviceStatusViewModel.GetInstance().GPS.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy_gps, () =>
            {
                gps_operation_results results;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = GpsUtil.SetGpsStatus(args.bSetOnOff);
                return results;
            }, new GpsOperationCallBackDelegate(GpsOperationCallBack));
        }

        private void GpsOperationCallBack(Object results)
        {
            gps_operation_results res = (gps_operation_results)results;
            if (res.bSuccess)
            {
                DeviceStatusViewModel.GetInstance().GPS = OnOff(res.bSetOnOff);
            }
            UpdateUIStatus("gps");
        }

        private void btn_camera1_Click(object sender, RoutedEventArgs e)
        {
            SwitchCamera(0, busy_camera1, DeviceStatusViewModel.GetInstance().Camera1);
        }

        private void btn_camera2_Click(object sender, RoutedEventArgs e)
        {
            SwitchCamera(1, busy_camera2, DeviceStatusViewModel.GetInstance().Camera2);
        }

        private void SwitchCamera(int nID, BusyDecorator busy, string strCurrent)
        {
            cam_operation_args args;
            args.nID = nID;
            args.bSetOnOff = !strCurrent.Equals(ConfigurationManager.VALUE_ON);
            RunDeviceOperation(busy, () =>
            {
                cam_operation_results results;
                results.nID = args.nID;
                results.bSetOnOff = args.bSetOnOff;
                results.bSuccess = PeripheralOperationManager.getInstance().getCameraManager().SetCamStatus(args.nID, args.bSetOnOff);
                if (results.bSuccess && args.nID == 1)
                {
                    UpdateCameraLED(args.bSetOnOff);
                }
                return results;
            }, new CameraOperationCallBackDelegate(CameraOperationCallBack));
        }

        private void CameraOperationCallBack(Object results)
        {
            cam_operation_results res = (cam_operation_results)results;
            if (res.bSuccess)
            {
                if (res.nID == 0)
                {
                    DeviceStatusViewModel.GetInstance().Camera1 = OnOff(res.bSetOnOff);
                }
                else
                {
                    DeviceStatusViewModel.GetInstance().Camera2 = OnOff(res.bSetOnOff);
                }
            }
            UpdateUIStatus(res.nID == 0 ? "camera1" : "camera2");
        }

        /// <summary>With the rear camera on, its flash LED follows the saved flash mode.</summary>
        private void UpdateCameraLED(bool bCameraOn)
        {
            if (bCameraOn && PeripheralOperationManager.getInstance().getUvcManager().UnitExist())
            {
                PeripheralOperationManager.getInstance().getUvcManager().SetFlash(DeviceStatusViewModel.GetInstance().FlashMode != 0);
            }
        }

        #endregion

        #region device settings

        private void OpenSettings(string strUri)
        {
            try
            {
                Process.Start(strUri);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_wifi_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("ms-settings:network-wifi");
        }

        private void btn_bluetooth_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("ms-settings:bluetooth");
        }

        private void btn_mobile_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("ms-settings:network-cellular");
        }

        private void btn_gps_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("ms-settings:privacy-location");
        }

        private void btn_camera1_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("microsoft.windows.camera:");
        }

        private void btn_camera2_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("microsoft.windows.camera:");
        }

        private void btn_rotate_image_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings("ms-settings:display");
        }

        private void btn_battery1_image_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PowerSettingsManager.ShowPowerOptionsDlg();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_brightness_image_Click(object sender, RoutedEventArgs e)
        {
            ShowDimmerControlDialog(true);
        }

        #endregion

        #region battery information

        private static ImageBrush ResourceBrush(string strFile)
        {
            ImageBrush brush = new ImageBrush();
            brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/" + strFile, UriKind.RelativeOrAbsolute));
            brush.Stretch = Stretch.Uniform;
            return brush;
        }

        private void btn_batteryInfo_more_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WrapPanel[] rows = { batteryInfo1_wrapPanel, batteryInfo2_wrapPanel, batteryInfo3_wrapPanel };
                Label[] titles = { label_batteryInfo1_Title, label_batteryInfo2_Title, label_batteryInfo3_Title };
                Button[] icons = { button_batteryInfo1_Icon, button_batteryInfo2_Icon, button_batteryInfo3_Icon };
                Label[] states = { label_batteryInfo1_Status, label_batteryInfo2_Status, label_batteryInfo3_Status };
                int threshold = PeripheralAssemblyManager.getInstance().BatteryHealthThreshold;
                for (int i = 0; i < rows.Length; i++)
                {
                    bool bValid = false;
                    bool bCharging = false;
                    int nHealth = 0;
                    int nCapacity = 0;
                    bool bRead = PeripheralOperationManager.getInstance().getBatteryManager().GetBatteryInfo(ref bValid, ref nHealth, ref nCapacity, ref bCharging, i);
                    rows[i].Visibility = (bRead && bValid) ? Visibility.Visible : Visibility.Collapsed;
                    titles[i].Content = "Battery " + (i + 1);
                    icons[i].Background = ResourceBrush(bCharging ? "battery_charge.png" : "battery_discharge.png");
                    states[i].Content = nCapacity + "%, health " + nHealth + "%" + ((nHealth < threshold) ? ": replace the battery" : "");
                }
                BatteryInfoDialog.IsOpen = true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_batteryInfo_ok_Click(object sender, RoutedEventArgs e)
        {
            BatteryInfoDialog.IsOpen = false;
        }

        #endregion

        #region brightness and volume

        private void InitHighBrightPanel()
        {
            Visibility visibility = NvRamManager.IsPanelSmartHighBrightness() ? Visibility.Visible : Visibility.Hidden;
            combobox_bright_mode.Visibility = visibility;
            btn_brightness_help.Visibility = visibility;
        }

        private void combobox_bright_mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (combobox_bright_mode.SelectedIndex < 0)
                {
                    return;
                }
                DeviceStatusViewModel.GetInstance().BrightMode = combobox_bright_mode.SelectedIndex;
                ECManager.ECDevice_WriteBrightnessMode(combobox_bright_mode.SelectedIndex, NvRamManager.IsPanelSmartHighBrightness());
                log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Set Brightness Mode = " + DeviceStatusViewModel.GetInstance().BrightMode.ToString());
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void slider_brightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (des_brightness != null)
            {
                des_brightness.Content = (int)e.NewValue + "%";
            }
        }

        private void slider_brightness_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                int level = (int)slider_brightness.Value;
                if (PeripheralOperationManager.getInstance().getBrightnessManager().SetBrightness((byte)level))
                {
                    DeviceStatusViewModel.GetInstance().Brightness = level;
                    PeripheralOperationManager.getInstance().getLowBrightnessManager().UpdateCurrentBrightness(level);
                }
                UpdateUIStatus("brightness");
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private static void BacklightNotifyCallback(ref BrightnessManager.BACKLIGHTNOTIFYDATA pData, UInt32 lpContext)
        {
            if (PeripheralAssemblyManager.getInstance().BrightnessSupport && PeripheralAssemblyManager.getInstance().BrightnessAssembled && mpContext != null)
            {
                mpContext.UpdateBrightnessAsync();
            }
        }

        private void UpdateBrightnessAsync()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                int level = PeripheralOperationManager.getInstance().getBrightnessManager().GetBrightness();
                DeviceStatusViewModel.GetInstance().Brightness = level;
                PeripheralOperationManager.getInstance().getLowBrightnessManager().UpdateCurrentBrightness(level);
            };
            worker.RunWorkerCompleted += (sw, ew) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UpdateUIStatus("brightness");
                }));
            };
            worker.RunWorkerAsync();
        }

        private void slider_volume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                int volume = (int)e.NewValue;
                des_volume.Content = volume + "%";
                if (volume != PeripheralOperationManager.getInstance().getVolumeManager().GetSystemVolume())
                {
                    PeripheralOperationManager.getInstance().getVolumeManager().SetSystemVolume(volume);
                    DeviceStatusViewModel.GetInstance().Volume = volume;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_mute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bMute = !PeripheralOperationManager.getInstance().getVolumeManager().GetSystemMuteStatus();
                PeripheralOperationManager.getInstance().getVolumeManager().SetSystemMute(bMute);
                DeviceStatusViewModel.GetInstance().Mute = OnOff(bMute);
                UpdateUIStatus("volume");
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        #endregion

        #region rotation and touch

        private void combobox_rotate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (combobox_rotate.SelectedIndex < 0)
                {
                    return;
                }
                DeviceStatusViewModel.GetInstance().RotateMode = combobox_rotate.SelectedIndex;
                RotateManager.getInstance().SetDisplay((RotateManager.OrientationMode)combobox_rotate.SelectedIndex);
                UpdateUIStatus("rotate");
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void combobox_touch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = combobox_touch.SelectedIndex;
            if (index < 0 || index >= touchModeList.Count || touchModeList[index].mode == DeviceStatusViewModel.GetInstance().TouchMode)
            {
                return;
            }
            int mode = touchModeList[index].mode;
            RunDeviceOperation(busy_touch, () =>
            {
                return PeripheralOperationManager.getInstance().getTouchManager().SetTouchMode(mode);
            }, new Action<Object>(result =>
            {
                if ((bool)result)
                {
                    DeviceStatusViewModel.GetInstance().TouchMode = mode;
                }
                else
                {
                    combobox_touch.SelectedIndex = touchModeList.FindIndex(item => item.mode == DeviceStatusViewModel.GetInstance().TouchMode);
                }
            }));
        }

        #endregion

        #region system events

        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " " + e.Reason);
            PeripheralOperationManager.getInstance().getLowBrightnessManager().RestoreBrightness();
        }

        private void SystemEvents_SessionEnded(object sender, SessionEndedEventArgs e)
        {
            log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " " + e.Reason);
            bAllowNotify = false;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                AdjustUISizeByResolution();
                UpdateUIStatus("rotate");
            }));
        }

        /// <summary>
        /// After a resume the saved settings go back to the hardware; on a power-source change the
        /// touch mode is set again, since the finger mode follows AC and battery. Then the page
        /// re-reads everything.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " " + e.Mode);
            if (e.Mode == PowerModes.Suspend)
            {
                return;
            }
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (se, ea) =>
            {
                if (e.Mode == PowerModes.Resume)
                {
                    ResumeManager.RestoreResumeCfg();
                    ResumeManager.RestoreResumeUI();
                }
                else
                {
                    ResumeManager.SetTouchMode();
                }
            };
            worker.RunWorkerCompleted += (sw, ew) =>
            {
                UpdateMainPageUIAsync();
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
