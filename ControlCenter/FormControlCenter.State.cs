using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static ControlCenter.EcLib;

namespace ControlCenter
{
    /// <summary>
    /// The control center's main window: tiles for system information, battery, settings, control,
    /// recovery, version and help, a tray icon, the EC register switches and the side-button poll.
    /// This part holds the controls and the state the other parts share, and the helpers they call.
    /// </summary>
    public partial class FormControlCenter : Form
    {
        #region controls (created in InitializeComponent)
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Panel panel_HelpMain;
        private System.Windows.Forms.Label label_HelpMain;
        private System.Windows.Forms.PictureBox pictureBox_HelpMain;
        private System.Windows.Forms.Panel panel_UserMain;
        private System.Windows.Forms.Label label_UserMain;
        private System.Windows.Forms.PictureBox pictureBox_UserMain;
        private System.Windows.Forms.Panel panel_RecoveryMain;
        private System.Windows.Forms.Label label_RecoveryMain;
        private System.Windows.Forms.PictureBox pictureBox_RecoveryMain;
        private System.Windows.Forms.Panel panel_ControlMain;
        private System.Windows.Forms.Label label_ControlMain;
        private System.Windows.Forms.PictureBox pictureBox_ControlMain;
        private System.Windows.Forms.Panel panel_SettingsMain;
        private System.Windows.Forms.Label label_SettingsMain;
        private System.Windows.Forms.PictureBox pictureBox_SettingsMain;
        private System.Windows.Forms.Panel panel_BatterySettingsMain;
        private System.Windows.Forms.Label label_BatterySettingsMain;
        private System.Windows.Forms.PictureBox pictureBox_BatterySettingsMain;
        private System.Windows.Forms.Panel panel_SystemInfoMain;
        private System.Windows.Forms.Label label_SystemInfoMain;
        private System.Windows.Forms.PictureBox pictureBox_SystemInfoMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_btn;
        private System.Windows.Forms.Button btn_Home;
        private System.Windows.Forms.Button btn_SystemInfo;
        private System.Windows.Forms.Button btn_HardWareInfo;
        private System.Windows.Forms.Button btn_BatterySettings;
        private System.Windows.Forms.Button btn_ChargerSettings;
        private System.Windows.Forms.Button btn_FButton;
        private System.Windows.Forms.Button btn_PButton;
        private System.Windows.Forms.Button btn_UpDownButton;
        private System.Windows.Forms.Button btn_FanSettings;
        private System.Windows.Forms.Button btn_AutoPowerOnSettings;
        private System.Windows.Forms.Button btn_FnSettings;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Info;
        private System.Windows.Forms.Panel panel_SystemInfo;
        private System.Windows.Forms.Label label_IMEI;
        private System.Windows.Forms.Label label_UUID;
        private System.Windows.Forms.TreeView treeView_HardwareInfo;
        private System.Windows.Forms.Panel panel_fenge;
        private System.Windows.Forms.Label label_SN;
        private System.Windows.Forms.Label label_SystemInfo;
        private System.Windows.Forms.PictureBox pictureBox_SystemInfo;
        private System.Windows.Forms.Panel panel_BatterySettings;
        private System.Windows.Forms.Panel panel_BatteryS;
        private System.Windows.Forms.ComboBox comboBox_Battery;
        private System.Windows.Forms.RadioButton radioButton_BatteryKit_Normal;
        private System.Windows.Forms.RadioButton radioButton_BatteryKit_Reserve;
        private System.Windows.Forms.RadioButton radioButton_BatteryKit_ReserveCircle;
        private System.Windows.Forms.PictureBox pictureBox_BatterySettings;
        private System.Windows.Forms.Label label_BatterySettings;
        private System.Windows.Forms.Panel panel_ChargerSettings;
        private System.Windows.Forms.Panel panel_ChargerS;
        private System.Windows.Forms.RadioButton radioButton_ChargerKit_Safe;
        private System.Windows.Forms.RadioButton radioButton_ChargerKit_Normal;
        private System.Windows.Forms.PictureBox pictureBox_NeverSleep;
        private System.Windows.Forms.PictureBox pictureBox_ChargerSettings;
        private System.Windows.Forms.Label label_ChargerSettings;
        private System.Windows.Forms.Label label_Charger;
        private System.Windows.Forms.Panel panel_FButtonSettings;
        private System.Windows.Forms.RadioButton radioButton_FKey_ControlCenter;
        private System.Windows.Forms.RadioButton radioButton_FKey_Customer;
        private System.Windows.Forms.PictureBox pictureBox_SettingsFButton;
        private System.Windows.Forms.TextBox textBox_FKey;
        private System.Windows.Forms.RadioButton radioButton_FKey_CameraTrigger;
        private System.Windows.Forms.RadioButton radioButton_FKey_CtrlAltDel;
        private System.Windows.Forms.RadioButton radioButton_FKey_TabTipKeyboard;
        private System.Windows.Forms.RadioButton radioButton_FKey_WinKey;
        private System.Windows.Forms.RadioButton radioButton_FKey_Disable;
        private System.Windows.Forms.RadioButton radioButton_FKey_Torch;
        private System.Windows.Forms.RadioButton radioButton_FKey_Lanch;
        private System.Windows.Forms.RadioButton radioButton_FKey_Trigger;
        private System.Windows.Forms.Label label_FButtonSettings;
        private System.Windows.Forms.Panel panel_PButtonSettings;
        private System.Windows.Forms.RadioButton radioButton_PKey_ControlCenter;
        private System.Windows.Forms.RadioButton radioButton_PKey_Customer;
        private System.Windows.Forms.PictureBox pictureBox_SettingsPButton;
        private System.Windows.Forms.RadioButton radioButton_PKey_Lanch;
        private System.Windows.Forms.RadioButton radioButton_PKey_Trigger;
        private System.Windows.Forms.RadioButton radioButton_PKey_Torch;
        private System.Windows.Forms.RadioButton radioButton_PKey_CtrlAltDel;
        private System.Windows.Forms.TextBox textBox_PKey;
        private System.Windows.Forms.RadioButton radioButton_PKey_WinKey;
        private System.Windows.Forms.RadioButton radioButton_PKey_CameraTrigger;
        private System.Windows.Forms.RadioButton radioButton_PKey_Disable;
        private System.Windows.Forms.RadioButton radioButton_PKey_TabTipKeyboard;
        private System.Windows.Forms.Label label_PButtonSettings;
        private System.Windows.Forms.Panel panel_UpDownButtonSettings;
        private System.Windows.Forms.PictureBox pictureBox_SettingsUpDownButton;
        private System.Windows.Forms.RadioButton radioButton_UpDownKey_Disable;
        private System.Windows.Forms.RadioButton radioButton_UpDownKey_Brightness;
        private System.Windows.Forms.RadioButton radioButton_UpDownKey_Volume;
        private System.Windows.Forms.Label label_UpDownButtonSettings;
        private System.Windows.Forms.Panel panel_Control;
        private System.Windows.Forms.Label label_AirPlanebtn_ONOFF;
        private System.Windows.Forms.PictureBox pictureBox_Control_7;
        private System.Windows.Forms.Label label_SIMCardbtn_ONOFF;
        private System.Windows.Forms.PictureBox pictureBox_Control_9;
        private System.Windows.Forms.Label label_GNSSbtn_ONOFF;
        private System.Windows.Forms.Label label_Stealthbtn_ONOFF;
        private System.Windows.Forms.Label label_MCbtn_ONOFF;
        private System.Windows.Forms.Label label_StartShow_ONOFF;
        private System.Windows.Forms.Label label_WiFiBTbtn_ONOFF;
        private System.Windows.Forms.Label label_Pbtn_ONOFF;
        private System.Windows.Forms.Label label_Fbtn_ONOFF;
        private System.Windows.Forms.PictureBox pictureBox_Control_5;
        private System.Windows.Forms.PictureBox pictureBox_Control_6;
        private System.Windows.Forms.PictureBox pictureBox_Control_8;
        private System.Windows.Forms.PictureBox pictureBox_Control_4;
        private System.Windows.Forms.PictureBox pictureBox_Control_3;
        private System.Windows.Forms.PictureBox pictureBox_Control_1;
        private System.Windows.Forms.PictureBox pictureBox_Control_2;
        private System.Windows.Forms.PictureBox pictureBox_Control;
        private System.Windows.Forms.Label label_Control;
        private System.Windows.Forms.Panel panel_Recovery;
        private System.Windows.Forms.Button btn_GoToBackupRecovery;
        private System.Windows.Forms.Label label_RecoveryInfo;
        private System.Windows.Forms.PictureBox pictureBox_Recovery;
        private System.Windows.Forms.Label label_Recovery;
        private System.Windows.Forms.Panel panel_User;
        private System.Windows.Forms.Label label_Language_Text;
        private System.Windows.Forms.ComboBox comboBox_Language;
        private System.Windows.Forms.Label label_EC_Ver;
        private System.Windows.Forms.Label label_EC_V_Text;
        private System.Windows.Forms.Label label_BIOS_Ver;
        private System.Windows.Forms.Label label_BIOS_V_Test;
        private System.Windows.Forms.Label label_UCC_V_Text;
        private System.Windows.Forms.Label label_OSInfo;
        private System.Windows.Forms.Label label_UCC_Ver;
        private System.Windows.Forms.Label label_OSinfo_V_Text;
        private System.Windows.Forms.PictureBox pictureBox_User;
        private System.Windows.Forms.Button btn_UpdateCheck;
        private System.Windows.Forms.Label label_User;
        private System.Windows.Forms.Panel panel_Help;
        private System.Windows.Forms.Button btn_HelpInfo3;
        private System.Windows.Forms.Button btn_HelpInfo2;
        private System.Windows.Forms.Button btn_HelpInfo1;
        private System.Windows.Forms.PictureBox pictureBox_Help;
        private System.Windows.Forms.Label label_Help;
        private System.Windows.Forms.Button btn_HelpInfo0;
        private System.Windows.Forms.Panel panel_FanSettings;
        private System.Windows.Forms.RadioButton radioButton_FanKit_FullSpeed;
        private System.Windows.Forms.PictureBox pictureBox_FanSettings;
        private System.Windows.Forms.RadioButton radioButton_FanKit_Normal;
        private System.Windows.Forms.RadioButton radioButton_FanKit_LowSpeed;
        private System.Windows.Forms.Label label_FanSettings;
        private System.Windows.Forms.RadioButton radioButton_FanKit_Stop;
        private System.Windows.Forms.Panel panel_AutoPowerOnSettings;
        private System.Windows.Forms.Label label_AutoPowerOn;
        private System.Windows.Forms.PictureBox pictureBox_AutoPowerOn;
        private System.Windows.Forms.PictureBox pictureBox_AdapterConncect;
        private System.Windows.Forms.PictureBox pictureBox_AutoPowerOnSettings;
        private System.Windows.Forms.Label label_AdapterConncect;
        private System.Windows.Forms.Label label_AutoPowerOnSettings;
        private System.Windows.Forms.Panel panel_FnSettings;
        private System.Windows.Forms.RadioButton radioButton_FnKit_OnlyFx;
        private System.Windows.Forms.PictureBox pictureBox_FnSettings;
        private System.Windows.Forms.RadioButton radioButton_FnKit_OnlyFunction;
        private System.Windows.Forms.Label label_FnSettings;
        private System.Windows.Forms.RadioButton radioButton_FnKit_Normal;
        private System.Windows.Forms.RadioButton radioButton_FnKit_Function;
        private System.Windows.Forms.RadioButton radioButton_FnKit_Fx;
        private System.Windows.Forms.Panel panel_HardWareInfo;
        private System.Windows.Forms.Label label_BatInfo;
        private System.Windows.Forms.Label label_ChargeInfo;
        private System.Windows.Forms.PictureBox pictureBox_HardWareInfo;
        private System.Windows.Forms.Label label_HardWareInfo;
        private System.Windows.Forms.TextBox textBox_info;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_x;
        private System.Windows.Forms.Label label_ControlCenter;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer TimerCatchInfo;
        #endregion

