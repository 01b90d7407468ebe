using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using DeviceControlCenter.Model;
using System.Windows;
using DeviceControlCenter.VT1;
using DeviceControlCenter.VT4;
using DeviceControlCenter.VT8;
using DeviceControlCenter.ViewModel;
using System.Web;
using System.Windows.Documents;
using DeviceControlCenter.Model.module;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Windows.Threading;


namespace DeviceControlCenter
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        private static bool bUserMode = true;
        private static string strModelName = DeviceInfoManager.GetHwModelName(true);

        #region Password dialog settings
        private static string MD5_OF_EMPTY = "D41D8CD98F00B204E9800998ECF8427E";
        #endregion

        #region Brightness Settings
        private static uint iBrightSliderPerformanceIndex = 0;
        #endregion

        #region Notify Settings
        private static bool bAllowNotify = true;
        #endregion

        #region GetContext
        private static MainPage mpContext = null;
        #endregion

        #region Layout

        internal Grid title;
        internal Label platform_title;
        internal Label platform;
        internal Button btn_info;
        internal Button btn_refresh;
        internal Button btn_lock;
        internal ScrollViewer scrList;
        internal WrapPanel modules;

        internal StackPanel wifi;
        internal Button btn_wifi_image;
        internal Label title_wifi;
        internal Label des_wifi;
        internal Button btn_wifi_config;
        internal Button btn_wifi;
        internal Canvas canvas_busy_wifi;

        internal StackPanel bluetooth;
        internal Button btn_bluetooth_image;
        internal Label title_bluetooth;
        internal Label des_bluetooth;
        internal Button btn_bt_config;
        internal Button btn_bluetooth;
        internal Canvas canvas_busy_bt;

        internal StackPanel mobile;
        internal Button btn_mobile_image;
        internal Label title_mobile;
        internal Label des_mobile;
        internal Button btn_mobile_config;
        internal Button btn_mobile;
        internal ComboBox mobile_antenna_select;
        internal Canvas canvas_busy_mobile;

        internal StackPanel scanner;
        internal Button btn_scanner_image;
        internal Label title_scanner;
        internal Label des_scanner;
        internal Button btn_scanner;
        internal Canvas canvas_busy_scanner;

        internal StackPanel smartcard;
        internal Button btn_smartcard_image;
        internal Label title_smartcard;
        internal Label des_smartcard;
        internal Button btn_smartcard;
        internal Canvas canvas_busy_smartcard;

        internal StackPanel gps;
        internal Button btn_gps_image;
        internal Label title_gps;
        internal Label des_gps;
        internal Button btn_gps_config;
        internal Button btn_gps;
        internal Canvas canvas_busy_gps;

        internal StackPanel battery1;
        internal Button btn_battery1_image;
        internal Label title_battery1;
        internal Label des_battery1;
        internal Button btn_bat1_config;
        internal TextBlock text_batterInfoMore;
        internal StackPanel stackpanel_battery_mode;
        internal Label label_battery_mode;
        internal Button button_battery_mode;

        internal StackPanel camera1;
        internal Button btn_camera1_image;
        internal Label title_camera1;
        internal Label des_camera1;
        internal Button btn_cam1_config;
        internal Button btn_camera1;
        internal Canvas canvas_busy_camera1;

        internal StackPanel camera2;
        internal Button btn_camera2_image;
        internal Label title_camera2;
        internal Label des_camera2;
        internal Button btn_cam2_config;
        internal Button btn_camera2;
        internal ComboBox combobox_flash_mode;
        internal Canvas canvas_busy_camera2;

        internal StackPanel brightness;
        internal Button btn_brightness_image;
        internal Label title_brightness;
        internal Label des_brightness;
        internal Button btn_bright_config;
        internal Slider slider_brightness;
        internal ComboBox combobox_bright_mode;
        internal Button btn_brightness_help;

        internal StackPanel volume;
        internal Button btn_volume_image;
        internal Label title_volume;
        internal Label des_volume;
        internal Slider slider_volume;
        internal Button btn_mute;

        internal StackPanel rotate;
        internal Button btn_rotate_image;
        internal Label title_rotate;
        internal Label des_rotate;
        internal Button btn_rotate_config;
        internal Button btn_rotate_enable;
        internal ComboBox combobox_rotate;

        internal StackPanel touch;
        internal Button btn_touch_image;
        internal Label title_touch;
        internal ComboBox combobox_touch;
        internal Canvas canvas_busy_touch;

        internal Popup BatteryInfoDialog;
        internal TextBox batteryInfoTitle;
        internal StackPanel batteryInfo_stackPanel;
        internal WrapPanel batteryInfo1_wrapPanel;
        internal Label label_batteryInfo1_Title;
        internal Button button_batteryInfo1_Icon;
        internal Label label_batteryInfo1_Status;
        internal WrapPanel batteryInfo2_wrapPanel;
        internal Label label_batteryInfo2_Title;
        internal Button button_batteryInfo2_Icon;
        internal Label label_batteryInfo2_Status;
        internal WrapPanel batteryInfo3_wrapPanel;
        internal Label label_batteryInfo3_Title;
        internal Button button_batteryInfo3_Icon;
        internal Label label_batteryInfo3_Status;

        internal Popup DimmerControlDiaog;
        internal TextBox dimmerControlTitle;
        internal Grid brightness_config;
        internal CheckBox checkBox_low_brightness_mode;
        internal Label label_first_idle_brightness;
        internal TextBox textBox_first_idle_brightness;
        internal Label label_first_idle_time;
        internal TextBox textBox_first_idle_time;
        internal Label label_first_des;
        internal Label label_second_idle_brightness;
        internal TextBox textBox_second_idle_brightness;
        internal Label label_second_idle_time;
        internal TextBox textBox_second_idle_time;
        internal Label label_second_des;
        internal Button dimmer_control_button_ok;
        internal Button dimmer_control_button_cancel;

        internal Popup PasswordDialog;
        internal TextBox TxtBoxTitle;
        internal PasswordBox passwordBox;

        internal Popup ChangePasswordDialog;
        internal TextBox changePwdTitle;
        internal PasswordBox OldPwdBox;
        internal PasswordBox NewPwdBox;
        internal PasswordBox ConfirmNewPwdBox;

        internal Popup brightness_mode_info;
        internal Button btn_BrightnessModeInfoOk;

        #endregion

        public MainPage()
        {
            InitializeComponent();
        }

        #region Layout building

        private void InitializeComponent()
        {
            IsVisibleChanged += Page_IsVisibleChanged;
            LayoutUpdated += Page_LayoutUpdated;

            Grid root = new Grid();
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Header
            title = new Grid();
            platform_title = new Label();
            platform = new Label();
            StackPanel platformPanel = new StackPanel { Orientation = Orientation.Horizontal };
            platformPanel.Children.Add(platform_title);
            platformPanel.Children.Add(platform);
            title.Children.Add(platformPanel);

            btn_info = new Button();
            btn_info.Click += btn_info_Click;
            btn_refresh = new Button();
            btn_refresh.Click += btn_refresh_Click;
            btn_lock = new Button();
            btn_lock.Click += btn_lock_Click;
            StackPanel headerButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            headerButtons.Children.Add(btn_info);
            headerButtons.Children.Add(btn_refresh);
            headerButtons.Children.Add(btn_lock);
            title.Children.Add(headerButtons);

            Grid.SetRow(title, 0);
            root.Children.Add(title);

            // Module list
            scrList = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, PanningMode = PanningMode.VerticalOnly };
            scrList.ManipulationBoundaryFeedback += scrList_ManipulationBoundaryFeedback;
            modules = new WrapPanel();
            scrList.Content = modules;
            Grid.SetRow(scrList, 1);
            root.Children.Add(scrList);

            // Wifi
            wifi = new StackPanel();
            btn_wifi_image = new Button();
            title_wifi = new Label();
            des_wifi = new Label();
            btn_wifi_config = new Button();
            btn_wifi_config.Click += btn_wifi_image_Click;
            btn_wifi = new Button();
            btn_wifi.Click += btn_wifi_Click;
            canvas_busy_wifi = new Canvas();
            modules.Children.Add(CreateModule(wifi, btn_wifi_image, title_wifi, des_wifi, btn_wifi_config, btn_wifi, canvas_busy_wifi));

            // Bluetooth
            bluetooth = new StackPanel();
            btn_bluetooth_image = new Button();
            title_bluetooth = new Label();
            des_bluetooth = new Label();
            btn_bt_config = new Button();
            btn_bt_config.Click += btn_bluetooth_image_Click;
            btn_bluetooth = new Button();
            btn_bluetooth.Click += btn_bluetooth_Click;
            canvas_busy_bt = new Canvas();
            modules.Children.Add(CreateModule(bluetooth, btn_bluetooth_image, title_bluetooth, des_bluetooth, btn_bt_config, btn_bluetooth, canvas_busy_bt));

            // Mobile
            mobile = new StackPanel();
            btn_mobile_image = new Button();
            title_mobile = new Label();
            des_mobile = new Label();
            btn_mobile_config = new Button();
            btn_mobile_config.Click += btn_mobile_image_Click;
            btn_mobile = new Button();
            btn_mobile.Click += btn_mobile_Click;
            mobile_antenna_select = new ComboBox();
            mobile_antenna_select.SelectionChanged += mobile_antenna_select_SelectionChanged;
            canvas_busy_mobile = new Canvas();
            modules.Children.Add(CreateModule(mobile, btn_mobile_image, title_mobile, des_mobile, btn_mobile_config, btn_mobile, mobile_antenna_select, canvas_busy_mobile));

            // Scanner
            scanner = new StackPanel();
            btn_scanner_image = new Button();
            title_scanner = new Label();
            des_scanner = new Label();
            btn_scanner = new Button();
            btn_scanner.Click += btn_scanner_Click;
            canvas_busy_scanner = new Canvas();
            modules.Children.Add(CreateModule(scanner, btn_scanner_image, title_scanner, des_scanner, btn_scanner, canvas_busy_scanner));

            // Smart card
            smartcard = new StackPanel();
            btn_smartcard_image = new Button();
            title_smartcard = new Label();
            des_smartcard = new Label();
            btn_smartcard = new Button();
            btn_smartcard.Click += btn_smartcard_Click;
            canvas_busy_smartcard = new Canvas();
            modules.Children.Add(CreateModule(smartcard, btn_smartcard_image, title_smartcard, des_smartcard, btn_smartcard, canvas_busy_smartcard));

            // GPS
            gps = new StackPanel();
            btn_gps_image = new Button();
            title_gps = new Label();
            des_gps = new Label();
            btn_gps_config = new Button();
            btn_gps_config.Click += btn_gps_image_Click;
            btn_gps = new Button();
            btn_gps.Click += btn_gps_Click;
            canvas_busy_gps = new Canvas();
            modules.Children.Add(CreateModule(gps, btn_gps_image, title_gps, des_gps, btn_gps_config, btn_gps, canvas_busy_gps));

            // Battery
            battery1 = new StackPanel();
            btn_battery1_image = new Button();
            title_battery1 = new Label();
            des_battery1 = new Label();
            btn_bat1_config = new Button();
            btn_bat1_config.Click += btn_battery1_image_Click;
            text_batterInfoMore = new TextBlock();
            Hyperlink batteryInfoMoreLink = new Hyperlink();
            batteryInfoMoreLink.Click += btn_batteryInfo_more_Click;
            text_batterInfoMore.Inlines.Add(batteryInfoMoreLink);
            stackpanel_battery_mode = new StackPanel { Orientation = Orientation.Horizontal };
            label_battery_mode = new Label();
            button_battery_mode = new Button();
            button_battery_mode.Click += button_battery_mode_Click;
            stackpanel_battery_mode.Children.Add(label_battery_mode);
            stackpanel_battery_mode.Children.Add(button_battery_mode);
            modules.Children.Add(CreateModule(battery1, btn_battery1_image, title_battery1, des_battery1, btn_bat1_config, text_batterInfoMore, stackpanel_battery_mode));

            // Camera 1
            camera1 = new StackPanel();
            btn_camera1_image = new Button();
            title_camera1 = new Label();
            des_camera1 = new Label();
            btn_cam1_config = new Button();
            btn_cam1_config.Click += btn_camera1_image_Click;
            btn_camera1 = new Button();
            btn_camera1.Click += btn_camera1_Click;
            canvas_busy_camera1 = new Canvas();
            modules.Children.Add(CreateModule(camera1, btn_camera1_image, title_camera1, des_camera1, btn_cam1_config, btn_camera1, canvas_busy_camera1));

            // Camera 2
            camera2 = new StackPanel();
            btn_camera2_image = new Button();
            title_camera2 = new Label();
            des_camera2 = new Label();
            btn_cam2_config = new Button();
            btn_cam2_config.Click += btn_camera2_image_Click;
            btn_camera2 = new Button();
            btn_camera2.Click += btn_camera2_Click;
            combobox_flash_mode = new ComboBox();
            combobox_flash_mode.SelectionChanged += combobox_flash_mode_SelectionChanged;
            canvas_busy_camera2 = new Canvas();
            modules.Children.Add(CreateModule(camera2, btn_camera2_image, title_camera2, des_camera2, btn_cam2_config, btn_camera2, combobox_flash_mode, canvas_busy_camera2));

            // Brightness
            brightness = new StackPanel();
            btn_brightness_image = new Button();
            title_brightness = new Label();
            des_brightness = new Label();
            btn_bright_config = new Button();
            btn_bright_config.Click += btn_brightness_image_Click;
            slider_brightness = new Slider();
            slider_brightness.ValueChanged += slider_brightness_ValueChanged;
            combobox_bright_mode = new ComboBox();
            btn_brightness_help = new Button();
            btn_brightness_help.Click += btn_brightness_help_Click;
            modules.Children.Add(CreateModule(brightness, btn_brightness_image, title_brightness, des_brightness, btn_bright_config, slider_brightness, combobox_bright_mode, btn_brightness_help));

            // Volume
            volume = new StackPanel();
            btn_volume_image = new Button();
            title_volume = new Label();
            des_volume = new Label();
            slider_volume = new Slider();
            slider_volume.ValueChanged += slider_volume_ValueChanged;
            btn_mute = new Button();
            btn_mute.Click += btn_mute_Click;
            modules.Children.Add(CreateModule(volume, btn_volume_image, title_volume, des_volume, slider_volume, btn_mute));

            // Rotation
            rotate = new StackPanel();
            btn_rotate_image = new Button();
            title_rotate = new Label();
            des_rotate = new Label();
            btn_rotate_config = new Button();
            btn_rotate_config.Click += btn_rotate_image_Click;
            btn_rotate_enable = new Button();
            btn_rotate_enable.Click += btn_rotate_enable_Click;
            combobox_rotate = new ComboBox();
            combobox_rotate.SelectionChanged += combobox_rotate_SelectionChanged;
            modules.Children.Add(CreateModule(rotate, btn_rotate_image, title_rotate, des_rotate, btn_rotate_config, btn_rotate_enable, combobox_rotate));

            // Touch
            touch = new StackPanel();
            btn_touch_image = new Button();
            title_touch = new Label();
            combobox_touch = new ComboBox();
            combobox_touch.SelectionChanged += combobox_touch_SelectionChanged;
            canvas_busy_touch = new Canvas();
            modules.Children.Add(CreateModule(touch, btn_touch_image, title_touch, null, combobox_touch, canvas_busy_touch));

            // Battery information dialog
            BatteryInfoDialog = new Popup();
            batteryInfoTitle = new TextBox();
            batteryInfo_stackPanel = new StackPanel();
            batteryInfo1_wrapPanel = new WrapPanel();
            label_batteryInfo1_Title = new Label();
            button_batteryInfo1_Icon = new Button();
            label_batteryInfo1_Status = new Label();
            batteryInfo1_wrapPanel.Children.Add(label_batteryInfo1_Title);
            batteryInfo1_wrapPanel.Children.Add(button_batteryInfo1_Icon);
            batteryInfo1_wrapPanel.Children.Add(label_batteryInfo1_Status);
            batteryInfo2_wrapPanel = new WrapPanel();
            label_batteryInfo2_Title = new Label();
            button_batteryInfo2_Icon = new Button();
            label_batteryInfo2_Status = new Label();
            batteryInfo2_wrapPanel.Children.Add(label_batteryInfo2_Title);
            batteryInfo2_wrapPanel.Children.Add(button_batteryInfo2_Icon);
            batteryInfo2_wrapPanel.Children.Add(label_batteryInfo2_Status);
            batteryInfo3_wrapPanel = new WrapPanel();
            label_batteryInfo3_Title = new Label();
            button_batteryInfo3_Icon = new Button();
            label_batteryInfo3_Status = new Label();
            batteryInfo3_wrapPanel.Children.Add(label_batteryInfo3_Title);
            batteryInfo3_wrapPanel.Children.Add(button_batteryInfo3_Icon);
            batteryInfo3_wrapPanel.Children.Add(label_batteryInfo3_Status);
            batteryInfo_stackPanel.Children.Add(batteryInfo1_wrapPanel);
            batteryInfo_stackPanel.Children.Add(batteryInfo2_wrapPanel);
            batteryInfo_stackPanel.Children.Add(batteryInfo3_wrapPanel);
            Button batteryInfoOk = new Button { Content = "OK" };
            batteryInfoOk.Click += btn_batteryInfo_ok_Click;
            root.Children.Add(CreateDialog(BatteryInfoDialog, batteryInfoTitle, batteryInfo_stackPanel, batteryInfoOk));

            // Dimmer control dialog
            DimmerControlDiaog = new Popup();
            dimmerControlTitle = new TextBox();
            brightness_config = new Grid();
            brightness_config.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            brightness_config.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            checkBox_low_brightness_mode = new CheckBox();
            label_first_idle_brightness = new Label();
            textBox_first_idle_brightness = new TextBox();
            label_first_idle_time = new Label();
            textBox_first_idle_time = new TextBox();
            label_first_des = new Label();
            label_second_idle_brightness = new Label();
            textBox_second_idle_brightness = new TextBox();
            label_second_idle_time = new Label();
            textBox_second_idle_time = new TextBox();
            label_second_des = new Label();
            AddConfigRow(brightness_config, checkBox_low_brightness_mode, null);
            AddConfigRow(brightness_config, label_first_idle_brightness, textBox_first_idle_brightness);
            AddConfigRow(brightness_config, label_first_idle_time, textBox_first_idle_time);
            AddConfigRow(brightness_config, label_first_des, null);
            AddConfigRow(brightness_config, label_second_idle_brightness, textBox_second_idle_brightness);
            AddConfigRow(brightness_config, label_second_idle_time, textBox_second_idle_time);
            AddConfigRow(brightness_config, label_second_des, null);
            dimmer_control_button_ok = new Button { Content = "OK" };
            dimmer_control_button_ok.Click += dimmer_control_button_ok_Click;
            dimmer_control_button_cancel = new Button { Content = "Cancel" };
            dimmer_control_button_cancel.Click += dimmer_control_button_cancel_Click;
            root.Children.Add(CreateDialog(DimmerControlDiaog, dimmerControlTitle, brightness_config, dimmer_control_button_ok, dimmer_control_button_cancel));

            // Password dialog
            PasswordDialog = new Popup();
            TxtBoxTitle = new TextBox();
            passwordBox = new PasswordBox();
            Button passwordOk = new Button { Content = "OK" };
            passwordOk.Click += Dlg_BtnOK_Click;
            Button passwordClose = new Button { Content = "Close" };
            passwordClose.Click += Dlg_BtnClose_Click;
            root.Children.Add(CreateDialog(PasswordDialog, TxtBoxTitle, passwordBox, passwordOk, passwordClose));

            // Change password dialog
            ChangePasswordDialog = new Popup();
            changePwdTitle = new TextBox();
            OldPwdBox = new PasswordBox();
            NewPwdBox = new PasswordBox();
            ConfirmNewPwdBox = new PasswordBox();
            StackPanel changePwdBody = new StackPanel();
            changePwdBody.Children.Add(OldPwdBox);
            changePwdBody.Children.Add(NewPwdBox);
            changePwdBody.Children.Add(ConfirmNewPwdBox);
            Button changePwdOk = new Button { Content = "OK" };
            changePwdOk.Click += Change_Pwd_Dlg_Btn_OK_Click;
            Button changePwdClose = new Button { Content = "Close" };
            changePwdClose.Click += Change_Pwd_Dlg_Btn_Close_Click;
            root.Children.Add(CreateDialog(ChangePasswordDialog, changePwdTitle, changePwdBody, changePwdOk, changePwdClose));

            // Brightness mode information
            brightness_mode_info = new Popup();
            TextBlock brightnessModeText = new TextBlock { TextWrapping = TextWrapping.Wrap };
            Hyperlink brightnessModeLink = new Hyperlink();
            brightnessModeLink.Click += Hyperlink_Click;
            brightnessModeText.Inlines.Add(brightnessModeLink);
            btn_BrightnessModeInfoOk = new Button { Content = "OK" };
            btn_BrightnessModeInfoOk.Click += btn_BrightnessModeInfoOk_Click;
            root.Children.Add(CreateDialog(brightness_mode_info, null, brightnessModeText, btn_BrightnessModeInfoOk));

            Content = root;
        }

        private static StackPanel CreateModule(StackPanel module, Button image, Label moduleTitle, Label description, params UIElement[] controls)
        {
            StackPanel header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(image);
            StackPanel texts = new StackPanel();
            texts.Children.Add(moduleTitle);
            if (description != null)
            {
                texts.Children.Add(description);
            }
            header.Children.Add(texts);
            module.Children.Add(header);
            foreach (UIElement control in controls)
            {
                module.Children.Add(control);
            }
            return module;
        }

        private static void AddConfigRow(Grid grid, UIElement first, UIElement second)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.SetRow(first, row);
            if (second == null)
            {
                Grid.SetColumnSpan(first, 2);
            }
            grid.Children.Add(first);
            if (second != null)
            {
                Grid.SetRow(second, row);
                Grid.SetColumn(second, 1);
                grid.Children.Add(second);
            }
        }

        private Popup CreateDialog(Popup dialog, TextBox dialogTitle, UIElement body, params Button[] buttons)
        {
            dialog.PlacementTarget = this;
            dialog.Placement = PlacementMode.Center;
            StackPanel content = new StackPanel();
            if (dialogTitle != null)
            {
                content.Children.Add(dialogTitle);
            }
            content.Children.Add(body);
            StackPanel buttonRow = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (Button button in buttons)
            {
                buttonRow.Children.Add(button);
            }
            content.Children.Add(buttonRow);
            dialog.Child = new Border
            {
                Background = Brushes.White,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Child = content
            };
            return dialog;
        }

        #endregion

        #region wifi operation

        private struct wifi_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct wifi_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void WifiOperationCallBackDelegate(Object results);

        #endregion

        #region bluetooth operation

        private struct bt_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct bt_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void BtOperationCallBackDelegate(Object results);

        #endregion

        #region mobile operation

        private struct mobile_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct mobile_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void MobileOperationCallBackDelegate(Object results);

        #endregion

        #region scanner operation

        private struct scanner_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct scanner_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void ScannerOperationCallBackDelegate(Object results);

        #endregion

        #region smartcard operation

        private struct smartcard_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct smartcard_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void SmartCardOperationCallBackDelegate(Object results);

        #endregion

        #region gps operation

        private struct gps_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct gps_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void GpsOperationCallBackDelegate(Object results);

        #endregion

        #region camera operation

        private struct cam_operation_args
        {
            public int nID;
            public Boolean bSetOnOff;
        }
        private struct cam_operation_results
        {
            public int nID;
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void CameraOperationCallBackDelegate(Object results);

        #endregion

        #region touch operation

        private struct touch_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct touch_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        #endregion
    }


}
