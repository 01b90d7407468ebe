/*
 * Reads the current state of each peripheral (audio, Wi-Fi, Bluetooth, cameras, cellular, scanner,
 * smart card, GPS, brightness, rotation, battery) into the shared DeviceStatusViewModel singleton,
 * opens and closes the page's popup dialogs, checks their input, and switches the peripheral
 * controls between a locked and an unlocked state. A peripheral is read or unlocked only when
 * PeripheralAssemblyManager reports it both supported and assembled, and locked only when it is
 * supported and lock-by-password. The readings come from PeripheralOperationManager or the static
 * *Util classes. Password entry hashes the typed text with MD5 through FormsAuthentication and
 * compares the result with the hash string held in the view model; a match calls EnterAdminMode
 * and then UpdateUIStatus("lock"). Nearly every method catches and logs all exceptions, so a
 * failure leaves whatever state was already set instead of propagating.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DeviceControlCenter.ViewModel;
using System.Threading;
using System.Web.Security;
using System.Management;
using log4net;
using DeviceControlCenter.Utils;
using System.Windows.Interop;
using System.Reflection;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;
using static DeviceControlCenter.ViewModel.PeripheralOperationManager;

namespace DeviceControlCenter
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        #region get basic device info

        /// <summary>
        /// Returns VALUE_ON only when Camera1 equals VALUE_ON exactly, with a case-sensitive
        /// comparison; any other value maps to VALUE_OFF. Camera1 must not be null, because Equals
        /// is called on it outside any try block.
        /// </summary>
        private string GetCamera1Description()
        {
            if (DeviceStatusViewModel.GetInstance().Camera1.Equals(ConfigurationManager.VALUE_ON))
                return ConfigurationManager.VALUE_ON;
            else
                return ConfigurationManager.VALUE_OFF;
        }
        /// <summary>
        /// Same mapping as GetCamera1Description, applied to Camera2, with the same non-null
        /// requirement.
        /// </summary>
        private string GetCamera2Description()
        {
            if (DeviceStatusViewModel.GetInstance().Camera2.Equals(ConfigurationManager.VALUE_ON))
                return ConfigurationManager.VALUE_ON;
            else
                return ConfigurationManager.VALUE_OFF;
        }
        /// <summary>
        /// Turns the integer RotateMode into a display label. For example, a RotateMode of 3
        /// returns "Landscape flipped", and 7 falls to the default and returns an empty string.
        /// </summary>
        private string GetRotateDescription()
        {
            try
            {
                int iValue = DeviceStatusViewModel.GetInstance().RotateMode;
                // Only 0 through 4 have labels; negative or larger values reach the default case.
                switch (iValue)
                {
                    case 0: //autorotating
                        return "Auto";
                    case 1: //Landscape
                        return "Landscape";
                    case 2: //Portrait
                        return "Portrait";
                    case 3: //Landscape flipped
                        return "Landscape flipped";
                    case 4: //Portrait flipped
                        return "Portrait flipped";

                    default:
                        return "";

                }
            }
            catch (Exception e)
            {
                // Errors are logged at Info level to the logger named "Exception", and the caller
                // gets the same empty string as for an unknown mode.
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
                return "";

            }
        }

        #endregion

        #region UI operation

        /// <summary>
        /// Copies live peripheral readings into the view model, one block per peripheral. A block
        /// runs only when the peripheral is supported, assembled and, for most of them, detected by
        /// its Found or IsCamFounded check. When any of these fails, that view model property is
        /// not written and keeps its previous value.
        /// </summary>
        private void GetSystemSettings()
        {
            try
            {
                // Every peripheral query below runs only after this call returns.
                DeviceInfoManager.WaitDevicesAlready();
                //get volume
                if (PeripheralAssemblyManager.getInstance().VolumeSupport && PeripheralAssemblyManager.getInstance().VolumeAssembled)
                {
                    // Mute is stored as VALUE_ON/VALUE_OFF text, while Volume is stored as the raw
                    // value the volume manager returns.
                    DeviceStatusViewModel.GetInstance().Mute = (PeripheralOperationManager.getInstance().getVolumeManager().GetSystemMuteStatus()) ? ConfigurationManager.VALUE_ON : ConfigurationManager.VALUE_OFF;
                    DeviceStatusViewModel.GetInstance().Volume = PeripheralOperationManager.getInstance().getVolumeManager().GetSystemVolume();
                }

                // Found(false) is a third gate after support and assembly; if it reports the
                // adapter missing, Wifi is left untouched rather than set to off.
                if (PeripheralAssemblyManager.getInstance().WifiSupport && PeripheralAssemblyManager.getInstance().WifiAssembled && WiFiUtil.Found(false))
                {

                    if (PeripheralOperationManager.getInstance().getWifiManager().GetWiFiStatus())
                    {
                        DeviceStatusViewModel.GetInstance().Wifi = ConfigurationManager.VALUE_ON;

                    }
                    else
                    {

                        DeviceStatusViewModel.GetInstance().Wifi = ConfigurationManager.VALUE_OFF;

                    }

                }
                if (PeripheralAssemblyManager.getInstance().BtSupport && PeripheralAssemblyManager.getInstance().BtAssembled && BluetoothUtil.Found(false))
                {
                    // Only ST_ENABLED counts as on; every other Bluetooth status, whatever it is,
                    // is shown as off.
                    BluetoothManager.BluetoothStatus btStatus = PeripheralOperationManager.getInstance().getBluetoothManager().GetBluetoothStatus();

                    if (BluetoothManager.BluetoothStatus.ST_ENABLED == btStatus)
                    {
                        DeviceStatusViewModel.GetInstance().Bluetooth = ConfigurationManager.VALUE_ON;

                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Bluetooth = ConfigurationManager.VALUE_OFF;
                    }

                }
                // Camera index 0 corresponds to Camera1 and index 1 to Camera2, both for detection
                // and for the status query.
                if (PeripheralAssemblyManager.getInstance().Camera1Support && PeripheralAssemblyManager.getInstance().Camera1Assembled && PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(0))
                {
                    if (PeripheralOperationManager.getInstance().getCameraManager().GetCamStatus(0))
                    {
                        DeviceStatusViewModel.GetInstance().Camera1 = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Camera1 = ConfigurationManager.VALUE_OFF;
                    }
                }

                if (PeripheralAssemblyManager.getInstance().Camera2Support && PeripheralAssemblyManager.getInstance().Camera2Assembled && PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(1))
                {
                    // The status is read once into bFlag so that the view model and the LED update
                    // below use the same reading.
                    bool bFlag = PeripheralOperationManager.getInstance().getCameraManager().GetCamStatus(1);

                    if (bFlag)
                    {
                        DeviceStatusViewModel.GetInstance().Camera2 = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Camera2 = ConfigurationManager.VALUE_OFF;
                    }

                    // Only the second camera drives the camera LED; Camera1 has no matching call
                    // here.
                    UpdateCameraLED(bFlag);
                }

                if (PeripheralAssemblyManager.getInstance().CellularSupport && PeripheralAssemblyManager.getInstance().CellularAssembled && CellularUtil.Found(false))
                {
                    bool bEnabled = false;
                    // On is shown only when the query succeeds and also reports enabled. For
                    // example, a query that returns false leaves the result as off even if
                    // bEnabled came back true.
                    if (CellularUtil.GetCellularStatus(ref bEnabled) && bEnabled)
                    {
                        DeviceStatusViewModel.GetInstance().Cellular = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Cellular = ConfigurationManager.VALUE_OFF;
                    }
                }

                if (PeripheralAssemblyManager.getInstance().ScannerSupport && PeripheralAssemblyManager.getInstance().ScannerAssembled && ScannerUtil.Found())
                {
                    bool bEnabled = false;
                    // Same rule as cellular: a failed query or a disabled scanner both give
                    // VALUE_OFF.
                    if (ScannerUtil.GetScannerStatus(ref bEnabled) && bEnabled)
                    {
                        DeviceStatusViewModel.GetInstance().Scanner = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().Scanner = ConfigurationManager.VALUE_OFF;
                    }
                }
                if (PeripheralAssemblyManager.getInstance().SmartCardSupport && PeripheralAssemblyManager.getInstance().SmartCardAssembled && SmartCardUtil.Found(false))
                {
                    bool bEnabled = false;
                    // Same success-and-enabled rule, applied to the smart card.
                    if (SmartCardUtil.GetSmartCardStatus(ref bEnabled) && bEnabled)
                    {
                        DeviceStatusViewModel.GetInstance().SmartCard = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().SmartCard = ConfigurationManager.VALUE_OFF;
                    }
                }

                if (PeripheralAssemblyManager.getInstance().GpsSupport && PeripheralAssemblyManager.getInstance().GpsAssembled && GpsUtil.Found())
                {
                    bool bEnabled = false;
                    // Same success-and-enabled rule, applied to GPS.
                    if (GpsUtil.GetGpsStatus(ref bEnabled) && bEnabled)
                    {
                        DeviceStatusViewModel.GetInstance().GPS = ConfigurationManager.VALUE_ON;
                    }
                    else
                    {
                        DeviceStatusViewModel.GetInstance().GPS = ConfigurationManager.VALUE_OFF;
                    }
                }

                // Brightness is read only after support and assembly pass; there is no separate
                // detection check for it.
                if (PeripheralAssemblyManager.getInstance().BrightnessSupport && PeripheralAssemblyManager.getInstance().BrightnessAssembled)
                    DeviceStatusViewModel.GetInstance().Brightness = PeripheralOperationManager.getInstance().getBrightnessManager().GetBrightness();

                // Auto-rotation is read only when a G-sensor is present and the model name is not
                // the one excluded here. This block writes the Rotate on/off text, which is
                // separate from the integer RotateMode that GetRotateDescription reads.
                if (PeripheralAssemblyManager.getInstance().OrientationSupport && PeripheralAssemblyManager.getInstance().OrientationAssembled && !strModelName.Equals("DT395CR") && PeripheralOperationManager.getInstance().getRotateManager().IsGSensorExist())
                {
                    if (PeripheralOperationManager.getInstance().getRotateManager().IsSystemAutoRotationEnable())
                        DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_ON;
                    else
                        DeviceStatusViewModel.GetInstance().Rotate = ConfigurationManager.VALUE_OFF;
                }

                if (PeripheralAssemblyManager.getInstance().Battery1Support && PeripheralAssemblyManager.getInstance().Battery1Assembled)
                {
                    // Remaining percent and charging state are both read from the system battery
                    // manager, and the percent is then written to the debug log.
                    DeviceStatusViewModel.GetInstance().Battery1Remaining = PeripheralOperationManager.getInstance().getBatteryManager().GetSystemBatteryPercent();
                    DeviceStatusViewModel.GetInstance().Battery1Charging = PeripheralOperationManager.getInstance().getBatteryManager().GetSystemBatteryStatus();
                    LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + " Battery = " + DeviceStatusViewModel.GetInstance().Battery1Remaining);
                }
            }
            catch (Exception e)
            {
                // A single try covers every block, so an exception in one peripheral skips all the
                // blocks after it, while the values already written stay in the view model.
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);

            }
        }

        /// <summary>
        /// Opens or closes the dimmer popup. On opening, it reloads the five fields from the view
        /// model, so edits left from an earlier cancelled session are discarded. Closing does not
        /// touch the fields.
        /// </summary>
        private void ShowDimmerControlDialog(bool bShow)
        {
            try
            {
                this.DimmerControlDiaog.IsOpen = bShow;

                var model = DeviceStatusViewModel.GetInstance();
                // Fields are filled only when the dialog is being shown; the popup's IsOpen is set
                // before this check in both cases.
                if (bShow && model != null)
                {
                    checkBox_low_brightness_mode.IsChecked = model.LowBrightnessMode;
                    textBox_first_idle_brightness.Text = model.LowBrightnessFirstValue;
                    textBox_first_idle_time.Text = model.LowBrightnessFirstIdleTime;
                    textBox_second_idle_brightness.Text = model.LowBrightnessSecondValue;
                    textBox_second_idle_time.Text = model.LowBrightnessSecondIdleTime;
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }


        /// <summary>
        /// Opens or closes the password popup and, on opening, puts keyboard focus in the password
        /// box so the user can type at once.
        /// </summary>
        private void ShowPasswordDialog(bool bShow)
        {
            try
            {
                this.PasswordDialog.IsOpen = bShow;
               
                if (bShow)
                {
                    this.passwordBox.Focus();
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }

        }

        /// <summary>
        /// Shows or hides the brightness mode help popup; there is no other state to prepare.
        /// </summary>
        private void ShowBrightnessModeHelpDialog(bool bShow)
        {
            try
            {
                this.brightness_mode_info.IsOpen = bShow;
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }

        #endregion

        #region dlg button operation

        /// <summary>
        /// Checks the four dimmer fields in a fixed order: first brightness, first idle time,
        /// second brightness, then second idle time together with the ordering rule. The first
        /// failure shows an error box and returns, leaving the dialog open and the view model
        /// unchanged. The values are written back only when every check passes.
        /// </summary>
        private void dimmer_control_button_ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text; the bare catch
                // below turns all of these into the same range message.
                var first_brightness = int.Parse(textBox_first_idle_brightness.Text);
                // Both ends are accepted: 0 and 100 pass, while -1 and 101 are rejected.
                if (first_brightness < 0 || first_brightness > 100)
                {
                    System.Windows.MessageBox.Show("Please input positive integer between 0-100.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Please input positive integer between 0-100.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                var first_idle_time = int.Parse(textBox_first_idle_time.Text);
                // Zero passes this check; only negative idle times are rejected.
                if (first_idle_time < 0)
                {
                    System.Windows.MessageBox.Show("Please input positive integer.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Please input positive integer.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            try
            {
                // Same 0 to 100 inclusive rule as the first brightness.
                var second_brightness = int.Parse(textBox_second_idle_brightness.Text);
                if (second_brightness < 0 || second_brightness > 100)
                {
                    System.Windows.MessageBox.Show("Please input positive integer between 0-100.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Please input positive integer between 0-100.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            try
            {
                var second_idle_time = int.Parse(textBox_second_idle_time.Text);
                if (second_idle_time < 0)
                {
                    System.Windows.MessageBox.Show("Please input positive integer.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The first idle time is parsed again here because the earlier local is scoped to
                // its own try block. It already parsed successfully above.
                var first_idle_time = int.Parse(textBox_first_idle_time.Text);
                // The second idle time must be strictly greater than the first. For example, a
                // first of 30 with a second of 30 is rejected, while 30 and 31 pass.
                if (second_idle_time <= first_idle_time)
                {
                    System.Windows.MessageBox.Show("Second idle time must be greater than first idle time.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show("Please input positive integer.", "Control Center", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The text is stored exactly as typed, not the parsed integers, so text such as " 30",
            // which int.Parse accepts, is saved with its spaces.
            var model = DeviceStatusViewModel.GetInstance();
            if (model != null)
            {
                if (!string.IsNullOrEmpty(textBox_first_idle_time.Text))
                {
                    model.LowBrightnessFirstIdleTime = textBox_first_idle_time.Text;
                }
                if (!string.IsNullOrEmpty(textBox_first_idle_brightness.Text))
                {
                    model.LowBrightnessFirstValue = textBox_first_idle_brightness.Text;
                }
                if (!string.IsNullOrEmpty(textBox_second_idle_time.Text))
                {
                    model.LowBrightnessSecondIdleTime = textBox_second_idle_time.Text;
                }
                if (!string.IsNullOrEmpty(textBox_second_idle_brightness.Text))
                {
                    model.LowBrightnessSecondValue = textBox_second_idle_brightness.Text;
                }
                // A null IsChecked, the checkbox's indeterminate state, is treated the same as
                // unchecked and turns the mode off.
                if (checkBox_low_brightness_mode.IsChecked.HasValue)
                {
                    if (checkBox_low_brightness_mode.IsChecked.Value)
                    {
                        model.LowBrightnessMode = true;
                    }
                    else
                    {
                        model.LowBrightnessMode = false;
                    }
                }
                else
                {
                    model.LowBrightnessMode = false;
                }
            }

            try { 
            // The dialog closes only after the values have been saved.
            ShowDimmerControlDialog(false);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Closes the dialog without writing anything; the next opening reloads the stored values
        /// into the fields.
        /// </summary>
        private void dimmer_control_button_cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowDimmerControlDialog(false);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
          
        }

        /// <summary>
        /// The mouse clicked the enter system OK button
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Dlg_BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is closed before the password is checked, so after a wrong password the
            // user has to open it again.
            try
            {
                ShowPasswordDialog(false);
                // HashPasswordForStoringInConfigFile returns the MD5 digest as uppercase
                // hexadecimal. The stored Password must use that same format, because the
                // comparison below is a case-sensitive Equals.
                string strPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(passwordBox.Password, "MD5");
                // The typed password is cleared right after hashing, so it is not kept in the box
                // whether or not it matches.
                this.passwordBox.Clear();
                if (strPassword.Equals(DeviceStatusViewModel.GetInstance().Password))
                {
                    // The controls are unlocked first, and then UpdateUIStatus is given "lock".
                    EnterAdminMode();
                    UpdateUIStatus("lock");
                }
                else
                {
                    System.Windows.MessageBox.Show("Wrong password", "Control Center", MessageBoxButton.OK, MessageBoxImage.Warning); 
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The mouse clicked the enter system dialog close button
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Dlg_BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The box is cleared before the dialog closes, so cancelling leaves no typed
                // password behind.
                this.passwordBox.Clear();
                ShowPasswordDialog(false);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The user clicks the change password hyper link and we should show the change password dialog.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void Hyperlink_Change_Pwd_Click(object sender, RoutedEventArgs e)
        {
            // The entry dialog is closed before the change dialog opens, so only one password
            // popup is open at a time.
            this.ShowPasswordDialog(false);
            this.ShowChangePasswordDialog(true);
        }
        /// <summary>
        /// Clears all three password boxes on both opening and closing, so neither path leaves old
        /// input in the dialog.
        /// </summary>
        private void ShowChangePasswordDialog(bool bShow)
        {
            try
            {
                this.OldPwdBox.Clear();
                this.ConfirmNewPwdBox.Clear();
                this.NewPwdBox.Clear();
                this.ChangePasswordDialog.IsOpen = bShow;
                if (bShow)
                {
                    this.OldPwdBox.Focus();
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }

        private void Change_Pwd_Dlg_Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The confirmation is checked before the old password. On a mismatch the dialog
                // stays open with the user's input still in the boxes.
                if (!NewPwdBox.Password.Equals(ConfirmNewPwdBox.Password))
                {
                    System.Windows.MessageBox.Show("Please confirm the new password", "Control Center");
                    return;
                }
                // The old password is verified the same way as at login: its MD5 hex hash must
                // equal the stored Password string.
                if (!System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(OldPwdBox.Password, "MD5")
                    .Equals(DeviceStatusViewModel.GetInstance().Password))
                {
                    System.Windows.MessageBox.Show("Wrong old password", "Control Center");
                    return;
                }
                // When both new-password boxes are empty they match, and the hash of the empty
                // string is what gets stored.
                string strNewPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(NewPwdBox.Password, "MD5");
                // Only the hash is saved into the view model; the plain new password is not
                // assigned anywhere here.
                DeviceStatusViewModel.GetInstance().Password = strNewPwd;
                // Closing the dialog through ShowChangePasswordDialog also clears the three boxes
                // before the confirmation message appears.
                this.ShowChangePasswordDialog(false);
                System.Windows.MessageBox.Show("Password has been successfully modified", "Control Center");
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the change dialog, which clears its boxes, and leaves the stored password
        /// unchanged.
        /// </summary>
        private void Change_Pwd_Dlg_Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ShowChangePasswordDialog(false);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this.GetType().Name).Debug(MethodInfo.GetCurrentMethod() + ex.Message + ex.StackTrace);
            }
        }
        #endregion

        #region Lock system operation

        /// <summary>
        /// Disables the controls of every peripheral that is supported and marked lock-by-password.
        /// It only ever disables: controls of peripherals without the lock flag keep whatever
        /// enabled state they already had.
        /// </summary>
        private void EnterUserMode()
        {
            try
            {
                // Assembly is not checked here, so a supported but unassembled peripheral with the
                // lock flag is still disabled.
                if (PeripheralAssemblyManager.getInstance().WifiSupport && PeripheralAssemblyManager.getInstance().WifiLockByPassword)
                {
                    btn_wifi.IsEnabled = false;
                    btn_wifi_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().BtSupport && PeripheralAssemblyManager.getInstance().BtLockByPassword)
                {
                    btn_bluetooth.IsEnabled = false;
                    btn_bluetooth_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().CellularSupport && PeripheralAssemblyManager.getInstance().CellularLockByPassword)
                {
                    btn_mobile.IsEnabled = false;
                    btn_mobile_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().ScannerSupport && PeripheralAssemblyManager.getInstance().ScannerLockByPassword)
                {
                    btn_scanner.IsEnabled = false;
                    btn_scanner_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().SmartCardSupport && PeripheralAssemblyManager.getInstance().SmartCardLockByPassword)
                {
                    btn_smartcard.IsEnabled = false;
                    btn_smartcard_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().GpsSupport && PeripheralAssemblyManager.getInstance().GpsLockByPassword)
                {
                    btn_gps.IsEnabled = false;
                    btn_gps_image.IsEnabled = false;
                }
                // The battery has no toggle button, so locking it disables its image and the
                // battery mode button.
                if (PeripheralAssemblyManager.getInstance().Battery1Support && PeripheralAssemblyManager.getInstance().Battery1LockByPassword)
                {
                    btn_battery1_image.IsEnabled = false;
                    button_battery_mode.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().Camera1Support && PeripheralAssemblyManager.getInstance().Camera1LockByPassword)
                {
                    btn_camera1.IsEnabled = false;
                    btn_camera1_image.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().Camera2Support && PeripheralAssemblyManager.getInstance().Camera2LockByPassword)
                {
                    btn_camera2.IsEnabled = false;
                    btn_camera2_image.IsEnabled = false;
                }
                // Brightness locking covers the slider, the image, the mode combo box and the help
                // button together.
                if (PeripheralAssemblyManager.getInstance().BrightnessSupport && PeripheralAssemblyManager.getInstance().BrightnessLockByPassword)
                {
                    slider_brightness.IsEnabled = false;
                    btn_brightness_image.IsEnabled = false;
                    combobox_bright_mode.IsEnabled = false;
                    btn_brightness_help.IsEnabled = false;
                }
                // Volume locking covers the slider, the image and the mute button.
                if (PeripheralAssemblyManager.getInstance().VolumeSupport && PeripheralAssemblyManager.getInstance().VolumeLockByPassword)
                {
                    slider_volume.IsEnabled = false;
                    btn_volume_image.IsEnabled = false;
                    btn_mute.IsEnabled = false;
                }
                if (PeripheralAssemblyManager.getInstance().OrientationSupport && PeripheralAssemblyManager.getInstance().OrientationLockByPassword)
                {
                    btn_rotate_image.IsEnabled = false;
                    btn_rotate_enable.IsEnabled = false;
                }
                // The user-mode flag is set last, so an exception in any block above leaves it
                // unchanged even though some controls are already disabled.
                bUserMode = true;
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }

        }

        /// <summary>
        /// Enables the controls of every peripheral that is supported and assembled, regardless of
        /// its lock-by-password setting. Controls of unassembled peripherals are not enabled here.
        /// </summary>
        private void EnterAdminMode()
        {
            try
            {
                if (PeripheralAssemblyManager.getInstance().WifiSupport && PeripheralAssemblyManager.getInstance().WifiAssembled)
                {
                    btn_wifi.IsEnabled = true;
                    btn_wifi_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().BtSupport && PeripheralAssemblyManager.getInstance().BtAssembled)
                {
                    btn_bluetooth.IsEnabled = true;
                    btn_bluetooth_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().CellularSupport && PeripheralAssemblyManager.getInstance().CellularAssembled)
                {
                    btn_mobile.IsEnabled = true;
                    btn_mobile_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().ScannerSupport && PeripheralAssemblyManager.getInstance().ScannerAssembled)
                {
                    btn_scanner.IsEnabled = true;
                    btn_scanner_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().SmartCardSupport && PeripheralAssemblyManager.getInstance().SmartCardAssembled)
                {
                    btn_smartcard.IsEnabled = true;
                    btn_smartcard_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().GpsSupport && PeripheralAssemblyManager.getInstance().GpsAssembled)
                {
                    btn_gps.IsEnabled = true;
                    btn_gps_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().Battery1Support && PeripheralAssemblyManager.getInstance().Battery1Assembled)
                {
                    btn_battery1_image.IsEnabled = true;
                    button_battery_mode.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().Camera1Support && PeripheralAssemblyManager.getInstance().Camera1Assembled)
                {
                    btn_camera1.IsEnabled = true;
                    btn_camera1_image.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().Camera2Support && PeripheralAssemblyManager.getInstance().Camera2Assembled)
                {
                    btn_camera2.IsEnabled = true;
                    btn_camera2_image.IsEnabled = true;
                }
                // These four brightness controls match the set that EnterUserMode disables, so
                // locking and unlocking act on the same controls.
                if (PeripheralAssemblyManager.getInstance().BrightnessSupport && PeripheralAssemblyManager.getInstance().BrightnessAssembled)
                {
                    slider_brightness.IsEnabled = true;
                    btn_brightness_image.IsEnabled = true;
                    combobox_bright_mode.IsEnabled = true;
                    btn_brightness_help.IsEnabled = true;
                }
                if (PeripheralAssemblyManager.getInstance().VolumeSupport && PeripheralAssemblyManager.getInstance().VolumeAssembled)
                {
                    slider_volume.IsEnabled = true;
                    btn_volume_image.IsEnabled = true;
                    btn_mute.IsEnabled = true;

                }
                if (PeripheralAssemblyManager.getInstance().OrientationSupport && PeripheralAssemblyManager.getInstance().OrientationAssembled)
                {
                    btn_rotate_image.IsEnabled = true;
                    btn_rotate_enable.IsEnabled = true;
                }
                // Cleared only after every block has run without an exception.
                bUserMode = false;
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Sizes the layout by resolution before applying peripheral status. An exception in the
        /// first call skips the second, because both share one try block.
        /// </summary>
        private void AdjustUIByModelName()
        {
            try
            {
                AdjustUISizeByResolution();
                AdjustUIPeripheralStatus();
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }

        #endregion
    }
}