        #region state
        // Page sizes: the designer lays the pages out with these, so they are set before InitializeComponent.
        private int panel_Width = 450;
        private int panel_Height_min = 38;
        private int _Height = 360;
        private int _Height_debug = 299;
        private int panel_Height = 360;

        // The program folder: Language.xml, System.ini, pic\, help\ and Starter.exe are found here.
        private string _currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        // EC access
        private ECInterface mcEci;
        private EneIoClass mEneInterfance;
        private int mEc_PlatformValue = 1;
        private ushort mReadReg01, mReadReg02, mReadReg03;
        private ushort mWriteValue01, mWriteValue02, mWriteValue03;
        private ushort mFT1, mFT2, mFT3, mFT4, mFT5;
        private string Systeminfo;
        private string mSystemName;
        private string[] SystemInitFile_AllContents;
        private StreamReader sr;

        // EC readout shown in debug mode
        private uint Duty, Duty1, T1, T2, T3, GPUT, mShutdown_Code, AC_State;
        private ushort RpmValue, RpmValue1, Battery_Update_Status;
        private ushort CHGR_ChargerOption, CHGR_InputCurrent, CHGR_ChargingCurrent, CHGR_ChargingVoltage;
        private ushort CHGR_ManufacturerID, CHGR_DeviceID, CHGR_ChargerREG3E;
        private byte xEC_Bt1RSOC, BAT1_RelativeStateOfChgL;
        private byte ECversion00, ECversion01, ECversion02, ECversion03, ECversion04;
        private byte ECversion0Y, ECversion0M, ECversion0D, PdVersionMainVersion, PdVersionSubVersion;
        private ushort mKeyboard_Value;
        private double iBatTemp;
        private ushort BAT1_Voltage, TempCurrent, BAT1_Current;
        private ushort BAT1_FullChargeCapacity, BAT1_ChargingCurrent, BAT1_ChargingVoltage, BAT1_RemainingCapacity;
        private ushort BAT1_BatteryStatus1, BAT1_CycleCount, BAT1_DesignCapacity, BAT1_DesignVoltage;
        private string mS_tempCurrent, mS_tempCurrent1;
        private int info_timer_updata;

