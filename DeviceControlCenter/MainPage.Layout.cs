/*
 * Adapts the settings page to the hardware it runs on. It removes tiles for peripherals that are
 * unsupported or not assembled, shrinks tiles on small screens, and fills the touch, antenna and
 * battery controls from the shared DeviceStatusViewModel singleton. Event handlers write the
 * user's choices back into that view model and push them to the hardware through ECManager or the
 * sub-managers of PeripheralOperationManager. Most methods catch and log their own exceptions
 * through log4net, so a failure skips the rest of that method but leaves the page running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using log4net;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using static DeviceControlCenter.ViewModel.TouchManager;

namespace DeviceControlCenter
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Drops a peripheral's tile from the modules panel when either its Support flag or its
        /// Assembled flag is false, so a tile stays only when both are true. For example, hardware
        /// that supports Wi-Fi but has no Wi-Fi assembled loses the wifi tile. All checks share one
        /// try block, so an exception in one check stops the removal of every tile checked after
        /// it.
        /// </summary>
        private void AdjustUIPeripheralStatus()
        {
            try
            {
                if (!PeripheralAssemblyManager.getInstance().WifiSupport || !PeripheralAssemblyManager.getInstance().WifiAssembled)
                {
                    this.modules.Children.Remove(this.wifi);
                }
                if (!PeripheralAssemblyManager.getInstance().BtSupport || !PeripheralAssemblyManager.getInstance().BtAssembled)
                {
                    this.modules.Children.Remove(this.bluetooth);
                }
                if (!PeripheralAssemblyManager.getInstance().CellularSupport || !PeripheralAssemblyManager.getInstance().CellularAssembled)
                {
                    this.modules.Children.Remove(this.mobile);
                }
                if (!PeripheralAssemblyManager.getInstance().ScannerSupport || !PeripheralAssemblyManager.getInstance().ScannerAssembled)
                {
                    this.modules.Children.Remove(this.scanner);
                }
                if (!PeripheralAssemblyManager.getInstance().SmartCardSupport || !PeripheralAssemblyManager.getInstance().SmartCardAssembled)
                {
                    this.modules.Children.Remove(this.smartcard);
                }
                if (!PeripheralAssemblyManager.getInstance().GpsSupport || !PeripheralAssemblyManager.getInstance().GpsAssembled)
                {
                    this.modules.Children.Remove(this.gps);
                }
                if (!PeripheralAssemblyManager.getInstance().Camera1Support || !PeripheralAssemblyManager.getInstance().Camera1Assembled)
                {
                    this.modules.Children.Remove(this.camera1);
                }
                if (!PeripheralAssemblyManager.getInstance().Camera2Support || !PeripheralAssemblyManager.getInstance().Camera2Assembled)
                {
                    this.modules.Children.Remove(this.camera2);
                }
                if (!PeripheralAssemblyManager.getInstance().Battery1Support || !PeripheralAssemblyManager.getInstance().Battery1Assembled)
                {
                    this.modules.Children.Remove(this.battery1);
                }
                if (!PeripheralAssemblyManager.getInstance().BrightnessSupport || !PeripheralAssemblyManager.getInstance().BrightnessAssembled)
                {
                    this.modules.Children.Remove(this.brightness);
                }
                if (!PeripheralAssemblyManager.getInstance().VolumeSupport || !PeripheralAssemblyManager.getInstance().VolumeAssembled)
                {
                    this.modules.Children.Remove(this.volume);
                }
                if (!PeripheralAssemblyManager.getInstance().OrientationSupport || !PeripheralAssemblyManager.getInstance().OrientationAssembled)
                {
                    this.modules.Children.Remove(this.rotate);
                }
                if (!PeripheralAssemblyManager.getInstance().TouchSupport || !PeripheralAssemblyManager.getInstance().TouchAssembled)
                {
                    this.modules.Children.Remove(this.touch);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from this kind of setup code go to the shared "Exception" logger at
                // Info level. The event handlers below log to a logger named after the page type,
                // at Debug level.
                log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs when the page's IsVisible changes; e.NewValue holds the new visibility as a boxed
        /// bool.
        /// </summary>
        void Page_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try {
                // Only the hide transition matters here. Closing both dialogs on hide means the
                // page never comes back with a stale password prompt or help box still open.
                if (!(bool)e.NewValue)
                {
                    ShowPasswordDialog(false);
                    ShowBrightnessModeHelpDialog(false);
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// LayoutUpdated fires after every layout pass. Refreshing the rotate description here
        /// keeps it current after an orientation change without a separate rotation event.
        /// </summary>
        private void Page_LayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                des_rotate.Content = GetRotateDescription();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        #region Adjust UI by Resolution
        // Resolution <= 1024*768
        private bool IsScreenLowResolution()
        {
            // Treats the screen as small when its longer side is 1024 or less, whichever way the
            // screen is turned.
            try
            {
                // SystemParameters reports device-independent units, so display scaling changes
                // the result. A 1920x1080 screen at 150% scaling reports 1280, which is not
                // treated as small.
                double width = SystemParameters.PrimaryScreenWidth;
                double height = SystemParameters.PrimaryScreenHeight;
                // Taking the larger side makes portrait and landscape give the same answer. A
                // portrait 768x1024 screen gives max 1024, which counts as small; 1280x800 gives
                // 1280, which does not.
                double max = width > height ? width: height ;
                if (max <= 1024)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
                // On failure the page falls back to the full-size layout.
                return false;
            }

        }

        /// <summary>
        /// Applies one of two fixed size sets to every tile. Small screens get 60x60 icons, 50x25
        /// toggle buttons and 160-wide tiles; other screens get 80x80 icons, 60x30 buttons and
        /// 200-wide tiles.
        /// </summary>
        private void AdjustUISizeByResolution()
        {
            try
            {
                // The touch, brightness and rotate tiles have no toggle button sized here, so both
                // branches set only their icon and tile width.
                if(IsScreenLowResolution())
                {
                    this.btn_wifi_image.Width = 60;
                    this.btn_wifi_image.Height = 60;
                    this.btn_wifi.Width = 50;
                    this.btn_wifi.Height = 25;
                    this.wifi.Width = 160;

                    this.btn_bluetooth_image.Width = 60;
                    this.btn_bluetooth_image.Height = 60;
                    this.btn_bluetooth.Width = 50;
                    this.btn_bluetooth.Height = 25;
                    this.bluetooth.Width = 160;

                    this.btn_mobile_image.Width = 60;
                    this.btn_mobile_image.Height = 60;
                    this.btn_mobile.Width = 50;
                    this.btn_mobile.Height = 25;
                    this.mobile.Width = 160;

                    this.btn_scanner_image.Width = 60;
                    this.btn_scanner_image.Height = 60;
                    this.btn_scanner.Width = 50;
                    this.btn_scanner.Height = 25;
                    this.scanner.Width = 160;

                    this.btn_smartcard_image.Width = 60;
                    this.btn_smartcard_image.Height = 60;
                    this.btn_smartcard.Width = 50;
                    this.btn_smartcard.Height = 25;
                    this.smartcard.Width = 160;

                    this.btn_gps_image.Width = 60;
                    this.btn_gps_image.Height = 60;
                    this.btn_gps.Width = 50;
                    this.btn_gps.Height = 25;
                    this.gps.Width = 160;

                    this.btn_touch_image.Width = 60;
                    this.btn_touch_image.Height = 60;
                    this.touch.Width = 160;

                    // For the battery tile, the sized button is the battery mode toggle rather
                    // than a btn_ control.
                    this.btn_battery1_image.Width = 60;
                    this.btn_battery1_image.Height = 60;
                    this.button_battery_mode.Width = 50;
                    this.button_battery_mode.Height = 25;
                    this.battery1.Width = 160;

                    this.btn_camera1_image.Width = 60;
                    this.btn_camera1_image.Height = 60;
                    this.btn_camera1.Width = 50;
                    this.btn_camera1.Height = 25;
                    this.camera1.Width = 160;
                    
                    this.btn_camera2_image.Width = 60;
                    this.btn_camera2_image.Height = 60;
                    this.btn_camera2.Width = 50;
                    this.btn_camera2.Height = 25;
                    this.camera2.Width = 160;

                    this.btn_brightness_image.Width = 60;
                    this.btn_brightness_image.Height = 60;
                    this.brightness.Width = 160;

                    this.btn_volume_image.Width = 60;
                    this.btn_volume_image.Height = 60;
                    this.btn_mute.Width = 50;
                    this.btn_mute.Height = 25;
                    this.volume.Width = 160;

                    this.btn_rotate_image.Width = 60;
                    this.btn_rotate_image.Height = 60;
                    this.rotate.Width = 160;
                }
                else
                {
                    this.btn_wifi_image.Width = 80;
                    this.btn_wifi_image.Height = 80;
                    this.btn_wifi.Width = 60;
                    this.btn_wifi.Height = 30;
                    this.wifi.Width = 200;

                    this.btn_bluetooth_image.Width = 80;
                    this.btn_bluetooth_image.Height = 80;
                    this.btn_bluetooth.Width = 60;
                    this.btn_bluetooth.Height = 30;
                    this.bluetooth.Width = 200;

                    this.btn_mobile_image.Width = 80;
                    this.btn_mobile_image.Height = 80;
                    this.btn_mobile.Width = 60;
                    this.btn_mobile.Height = 30;
                    this.mobile.Width = 200;

                    this.btn_scanner_image.Width = 80;
                    this.btn_scanner_image.Height = 80;
                    this.btn_scanner.Width = 60;
                    this.btn_scanner.Height = 30;
                    this.scanner.Width = 200;

                    this.btn_smartcard_image.Width = 80;
                    this.btn_smartcard_image.Height = 80;
                    this.btn_smartcard.Width = 60;
                    this.btn_smartcard.Height = 30;
                    this.smartcard.Width = 200;

                    this.btn_gps_image.Width = 80;
                    this.btn_gps_image.Height = 80;
                    this.btn_gps.Width = 60;
                    this.btn_gps.Height = 30;
                    this.gps.Width = 200;

                    this.btn_touch_image.Width = 80;
                    this.btn_touch_image.Height = 80;
                    this.touch.Width = 200;

                    this.btn_battery1_image.Width = 80;
                    this.btn_battery1_image.Height = 80;
                    this.button_battery_mode.Width = 60;
                    this.button_battery_mode.Height = 30;
                    this.battery1.Width = 200;

                    this.btn_camera1_image.Width = 80;
                    this.btn_camera1_image.Height = 80;
                    this.btn_camera1.Width = 60;
                    this.btn_camera1.Height = 30;
                    this.camera1.Width = 200;
                    
                    this.btn_camera2_image.Width = 80;
                    this.btn_camera2_image.Height = 80;
                    this.btn_camera2.Width = 60;
                    this.btn_camera2.Height = 30;
                    this.camera2.Width = 200;

                    this.btn_brightness_image.Width = 80;
                    this.btn_brightness_image.Height = 80;
                    this.brightness.Width = 200;

                    this.btn_volume_image.Width = 80;
                    this.btn_volume_image.Height = 80;
                    this.btn_mute.Width = 60;
                    this.btn_mute.Height = 30;
                    this.volume.Width = 200;

                    this.btn_rotate_image.Width = 80;
                    this.btn_rotate_image.Height = 80;
                    this.rotate.Width = 200;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
            }

        }
        #endregion // Adjust UI by Resolution

        #region Open Power Settings DlgBox
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Opens the system power options dialog from the hyperlink in the page.
            try
            {
                PowerSettingsManager.ShowPowerOptionsDlg();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }
        #endregion // Open Power Settings DlgBox

        #region help for brightness mode
        /// <summary>
        /// Shows the brightness mode help dialog. The OK handler below and Page_IsVisibleChanged
        /// both close it again.
        /// </summary>
        private void btn_brightness_help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBrightnessModeHelpDialog(true);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        private void btn_BrightnessModeInfoOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowBrightnessModeHelpDialog(false);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }
        #endregion  // help for brightness mode

        #region DIsable Bouncing Effect
        /// <summary>
        /// Marking boundary feedback as handled stops WPF from sliding the whole window when a
        /// touch scroll hits the end of the list.
        /// </summary>
        private void scrList_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }
        #endregion  // Disable Bouncing Effect

        #region Touch Mode
        /// <summary>
        /// Builds the touch mode combo box from the modes the touch hardware reports as valid. It
        /// shows the controls only when at least one mode is valid, then applies the current mode
        /// to the hardware.
        /// </summary>
        private void InitTouchCtrls()
        {
            try
            {
                if (PeripheralAssemblyManager.getInstance().TouchSupport &&
                    PeripheralAssemblyManager.getInstance().TouchAssembled)
                {
                    // The touch controls start hidden and become visible only once at least one
                    // valid mode has been found.
                    btn_touch_image.Visibility = Visibility.Hidden;
                    title_touch.Visibility = Visibility.Hidden;
                    combobox_touch.Visibility = Visibility.Hidden;
                    bool isFingerValid = false;
                    bool isGloveValid = false;
                    bool isWaterValid = false;
                    // TouchModeValid returns whether the query itself succeeded and writes the
                    // mode's validity into the ref flag. A mode is listed only when both are true.
                    if (PeripheralOperationManager.getInstance().getTouchManager().TouchModeValid(TouchMode_NType.NORMAL_MODE, ref isFingerValid)
                        && isFingerValid)
                    {
                        // Modes are appended in the order finger, glove, water, so a combo box
                        // index maps to the same position in touchModeList.
                        TouchMode finger = new TouchMode();
                        finger.name = "Finger Mode";
                        finger.mode = (int)TouchMode_NType.NORMAL_MODE;
                        this.touchModeList.Add(finger);
                    }

                    if (PeripheralOperationManager.getInstance().getTouchManager().TouchModeValid(TouchMode_NType.GLOVE_MODE, ref isGloveValid)
                        && isGloveValid)
                    {
                        TouchMode glove = new TouchMode();
                        glove.name = "Glove Mode";
                        glove.mode = (int)TouchMode_NType.GLOVE_MODE;
                        this.touchModeList.Add(glove);
                    }

                    if (PeripheralOperationManager.getInstance().getTouchManager().TouchModeValid(TouchMode_NType.WATER_MODE, ref isWaterValid)
                        && isWaterValid)
                    {
                        TouchMode water = new TouchMode();
                        water.name = "Water Mode";
                        water.mode = (int)TouchMode_NType.WATER_MODE;
                        this.touchModeList.Add(water);
                    }

                    // If no mode is valid, the icon, title and combo box all stay hidden.
                    if (this.touchModeList.Count != 0)
                    {
                        btn_touch_image.Visibility = Visibility.Visible;
                        title_touch.Visibility = Visibility.Visible;                      
                        // The icon and title show whenever a mode exists, but the mode picker
                        // shows only while touch is switched on in the view model.
                        combobox_touch.Visibility = DeviceStatusViewModel.GetInstance().Touch.Equals(ConfigurationManager.VALUE_ON) ? Visibility.Visible : Visibility.Hidden;
                        for (int i = 0; i < this.touchModeList.Count; i++)
                        {
                            combobox_touch.Items.Add(this.touchModeList[i].name);
                        }

                        // Finds where the stored touch mode sits in the list. For example, with a
                        // list of finger and water, a stored water mode gives index 1.
                        int currentTouchMode = DeviceStatusViewModel.GetInstance().TouchMode;
                        bool isCurrentTouchModeInModeList = false;
                        int indexOfTouchModeList = 0;
                        foreach (TouchMode item in this.touchModeList)
                        {
                            // If the same mode appeared more than once, the last match would set
                            // the index.
                            if (currentTouchMode == item.mode)
                            {
                                indexOfTouchModeList = this.touchModeList.IndexOf(item);
                                isCurrentTouchModeInModeList = true;
                            }
                        }
                        // When the stored mode is no longer valid, it is reset to the first listed
                        // mode. indexOfTouchModeList is still 0 in that case, so the combo box
                        // selection matches the reset. For example, with a stored glove mode and a
                        // list of finger and water, finger is chosen at index 0.
                        if (!isCurrentTouchModeInModeList)
                        {
                            DeviceStatusViewModel.GetInstance().TouchMode = this.touchModeList[0].mode; //reset current Touch Mode to the first valid mode
                        }
                        // Pushes the chosen mode to the touch hardware. A failure is only logged;
                        // the combo box is still set below.
                        if (!PeripheralOperationManager.getInstance().getTouchManager().SetTouchMode(DeviceStatusViewModel.GetInstance().TouchMode))
                        {
                            log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Set Touch Mode = " + DeviceStatusViewModel.GetInstance().TouchMode.ToString() + " Failed ");
                        }
                        // The selection is set after the mode has been applied, so it shows the
                        // mode the view model now holds.
                        combobox_touch.SelectedIndex = indexOfTouchModeList;
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);
            }
        }
        #endregion  //Touch Mode
        /// <summary>
        /// Sets up the antenna selector from the view model. This method has no try block, so any
        /// exception from AntennaUtil or ECManager reaches the caller.
        /// </summary>
        private void InitAntennaCtrls()
        {
            // The stored AntennaMode is used directly as the combo box index, so its values must
            // match the item order.
            this.mobile_antenna_select.SelectedIndex = DeviceStatusViewModel.GetInstance().AntennaMode;
            // Whether the antenna setting exists depends on the model name held in
            // MainPage.strModelName.
            bool isValid = AntennaUtil.IsConfigAntennaAssembled(MainPage.strModelName);
            if (isValid)
            {
                // AntennaUtil supplies the offset and bit that locate the antenna setting for
                // ECDevice_WriteAntennaMode, and the selected index is the value written.
                // Repeating the write at start-up makes the hardware match the stored choice.
                byte offset = AntennaUtil.GetAntennaConfigOffset();
                int bit = AntennaUtil.GetAntennaConfigBit();
                ECManager.ECDevice_WriteAntennaMode(offset, bit, this.mobile_antenna_select.SelectedIndex);
            }
            // The selector is hidden on models without the antenna setting, but its index is still
            // set from the view model above.
            this.mobile_antenna_select.Visibility = isValid ? Visibility.Visible : Visibility.Hidden;
        }


        #region Battery Mode
        /// <summary>
        /// Loads the battery reading into the view model and, on models that have it, applies the
        /// stored extended battery life mode to the hardware.
        /// </summary>
        private void InitBatteryMode()
        {
            try
            {
                if (PeripheralAssemblyManager.getInstance().Battery1Support &&
                    PeripheralAssemblyManager.getInstance().Battery1Assembled)
                {
                    // The charge percent and charging status are read before UpdateUIStatus so the
                    // battery tile draws the current values.
                    DeviceStatusViewModel.GetInstance().Battery1Remaining = PeripheralOperationManager.getInstance().getBatteryManager().GetSystemBatteryPercent();
                    DeviceStatusViewModel.GetInstance().Battery1Charging = PeripheralOperationManager.getInstance().getBatteryManager().GetSystemBatteryStatus();
                    UpdateUIStatus("battery1");
                    log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Battery1 = " + DeviceStatusViewModel.GetInstance().Battery1Remaining.ToString());
                }
                // The check is a case-sensitive substring match, so any model name containing "CR"
                // hides the battery mode panel. The early return also skips writing the battery
                // mode.
                if (MainPage.strModelName.Contains("CR"))
                {
                    this.stackpanel_battery_mode.Visibility = Visibility.Hidden;
                    return;
                }
                // Pushes the stored battery mode so the hardware matches the view model after
                // start-up.
                ECManager.ECDevice_WriteBatteryMode(DeviceStatusViewModel.GetInstance().BatteryMode);
 

            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger("Exception").Info("Exception() :" + ex.Message + ex.StackTrace);

            }
        }
        /// <summary>
        /// Toggles the extended battery life mode, writes it to the hardware and refreshes the
        /// battery tile.
        /// </summary>
        private void button_battery_mode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any value other than the ON constant is treated as off, so a stored value
                // matching neither constant becomes ON on the first click.
                DeviceStatusViewModel.GetInstance().BatteryMode = (ConfigurationManager.VALUE_ON_EXTENDED_BATTERY_LIFE_MODE == DeviceStatusViewModel.GetInstance().BatteryMode) ? ConfigurationManager.VALUE_OFF_EXTENDED_BATTERY_LIFE_MODE : ConfigurationManager.VALUE_ON_EXTENDED_BATTERY_LIFE_MODE;
                // The view model is updated before the hardware write. If the write throws, the
                // view model already holds the new mode while the hardware may still hold the old
                // one.
                ECManager.ECDevice_WriteBatteryMode(DeviceStatusViewModel.GetInstance().BatteryMode);
                log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Set Battery Mode = " + DeviceStatusViewModel.GetInstance().BatteryMode.ToString());
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
            // The tile refresh sits outside the try block, so it runs even when the toggle or
            // write failed.
            UpdateUIStatus("battery1");
            // Marking the click handled stops it from bubbling to parent elements.
            e.Handled = true;
        }
        #endregion //Battery Mode

        /// <summary>
        /// Stores the flash combo box index as FlashMode and turns the camera flash on for any
        /// index other than 0. For example, index 0 switches the flash off and index 2 switches it
        /// on.
        /// </summary>
        private void combobox_flash_mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DeviceStatusViewModel.GetInstance().FlashMode = this.combobox_flash_mode.SelectedIndex;
                PeripheralOperationManager.getInstance().getUvcManager().SetFlash(this.combobox_flash_mode.SelectedIndex != 0);
                log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Set LED Mode = " + DeviceStatusViewModel.GetInstance().FlashMode.ToString());
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores the selected antenna index in the view model. On models with the antenna setting,
        /// it also writes that index to the hardware at the offset and bit from AntennaUtil, as
        /// InitAntennaCtrls does.
        /// </summary>
        private void mobile_antenna_select_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The view model is updated even on models without the antenna setting, so the
                // stored choice still changes there.
                DeviceStatusViewModel.GetInstance().AntennaMode = this.mobile_antenna_select.SelectedIndex;
                if (AntennaUtil.IsConfigAntennaAssembled(MainPage.strModelName))
                {
                    byte offset = AntennaUtil.GetAntennaConfigOffset();
                    int bit = AntennaUtil.GetAntennaConfigBit();
                    ECManager.ECDevice_WriteAntennaMode(offset, bit, this.mobile_antenna_select.SelectedIndex);
                }
                log4net.LogManager.GetLogger(this.GetType().Name).Info(System.Reflection.MethodBase.GetCurrentMethod() + " Set Antenna Mode = " + DeviceStatusViewModel.GetInstance().AntennaMode.ToString());
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

    }
}
