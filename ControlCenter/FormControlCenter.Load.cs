/*
 * Prepares the control-center window when it loads. It reads colours and a start delay from the
 * application settings and waits out that delay while the form is transparent. It then themes the
 * panels, loads images from a pic folder with embedded fallbacks, builds the tray icon, and starts
 * the EC and other interface objects. Next it reads and clamps the remaining settings and starts a
 * keyboard hook, then reads the hardware key, power, Fn and airplane values into
 * SettingSession.Member, mirroring each into its Set_*_regedit call or rewriting it. It finishes
 * by wiring the radio handlers, starting a background task, checking an OEM string, starting
 * timer1 and filling the identity and hardware labels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using WaitWindow;
using System.Security.Principal;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Security.AccessControl;
using SettingSession;
using ControlCenter.Properties;
using WELVINO_SYSINFO;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Globalization;
using System.Configuration;
using static ControlCenter.EcLib ;

namespace ControlCenter
{
    public partial class FormControlCenter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once when the form loads and does all its work on the UI thread, so every
		/// Thread.Sleep here holds up the window. The order of steps matters: Get_Keys,
		/// Get_PowerKeys and Get_FnKeys run before the switches that read SettingSession.Member,
		/// and the radio handlers are attached only after those switches.
		/// </summary>
		private void FormControlCenter_Load(object sender, EventArgs e)
		{
			//---------------------------------------------------
			// 初始化定义
			//---------------------------------------------------
			Opacity = (double)0;
			// The form was made fully transparent just above, so this pause and the start delay
			// below pass without a visible window.
			Thread.Sleep(1000);
			System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml("#343434");
			System.Drawing.Color color2 = System.Drawing.ColorTranslator.FromHtml("#565656");
			//variable
			try
			{
				// A missing key makes AppSettings return null and ToString throw, so any missing
				// or malformed value sends control to the catch below.
				string formColor = System.Configuration.ConfigurationManager.AppSettings["FormColor"].ToString();
				string panelColor = System.Configuration.ConfigurationManager.AppSettings["PanelColor"].ToString();
				// int.Parse throws on empty or non-numeric text; because this comes before the
				// colour conversion, a bad Delay_Start also discards valid colour settings.
				_Delay_Start = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Delay_Start"].ToString());
				color = System.Drawing.ColorTranslator.FromHtml(formColor);
				color2 = System.Drawing.ColorTranslator.FromHtml(panelColor);
			}
			catch
			{
				// The catch resets all three values together, e.g. valid FormColor and PanelColor
				// but Delay_Start "abc" still gives the fixed greys and a ten-second delay.
				color = System.Drawing.Color.FromArgb(34, 34, 34);
				color2 = System.Drawing.Color.FromArgb(56, 56, 56);
				_Delay_Start = 10;
			}
			
			// Counts the delay down one second per pass, e.g. the fallback of 10 blocks for about
			// ten seconds before any UI setup happens.
			while (_Delay_Start !=0)
            {
				Thread.Sleep(1000);
				_Delay_Start--;
			}
			//---------------------------------------------------
			// UI初始化
			//---------------------------------------------------
			this.BackColor = color;

			// This label keeps a fixed colour no matter what the settings say.
			label_x.BackColor = System.Drawing.Color.DarkSlateGray;
			// Panels take the panel colour and the buttons further down take the form colour, so
			// the buttons stand out against the panels they sit on.
			panel_SystemInfoMain.BackColor = color2;
			panel_BatterySettingsMain.BackColor = color2;
			panel_SettingsMain.BackColor = color2;
			panel_ControlMain.BackColor = color2;
			panel_RecoveryMain.BackColor = color2;
			panel_UserMain.BackColor = color2;
			panel_HelpMain.BackColor = color2;
			panel_SystemInfo.BackColor = color2;
			panel_HardWareInfo.BackColor = color2;
			panel_BatterySettings.BackColor = color2;
			panel_ChargerSettings.BackColor = color2;
			panel_FButtonSettings.BackColor = color2;
			panel_PButtonSettings.BackColor = color2;
			panel_UpDownButtonSettings.BackColor = color2;
			panel_FanSettings.BackColor = color2;
			panel_AutoPowerOnSettings.BackColor = color2;
			panel_FnSettings.BackColor = color2;
			panel_Control.BackColor = color2;
			panel_Recovery.BackColor = color2;
			panel_User.BackColor = color2;
			panel_Help.BackColor = color2;
			btn_HelpInfo0.BackColor = color;
			btn_HelpInfo1.BackColor = color;
			btn_HelpInfo2.BackColor = color;
			btn_HelpInfo3.BackColor = color;
			btn_GoToBackupRecovery.BackColor = color;

			// init 
			panel_Main.Visible = true;
			// Only panel_Main is left showing at start; every sub-panel and navigation button
			// begins hidden.
			panel_SystemInfo.Visible = false;
			panel_HardWareInfo.Visible = false;
			panel_BatterySettings.Visible = false;
			panel_ChargerSettings.Visible = false;
			panel_FButtonSettings.Visible = false;
			panel_PButtonSettings.Visible = false;
			panel_UpDownButtonSettings.Visible = false;
			panel_FanSettings.Visible = false;
			panel_AutoPowerOnSettings.Visible = false;
			panel_FnSettings.Visible = false;
			panel_Control.Visible = false;
			panel_Recovery.Visible = false;
			panel_User.Visible = false;
			panel_Help.Visible = false;
			btn_SystemInfo.Visible = false;
			btn_HardWareInfo.Visible = false;
			btn_BatterySettings.Visible = false;
			btn_ChargerSettings.Visible = false;
			btn_FButton.Visible = false;
			btn_PButton.Visible = false;
			btn_UpDownButton.Visible = false;
			btn_FanSettings.Visible = false;
			btn_AutoPowerOnSettings.Visible = false;
			btn_FnSettings.Visible = false;
			btn_Home.Visible = false;

			// event handle
			pictureBox_SystemInfoMain.Click += panel_SystemInfoMain_Click;
			// The picture and the label inside each main tile share the tile's Click handler, so a
			// click anywhere on the tile does the same thing.
			label_SystemInfoMain.Click += panel_SystemInfoMain_Click;
			pictureBox_BatterySettingsMain.Click += panel_BatterySettingsMain_Click;
			label_BatterySettingsMain.Click += panel_BatterySettingsMain_Click;
			pictureBox_SettingsMain.Click += panel_SettingsMain_Click;
			label_SettingsMain.Click += panel_SettingsMain_Click;
			pictureBox_ControlMain.Click += panel_ControlMain_Click;
			label_ControlMain.Click += panel_ControlMain_Click;
			pictureBox_RecoveryMain.Click += panel_RecoveryMain_Click;
			label_RecoveryMain.Click += panel_RecoveryMain_Click;
			pictureBox_UserMain.Click += panel_UserMain_Click;
			label_UserMain.Click += panel_UserMain_Click;
			pictureBox_HelpMain.Click += panel_HelpMain_Click;
			label_HelpMain.Click += panel_HelpMain_Click;

			// Cleared before the TextBox_Info_Append calls further down write their messages into
			// it.
			textBox_info.Clear();
			// load image
			string pngFile = _currentPath + "\\pic\\SET_OFF.png";
			// A file in the pic folder next to the program overrides the built-in resource;
			// Image.FromFile keeps that file locked for as long as the image is in use.
			if (File.Exists(pngFile))
			{
				img_SET_OFF = System.Drawing.Image.FromFile(pngFile);
			}
			else
			{
				// Copies the embedded resource, so the four switch images always end up set even
				// with no pic folder.
				img_SET_OFF = new Bitmap(Properties.Resources.SET_OFF);
			}

			pngFile = _currentPath + "\\pic\\SET_ON.png";
			if (File.Exists(pngFile))
			{
				img_SET_ON = System.Drawing.Image.FromFile(pngFile);
			}
			else
			{
				img_SET_ON = new Bitmap(Properties.Resources.SET_ON);
			}

			pngFile = _currentPath + "\\pic\\BTN_ON.png";
			if (File.Exists(pngFile))
			{
				img_BTN_ON = System.Drawing.Image.FromFile(pngFile);
			}
			else
			{
				img_BTN_ON = new Bitmap(Properties.Resources.BTN_ON);
			}

			pngFile = _currentPath + "\\pic\\BTN_OFF.png";
			if (File.Exists(pngFile))
			{
				img_BTN_OFF = System.Drawing.Image.FromFile(pngFile);
			}
			else
			{
				img_BTN_OFF = new Bitmap(Properties.Resources.BTN_OFF);
			}

			// Unlike the switch images, these tile images have no embedded fallback; if a file is
			// missing, its picture boxes keep whatever image they already had.
			pngFile = _currentPath + "\\pic\\Mypc.png";
			if (File.Exists(pngFile))
			{
				img_Mypc = System.Drawing.Image.FromFile(pngFile);
				pictureBox_SystemInfoMain.Image = img_Mypc;
				pictureBox_SystemInfo.Image = img_Mypc;
			}

			pngFile = _currentPath + "\\pic\\Battery.png";
			if (File.Exists(pngFile))
			{
				img_Battery = System.Drawing.Image.FromFile(pngFile);
				pictureBox_BatterySettingsMain.Image = img_Battery;
			}

			pngFile = _currentPath + "\\pic\\Setting.png";
			if (File.Exists(pngFile))
			{
				// One Image object is shared by all of these picture boxes, so disposing it would
				// affect every one of them.
				img_Setting = System.Drawing.Image.FromFile(pngFile);
				pictureBox_SettingsMain.Image = img_Setting;
				pictureBox_BatterySettings.Image = img_Setting;
				pictureBox_ChargerSettings.Image = img_Setting;
				pictureBox_SettingsFButton.Image = img_Setting;
				pictureBox_SettingsPButton.Image = img_Setting;
				pictureBox_SettingsUpDownButton.Image = img_Setting;
				pictureBox_Control.Image = img_Setting;
				pictureBox_FanSettings.Image = img_Setting;
				pictureBox_AutoPowerOnSettings.Image = img_Setting;
				pictureBox_FnSettings.Image = img_Setting;
			}

			pngFile = _currentPath + "\\pic\\Control.png";
			if (File.Exists(pngFile))
			{
				img_Control = System.Drawing.Image.FromFile(pngFile);
				pictureBox_ControlMain.Image = img_Control;
			}

			pngFile = _currentPath + "\\pic\\Recovery.png";
			if (File.Exists(pngFile))
			{
				img_Recovery = System.Drawing.Image.FromFile(pngFile);
				pictureBox_RecoveryMain.Image = img_Recovery;
				pictureBox_Recovery.Image = img_Recovery;
			}

			pngFile = _currentPath + "\\pic\\Help.png";
			if (File.Exists(pngFile))
			{
				img_Help = System.Drawing.Image.FromFile(pngFile);
				pictureBox_HelpMain.Image = img_Help;
				pictureBox_Help.Image = img_Help;
			}
			pngFile = _currentPath + "\\pic\\User.png";
			if (File.Exists(pngFile))
			{
				img_User = System.Drawing.Image.FromFile(pngFile);
				pictureBox_UserMain.Image = img_User;
				pictureBox_User.Image = img_User;
			}
			//load Icon
            pngFile = _currentPath + "\\pic\\notifyIcon.ico";
			// The icon is optional; without the file the tray icon stays as it was.
			if (File.Exists(pngFile))
			{
				// The Bitmap is disposed at the end of this block, so only the cloned Icon
				// outlives it.
				using (Bitmap bitmapfile = new Bitmap(pngFile))
				{
					IntPtr hIcon = IntPtr.Zero;
					// Any failure while converting is swallowed and leaves notifyIcon.Icon
					// unchanged.
					try
					{
						// GetHicon creates an unmanaged icon handle that Icon.FromHandle does not
						// take ownership of, so the icon is cloned before the handle is freed in
						// finally.
						hIcon = bitmapfile.GetHicon();
						using (System.Drawing.Icon tmpIcon = System.Drawing.Icon.FromHandle(hIcon))
						{
							notifyIcon.Icon = (System.Drawing.Icon)tmpIcon.Clone();
						}
					}
					catch
					{

					}
					finally
					{
						// The handle is freed only if GetHicon got as far as creating one.
						if (hIcon != IntPtr.Zero)
						{
							DestroyNotifyIconHandle(hIcon);
						}
					}
				}
			}
			//---------------------------------------------------
			// EC 驅動初始化
			//---------------------------------------------------
			Systeminfo = _currentPath + "\\System.ini";
			// A short pause comes before the EC drivers start; the mcEci calls below run after
			// Init_EC_Drivers.
			Thread.Sleep(50);
			Init_EC_Drivers();

			//init Eneio
			mEneInterfance = new EneIoClass();
			// Writes a fixed value to a fixed address through mcEci and then calls ITE_GET_PORT,
			// in that order.
			mcEci.ITE_WRITE(0x1060, 0x80);
			mcEci.ITE_GET_PORT();

			// Create string utils
			ems = new EmString();

			//-----------------------------
			// 讀取 Config檔
			//-----------------------------
			try
			{
				// bool.Parse throws on null or on anything other than true/false text, so a
				// missing key lands in the catch.
				_isDebug = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["debug"]);
				_VERSION_ = System.Configuration.ConfigurationManager.AppSettings["version"].ToString();

				_StartShow = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["StartShow"]);
				Fkey_code = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Fkey_code"].ToString());
				Pkey_code = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Pkey_code"].ToString());
				Skey_code = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Skey_code"].ToString());
				_BLE_F8_Enable = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["BLE_F8_EN"]);
				disp_timeout = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Disp_Timeout"].ToString());
				// Clamps the display timeout to 2 through 20 seconds, e.g. 1 becomes 2 and 30
				// becomes 20; it later sets timer1's interval in seconds.
				if (disp_timeout < 2)
				{
					disp_timeout = 2;
				}
				else if (disp_timeout > 20)
				{
					disp_timeout = 20;
				}
				_EnPercent = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["EnPercent"]);
				_TimerOutShutDown = int.Parse(System.Configuration.ConfigurationManager.AppSettings["TimerOutShutDown"]);
				_Battery_Per = int.Parse(System.Configuration.ConfigurationManager.AppSettings["BatteryPercent"]);
				// PX-154 check time and Battery range(10 - 50)
				if (_TimerOutShutDown < 5)
				{
					// Keeps _TimerOutShutDown within 5 through 120, e.g. 3 becomes 5 and 150
					// becomes 120.
					_TimerOutShutDown = 5;
				}
				else if (_TimerOutShutDown >= 120)
				{
					_TimerOutShutDown = 120;
				}
				// Keeps the battery percentage within 10 through 50, e.g. 5 becomes 10 and 80
				// becomes 50.
				if (_Battery_Per < 10)
				{
					_Battery_Per = 10;
				}
				else if (_Battery_Per > 50)
				{
					_Battery_Per = 50;
				}
				// The airplane key code is not read from its own setting; it always copies the S
				// key code.
				AirPlane_code = Skey_code;
				// HexNumber parsing takes bare hex digits without a 0x prefix, e.g. "1A" gives 26,
				// while "0x1A" throws and ends the program through the catch.
				Torch_IO_ON = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Torch_IO_ON"].ToString(), System.Globalization.NumberStyles.HexNumber);
				Torch_IO_OFF = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Torch_IO_OFF"].ToString(), System.Globalization.NumberStyles.HexNumber);
				Torch_IO_PhysAddr = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Torch_IO_PhysAddr"].ToString(), System.Globalization.NumberStyles.HexNumber);

				Scan_IO_ON = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Scan_IO_ON"].ToString(), System.Globalization.NumberStyles.HexNumber);
				Scan_IO_OFF = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Scan_IO_OFF"].ToString(), System.Globalization.NumberStyles.HexNumber);
				Scan_IO_PhysAddr = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["Scan_IO_PhysAddr"].ToString(), System.Globalization.NumberStyles.HexNumber);

				WDG_Enable = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_Enable"]);
				// Unsigned parsing rejects negative text with an exception, which also ends up in
				// the catch.
				WDG_DelayStartTime = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_DelayStartTime"]);
				WDG_Timer = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_Timer"]);
				// Clamps the watchdog period to 10 through 300 seconds, e.g. 5 becomes 10 and 500
				// becomes 300.
				if (WDG_Timer > 300)
					WDG_Timer = 300; //300秒是最大
				if (WDG_Timer < 10)
					WDG_Timer = 10;  //10秒最小
				// The copy is taken after clamping, so both fields start with the same value
				// inside the range.
				WDG_Timer_T = WDG_Timer;

				WDG_Start = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_Start"].ToString(), System.Globalization.NumberStyles.HexNumber);
				WDG_Stop = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_Stop"].ToString(), System.Globalization.NumberStyles.HexNumber);
				WDG_Feed_dog = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_Feed_dog"].ToString(), System.Globalization.NumberStyles.HexNumber);
				WDG_IO_PhysAddr = UInt32.Parse(System.Configuration.ConfigurationManager.AppSettings["WDG_IO_PhysAddr"].ToString(), System.Globalization.NumberStyles.HexNumber);

				// PX-184 DelayStartTime should less than 600, and more than 10s
				if (WDG_DelayStartTime > 600)
					WDG_DelayStartTime = 600;
				// Clamps the watchdog start delay to 10 through 600 seconds, e.g. 0 becomes 10 and
				// 900 becomes 600.
				if (WDG_DelayStartTime < 10)
					WDG_DelayStartTime = 10;
			}
			catch
			{
				// These defaults are assigned, but the log line and Environment.Exit(0) follow
				// straight away, so any bad or missing setting in the block ends the process.
				_isDebug = true;
				_VERSION_ = "2.0.8.x";
				_StartShow = true;
				Fkey_code = 0xF3;
				Pkey_code = 0xF5;
				Skey_code = 0xF1;
				disp_timeout = 5;
				_EnPercent = false;
				_TimerOutShutDown = 10;
				_Battery_Per = 20;
				WriteLog("ERROR:ConfigurationManager");
				System.Environment.Exit(0);
			}


			// _barcodetimer is a System.Timers.Timer, so barcodetimer_elapsed runs on a
			// thread-pool thread rather than the UI thread; here it is only configured and left
			// stopped.
			_barcodetimer.Interval = barcodetimerInterval;
			_barcodetimer.Enabled = false;
			_barcodetimer.Elapsed += new ElapsedEventHandler(barcodetimer_elapsed);
			_barcodetimer.Stop();

			//-----------------------------
			// 重新計算Panel高度
			//-----------------------------
			if (_isDebug)
			{
				// Debug mode picks the taller panel height and shows the log text box; otherwise
				// the log box is hidden.
				panel_Height = _Height_debug;
				textBox_info.Visible = true;
			}
			else
			{
				panel_Height = _Height;
				textBox_info.Visible = false;
			}

			//-----------------------------
			// 顯示面板
			//-----------------------------
			if (_StartShow)
			{
                // StartShow sets the initial state of switch 5 and turns sound on or off to match
                // it.
                pictureBox_Control_5.Image = img_SET_ON;
                pictureBox_Control_5_status = true;
                enable_sound = true;
            }
            else
            {
                pictureBox_Control_5.Image = img_SET_OFF;
                pictureBox_Control_5_status = false;
                enable_sound = false;
            }
            //-----------------------------
            // 初始化 Hook
            //-----------------------------
            k_hook = new Hook.KeyboardHook();
			// The hook starts before Init_EC and the key reads, so hook_KeyDown can fire while the
			// rest of this method is still running.
			k_hook.KeyDownEvent += new System.Windows.Forms.KeyEventHandler( hook_KeyDown);
			k_hook.Start();

			//-----------------------------
            // 初始化 EC
            //-----------------------------
			Init_EC();

			//-----------------------------
			// 讀 PX Keys
			//-----------------------------
			Thread.Sleep(50);
			// The 50 ms pauses separate the consecutive key, power-button and Fn reads.
			Get_Keys();

			//-----------------------------
			// 讀 power button
			//-----------------------------
			Thread.Sleep(50);
			Get_PowerKeys();

			//-----------------------------
			// 讀 fn key
			//-----------------------------
			Thread.Sleep(50);
			Get_FnKeys();

			Thread.Sleep(50);
			// Called here and again after all the Set_*_regedit calls further down.
			Init_Config_regedit();

			//-----------------------------
			// 取 飛航鎖 Key Code
			//-----------------------------
			Get_AirPlaneKeys();
			Thread.Sleep(50);
			// Get_AirPlaneKeys is called a second time after a 50 ms pause.
			Get_AirPlaneKeys();

			//-----------------------------
			// 初始化
			//-----------------------------
			Thread.Sleep(50);
			// Each "off" switch state maps to its own kit value, e.g. switch 3 off gives
			// WiFiBluetoothKit 0x08, switch 4 off gives GNSSKit 0x20 and switch 9 off gives
			// SIMCardKit 0x10; on gives 0x00 for each.
			if (pictureBox_Control_3_status)  SettingSession.Member.WiFiBluetoothKit = 0x00;
			else                              SettingSession.Member.WiFiBluetoothKit = 0x08;
			if (pictureBox_Control_4_status)  SettingSession.Member.GNSSKit = 0x00;
			else                              SettingSession.Member.GNSSKit = 0x20;
			if (pictureBox_Control_9_status)  SettingSession.Member.SIMCardKit = 0x00;
			else                              SettingSession.Member.SIMCardKit = 0x10;
			// When switch 8 is on, StealthKit becomes 0x02, brightness is set to 0, and the
			// Wi-Fi/BT, GNSS and SIM toggles and their labels are hidden.
			if (pictureBox_Control_8_status)
			{
				SettingSession.Member.StealthKit = 0x02;
				SetBrightness(0);
				label_WiFiBTbtn_ONOFF.Visible = false;
				label_GNSSbtn_ONOFF.Visible = false;
				label_SIMCardbtn_ONOFF.Visible = false;
				pictureBox_Control_3.Visible = false;
				pictureBox_Control_4.Visible = false;
				pictureBox_Control_9.Visible = false;
			}
			else                              SettingSession.Member.StealthKit = 0x00;

			//-----------------------------
			// Initial EC Memory Function FKey
			//-----------------------------
			switch (SettingSession.Member.FKeyKit)
			{
				// For FKeyKit values 0, 1, 2, 4 and 6 the stored name is updated to match; values
				// 5, 7 and any other value change nothing here.
				case 0x00:
					Set_Fkey_regedit("Trigger");
					break;
				case 1:
					Set_Fkey_regedit("WinKey");
					break;
				case 2:
					Set_Fkey_regedit("CtrlAltDel");
					break;
				case 3:
					// Value 3 works in the other direction: the stored name decides the new
					// FKeyKit, e.g. "None" gives 0x07, which later hides the F button switch. An
					// unmatched name leaves FKeyKit at 3.
					string fKeyAction = Get_Fkey_regedit();
					if (fKeyAction == "Torch")
					{
						// Get_Keys runs right before the single change and Set_Keys runs right
						// after it, in that order, in each branch.
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x04;
						Set_Keys();
					}
					else if (fKeyAction == "Trigger")
					{
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x00;
						Set_Keys();
					}
					else if (fKeyAction == "WinKey")
					{
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x01;
						Set_Keys();
					}
					else if (fKeyAction == "CtrlAltDel")
					{
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x02;
						Set_Keys();
					}
					else if (fKeyAction == "None")
					{
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x07;
						Set_Keys();
					}
					// PX-80 F Button has a Disable function
					else if (fKeyAction == "Disable")
					{
						Get_Keys();
						SettingSession.Member.FKeyKit = 0x06;
						Set_Keys();
					}
					break;
				case 4:
					Set_Fkey_regedit("Torch");
					break;
				// PX-80 F Button has a Disable function
				case 6:
					Set_Fkey_regedit("Disable");
					break;
			}

			//-----------------------------
			// Initial EC Memory Function PKey
			//-----------------------------
			switch (SettingSession.Member.PKeyKit)
			{
				// PKeyKit uses multiples of 8, unlike FKeyKit, e.g. "Trigger" is 0x08 here but
				// 0x00 for the F key.
				case 0x08:
					Set_Pkey_regedit("Trigger");
					break;
				case 0x00:
					Set_Pkey_regedit("WinKey");
					break;
				case 0x10:
					Set_Pkey_regedit("CtrlAltDel");
					break;
				case 0x18:
					// For 0x18 the stored P key name sets PKeyKit, e.g. "Disable" gives 0x30 and
					// "None" gives 0x38, which the check further down treats as the P button being
					// turned off.
					string pKeyAction = Get_Pkey_regedit();
					if (pKeyAction == "Torch")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x20;
						Set_Keys();
					}
					else if (pKeyAction == "Trigger")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x08;
						Set_Keys();
					}
					else if (pKeyAction == "WinKey")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x00;
						Set_Keys();
					}
					else if (pKeyAction == "CtrlAltDel")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x10;
						Set_Keys();
					}
					else if (pKeyAction == "None")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x38;
						Set_Keys();
					}
					else if (pKeyAction == "Disable")
					{
						Get_Keys();
						SettingSession.Member.PKeyKit = 0x30;
						Set_Keys();
					}
					break;
				case 0x20:
					Set_Pkey_regedit("Torch");
					break;
				case 0x30:
					Set_Pkey_regedit("Disable");
					break;
			}

			//-----------------------------
			// Initial EC Memory Function UpDownKey
			//-----------------------------
			switch (SettingSession.Member.UpDownKeyKit)
			{
				// 0xC0 has no case here and changes nothing in this switch; it is tested
				// separately further down to clear UpDown_Btn_Status.
				case 0x00:
					Set_UpDown_regedit("Volume");
					break;
				case 0x40:
					Set_UpDown_regedit("Brightness");
					break;
				case 0x80:
					Set_UpDown_regedit("Disable");
					break;
			}

			//-----------------------------
			// Initial EC Memory Battery Settings
			//-----------------------------
			switch (SettingSession.Member.BatteryKit)
			{
				// Values 0x00 and 0x01 both map to "Normal"; only 0x07 hides the battery and
				// charger panels, and unlisted values leave their visibility unchanged.
				case 0x00:
					Set_Battery_regedit("Normal");
					panel_BatteryS.Visible = true;
                    panel_ChargerS.Visible = true;
                    break;
				case 0x01:
					Set_Battery_regedit("Normal");
					panel_BatteryS.Visible = true;
                    panel_ChargerS.Visible = true;
                    break;
				case 0x02:
					Set_Battery_regedit("Reserve");
					panel_BatteryS.Visible = true;
                    panel_ChargerS.Visible = true;
                    break;
				case 0x03:
					Set_Battery_regedit("ReserveCircle");
					panel_BatteryS.Visible = true;
                    panel_ChargerS.Visible = true;
                    break;
				case 0x07:
					Set_Battery_regedit("None");
					panel_BatteryS.Visible = false;
                    panel_ChargerS.Visible = false;
                    break;
			}

			//-----------------------------
			// Initial EC Memory ChargerKit
			//-----------------------------
			switch (SettingSession.Member.ChargerKit)
			{
				// Any ChargerKit value other than 0x00 or 0x08 leaves the stored charger name
				// untouched.
				case 0x00:
					Set_Charger_regedit("Normal");
					break;
				case 0x08:
					Set_Charger_regedit("Safe");
					break;
			}

			//-----------------------------
			// Initial EC Memory FanSettings
			//-----------------------------
			switch (SettingSession.Member.FanKit)
			{
				// 0xE0 also clears btn_FanSettings_Status, which is the only fan value that
				// changes that flag.
				case 0x00:
					Set_Fan_regedit("Normal");
					break;
				case 0x20:
					Set_Fan_regedit("LowSpeed");
					break;
				case 0x40:
					Set_Fan_regedit("Stop");
					break;
				case 0x60:
					Set_Fan_regedit("FullSpeed");
					break;
				case 0xE0:
					Set_Fan_regedit("None");
					btn_FanSettings_Status = false;
					break;
			}

			//-----------------------------
			// Initial EC Memory FnKeySettings
			//-----------------------------
			switch (SettingSession.Member.FnKit)
			{
				// 0x07 also clears btn_FnSettings_Status; values 0x05 and 0x06 have no case.
				case 0x00:
					Set_Fn_regedit("Normal");
					break;
				case 0x01:
					Set_Fn_regedit("Function");
					break;
				case 0x02:
					Set_Fn_regedit("Fx");
					break;
				case 0x03:
					Set_Fn_regedit("OnlyFunction");
					break;
				case 0x04:
					Set_Fn_regedit("OnlyFx");
					break;
				case 0x07:
					Set_Fn_regedit("None");
					btn_FnSettings_Status = false;
					break;
			}

			//-----------------------------
			// Initial EC Memory AutoPowerOnKit
			//-----------------------------
			switch (SettingSession.Member.AutoPowerOnKit)
			{
				// 0x08 means auto power-on is enabled and 0x00 means it is disabled; any other
				// value leaves the stored name unchanged.
				case 0x08:
					Set_AutoPowerOn_regedit("Enable");
					break;
				case 0x00:
					Set_AutoPowerOn_regedit("Disable");
					break;
			}

			//-----------------------------
			// Initial EC Memory AirPlaneModelKit
			//-----------------------------
			switch (SettingSession.Member.AirPlaneModelKit)
			{
				// Only 0x80 locks the airplane switch; 0x00 and every other value unlock it, so
				// the default branch behaves exactly like 0x00.
				case 0x80:
					pictureBox_Control_7.Enabled = false;
					_AirPlaneModeLock = true;
					break;
				case 0x00:
					pictureBox_Control_7.Enabled = true;
					_AirPlaneModeLock = false;
					break;
				default:
					pictureBox_Control_7.Enabled = true;
					_AirPlaneModeLock = false;
					break;

			}

			//-----------------------------
			// 取 FButton/PButton 鎖定狀態
			//-----------------------------
			if (SettingSession.Member.FKeyKit != 0x07)
			{
				// Any FKeyKit except 0x07 counts as the F button being enabled; 0x07 turns it off
				// and hides its switch and label.
				pictureBox_Control_1_status = true;
				pictureBox_Control_1.Image = img_SET_ON;
				Set_FButtonEnable_regedit("Enable");
				F_Btn_Status = true;
			}
			else
			{
				pictureBox_Control_1_status = false;
				Set_FButtonEnable_regedit("Disable");
				pictureBox_Control_1.Image = img_SET_OFF;
				F_Btn_Status = false;
				label_Fbtn_ONOFF.Visible = false;
				pictureBox_Control_1.Visible = false;
			}

			// Same rule for the P button, keyed on 0x38.
			if (SettingSession.Member.PKeyKit != 0x38)
			{
				pictureBox_Control_2_status = true;
				pictureBox_Control_2.Image = img_SET_ON;
				Set_PButtonEnable_regedit("Enable");
				P_Btn_Status = true;
			}
			else
			{
				pictureBox_Control_2_status = false;
				Set_PButtonEnable_regedit("Disable");
				pictureBox_Control_2.Image = img_SET_OFF;
				P_Btn_Status = false;
				label_Pbtn_ONOFF.Visible = false;
				pictureBox_Control_2.Visible = false;
			}

			// Only 0xC0 marks the up/down keys as off; the switch above treats 0x80 as "Disable"
			// without clearing this flag.
			if (SettingSession.Member.UpDownKeyKit != 0xC0)
			{
				UpDown_Btn_Status = true;
			}
			else
			{
				UpDown_Btn_Status = false;
			}

			Thread.Sleep(50);
			// Runs after every Set_*_regedit call above, followed by the second
			// Init_Config_regedit.
			Set_AirPlaneKeys();
			Init_Config_regedit();

			//-----------------------------
			// 取 飛行鎖 狀態
			//-----------------------------
			AirplaneMode = IsAirplaneMode();

			// Only the exact string "1" counts as on; any other result, including null, shows the
			// switch as off.
			if (String.Compare(AirplaneMode, "1") == 0)
			{
				pictureBox_Control_7.Image = img_SET_ON;
				pictureBox_Control_7_status = true;
			}
			else
			{
				pictureBox_Control_7.Image = img_SET_OFF;
				pictureBox_Control_7_status = false;
			}


			//set language table
			Init_Language();
			//取Form 的 Handle
			Handle1 = this.Handle;

			label_UCC_Ver.Text = _VERSION_;
			label_OSInfo.Text = GetOSVersion();
			// Builds the text as version_major.minor_releasedate from the BIOS fields.
			label_BIOS_Ver.Text = BIOSInfo.SMBIOSBIOSVersion + "_" + BIOSInfo.SMBIOSMajorVersion.ToString() +
				"." + BIOSInfo.SMBIOSMinorVersion.ToString() + "_" + BIOSInfo.ReleaseDate;

			//-----------------------------
			// add custom event
			//-----------------------------
			radioButton_FKey_Trigger.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			// All the setting radios share AllRadio_CheckedChanged, attached only now, so any
			// Checked changes made earlier in this method do not reach it.
			radioButton_FKey_WinKey.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_CtrlAltDel.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_Lanch.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_TabTipKeyboard.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_CameraTrigger.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_Torch.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_ControlCenter.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FKey_Customer.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			// PX-80 F Button has a Disable function
			radioButton_FKey_Disable.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);

			radioButton_PKey_Trigger.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_WinKey.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_CtrlAltDel.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_Lanch.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_TabTipKeyboard.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_CameraTrigger.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_Torch.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_ControlCenter.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_Customer.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_PKey_Disable.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);

			radioButton_UpDownKey_Volume.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_UpDownKey_Brightness.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_UpDownKey_Disable.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);

			radioButton_BatteryKit_Normal.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_BatteryKit_Reserve.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_BatteryKit_ReserveCircle.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_ChargerKit_Normal.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_ChargerKit_Safe.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);

			radioButton_FanKit_Normal.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FanKit_LowSpeed.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FanKit_Stop.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FanKit_FullSpeed.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);

			radioButton_FnKit_Normal.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FnKit_Function.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FnKit_Fx.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FnKit_OnlyFunction.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);
			radioButton_FnKit_OnlyFx.CheckedChanged += new System.EventHandler(AllRadio_CheckedChanged);


			GetAsyncKeyState_flag = false;

			// Starts buttontimer_elapsed in the background and returns at once, before the EC
			// version is read.
			Runtask();
			label_EC_Ver.Text = GetECVersion();

			Get_PowerPercent();
			string oemInfo = GetOEM();
			// Only the exact fixed string passes; on a mismatch the value is read once more after
			// 200 ms before the check is treated as failed.
			if (String.Compare(oemInfo, "454D44") == 0)
			{
				TextBox_Info_Append("Check OEM info :Pass " + oemInfo);
				OEM_Check_status = true;
			}
			else
			{
				TextBox_Info_Append("1st Check OEM info :NG " + oemInfo);
				Thread.Sleep(200);
				oemInfo = GetOEM();
				if (String.Compare(oemInfo, "454D44") == 0)
				{
					TextBox_Info_Append("Authorized by OEM : Pass " + oemInfo);
					OEM_Check_status = true;
				}
				else
                {
                    TextBox_Info_Append("Not authorized by OEM." + oemInfo);
					OEM_Check_status = false;
					// On a second mismatch the status is false, OEM_Check_timeout is set to 60 and
					// the failure is logged before the sound and message box.
					OEM_Check_timeout = 60;
					WriteLog("Not authorized by OEM."+ oemInfo);
					//------------------
					// Sound 1
					//------------------
					if (!messageSoundWorker.IsBusy)
					{
						// RunWorkerAsync throws if the worker is still running, so the IsBusy
						// check keeps a sound that is still playing from failing this call.
						messageSoundWorker.RunWorkerAsync();
					}

					TimMessageBox myMessageBox = new TimMessageBox(this.MessageBox_info2, "Not authorized by OEM. " + oemInfo, 10);
					myMessageBox.Show();
				}
			}
			comboBox_Battery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;


			// Converts seconds to milliseconds, e.g. a disp_timeout of 5 gives 5000 ms.
			timer1.Interval = (disp_timeout * 1000);

			timer1.Enabled = true;
			timer1.Start();

            //-----------------------------
            // 隱藏 Program UI
            //-----------------------------
            if (!_StartShow)
			{
				// When the form should start hidden, Opacity stays 0, _isHide is set, and timer1
				// fires after 200 ms instead of the display timeout. _StartShow is flipped to
				// true, so later reads see it as shown.
				_StartShow = true;
				_isHide = true;
				timer1.Interval = 200;
			}
			else
			{
				// Makes the form visible only after all setup above has finished.
				Opacity = (double)1;
			}
			// Serial number, UUID and IMEI come from WMIUtility and are shown with fixed label
			// prefixes.
			label_SN.Text = "SN   : " + ControlCenter.Utilities.WMIUtility.GetBIOSSerialNumber();
			label_UUID.Text = "UUID : " + ControlCenter.Utilities.WMIUtility.ReadUUID();
			label_IMEI.Text = "IMEI : " + ControlCenter.Utilities.WMIUtility.GetIMEI_Two();

			//UI - HardwareInfo
			string cpu_name = ControlCenter.Utilities.WMIUtility.GetCPUname();
			ControlCenter.Utilities.WMIUtility.RAMInfo rami = ControlCenter.Utilities.WMIUtility.ComputerInfo.GetRAMInfo();
			string ram_memory = rami.TotalPhysicalMemoryGBytes.ToString();
			// Shows free and total space of drive C as "free / total", with " GB" added when the
			// node is built.
			string hard_disk_c = ControlCenter.Utilities.WMIUtility.GetHardDiskFreeSpace("C") + " / " + ControlCenter.Utilities.WMIUtility.GetHardDiskSpace("C");
			string gfx_name = ControlCenter.Utilities.WMIUtility.GetGraphicsName();
			string product_id = ControlCenter.Utilities.WMIUtility.GetOSProductId();
			treeView_HardwareInfo.Nodes.Clear();
			// BeginUpdate and EndUpdate stop the tree from redrawing while the five nodes are
			// added; the padded prefixes line up the colons.
			treeView_HardwareInfo.BeginUpdate();

            TreeNode node_cpu = new TreeNode("      CPU : " + cpu_name);
			TreeNode node_memory = new TreeNode("   Memory : " + ram_memory + " GB");
			TreeNode node_disk_c = new TreeNode("   C Disk : " + hard_disk_c + " GB");
			TreeNode node_gfx = new TreeNode("  Graphic : " + gfx_name);
			TreeNode node_id = new TreeNode("ProductId : " + product_id);

			treeView_HardwareInfo.Nodes.Add(node_cpu);
            treeView_HardwareInfo.Nodes.Add(node_memory);
            treeView_HardwareInfo.Nodes.Add(node_disk_c);
            treeView_HardwareInfo.Nodes.Add(node_gfx);
            treeView_HardwareInfo.Nodes.Add(node_id);

            treeView_HardwareInfo.EndUpdate();
		}

        /// <summary>
        /// Binds user32 DestroyIcon under a different managed name; it frees the handle that
        /// GetHicon created for the tray icon.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyNotifyIconHandle(IntPtr hIcon);

        /// <summary>
        /// The task is not awaited, so Load carries on while buttontimer_elapsed runs on a
        /// thread-pool thread.
        /// </summary>
        private void Runtask()
		{
			Task.Run(() => buttontimer_elapsed());
		}

        
    }
}