        // App.config
        private bool _isDebug, _StartShow, _BLE_F8_Enable, _EnPercent, WDG_Enable;
        private string _VERSION_;
        private int Fkey_code, Pkey_code, Skey_code, AirPlane_code;
        private int disp_timeout, _TimerOutShutDown, _Battery_Per, _Delay_Start;
        private uint Torch_IO_ON, Torch_IO_OFF, Torch_IO_PhysAddr;
        private uint Scan_IO_ON, Scan_IO_OFF, Scan_IO_PhysAddr;
        private uint WDG_DelayStartTime, WDG_Timer, WDG_Timer_T, WDG_Start, WDG_Stop, WDG_Feed_dog, WDG_IO_PhysAddr;

        // Images of the switches, buttons and tiles
        private Image img_SET_ON, img_SET_OFF, img_BTN_ON, img_BTN_OFF;
        private Image img_Mypc, img_Battery, img_Setting, img_Control, img_Recovery, img_Help, img_User;

        // Switch and page state
        private bool pictureBox_Control_1_status, pictureBox_Control_2_status, pictureBox_Control_3_status;
        private bool pictureBox_Control_4_status, pictureBox_Control_5_status, pictureBox_Control_6_status;
        private bool pictureBox_Control_7_status, pictureBox_Control_8_status, pictureBox_Control_9_status;
        private bool pictureBox_NeverSleep_status;
        private bool F_Btn_Status, P_Btn_Status, UpDown_Btn_Status;
        private bool btn_FanSettings_Status = true;
        private bool btn_FnSettings_Status = true;
        private bool AutoPowerOn_CheckState, AdapterConncect_CheckState;
        private bool _AirPlaneModeLock, AirPlane_code_readflg;
        private string AirplaneMode;
        private bool enable_sound, _isHide, _isExit;
        private bool GetAsyncKeyState_flag, GetAsyncKeyState_Pkey_flag;
        private string _ProcessName_FKey, _ProcessName_PKey;
        private string LanguageText, MessageBox_info1, MessageBox_info2;

