/*
 * Refreshes the device status page from the shared DeviceStatusViewModel singleton and the
 * peripheral managers. A caller passes UpdateUIStatus a module key such as "wifi", "camera2" or
 * "all", and only the matching sections are redrawn. Each section reads the current state, swaps
 * in new ImageBrush backgrounds for the feature icon and its on/off switch, and writes a short
 * text label, often through the small description helpers below. The whole refresh runs inside one
 * try block, so an exception in one section is logged and every section after it is skipped for
 * that call.
 */
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DeviceControlCenter
{
    /// <summary>
    /// MainPage.xaml 的互動邏輯
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Redraws the sections named by module. Each section tests its own key or "all" with
        /// case-sensitive string Equals, so "WiFi" or an unknown key updates only the platform
        /// label. A null module still sets the platform label, then throws at the first Equals.
        /// That exception is caught below, so nothing else is drawn.
        /// </summary>
        private void UpdateUIStatus(string module)
        {
            try
            {
                // The logger is named after the runtime type, and each call logs the method
                // signature with the key appended, for example "Void
                // UpdateUIStatus(System.String)wifi", so the log shows which section was asked
                // for.
                var log = log4net.LogManager.GetLogger(this.GetType().Name);
                log.Debug(MethodInfo.GetCurrentMethod()?.ToString() + module);

                // The platform model name is written on every call, whatever the module key,
                // before any section runs.
                platform.Content = DeviceInfoManager.GetHwModelName(false);
                // The lock icon is the only section driven by the page's own bUserMode field
                // rather than by the view model.
                if (module.Equals("lock") || module.Equals("all"))
                {
                    // User mode shows the closed lock image; any other mode shows the open lock.
                    if (bUserMode)
                    {
                        ImageBrush brush = new ImageBrush();
                        // The pack URI loads an image built into the application's resources.
                        // Stretch.Uniform scales it to fit the button while keeping its aspect
                        // ratio. Each refresh builds a fresh brush and bitmap instead of reusing
                        // one.
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/lock.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_lock.Background = brush;
                    }
                    else
                    {
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/unlock.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_lock.Background = brush;
                    }
                }

                // The whole Wi-Fi panel is enabled or disabled from the hardware probe. The icons
                // below follow the model's Wifi string, not the probe, so a disabled panel can
                // still show the "on" artwork if the model says on.
                if (module.Equals("wifi") || module.Equals("all"))
                {
                    //If wifi is not support, disable the module.
                    wifi.IsEnabled = WiFiUtil.Found(true);

                    //Handle wifi switch module.
                    if (DeviceStatusViewModel.GetInstance().Wifi.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Only an exact match with VALUE_ON counts as on. VALUE_OFF, any other
                        // string or an empty value takes the off branch. A null Wifi value throws,
                        // which ends the refresh at this point.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/wifi_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_wifi_image.Background = brush;

                        // The second brush draws the switch graphic. The same button_on and
                        // button_off images are shared by every toggle on the page, while the
                        // first brush uses the feature's own icon.
                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_wifi.Background = brush2;
                    }
                    else
                    {
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/wifi_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_wifi_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_wifi.Background = brush2;
                    }
                    // The label text comes from the helper, which maps the model value back to the
                    // VALUE_ON or VALUE_OFF constant, so it matches the switch drawn above.
                    des_wifi.Content = GetWifiDescription();
                }

                // Bluetooth follows the same pattern as Wi-Fi: the panel's enabled state comes
                // from the hardware probe, and the artwork and label come from the model's
                // Bluetooth string.
                if (module.Equals("bluetooth") || module.Equals("all"))
                {
                    //If bluetooth is not support, disable the module.
                    bluetooth.IsEnabled = BluetoothUtil.Found(true);

                    //Handle bluetooth switch module.
                    if (DeviceStatusViewModel.GetInstance().Bluetooth.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // On state: the Bluetooth icon plus the shared "on" switch image.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/bluetooth_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_bluetooth_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_bluetooth.Background = brush2;
                    }
                    else
                    {
                        // Any value other than VALUE_ON, including an unexpected one, draws the
                        // off artwork.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/bluetooth_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_bluetooth_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_bluetooth.Background = brush2;
                    }
                    des_bluetooth.Content = GetBluetoothDescription();
                }

                // The cellular panel is enabled from the cellular probe. Its artwork follows the
                // model's Cellular value.
                if (module.Equals("mobile") || module.Equals("all"))
                {
                    //If cellular is not support, disable the module.
                    mobile.IsEnabled = CellularUtil.Found(true);

                    //Handle cellular switch module.
                    if (DeviceStatusViewModel.GetInstance().Cellular.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Cellular on: the mobile network icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/mobile_network_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_mobile_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_mobile.Background = brush2;
                    }
                    else
                    {
                        // Cellular off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/mobile_network_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_mobile_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_mobile.Background = brush2;
                    }
                    des_mobile.Content = GetMobileDescription();
                }

                // The scanner section has no hardware probe, so its panel's IsEnabled is never
                // changed here. Only the artwork and label follow the model's Scanner value.
                if (module.Equals("scanner") || module.Equals("all"))
                {

                    //Handle scanner switch module.
                    if (DeviceStatusViewModel.GetInstance().Scanner.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Scanner on: the scanner icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/scanner_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_scanner_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_scanner.Background = brush2;
                    }
                    else
                    {
                        // Scanner off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/scanner_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_scanner_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_scanner.Background = brush2;
                    }
                    des_scanner.Content = GetScannerDescription();
                }

                // The smart card panel is enabled from the smart card probe. Its artwork follows
                // the model's SmartCard value.
                if (module.Equals("smartcard") || module.Equals("all"))
                {
                    //If SmartCard is not support, disable the module.
                    smartcard.IsEnabled = SmartCardUtil.Found(true);

                    //Handle smartcard switch module.
                    if (DeviceStatusViewModel.GetInstance().SmartCard.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Smart card on: its icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/smartcard_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_smartcard_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_smartcard.Background = brush2;
                    }
                    else
                    {
                        // Smart card off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/smartcard_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_smartcard_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_smartcard.Background = brush2;
                    }
                    des_smartcard.Content = GetSmartCardDescription();
                }

                // Like the scanner, GPS has no probe here, so the panel's enabled state is left as
                // it was. Only the icon, switch and label follow the model's GPS value.
                if (module.Equals("gps") || module.Equals("all"))
                {
                    //Handle gps switch module.
                    if (DeviceStatusViewModel.GetInstance().GPS.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // GPS on: the GPS icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/gps_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_gps_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_gps.Background = brush2;
                    }
                    else
                    {
                        // GPS off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/gps_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_gps_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_gps.Background = brush2;
                    }
                    des_gps.Content = GetGPSDescription();
                }

                // The battery icon is chosen in three ways. When no battery is assembled it shows
                // battery_none. When one is assembled and charging it shows battery_charge. When
                // one is assembled and not charging it shows battery_discharge. The charging flag
                // is only read when a battery is assembled.
                if (module.Equals("battery1") || module.Equals("all"))
                {

                    //Handle battery1 module.
                    if (PeripheralAssemblyManager.getInstance().Battery1Assembled)
                    {
                        // Charging state comes from the view model, while presence comes from
                        // PeripheralAssemblyManager, so the two sources are checked in this order.
                        if (DeviceStatusViewModel.GetInstance().Battery1Charging)
                        {
                            ImageBrush brush = new ImageBrush();
                            brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/battery_charge.png", UriKind.RelativeOrAbsolute));
                            brush.Stretch = Stretch.Uniform;
                            btn_battery1_image.Background = brush;
                        }
                        else
                        {
                            ImageBrush brush = new ImageBrush();
                            brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/battery_discharge.png", UriKind.RelativeOrAbsolute));
                            brush.Stretch = Stretch.Uniform;
                            btn_battery1_image.Background = brush;
                        }
                    }
                    else
                    {
                        // With no battery assembled, the charging flag is ignored entirely.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/battery_none.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_battery1_image.Background = brush;
                    }

                    // The battery mode switch lives in the battery1 section, so it is redrawn only
                    // for the "battery1" or "all" keys. It shows on only when BatteryMode equals
                    // the extended battery life constant. Any other mode draws it off.
                    if (ConfigurationManager.VALUE_ON_EXTENDED_BATTERY_LIFE_MODE == DeviceStatusViewModel.GetInstance().BatteryMode)
                    {
                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        button_battery_mode.Background = brush2;
                    }
                    else
                    {
                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        button_battery_mode.Background = brush2;
                    }

                    // The title is taken from Battery1Name whether or not a battery is assembled.
                    title_battery1.Content = PeripheralAssemblyManager.getInstance().Battery1Name;
                    // The charge text follows presence: a remaining value of 85 reads "85%", and
                    // an absent battery reads "N/A" whatever the remaining value holds.
                    des_battery1.Content = PeripheralAssemblyManager.getInstance().Battery1Assembled? DeviceStatusViewModel.GetInstance().Battery1Remaining + "%" : "N/A";
                }

                // Camera indexes are fixed: camera1 is index 0 and camera2 is index 1 in every
                // call to the camera manager.
                if (module.Equals("camera1") || module.Equals("all"))
                {
                    //Handle camera1 on and off.
                    String DeviceName;

                    //If webcam is not support, disable the module.
                    camera1.IsEnabled = PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(0);

                    // The artwork follows the model's Camera1 value. Panel enablement comes from
                    // the camera manager's detection of index 0, so the two can disagree.
                    if (DeviceStatusViewModel.GetInstance().Camera1.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Camera1 on: the front camera icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/front_camera_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_camera1_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_camera1.Background = brush2;
                    }
                    else
                    {
                        // Camera1 off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/front_camera_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_camera1_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_camera1.Background = brush2;
                    }

                    // The title is replaced only by a non-empty name. A null or empty name leaves
                    // whatever title the label already had, whether from the markup or an earlier
                    // refresh.
                    DeviceName = PeripheralOperationManager.getInstance().getCameraManager().getCameraTitle(0);
                    if (DeviceName != null && DeviceName.Length > 0)
                    {
                        title_camera1.Content = DeviceName;
                    }
                    // The description text comes from GetCamera1Description, after the title has
                    // been updated.
                    des_camera1.Content = GetCamera1Description();
                }

                // Camera2 is the same as camera1, but uses index 1. It also controls whether the
                // flash mode selector is shown.
                if (module.Equals("camera2") || module.Equals("all"))
                {
                    //Handle camera2(rear cam) on and off.
                    String DeviceName;

                    //If webcam is not support, disable the module.
                    camera2.IsEnabled = PeripheralOperationManager.getInstance().getCameraManager().IsCamFounded(1);

                    // The artwork follows the model's Camera2 value. This same value also gates
                    // the flash selector below.
                    if (DeviceStatusViewModel.GetInstance().Camera2.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // Camera2 on: the rear camera icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/rear_camera_on.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_camera2_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_camera2.Background = brush2;
                    }
                    else
                    {
                        // Camera2 off, or any value that is not VALUE_ON.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/rear_camera_off.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_camera2_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_camera2.Background = brush2;
                    }

                    // As with camera1, an empty or null name from the manager keeps the previous
                    // title.
                    DeviceName = PeripheralOperationManager.getInstance().getCameraManager().getCameraTitle(1);
                    if (DeviceName != null && DeviceName.Length > 0)
                    {
                        title_camera2.Content = DeviceName;
                    }
                    des_camera2.Content = GetCamera2Description();

                    //Show the flash mode selection only when the rear camera is on.
                    if (PeripheralOperationManager.getInstance().getUvcManager().UnitExist() && DeviceStatusViewModel.GetInstance().Camera2.Equals(ConfigurationManager.VALUE_ON))
                    {
                        // The selector is visible only when the UVC unit exists and the rear
                        // camera is on. If either is false, it is hidden but still takes up its
                        // layout space, because Hidden is used rather than Collapsed.
                        combobox_flash_mode.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // Hidden rather than Collapsed, so the surrounding layout does not shift
                        // when the rear camera is toggled.
                        combobox_flash_mode.Visibility = Visibility.Hidden;
                    }
                    // The selection is synced to the model's FlashMode even while hidden, so the
                    // right item is already chosen when the selector appears.
                    combobox_flash_mode.SelectedIndex = DeviceStatusViewModel.GetInstance().FlashMode;
                }

                // Brightness is read from the view model. A value of 70 shows "70%" and moves the
                // slider to 70.
                if (module.Equals("brightness") || module.Equals("all"))
                {
                    //Handle brightness modify module.
                    des_brightness.Content = DeviceStatusViewModel.GetInstance().Brightness + "%";
                    // Setting Value raises the slider's ValueChanged event when the value differs,
                    // so any handler on it runs during this refresh. WPF also coerces the value
                    // into the slider's Minimum and Maximum range.
                    slider_brightness.Value = DeviceStatusViewModel.GetInstance().Brightness;
                }

                // Unlike brightness, volume is read live from the volume manager rather than from
                // the view model, so the label and slider reflect the system level at the moment
                // of the refresh.
                if (module.Equals("volume") || module.Equals("all"))
                {
                    //Handle volume modify module.
                    int currentVolume = PeripheralOperationManager.getInstance().getVolumeManager().GetSystemVolume();
                    // A level of 40 reads "40%", and the slider is set to the same number.
                    des_volume.Content = currentVolume + "%";
                    slider_volume.Value = (currentVolume);

                    // The mute switch is drawn as on when sound is not muted. Muted sound shows
                    // the mute icon with the switch off.
                    if (!PeripheralOperationManager.getInstance().getVolumeManager().GetSystemMuteStatus())
                    {
                        // Not muted: the normal volume icon and the "on" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/volume_normal.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_volume_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_mute.Background = brush2;
                    }
                    else
                    {
                        // Muted: the mute icon and the "off" switch.
                        ImageBrush brush = new ImageBrush();
                        brush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/volume_mute.png", UriKind.RelativeOrAbsolute));
                        brush.Stretch = Stretch.Uniform;
                        btn_volume_image.Background = brush;

                        ImageBrush brush2 = new ImageBrush();
                        brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                        brush2.Stretch = Stretch.Uniform;
                        btn_mute.Background = brush2;
                    }
                }

                // The rotate label is written before the instance check below, so it is set even
                // on the path where the switch is not redrawn.
                if (module.Equals("rotate") || module.Equals("all"))
                {
                    //Handle rotate modify module.
                    des_rotate.Content = GetRotateDescription();

                    // The rotate switch is redrawn only when the view model instance is not null.
                    if (DeviceStatusViewModel.GetInstance() != null)
                    {
                        // Rotation counts as on only when the value exactly matches VALUE_ON. Any
                        // other value draws the switch off.
                        if (DeviceStatusViewModel.GetInstance().Rotate.Equals(ConfigurationManager.VALUE_ON))
                        {
                            ImageBrush brush2 = new ImageBrush();
                            brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_on.png", UriKind.RelativeOrAbsolute));
                            brush2.Stretch = Stretch.Uniform;
                            btn_rotate_enable.Background = brush2;
                        }
                        else
                        {
                            ImageBrush brush2 = new ImageBrush();
                            brush2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resource/button_off.png", UriKind.RelativeOrAbsolute));
                            brush2.Stretch = Stretch.Uniform;
                            btn_rotate_enable.Background = brush2;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged at Info level to the "Exception" logger, with the message
                // and stack trace joined without a separator. The exception is not rethrown, so
                // callers get no sign that later sections were skipped.
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
        }



        /// <summary>
        /// Normalizes the model's Wifi value to one of the two configuration constants. VALUE_ON
        /// passes through, and every other string, including unexpected ones, becomes VALUE_OFF. A
        /// null Wifi value throws here as well.
        /// </summary>
        private String GetWifiDescription()
        {
            if (DeviceStatusViewModel.GetInstance().Wifi.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping as the Wi-Fi helper, applied to the model's Bluetooth value.
        /// </summary>
        private String GetBluetoothDescription()
        {
            if (DeviceStatusViewModel.GetInstance().Bluetooth.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping, applied to the model's Cellular value, which labels the mobile section.
        /// </summary>
        private String GetMobileDescription()
        {
            if (DeviceStatusViewModel.GetInstance().Cellular.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping, applied to the model's Scanner value.
        /// </summary>
        private String GetScannerDescription()
        {
            if (DeviceStatusViewModel.GetInstance().Scanner.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping, applied to the model's SmartCard value.
        /// </summary>
        private String GetSmartCardDescription()
        {
            if (DeviceStatusViewModel.GetInstance().SmartCard.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping, applied to the model's GPS value.
        /// </summary>
        private String GetGPSDescription()
        {
            if (DeviceStatusViewModel.GetInstance().GPS.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }

        /// <summary>
        /// Same mapping, applied to the model's Touch value. Only VALUE_ON passes through, and
        /// anything else yields VALUE_OFF.
        /// </summary>
        private String GetTouchDescription()
        {
            if (DeviceStatusViewModel.GetInstance().Touch.Equals(ConfigurationManager.VALUE_ON))
            {
                return ConfigurationManager.VALUE_ON;
            }
            else
            {
                return ConfigurationManager.VALUE_OFF;
            }
        }



    }
}