        // OEM authorisation: the program ends OEM_Check_timeout seconds after a failed check.
        private bool OEM_Check_status;
        private int OEM_Check_timeout = 60;

        // Adapter watch
        private string battery_adapter_status, battery_percent;
        private bool shutdown_flag;

        // Barcode scanner trigger: released barcodetimerInterval ms after a scan key
        private System.Timers.Timer _barcodetimer = new System.Timers.Timer();
        private int barcodetimerInterval = 3000;

        private BackgroundWorker clickSoundWorker = new BackgroundWorker();
        private BackgroundWorker messageSoundWorker = new BackgroundWorker();
        private Hook.KeyboardHook k_hook;
        private EmString ems;
        private IntPtr Handle1;
        #endregion

        #region user32 / kernel32
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern int PostMessage(int hwnd, uint msg, int wParam, int lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_POWER_STATUS
        {
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte SystemStatusFlag;
            public int BatteryLifeTime;
            public int BatteryFullLifeTime;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetSystemPowerStatus(out SYSTEM_POWER_STATUS sps);

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;
        #endregion

        public FormControlCenter()
        {
            InitializeComponent();
            clickSoundWorker.DoWork += clickSoundWorker_DoWork;
            messageSoundWorker.DoWork += messageSoundWorker_DoWork;
        }

        /// <summary>
        /// Adds a line to the debug text box. The side-button poll and the timers call it from other
        /// threads, so it is handed to the UI thread then.
        /// </summary>
        private void TextBox_Info_Append(string str)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(TextBox_Info_Append), str);
                return;
            }
            textBox_info.AppendText(str + Environment.NewLine);
        }

        /// <summary>Appends a dated line to ControlCenter.log in the program folder.</summary>
        private void WriteLog(string str)
        {
            try
            {
                File.AppendAllText(_currentPath + "\\ControlCenter.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + str + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>true keeps the system and the display awake; false lets them sleep again.</summary>
        private void SleepCtr(bool neverSleep)
        {
            if (neverSleep)
            {
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
            }
            else
            {
                SetThreadExecutionState(ES_CONTINUOUS);
            }
        }

        /// <summary>Schedules a shutdown in _TimerOutShutDown seconds (the adapter was pulled).</summary>
        private void shutdown()
        {
            shutdown_flag = true;
            TextBox_Info_Append("shutdown -s -t " + _TimerOutShutDown);
            WriteLog("shutdown -s -t " + _TimerOutShutDown);
            Shutdown_Cmd("-s -t " + _TimerOutShutDown);
        }

        /// <summary>Cancels the shutdown that shutdown() scheduled.</summary>
        private void cancelshutdown()
        {
            shutdown_flag = false;
            TextBox_Info_Append("shutdown -a");
            WriteLog("shutdown -a");
            Shutdown_Cmd("-a");
        }

        private void reboot()
        {
            WriteLog("shutdown -r -t 0");
            Shutdown_Cmd("-r -t 0");
        }

        private void Shutdown_Cmd(string args)
        {
            try
            {
                ProcessStartInfo si = new ProcessStartInfo("shutdown.exe", args);
                si.CreateNoWindow = true;
                si.UseShellExecute = false;
                Process.Start(si);
            }
            catch
            {
            }
        }

        /// <summary>
        /// battery_adapter_status becomes "Online", "Offline" or "Unknown"; battery_percent the charge as a
        /// fraction (0.15 for 15 %).
        /// </summary>
        private void GetPowerStatus()
        {
            SYSTEM_POWER_STATUS sps;
            if (GetSystemPowerStatus(out sps))
            {
                battery_adapter_status = sps.ACLineStatus == 1 ? "Online" : sps.ACLineStatus == 0 ? "Offline" : "Unknown";
                battery_percent = (sps.BatteryLifePercent / 100f).ToString();
            }
        }

        /// <summary>The EC firmware version: its five version bytes at offset 0x00 of the platform's base.</summary>
        private string GetECVersion()
        {
            byte[] ver = new byte[5];
            for (int i = 0; i < ver.Length; i++)
            {
                if (mEc_PlatformValue == 0)
                    ver[i] = (byte)mcEci.ITE_READ((uint)(0x400 + i));
                else if (mEc_PlatformValue == 1)
                    ver[i] = (byte)mcEci.ITE_READ((uint)(0xC400 + i));
                else
                    ver[i] = mEneInterfance.ITE_READ(0xF000 + i);
            }
            return string.Format("{0:X2}.{1:X2}.{2:X2}.{3:X2}.{4:X2}", ver[0], ver[1], ver[2], ver[3], ver[4]);
        }

        /// <summary>The close mark hides the window to the tray; the tray menu exits.</summary>
        private void label_x_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }
            _isHide = true;
            this.Hide();
        }

        private void label_x_MouseMove(object sender, MouseEventArgs e)
        {
            label_x.BackColor = Color.Red;
        }

        private void label_x_MouseLeave(object sender, EventArgs e)
        {
            label_x.BackColor = Color.DarkSlateGray;
        }

        /// <summary>The click sound (sound\click.wav), while sound is on (the Start Show switch).</summary>
        private void clickSoundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (enable_sound)
            {
                PlaySound(_currentPath + "\\sound\\click.wav");
            }
        }

        /// <summary>The sound that comes with a message (sound\message.wav).</summary>
        private void messageSoundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            PlaySound(_currentPath + "\\sound\\message.wav");
        }

        private void PlaySound(string wavFile)
        {
            if (File.Exists(wavFile))
            {
                using (SoundPlayer player = new SoundPlayer(wavFile))
                {
                    player.PlaySync();
                }
            }
        }
    }
}
