using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlCenter
{
	public partial class FormControlCenter : Form
	{
		/// <summary>
		/// Designer layout; panel sizes use panel_Width and panel_Height_min fields, not literals.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("CPU : Intel(R) Core(TM) i7-8500 CPU @ 3.40GHz");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Memory : 4G");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Disk : 128G ssd");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Graphic : Intel(R) HD Graphics 630");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Network : Intel 7265");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormControlCenter));
            this.flowLayoutPanel_Main = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.panel_HelpMain = new System.Windows.Forms.Panel();
            this.label_HelpMain = new System.Windows.Forms.Label();
            this.pictureBox_HelpMain = new System.Windows.Forms.PictureBox();
            this.panel_UserMain = new System.Windows.Forms.Panel();
            this.label_UserMain = new System.Windows.Forms.Label();
            this.pictureBox_UserMain = new System.Windows.Forms.PictureBox();
            this.panel_RecoveryMain = new System.Windows.Forms.Panel();
            this.label_RecoveryMain = new System.Windows.Forms.Label();
            this.pictureBox_RecoveryMain = new System.Windows.Forms.PictureBox();
            this.panel_ControlMain = new System.Windows.Forms.Panel();
            this.label_ControlMain = new System.Windows.Forms.Label();
            this.pictureBox_ControlMain = new System.Windows.Forms.PictureBox();
            this.panel_SettingsMain = new System.Windows.Forms.Panel();
            this.label_SettingsMain = new System.Windows.Forms.Label();
            this.pictureBox_SettingsMain = new System.Windows.Forms.PictureBox();
            this.panel_BatterySettingsMain = new System.Windows.Forms.Panel();
            this.label_BatterySettingsMain = new System.Windows.Forms.Label();
            this.pictureBox_BatterySettingsMain = new System.Windows.Forms.PictureBox();
            this.panel_SystemInfoMain = new System.Windows.Forms.Panel();
            this.label_SystemInfoMain = new System.Windows.Forms.Label();
            this.pictureBox_SystemInfoMain = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel_btn = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Home = new System.Windows.Forms.Button();
            this.btn_SystemInfo = new System.Windows.Forms.Button();
            this.btn_HardWareInfo = new System.Windows.Forms.Button();
            this.btn_BatterySettings = new System.Windows.Forms.Button();
            this.btn_ChargerSettings = new System.Windows.Forms.Button();
            this.btn_FButton = new System.Windows.Forms.Button();
            this.btn_PButton = new System.Windows.Forms.Button();
            this.btn_UpDownButton = new System.Windows.Forms.Button();
            this.btn_FanSettings = new System.Windows.Forms.Button();
            this.btn_AutoPowerOnSettings = new System.Windows.Forms.Button();
            this.btn_FnSettings = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Info = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_SystemInfo = new System.Windows.Forms.Panel();
            this.label_IMEI = new System.Windows.Forms.Label();
            this.label_UUID = new System.Windows.Forms.Label();
            this.treeView_HardwareInfo = new System.Windows.Forms.TreeView();
            this.panel_fenge = new System.Windows.Forms.Panel();
            this.label_SN = new System.Windows.Forms.Label();
            this.label_SystemInfo = new System.Windows.Forms.Label();
            this.pictureBox_SystemInfo = new System.Windows.Forms.PictureBox();
            this.panel_BatterySettings = new System.Windows.Forms.Panel();
            this.panel_BatteryS = new System.Windows.Forms.Panel();
            this.comboBox_Battery = new System.Windows.Forms.ComboBox();
            this.radioButton_BatteryKit_Normal = new System.Windows.Forms.RadioButton();
            this.radioButton_BatteryKit_Reserve = new System.Windows.Forms.RadioButton();
            this.radioButton_BatteryKit_ReserveCircle = new System.Windows.Forms.RadioButton();
            this.pictureBox_BatterySettings = new System.Windows.Forms.PictureBox();
            this.label_BatterySettings = new System.Windows.Forms.Label();
            this.panel_ChargerSettings = new System.Windows.Forms.Panel();
            this.panel_ChargerS = new System.Windows.Forms.Panel();
            this.radioButton_ChargerKit_Safe = new System.Windows.Forms.RadioButton();
            this.radioButton_ChargerKit_Normal = new System.Windows.Forms.RadioButton();
            this.pictureBox_NeverSleep = new System.Windows.Forms.PictureBox();
            this.pictureBox_ChargerSettings = new System.Windows.Forms.PictureBox();
            this.label_ChargerSettings = new System.Windows.Forms.Label();
            this.label_Charger = new System.Windows.Forms.Label();
            this.panel_FButtonSettings = new System.Windows.Forms.Panel();
            this.radioButton_FKey_ControlCenter = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_Customer = new System.Windows.Forms.RadioButton();
            this.pictureBox_SettingsFButton = new System.Windows.Forms.PictureBox();
            this.textBox_FKey = new System.Windows.Forms.TextBox();
            this.radioButton_FKey_CameraTrigger = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_CtrlAltDel = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_TabTipKeyboard = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_WinKey = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_Disable = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_Torch = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_Lanch = new System.Windows.Forms.RadioButton();
            this.radioButton_FKey_Trigger = new System.Windows.Forms.RadioButton();
            this.label_FButtonSettings = new System.Windows.Forms.Label();
            this.panel_PButtonSettings = new System.Windows.Forms.Panel();
            this.radioButton_PKey_ControlCenter = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_Customer = new System.Windows.Forms.RadioButton();
            this.pictureBox_SettingsPButton = new System.Windows.Forms.PictureBox();
            this.radioButton_PKey_Lanch = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_Trigger = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_Torch = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_CtrlAltDel = new System.Windows.Forms.RadioButton();
            this.textBox_PKey = new System.Windows.Forms.TextBox();
            this.radioButton_PKey_WinKey = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_CameraTrigger = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_Disable = new System.Windows.Forms.RadioButton();
            this.radioButton_PKey_TabTipKeyboard = new System.Windows.Forms.RadioButton();
            this.label_PButtonSettings = new System.Windows.Forms.Label();
            this.panel_UpDownButtonSettings = new System.Windows.Forms.Panel();
            this.pictureBox_SettingsUpDownButton = new System.Windows.Forms.PictureBox();
            this.radioButton_UpDownKey_Disable = new System.Windows.Forms.RadioButton();
            this.radioButton_UpDownKey_Brightness = new System.Windows.Forms.RadioButton();
            this.radioButton_UpDownKey_Volume = new System.Windows.Forms.RadioButton();
            this.label_UpDownButtonSettings = new System.Windows.Forms.Label();
            this.panel_Control = new System.Windows.Forms.Panel();
            this.label_AirPlanebtn_ONOFF = new System.Windows.Forms.Label();
            this.pictureBox_Control_7 = new System.Windows.Forms.PictureBox();
            this.label_SIMCardbtn_ONOFF = new System.Windows.Forms.Label();
            this.pictureBox_Control_9 = new System.Windows.Forms.PictureBox();
            this.label_GNSSbtn_ONOFF = new System.Windows.Forms.Label();
            this.label_Stealthbtn_ONOFF = new System.Windows.Forms.Label();
            this.label_MCbtn_ONOFF = new System.Windows.Forms.Label();
            this.label_StartShow_ONOFF = new System.Windows.Forms.Label();
            this.label_WiFiBTbtn_ONOFF = new System.Windows.Forms.Label();
            this.label_Pbtn_ONOFF = new System.Windows.Forms.Label();
            this.label_Fbtn_ONOFF = new System.Windows.Forms.Label();
            this.pictureBox_Control_5 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_6 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_8 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_4 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control_2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Control = new System.Windows.Forms.PictureBox();
            this.label_Control = new System.Windows.Forms.Label();
            this.panel_Recovery = new System.Windows.Forms.Panel();
            this.btn_GoToBackupRecovery = new System.Windows.Forms.Button();
            this.label_RecoveryInfo = new System.Windows.Forms.Label();
            this.pictureBox_Recovery = new System.Windows.Forms.PictureBox();
            this.label_Recovery = new System.Windows.Forms.Label();
            this.panel_User = new System.Windows.Forms.Panel();
            this.label_Language_Text = new System.Windows.Forms.Label();
            this.comboBox_Language = new System.Windows.Forms.ComboBox();
            this.label_EC_Ver = new System.Windows.Forms.Label();
            this.label_EC_V_Text = new System.Windows.Forms.Label();
            this.label_BIOS_Ver = new System.Windows.Forms.Label();
            this.label_BIOS_V_Test = new System.Windows.Forms.Label();
            this.label_UCC_V_Text = new System.Windows.Forms.Label();
            this.label_OSInfo = new System.Windows.Forms.Label();
            this.label_UCC_Ver = new System.Windows.Forms.Label();
            this.label_OSinfo_V_Text = new System.Windows.Forms.Label();
            this.pictureBox_User = new System.Windows.Forms.PictureBox();
            this.btn_UpdateCheck = new System.Windows.Forms.Button();
            this.label_User = new System.Windows.Forms.Label();
            this.panel_Help = new System.Windows.Forms.Panel();
            this.btn_HelpInfo3 = new System.Windows.Forms.Button();
            this.btn_HelpInfo2 = new System.Windows.Forms.Button();
            this.btn_HelpInfo1 = new System.Windows.Forms.Button();
            this.pictureBox_Help = new System.Windows.Forms.PictureBox();
            this.label_Help = new System.Windows.Forms.Label();
            this.btn_HelpInfo0 = new System.Windows.Forms.Button();
            this.panel_FanSettings = new System.Windows.Forms.Panel();
            this.radioButton_FanKit_FullSpeed = new System.Windows.Forms.RadioButton();
            this.pictureBox_FanSettings = new System.Windows.Forms.PictureBox();
            this.radioButton_FanKit_Normal = new System.Windows.Forms.RadioButton();
            this.radioButton_FanKit_LowSpeed = new System.Windows.Forms.RadioButton();
            this.label_FanSettings = new System.Windows.Forms.Label();
            this.radioButton_FanKit_Stop = new System.Windows.Forms.RadioButton();
            this.panel_AutoPowerOnSettings = new System.Windows.Forms.Panel();
            this.label_AutoPowerOn = new System.Windows.Forms.Label();
            this.pictureBox_AutoPowerOn = new System.Windows.Forms.PictureBox();
            this.pictureBox_AdapterConncect = new System.Windows.Forms.PictureBox();
            this.pictureBox_AutoPowerOnSettings = new System.Windows.Forms.PictureBox();
            this.label_AdapterConncect = new System.Windows.Forms.Label();
            this.label_AutoPowerOnSettings = new System.Windows.Forms.Label();
            this.panel_FnSettings = new System.Windows.Forms.Panel();
            this.radioButton_FnKit_OnlyFx = new System.Windows.Forms.RadioButton();
            this.pictureBox_FnSettings = new System.Windows.Forms.PictureBox();
            this.radioButton_FnKit_OnlyFunction = new System.Windows.Forms.RadioButton();
            this.label_FnSettings = new System.Windows.Forms.Label();
            this.radioButton_FnKit_Normal = new System.Windows.Forms.RadioButton();
            this.radioButton_FnKit_Function = new System.Windows.Forms.RadioButton();
            this.radioButton_FnKit_Fx = new System.Windows.Forms.RadioButton();
            this.panel_HardWareInfo = new System.Windows.Forms.Panel();
            this.label_BatInfo = new System.Windows.Forms.Label();
            this.label_ChargeInfo = new System.Windows.Forms.Label();
            this.pictureBox_HardWareInfo = new System.Windows.Forms.PictureBox();
            this.label_HardWareInfo = new System.Windows.Forms.Label();
            this.textBox_info = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label_x = new System.Windows.Forms.Label();
            this.label_ControlCenter = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerCatchInfo = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel_Main.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.panel_HelpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpMain)).BeginInit();
            this.panel_UserMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_UserMain)).BeginInit();
            this.panel_RecoveryMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_RecoveryMain)).BeginInit();
            this.panel_ControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ControlMain)).BeginInit();
            this.panel_SettingsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsMain)).BeginInit();
            this.panel_BatterySettingsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BatterySettingsMain)).BeginInit();
            this.panel_SystemInfoMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SystemInfoMain)).BeginInit();
            this.flowLayoutPanel_btn.SuspendLayout();
            this.flowLayoutPanel_Info.SuspendLayout();
            this.panel_SystemInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SystemInfo)).BeginInit();
            this.panel_BatterySettings.SuspendLayout();
            this.panel_BatteryS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BatterySettings)).BeginInit();
            this.panel_ChargerSettings.SuspendLayout();
            this.panel_ChargerS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NeverSleep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ChargerSettings)).BeginInit();
            this.panel_FButtonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsFButton)).BeginInit();
            this.panel_PButtonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsPButton)).BeginInit();
            this.panel_UpDownButtonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsUpDownButton)).BeginInit();
            this.panel_Control.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control)).BeginInit();
            this.panel_Recovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Recovery)).BeginInit();
            this.panel_User.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_User)).BeginInit();
            this.panel_Help.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Help)).BeginInit();
            this.panel_FanSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_FanSettings)).BeginInit();
            this.panel_AutoPowerOnSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AutoPowerOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AdapterConncect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AutoPowerOnSettings)).BeginInit();
            this.panel_FnSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_FnSettings)).BeginInit();
            this.panel_HardWareInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HardWareInfo)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_Main
            // 
            this.flowLayoutPanel_Main.Controls.Add(this.panel_Main);
            this.flowLayoutPanel_Main.Controls.Add(this.flowLayoutPanel_btn);
            this.flowLayoutPanel_Main.Controls.Add(this.flowLayoutPanel_Info);
            this.flowLayoutPanel_Main.Location = new System.Drawing.Point(5, 52);
            this.flowLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.flowLayoutPanel_Main.Name = "flowLayoutPanel_Main";
            this.flowLayoutPanel_Main.Size = new System.Drawing.Size(657, 1032);
            this.flowLayoutPanel_Main.TabIndex = 0;
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.panel_HelpMain);
            this.panel_Main.Controls.Add(this.panel_UserMain);
            this.panel_Main.Controls.Add(this.panel_RecoveryMain);
            this.panel_Main.Controls.Add(this.panel_ControlMain);
            this.panel_Main.Controls.Add(this.panel_SettingsMain);
            this.panel_Main.Controls.Add(this.panel_BatterySettingsMain);
            this.panel_Main.Controls.Add(this.panel_SystemInfoMain);
            this.panel_Main.Location = new System.Drawing.Point(4, 3);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(648, 360);
            this.panel_Main.TabIndex = 5;
            // 
            // panel_HelpMain
            // 
            this.panel_HelpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_HelpMain.Controls.Add(this.label_HelpMain);
            this.panel_HelpMain.Controls.Add(this.pictureBox_HelpMain);
            this.panel_HelpMain.Location = new System.Drawing.Point(508, 185);
            this.panel_HelpMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_HelpMain.Name = "panel_HelpMain";
            this.panel_HelpMain.Size = new System.Drawing.Size(136, 172);
            this.panel_HelpMain.TabIndex = 6;
            this.panel_HelpMain.Click += new System.EventHandler(this.panel_HelpMain_Click);
            // 
            // label_HelpMain
            // 
            this.label_HelpMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_HelpMain.AutoSize = true;
            this.label_HelpMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_HelpMain.Location = new System.Drawing.Point(6, 153);
            this.label_HelpMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_HelpMain.Name = "label_HelpMain";
            this.label_HelpMain.Size = new System.Drawing.Size(29, 12);
            this.label_HelpMain.TabIndex = 8;
            this.label_HelpMain.Text = "Help";
            // 
            // pictureBox_HelpMain
            // 
            this.pictureBox_HelpMain.Image = global::ControlCenter.Properties.Resources.help;
            this.pictureBox_HelpMain.Location = new System.Drawing.Point(35, 46);
            this.pictureBox_HelpMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_HelpMain.Name = "pictureBox_HelpMain";
            this.pictureBox_HelpMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_HelpMain.TabIndex = 4;
            this.pictureBox_HelpMain.TabStop = false;
            // 
            // panel_UserMain
            // 
            this.panel_UserMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_UserMain.Controls.Add(this.label_UserMain);
            this.panel_UserMain.Controls.Add(this.pictureBox_UserMain);
            this.panel_UserMain.Location = new System.Drawing.Point(373, 185);
            this.panel_UserMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_UserMain.Name = "panel_UserMain";
            this.panel_UserMain.Size = new System.Drawing.Size(127, 172);
            this.panel_UserMain.TabIndex = 5;
            this.panel_UserMain.Click += new System.EventHandler(this.panel_UserMain_Click);
            // 
            // label_UserMain
            // 
            this.label_UserMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_UserMain.AutoSize = true;
            this.label_UserMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_UserMain.Location = new System.Drawing.Point(6, 153);
            this.label_UserMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_UserMain.Name = "label_UserMain";
            this.label_UserMain.Size = new System.Drawing.Size(47, 12);
            this.label_UserMain.TabIndex = 7;
            this.label_UserMain.Text = "Version";
            // 
            // pictureBox_UserMain
            // 
            this.pictureBox_UserMain.Image = global::ControlCenter.Properties.Resources.User;
            this.pictureBox_UserMain.Location = new System.Drawing.Point(31, 46);
            this.pictureBox_UserMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_UserMain.Name = "pictureBox_UserMain";
            this.pictureBox_UserMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_UserMain.TabIndex = 3;
            this.pictureBox_UserMain.TabStop = false;
            // 
            // panel_RecoveryMain
            // 
            this.panel_RecoveryMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_RecoveryMain.Controls.Add(this.label_RecoveryMain);
            this.panel_RecoveryMain.Controls.Add(this.pictureBox_RecoveryMain);
            this.panel_RecoveryMain.Location = new System.Drawing.Point(222, 185);
            this.panel_RecoveryMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_RecoveryMain.Name = "panel_RecoveryMain";
            this.panel_RecoveryMain.Size = new System.Drawing.Size(143, 172);
            this.panel_RecoveryMain.TabIndex = 4;
            this.panel_RecoveryMain.Click += new System.EventHandler(this.panel_RecoveryMain_Click);
            // 
            // label_RecoveryMain
            // 
            this.label_RecoveryMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_RecoveryMain.AutoSize = true;
            this.label_RecoveryMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_RecoveryMain.Location = new System.Drawing.Point(6, 153);
            this.label_RecoveryMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_RecoveryMain.Name = "label_RecoveryMain";
            this.label_RecoveryMain.Size = new System.Drawing.Size(53, 12);
            this.label_RecoveryMain.TabIndex = 6;
            this.label_RecoveryMain.Text = "Recovery";
            // 
            // pictureBox_RecoveryMain
            // 
            this.pictureBox_RecoveryMain.Image = global::ControlCenter.Properties.Resources.Recovery;
            this.pictureBox_RecoveryMain.Location = new System.Drawing.Point(41, 46);
            this.pictureBox_RecoveryMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_RecoveryMain.Name = "pictureBox_RecoveryMain";
            this.pictureBox_RecoveryMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_RecoveryMain.TabIndex = 2;
            this.pictureBox_RecoveryMain.TabStop = false;
            // 
            // panel_ControlMain
            // 
            this.panel_ControlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_ControlMain.Controls.Add(this.label_ControlMain);
            this.panel_ControlMain.Controls.Add(this.pictureBox_ControlMain);
            this.panel_ControlMain.Location = new System.Drawing.Point(6, 185);
            this.panel_ControlMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_ControlMain.Name = "panel_ControlMain";
            this.panel_ControlMain.Size = new System.Drawing.Size(207, 172);
            this.panel_ControlMain.TabIndex = 3;
            this.panel_ControlMain.Click += new System.EventHandler(this.panel_ControlMain_Click);
            // 
            // label_ControlMain
            // 
            this.label_ControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ControlMain.AutoSize = true;
            this.label_ControlMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ControlMain.Location = new System.Drawing.Point(5, 153);
            this.label_ControlMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ControlMain.Name = "label_ControlMain";
            this.label_ControlMain.Size = new System.Drawing.Size(47, 12);
            this.label_ControlMain.TabIndex = 5;
            this.label_ControlMain.Text = "Control";
            // 
            // pictureBox_ControlMain
            // 
            this.pictureBox_ControlMain.Image = global::ControlCenter.Properties.Resources.control;
            this.pictureBox_ControlMain.Location = new System.Drawing.Point(68, 46);
            this.pictureBox_ControlMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_ControlMain.Name = "pictureBox_ControlMain";
            this.pictureBox_ControlMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_ControlMain.TabIndex = 2;
            this.pictureBox_ControlMain.TabStop = false;
            // 
            // panel_SettingsMain
            // 
            this.panel_SettingsMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_SettingsMain.Controls.Add(this.label_SettingsMain);
            this.panel_SettingsMain.Controls.Add(this.pictureBox_SettingsMain);
            this.panel_SettingsMain.Location = new System.Drawing.Point(442, 4);
            this.panel_SettingsMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_SettingsMain.Name = "panel_SettingsMain";
            this.panel_SettingsMain.Size = new System.Drawing.Size(202, 172);
            this.panel_SettingsMain.TabIndex = 4;
            this.panel_SettingsMain.Click += new System.EventHandler(this.panel_SettingsMain_Click);
            // 
            // label_SettingsMain
            // 
            this.label_SettingsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_SettingsMain.AutoSize = true;
            this.label_SettingsMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SettingsMain.Location = new System.Drawing.Point(6, 154);
            this.label_SettingsMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_SettingsMain.Name = "label_SettingsMain";
            this.label_SettingsMain.Size = new System.Drawing.Size(53, 12);
            this.label_SettingsMain.TabIndex = 4;
            this.label_SettingsMain.Text = "Settings";
            // 
            // pictureBox_SettingsMain
            // 
            this.pictureBox_SettingsMain.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_SettingsMain.Location = new System.Drawing.Point(72, 45);
            this.pictureBox_SettingsMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SettingsMain.Name = "pictureBox_SettingsMain";
            this.pictureBox_SettingsMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SettingsMain.TabIndex = 1;
            this.pictureBox_SettingsMain.TabStop = false;
            // 
            // panel_BatterySettingsMain
            // 
            this.panel_BatterySettingsMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_BatterySettingsMain.Controls.Add(this.label_BatterySettingsMain);
            this.panel_BatterySettingsMain.Controls.Add(this.pictureBox_BatterySettingsMain);
            this.panel_BatterySettingsMain.Location = new System.Drawing.Point(221, 4);
            this.panel_BatterySettingsMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_BatterySettingsMain.Name = "panel_BatterySettingsMain";
            this.panel_BatterySettingsMain.Size = new System.Drawing.Size(213, 172);
            this.panel_BatterySettingsMain.TabIndex = 1;
            this.panel_BatterySettingsMain.Click += new System.EventHandler(this.panel_BatterySettingsMain_Click);
            // 
            // label_BatterySettingsMain
            // 
            this.label_BatterySettingsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_BatterySettingsMain.AutoSize = true;
            this.label_BatterySettingsMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_BatterySettingsMain.Location = new System.Drawing.Point(6, 154);
            this.label_BatterySettingsMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_BatterySettingsMain.Name = "label_BatterySettingsMain";
            this.label_BatterySettingsMain.Size = new System.Drawing.Size(101, 12);
            this.label_BatterySettingsMain.TabIndex = 2;
            this.label_BatterySettingsMain.Text = "Battery Settings";
            // 
            // pictureBox_BatterySettingsMain
            // 
            this.pictureBox_BatterySettingsMain.Image = global::ControlCenter.Properties.Resources.battery;
            this.pictureBox_BatterySettingsMain.Location = new System.Drawing.Point(71, 45);
            this.pictureBox_BatterySettingsMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_BatterySettingsMain.Name = "pictureBox_BatterySettingsMain";
            this.pictureBox_BatterySettingsMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_BatterySettingsMain.TabIndex = 1;
            this.pictureBox_BatterySettingsMain.TabStop = false;
            // 
            // panel_SystemInfoMain
            // 
            this.panel_SystemInfoMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_SystemInfoMain.Controls.Add(this.label_SystemInfoMain);
            this.panel_SystemInfoMain.Controls.Add(this.pictureBox_SystemInfoMain);
            this.panel_SystemInfoMain.Location = new System.Drawing.Point(6, 4);
            this.panel_SystemInfoMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_SystemInfoMain.Name = "panel_SystemInfoMain";
            this.panel_SystemInfoMain.Size = new System.Drawing.Size(207, 172);
            this.panel_SystemInfoMain.TabIndex = 0;
            this.panel_SystemInfoMain.Click += new System.EventHandler(this.panel_SystemInfoMain_Click);
            // 
            // label_SystemInfoMain
            // 
            this.label_SystemInfoMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_SystemInfoMain.AutoSize = true;
            this.label_SystemInfoMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SystemInfoMain.Location = new System.Drawing.Point(6, 154);
            this.label_SystemInfoMain.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_SystemInfoMain.Name = "label_SystemInfoMain";
            this.label_SystemInfoMain.Size = new System.Drawing.Size(113, 12);
            this.label_SystemInfoMain.TabIndex = 1;
            this.label_SystemInfoMain.Text = "System Information";
            // 
            // pictureBox_SystemInfoMain
            // 
            this.pictureBox_SystemInfoMain.Image = global::ControlCenter.Properties.Resources.mypc;
            this.pictureBox_SystemInfoMain.Location = new System.Drawing.Point(69, 45);
            this.pictureBox_SystemInfoMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SystemInfoMain.Name = "pictureBox_SystemInfoMain";
            this.pictureBox_SystemInfoMain.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SystemInfoMain.TabIndex = 0;
            this.pictureBox_SystemInfoMain.TabStop = false;
            // 
            // flowLayoutPanel_btn
            // 
            this.flowLayoutPanel_btn.Controls.Add(this.btn_Home);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_SystemInfo);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_HardWareInfo);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_BatterySettings);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_ChargerSettings);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_FButton);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_PButton);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_UpDownButton);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_FanSettings);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_AutoPowerOnSettings);
            this.flowLayoutPanel_btn.Controls.Add(this.btn_FnSettings);
            this.flowLayoutPanel_btn.Location = new System.Drawing.Point(4, 369);
            this.flowLayoutPanel_btn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.flowLayoutPanel_btn.Name = "flowLayoutPanel_btn";
            this.flowLayoutPanel_btn.Size = new System.Drawing.Size(179, 664);
            this.flowLayoutPanel_btn.TabIndex = 6;
            // 
            // btn_Home
            // 
            this.btn_Home.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_Home.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_Home.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Home.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Home.Location = new System.Drawing.Point(4, 3);
            this.btn_Home.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Home.Name = "btn_Home";
            this.btn_Home.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_Home.TabIndex = 11;
            this.btn_Home.Text = "Home Page";
            this.btn_Home.UseVisualStyleBackColor = true;
            this.btn_Home.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_Home_MouseDown);
            this.btn_Home.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_Home_MouseUp);
            // 
            // btn_SystemInfo
            // 
            this.btn_SystemInfo.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_ON;
            this.btn_SystemInfo.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_SystemInfo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_SystemInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_SystemInfo.Location = new System.Drawing.Point(4, 49);
            this.btn_SystemInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_SystemInfo.Name = "btn_SystemInfo";
            this.btn_SystemInfo.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_SystemInfo.TabIndex = 8;
            this.btn_SystemInfo.Text = "System  Info";
            this.btn_SystemInfo.UseVisualStyleBackColor = true;
            this.btn_SystemInfo.Click += new System.EventHandler(this.btn_SystemInfo_Click);
            // 
            // btn_HardWareInfo
            // 
            this.btn_HardWareInfo.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_HardWareInfo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_HardWareInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_HardWareInfo.Location = new System.Drawing.Point(4, 95);
            this.btn_HardWareInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_HardWareInfo.Name = "btn_HardWareInfo";
            this.btn_HardWareInfo.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_HardWareInfo.TabIndex = 19;
            this.btn_HardWareInfo.Text = "HardWare Info";
            this.btn_HardWareInfo.UseVisualStyleBackColor = true;
            this.btn_HardWareInfo.Click += new System.EventHandler(this.btn_HardWareInfo_Click);
            // 
            // btn_BatterySettings
            // 
            this.btn_BatterySettings.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_ON;
            this.btn_BatterySettings.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_BatterySettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_BatterySettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_BatterySettings.Location = new System.Drawing.Point(4, 141);
            this.btn_BatterySettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_BatterySettings.Name = "btn_BatterySettings";
            this.btn_BatterySettings.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_BatterySettings.TabIndex = 9;
            this.btn_BatterySettings.Text = "Battery Settings";
            this.btn_BatterySettings.UseVisualStyleBackColor = true;
            this.btn_BatterySettings.Click += new System.EventHandler(this.btn_BatterySettings_Click);
            // 
            // btn_ChargerSettings
            // 
            this.btn_ChargerSettings.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_ChargerSettings.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_ChargerSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_ChargerSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_ChargerSettings.Location = new System.Drawing.Point(4, 187);
            this.btn_ChargerSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_ChargerSettings.Name = "btn_ChargerSettings";
            this.btn_ChargerSettings.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_ChargerSettings.TabIndex = 18;
            this.btn_ChargerSettings.Text = "Charger Settings";
            this.btn_ChargerSettings.UseVisualStyleBackColor = true;
            this.btn_ChargerSettings.Click += new System.EventHandler(this.btn_ChargerSettings_Click);
            // 
            // btn_FButton
            // 
            this.btn_FButton.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_ON;
            this.btn_FButton.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_FButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_FButton.Location = new System.Drawing.Point(4, 233);
            this.btn_FButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_FButton.Name = "btn_FButton";
            this.btn_FButton.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_FButton.TabIndex = 5;
            this.btn_FButton.Text = "F Button";
            this.btn_FButton.UseVisualStyleBackColor = true;
            this.btn_FButton.Click += new System.EventHandler(this.btn_FButton_Click);
            // 
            // btn_PButton
            // 
            this.btn_PButton.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_PButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_PButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_PButton.Location = new System.Drawing.Point(4, 279);
            this.btn_PButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_PButton.Name = "btn_PButton";
            this.btn_PButton.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_PButton.TabIndex = 6;
            this.btn_PButton.Text = "P Button";
            this.btn_PButton.UseVisualStyleBackColor = true;
            this.btn_PButton.Click += new System.EventHandler(this.btn_PButton_Click);
            // 
            // btn_UpDownButton
            // 
            this.btn_UpDownButton.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_UpDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_UpDownButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_UpDownButton.Location = new System.Drawing.Point(4, 325);
            this.btn_UpDownButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_UpDownButton.Name = "btn_UpDownButton";
            this.btn_UpDownButton.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_UpDownButton.TabIndex = 7;
            this.btn_UpDownButton.Text = "Up/Down Button";
            this.btn_UpDownButton.UseVisualStyleBackColor = true;
            this.btn_UpDownButton.Click += new System.EventHandler(this.btn_UpDownButton_Click);
            // 
            // btn_FanSettings
            // 
            this.btn_FanSettings.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_FanSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FanSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_FanSettings.Location = new System.Drawing.Point(4, 371);
            this.btn_FanSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_FanSettings.Name = "btn_FanSettings";
            this.btn_FanSettings.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_FanSettings.TabIndex = 15;
            this.btn_FanSettings.Text = "Fan Settings";
            this.btn_FanSettings.UseVisualStyleBackColor = true;
            this.btn_FanSettings.Click += new System.EventHandler(this.btn_FanSettings_Click);
            // 
            // btn_AutoPowerOnSettings
            // 
            this.btn_AutoPowerOnSettings.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_AutoPowerOnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_AutoPowerOnSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_AutoPowerOnSettings.Location = new System.Drawing.Point(4, 417);
            this.btn_AutoPowerOnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_AutoPowerOnSettings.Name = "btn_AutoPowerOnSettings";
            this.btn_AutoPowerOnSettings.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_AutoPowerOnSettings.TabIndex = 16;
            this.btn_AutoPowerOnSettings.Text = "AutoPowerOn Settings";
            this.btn_AutoPowerOnSettings.UseVisualStyleBackColor = true;
            this.btn_AutoPowerOnSettings.Click += new System.EventHandler(this.btn_AutoPowerOnSettings_Click);
            // 
            // btn_FnSettings
            // 
            this.btn_FnSettings.BackgroundImage = global::ControlCenter.Properties.Resources.BTN_OFF;
            this.btn_FnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FnSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_FnSettings.Location = new System.Drawing.Point(4, 463);
            this.btn_FnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_FnSettings.Name = "btn_FnSettings";
            this.btn_FnSettings.Size = new System.Drawing.Size(170, panel_Height_min);
            this.btn_FnSettings.TabIndex = 17;
            this.btn_FnSettings.Text = "Fn Settings";
            this.btn_FnSettings.UseVisualStyleBackColor = true;
            this.btn_FnSettings.Click += new System.EventHandler(this.btn_FnSettings_Click);
            // 
            // flowLayoutPanel_Info
            // 
            this.flowLayoutPanel_Info.AutoScroll = true;
            this.flowLayoutPanel_Info.Controls.Add(this.panel_SystemInfo);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_BatterySettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_ChargerSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_FButtonSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_PButtonSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_UpDownButtonSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_Control);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_Recovery);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_User);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_Help);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_FanSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_AutoPowerOnSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_FnSettings);
            this.flowLayoutPanel_Info.Controls.Add(this.panel_HardWareInfo);
            this.flowLayoutPanel_Info.Controls.Add(this.textBox_info);
            this.flowLayoutPanel_Info.Location = new System.Drawing.Point(191, 369);
            this.flowLayoutPanel_Info.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.flowLayoutPanel_Info.Name = "flowLayoutPanel_Info";
            this.flowLayoutPanel_Info.Size = new System.Drawing.Size(461, 664);
            this.flowLayoutPanel_Info.TabIndex = 7;
            // 
            // panel_SystemInfo
            // 
            this.panel_SystemInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_SystemInfo.Controls.Add(this.label_IMEI);
            this.panel_SystemInfo.Controls.Add(this.label_UUID);
            this.panel_SystemInfo.Controls.Add(this.treeView_HardwareInfo);
            this.panel_SystemInfo.Controls.Add(this.panel_fenge);
            this.panel_SystemInfo.Controls.Add(this.label_SN);
            this.panel_SystemInfo.Controls.Add(this.label_SystemInfo);
            this.panel_SystemInfo.Controls.Add(this.pictureBox_SystemInfo);
            this.panel_SystemInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_SystemInfo.Location = new System.Drawing.Point(4, 3);
            this.panel_SystemInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_SystemInfo.Name = "panel_SystemInfo";
            this.panel_SystemInfo.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_SystemInfo.TabIndex = 2;
            // 
            // label_IMEI
            // 
            this.label_IMEI.AutoSize = true;
            this.label_IMEI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_IMEI.ForeColor = System.Drawing.Color.White;
            this.label_IMEI.Location = new System.Drawing.Point(148, 88);
            this.label_IMEI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_IMEI.Name = "label_IMEI";
            this.label_IMEI.Size = new System.Drawing.Size(131, 15);
            this.label_IMEI.TabIndex = 13;
            this.label_IMEI.Text = "IMEI : S001345523454";
            // 
            // label_UUID
            // 
            this.label_UUID.AutoSize = true;
            this.label_UUID.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_UUID.ForeColor = System.Drawing.Color.White;
            this.label_UUID.Location = new System.Drawing.Point(140, 63);
            this.label_UUID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_UUID.Name = "label_UUID";
            this.label_UUID.Size = new System.Drawing.Size(138, 15);
            this.label_UUID.TabIndex = 12;
            this.label_UUID.Text = "UUID : S001345523454";
            // 
            // treeView_HardwareInfo
            // 
            this.treeView_HardwareInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.treeView_HardwareInfo.ForeColor = System.Drawing.Color.White;
            this.treeView_HardwareInfo.Location = new System.Drawing.Point(25, 130);
            this.treeView_HardwareInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.treeView_HardwareInfo.Name = "treeView_HardwareInfo";
            treeNode1.Name = "CPU";
            treeNode1.Text = "CPU : Intel(R) Core(TM) i7-8500 CPU @ 3.40GHz";
            treeNode2.Name = "Memory";
            treeNode2.Text = "Memory : 4G";
            treeNode3.Name = "Disk";
            treeNode3.Text = "Disk : 128G ssd";
            treeNode4.Name = "Graphics";
            treeNode4.Text = "Graphic : Intel(R) HD Graphics 630";
            treeNode5.Name = "Network";
            treeNode5.Text = "Network : Intel 7265";
            this.treeView_HardwareInfo.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.treeView_HardwareInfo.Size = new System.Drawing.Size(370, 120);
            this.treeView_HardwareInfo.TabIndex = 11;
            // 
            // panel_fenge
            // 
            this.panel_fenge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panel_fenge.Location = new System.Drawing.Point(16, 112);
            this.panel_fenge.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_fenge.Name = "panel_fenge";
            this.panel_fenge.Size = new System.Drawing.Size(400, 2);
            this.panel_fenge.TabIndex = 10;
            // 
            // label_SN
            // 
            this.label_SN.AutoSize = true;
            this.label_SN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SN.ForeColor = System.Drawing.Color.White;
            this.label_SN.Location = new System.Drawing.Point(148, 39);
            this.label_SN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_SN.Name = "label_SN";
            this.label_SN.Size = new System.Drawing.Size(131, 15);
            this.label_SN.TabIndex = 8;
            this.label_SN.Text = "SN   : S001345523454";
            // 
            // label_SystemInfo
            // 
            this.label_SystemInfo.AutoSize = true;
            this.label_SystemInfo.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SystemInfo.ForeColor = System.Drawing.Color.White;
            this.label_SystemInfo.Location = new System.Drawing.Point(7, 3);
            this.label_SystemInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_SystemInfo.Name = "label_SystemInfo";
            this.label_SystemInfo.Size = new System.Drawing.Size(208, 21);
            this.label_SystemInfo.TabIndex = 7;
            this.label_SystemInfo.Text = "System Information";
            // 
            // pictureBox_SystemInfo
            // 
            this.pictureBox_SystemInfo.Image = global::ControlCenter.Properties.Resources.mypc;
            this.pictureBox_SystemInfo.Location = new System.Drawing.Point(25, 39);
            this.pictureBox_SystemInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SystemInfo.Name = "pictureBox_SystemInfo";
            this.pictureBox_SystemInfo.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SystemInfo.TabIndex = 0;
            this.pictureBox_SystemInfo.TabStop = false;
            // 
            // panel_BatterySettings
            // 
            this.panel_BatterySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_BatterySettings.Controls.Add(this.panel_BatteryS);
            this.panel_BatterySettings.Controls.Add(this.pictureBox_BatterySettings);
            this.panel_BatterySettings.Controls.Add(this.label_BatterySettings);
            this.panel_BatterySettings.Font = new System.Drawing.Font("宋体", 9F);
            this.panel_BatterySettings.Location = new System.Drawing.Point(4, 49);
            this.panel_BatterySettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_BatterySettings.Name = "panel_BatterySettings";
            this.panel_BatterySettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_BatterySettings.TabIndex = 28;
            // 
            // panel_BatteryS
            // 
            this.panel_BatteryS.Controls.Add(this.comboBox_Battery);
            this.panel_BatteryS.Controls.Add(this.radioButton_BatteryKit_Normal);
            this.panel_BatteryS.Controls.Add(this.radioButton_BatteryKit_Reserve);
            this.panel_BatteryS.Controls.Add(this.radioButton_BatteryKit_ReserveCircle);
            this.panel_BatteryS.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_BatteryS.Location = new System.Drawing.Point(17, 57);
            this.panel_BatteryS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_BatteryS.Name = "panel_BatteryS";
            this.panel_BatteryS.Size = new System.Drawing.Size(328, 147);
            this.panel_BatteryS.TabIndex = 32;
            // 
            // comboBox_Battery
            // 
            this.comboBox_Battery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.comboBox_Battery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Battery.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Battery.ForeColor = System.Drawing.Color.White;
            this.comboBox_Battery.FormattingEnabled = true;
            this.comboBox_Battery.Items.AddRange(new object[] {
            "50%",
            "60%",
            "70%",
            "80%",
            "90%"});
            this.comboBox_Battery.Location = new System.Drawing.Point(212, 52);
            this.comboBox_Battery.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox_Battery.Name = "comboBox_Battery";
            this.comboBox_Battery.Size = new System.Drawing.Size(75, 30);
            this.comboBox_Battery.TabIndex = 28;
            this.comboBox_Battery.Text = "80%";
            this.comboBox_Battery.SelectedIndexChanged += new System.EventHandler(this.comboBox_Battery_SelectedIndexChanged);
            // 
            // radioButton_BatteryKit_Normal
            // 
            this.radioButton_BatteryKit_Normal.AutoSize = true;
            this.radioButton_BatteryKit_Normal.Checked = true;
            this.radioButton_BatteryKit_Normal.Location = new System.Drawing.Point(10, 16);
            this.radioButton_BatteryKit_Normal.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_BatteryKit_Normal.Name = "radioButton_BatteryKit_Normal";
            this.radioButton_BatteryKit_Normal.Size = new System.Drawing.Size(59, 16);
            this.radioButton_BatteryKit_Normal.TabIndex = 24;
            this.radioButton_BatteryKit_Normal.TabStop = true;
            this.radioButton_BatteryKit_Normal.Text = "Normal";
            this.radioButton_BatteryKit_Normal.UseVisualStyleBackColor = true;
            // 
            // radioButton_BatteryKit_Reserve
            // 
            this.radioButton_BatteryKit_Reserve.AutoSize = true;
            this.radioButton_BatteryKit_Reserve.Location = new System.Drawing.Point(10, 38);
            this.radioButton_BatteryKit_Reserve.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_BatteryKit_Reserve.Name = "radioButton_BatteryKit_Reserve";
            this.radioButton_BatteryKit_Reserve.Size = new System.Drawing.Size(65, 16);
            this.radioButton_BatteryKit_Reserve.TabIndex = 26;
            this.radioButton_BatteryKit_Reserve.Text = "Reserve";
            this.radioButton_BatteryKit_Reserve.UseVisualStyleBackColor = true;
            // 
            // radioButton_BatteryKit_ReserveCircle
            // 
            this.radioButton_BatteryKit_ReserveCircle.AutoSize = true;
            this.radioButton_BatteryKit_ReserveCircle.Location = new System.Drawing.Point(10, 60);
            this.radioButton_BatteryKit_ReserveCircle.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_BatteryKit_ReserveCircle.Name = "radioButton_BatteryKit_ReserveCircle";
            this.radioButton_BatteryKit_ReserveCircle.Size = new System.Drawing.Size(173, 16);
            this.radioButton_BatteryKit_ReserveCircle.TabIndex = 27;
            this.radioButton_BatteryKit_ReserveCircle.Text = "Reserve Circle(disp=100%)";
            this.radioButton_BatteryKit_ReserveCircle.UseVisualStyleBackColor = true;
            // 
            // pictureBox_BatterySettings
            // 
            this.pictureBox_BatterySettings.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_BatterySettings.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_BatterySettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_BatterySettings.Name = "pictureBox_BatterySettings";
            this.pictureBox_BatterySettings.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_BatterySettings.TabIndex = 31;
            this.pictureBox_BatterySettings.TabStop = false;
            // 
            // label_BatterySettings
            // 
            this.label_BatterySettings.AutoSize = true;
            this.label_BatterySettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_BatterySettings.ForeColor = System.Drawing.Color.White;
            this.label_BatterySettings.Location = new System.Drawing.Point(7, 3);
            this.label_BatterySettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_BatterySettings.Name = "label_BatterySettings";
            this.label_BatterySettings.Size = new System.Drawing.Size(186, 21);
            this.label_BatterySettings.TabIndex = 7;
            this.label_BatterySettings.Text = "Battery Settings";
            // 
            // panel_ChargerSettings
            // 
            this.panel_ChargerSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_ChargerSettings.Controls.Add(this.panel_ChargerS);
            this.panel_ChargerSettings.Controls.Add(this.pictureBox_NeverSleep);
            this.panel_ChargerSettings.Controls.Add(this.pictureBox_ChargerSettings);
            this.panel_ChargerSettings.Controls.Add(this.label_ChargerSettings);
            this.panel_ChargerSettings.Controls.Add(this.label_Charger);
            this.panel_ChargerSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_ChargerSettings.Location = new System.Drawing.Point(4, 95);
            this.panel_ChargerSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_ChargerSettings.Name = "panel_ChargerSettings";
            this.panel_ChargerSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_ChargerSettings.TabIndex = 44;
            // 
            // panel_ChargerS
            // 
            this.panel_ChargerS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.panel_ChargerS.Controls.Add(this.radioButton_ChargerKit_Safe);
            this.panel_ChargerS.Controls.Add(this.radioButton_ChargerKit_Normal);
            this.panel_ChargerS.Location = new System.Drawing.Point(17, 106);
            this.panel_ChargerS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_ChargerS.Name = "panel_ChargerS";
            this.panel_ChargerS.Size = new System.Drawing.Size(328, 86);
            this.panel_ChargerS.TabIndex = 33;
            // 
            // radioButton_ChargerKit_Safe
            // 
            this.radioButton_ChargerKit_Safe.AutoSize = true;
            this.radioButton_ChargerKit_Safe.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_ChargerKit_Safe.Location = new System.Drawing.Point(8, 47);
            this.radioButton_ChargerKit_Safe.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_ChargerKit_Safe.Name = "radioButton_ChargerKit_Safe";
            this.radioButton_ChargerKit_Safe.Size = new System.Drawing.Size(77, 16);
            this.radioButton_ChargerKit_Safe.TabIndex = 21;
            this.radioButton_ChargerKit_Safe.Text = "0.5C Mode";
            this.radioButton_ChargerKit_Safe.UseVisualStyleBackColor = true;
            // 
            // radioButton_ChargerKit_Normal
            // 
            this.radioButton_ChargerKit_Normal.AutoSize = true;
            this.radioButton_ChargerKit_Normal.Checked = true;
            this.radioButton_ChargerKit_Normal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_ChargerKit_Normal.Location = new System.Drawing.Point(8, 20);
            this.radioButton_ChargerKit_Normal.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_ChargerKit_Normal.Name = "radioButton_ChargerKit_Normal";
            this.radioButton_ChargerKit_Normal.Size = new System.Drawing.Size(59, 16);
            this.radioButton_ChargerKit_Normal.TabIndex = 22;
            this.radioButton_ChargerKit_Normal.TabStop = true;
            this.radioButton_ChargerKit_Normal.Text = "Normal";
            this.radioButton_ChargerKit_Normal.UseVisualStyleBackColor = true;
            // 
            // pictureBox_NeverSleep
            // 
            this.pictureBox_NeverSleep.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_NeverSleep.Location = new System.Drawing.Point(20, 68);
            this.pictureBox_NeverSleep.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_NeverSleep.Name = "pictureBox_NeverSleep";
            this.pictureBox_NeverSleep.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_NeverSleep.TabIndex = 23;
            this.pictureBox_NeverSleep.TabStop = false;
            this.pictureBox_NeverSleep.Click += new System.EventHandler(this.pictureBox_NeverSleep_Click);
            // 
            // pictureBox_ChargerSettings
            // 
            this.pictureBox_ChargerSettings.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_ChargerSettings.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_ChargerSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_ChargerSettings.Name = "pictureBox_ChargerSettings";
            this.pictureBox_ChargerSettings.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_ChargerSettings.TabIndex = 32;
            this.pictureBox_ChargerSettings.TabStop = false;
            // 
            // label_ChargerSettings
            // 
            this.label_ChargerSettings.AutoSize = true;
            this.label_ChargerSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ChargerSettings.ForeColor = System.Drawing.Color.White;
            this.label_ChargerSettings.Location = new System.Drawing.Point(7, 3);
            this.label_ChargerSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ChargerSettings.Name = "label_ChargerSettings";
            this.label_ChargerSettings.Size = new System.Drawing.Size(186, 21);
            this.label_ChargerSettings.TabIndex = 7;
            this.label_ChargerSettings.Text = "Charger Settings";
            // 
            // label_Charger
            // 
            this.label_Charger.AutoSize = true;
            this.label_Charger.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Charger.Location = new System.Drawing.Point(19, 48);
            this.label_Charger.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Charger.Name = "label_Charger";
            this.label_Charger.Size = new System.Drawing.Size(239, 12);
            this.label_Charger.TabIndex = 19;
            this.label_Charger.Text = "Prevent the system from entering sleep.";
            // 
            // panel_FButtonSettings
            // 
            this.panel_FButtonSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_ControlCenter);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_Customer);
            this.panel_FButtonSettings.Controls.Add(this.pictureBox_SettingsFButton);
            this.panel_FButtonSettings.Controls.Add(this.textBox_FKey);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_CameraTrigger);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_CtrlAltDel);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_TabTipKeyboard);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_WinKey);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_Disable);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_Torch);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_Lanch);
            this.panel_FButtonSettings.Controls.Add(this.radioButton_FKey_Trigger);
            this.panel_FButtonSettings.Controls.Add(this.label_FButtonSettings);
            this.panel_FButtonSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_FButtonSettings.Location = new System.Drawing.Point(4, 141);
            this.panel_FButtonSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_FButtonSettings.Name = "panel_FButtonSettings";
            this.panel_FButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_FButtonSettings.TabIndex = 1;
            // 
            // radioButton_FKey_ControlCenter
            // 
            this.radioButton_FKey_ControlCenter.AutoSize = true;
            this.radioButton_FKey_ControlCenter.Checked = true;
            this.radioButton_FKey_ControlCenter.Location = new System.Drawing.Point(30, 188);
            this.radioButton_FKey_ControlCenter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_ControlCenter.Name = "radioButton_FKey_ControlCenter";
            this.radioButton_FKey_ControlCenter.Size = new System.Drawing.Size(107, 16);
            this.radioButton_FKey_ControlCenter.TabIndex = 30;
            this.radioButton_FKey_ControlCenter.TabStop = true;
            this.radioButton_FKey_ControlCenter.Text = "Control Center";
            this.radioButton_FKey_ControlCenter.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_Customer
            // 
            this.radioButton_FKey_Customer.AutoSize = true;
            this.radioButton_FKey_Customer.Location = new System.Drawing.Point(30, 206);
            this.radioButton_FKey_Customer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_Customer.Name = "radioButton_FKey_Customer";
            this.radioButton_FKey_Customer.Size = new System.Drawing.Size(71, 16);
            this.radioButton_FKey_Customer.TabIndex = 29;
            this.radioButton_FKey_Customer.Text = "Customer";
            this.radioButton_FKey_Customer.UseVisualStyleBackColor = true;
            // 
            // pictureBox_SettingsFButton
            // 
            this.pictureBox_SettingsFButton.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_SettingsFButton.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_SettingsFButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SettingsFButton.Name = "pictureBox_SettingsFButton";
            this.pictureBox_SettingsFButton.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SettingsFButton.TabIndex = 5;
            this.pictureBox_SettingsFButton.TabStop = false;
            // 
            // textBox_FKey
            // 
            this.textBox_FKey.BackColor = System.Drawing.Color.Black;
            this.textBox_FKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_FKey.Enabled = false;
            this.textBox_FKey.ForeColor = System.Drawing.Color.White;
            this.textBox_FKey.Location = new System.Drawing.Point(220, 100);
            this.textBox_FKey.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_FKey.Multiline = true;
            this.textBox_FKey.Name = "textBox_FKey";
            this.textBox_FKey.ReadOnly = true;
            this.textBox_FKey.Size = new System.Drawing.Size(175, 100);
            this.textBox_FKey.TabIndex = 28;
            this.textBox_FKey.Text = "P1 Button";
            // 
            // radioButton_FKey_CameraTrigger
            // 
            this.radioButton_FKey_CameraTrigger.AutoSize = true;
            this.radioButton_FKey_CameraTrigger.Location = new System.Drawing.Point(30, 149);
            this.radioButton_FKey_CameraTrigger.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_CameraTrigger.Name = "radioButton_FKey_CameraTrigger";
            this.radioButton_FKey_CameraTrigger.Size = new System.Drawing.Size(107, 16);
            this.radioButton_FKey_CameraTrigger.TabIndex = 27;
            this.radioButton_FKey_CameraTrigger.Text = "Camera Trigger";
            this.radioButton_FKey_CameraTrigger.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_CtrlAltDel
            // 
            this.radioButton_FKey_CtrlAltDel.AutoSize = true;
            this.radioButton_FKey_CtrlAltDel.Location = new System.Drawing.Point(30, 93);
            this.radioButton_FKey_CtrlAltDel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_CtrlAltDel.Name = "radioButton_FKey_CtrlAltDel";
            this.radioButton_FKey_CtrlAltDel.Size = new System.Drawing.Size(95, 16);
            this.radioButton_FKey_CtrlAltDel.TabIndex = 25;
            this.radioButton_FKey_CtrlAltDel.Text = "Ctrl+Alt+Del";
            this.radioButton_FKey_CtrlAltDel.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_TabTipKeyboard
            // 
            this.radioButton_FKey_TabTipKeyboard.AutoSize = true;
            this.radioButton_FKey_TabTipKeyboard.Location = new System.Drawing.Point(30, 131);
            this.radioButton_FKey_TabTipKeyboard.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_TabTipKeyboard.Name = "radioButton_FKey_TabTipKeyboard";
            this.radioButton_FKey_TabTipKeyboard.Size = new System.Drawing.Size(107, 16);
            this.radioButton_FKey_TabTipKeyboard.TabIndex = 26;
            this.radioButton_FKey_TabTipKeyboard.Text = "TabTipKeyboard";
            this.radioButton_FKey_TabTipKeyboard.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_WinKey
            // 
            this.radioButton_FKey_WinKey.AutoSize = true;
            this.radioButton_FKey_WinKey.Location = new System.Drawing.Point(30, 74);
            this.radioButton_FKey_WinKey.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_WinKey.Name = "radioButton_FKey_WinKey";
            this.radioButton_FKey_WinKey.Size = new System.Drawing.Size(89, 16);
            this.radioButton_FKey_WinKey.TabIndex = 24;
            this.radioButton_FKey_WinKey.Text = "Windows Key";
            this.radioButton_FKey_WinKey.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_Disable
            // 
            this.radioButton_FKey_Disable.AutoSize = true;
            this.radioButton_FKey_Disable.Location = new System.Drawing.Point(30, 226);
            this.radioButton_FKey_Disable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_Disable.Name = "radioButton_FKey_Disable";
            this.radioButton_FKey_Disable.Size = new System.Drawing.Size(65, 16);
            this.radioButton_FKey_Disable.TabIndex = 23;
            this.radioButton_FKey_Disable.Text = "Disable";
            this.radioButton_FKey_Disable.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_Torch
            // 
            this.radioButton_FKey_Torch.AutoSize = true;
            this.radioButton_FKey_Torch.Location = new System.Drawing.Point(30, 169);
            this.radioButton_FKey_Torch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_Torch.Name = "radioButton_FKey_Torch";
            this.radioButton_FKey_Torch.Size = new System.Drawing.Size(53, 16);
            this.radioButton_FKey_Torch.TabIndex = 22;
            this.radioButton_FKey_Torch.Text = "Torch";
            this.radioButton_FKey_Torch.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_Lanch
            // 
            this.radioButton_FKey_Lanch.AutoSize = true;
            this.radioButton_FKey_Lanch.Location = new System.Drawing.Point(30, 112);
            this.radioButton_FKey_Lanch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_Lanch.Name = "radioButton_FKey_Lanch";
            this.radioButton_FKey_Lanch.Size = new System.Drawing.Size(125, 16);
            this.radioButton_FKey_Lanch.TabIndex = 21;
            this.radioButton_FKey_Lanch.Text = "Lanch Application";
            this.radioButton_FKey_Lanch.UseVisualStyleBackColor = true;
            // 
            // radioButton_FKey_Trigger
            // 
            this.radioButton_FKey_Trigger.AutoSize = true;
            this.radioButton_FKey_Trigger.Location = new System.Drawing.Point(30, 56);
            this.radioButton_FKey_Trigger.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FKey_Trigger.Name = "radioButton_FKey_Trigger";
            this.radioButton_FKey_Trigger.Size = new System.Drawing.Size(113, 16);
            this.radioButton_FKey_Trigger.TabIndex = 20;
            this.radioButton_FKey_Trigger.Text = "Barcode Trigger";
            this.radioButton_FKey_Trigger.UseVisualStyleBackColor = true;
            // 
            // label_FButtonSettings
            // 
            this.label_FButtonSettings.AutoSize = true;
            this.label_FButtonSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FButtonSettings.ForeColor = System.Drawing.Color.White;
            this.label_FButtonSettings.Location = new System.Drawing.Point(7, 3);
            this.label_FButtonSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_FButtonSettings.Name = "label_FButtonSettings";
            this.label_FButtonSettings.Size = new System.Drawing.Size(197, 21);
            this.label_FButtonSettings.TabIndex = 7;
            this.label_FButtonSettings.Text = "F Button Settings";
            // 
            // panel_PButtonSettings
            // 
            this.panel_PButtonSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_ControlCenter);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_Customer);
            this.panel_PButtonSettings.Controls.Add(this.pictureBox_SettingsPButton);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_Lanch);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_Trigger);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_Torch);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_CtrlAltDel);
            this.panel_PButtonSettings.Controls.Add(this.textBox_PKey);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_WinKey);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_CameraTrigger);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_Disable);
            this.panel_PButtonSettings.Controls.Add(this.radioButton_PKey_TabTipKeyboard);
            this.panel_PButtonSettings.Controls.Add(this.label_PButtonSettings);
            this.panel_PButtonSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_PButtonSettings.Location = new System.Drawing.Point(4, 187);
            this.panel_PButtonSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_PButtonSettings.Name = "panel_PButtonSettings";
            this.panel_PButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_PButtonSettings.TabIndex = 8;
            // 
            // radioButton_PKey_ControlCenter
            // 
            this.radioButton_PKey_ControlCenter.AutoSize = true;
            this.radioButton_PKey_ControlCenter.Location = new System.Drawing.Point(30, 188);
            this.radioButton_PKey_ControlCenter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_ControlCenter.Name = "radioButton_PKey_ControlCenter";
            this.radioButton_PKey_ControlCenter.Size = new System.Drawing.Size(107, 16);
            this.radioButton_PKey_ControlCenter.TabIndex = 31;
            this.radioButton_PKey_ControlCenter.Text = "Control Center";
            this.radioButton_PKey_ControlCenter.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_Customer
            // 
            this.radioButton_PKey_Customer.AutoSize = true;
            this.radioButton_PKey_Customer.Location = new System.Drawing.Point(30, 206);
            this.radioButton_PKey_Customer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_Customer.Name = "radioButton_PKey_Customer";
            this.radioButton_PKey_Customer.Size = new System.Drawing.Size(71, 16);
            this.radioButton_PKey_Customer.TabIndex = 30;
            this.radioButton_PKey_Customer.Text = "Customer";
            this.radioButton_PKey_Customer.UseVisualStyleBackColor = true;
            // 
            // pictureBox_SettingsPButton
            // 
            this.pictureBox_SettingsPButton.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_SettingsPButton.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_SettingsPButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SettingsPButton.Name = "pictureBox_SettingsPButton";
            this.pictureBox_SettingsPButton.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SettingsPButton.TabIndex = 29;
            this.pictureBox_SettingsPButton.TabStop = false;
            // 
            // radioButton_PKey_Lanch
            // 
            this.radioButton_PKey_Lanch.AutoSize = true;
            this.radioButton_PKey_Lanch.Location = new System.Drawing.Point(30, 112);
            this.radioButton_PKey_Lanch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_Lanch.Name = "radioButton_PKey_Lanch";
            this.radioButton_PKey_Lanch.Size = new System.Drawing.Size(125, 16);
            this.radioButton_PKey_Lanch.TabIndex = 24;
            this.radioButton_PKey_Lanch.Text = "Lanch Application";
            this.radioButton_PKey_Lanch.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_Trigger
            // 
            this.radioButton_PKey_Trigger.AutoSize = true;
            this.radioButton_PKey_Trigger.Location = new System.Drawing.Point(30, 56);
            this.radioButton_PKey_Trigger.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_Trigger.Name = "radioButton_PKey_Trigger";
            this.radioButton_PKey_Trigger.Size = new System.Drawing.Size(113, 16);
            this.radioButton_PKey_Trigger.TabIndex = 26;
            this.radioButton_PKey_Trigger.Text = "Barcode Trigger";
            this.radioButton_PKey_Trigger.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_Torch
            // 
            this.radioButton_PKey_Torch.AutoSize = true;
            this.radioButton_PKey_Torch.Location = new System.Drawing.Point(30, 169);
            this.radioButton_PKey_Torch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_Torch.Name = "radioButton_PKey_Torch";
            this.radioButton_PKey_Torch.Size = new System.Drawing.Size(53, 16);
            this.radioButton_PKey_Torch.TabIndex = 25;
            this.radioButton_PKey_Torch.Text = "Torch";
            this.radioButton_PKey_Torch.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_CtrlAltDel
            // 
            this.radioButton_PKey_CtrlAltDel.AutoSize = true;
            this.radioButton_PKey_CtrlAltDel.Location = new System.Drawing.Point(30, 93);
            this.radioButton_PKey_CtrlAltDel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_CtrlAltDel.Name = "radioButton_PKey_CtrlAltDel";
            this.radioButton_PKey_CtrlAltDel.Size = new System.Drawing.Size(95, 16);
            this.radioButton_PKey_CtrlAltDel.TabIndex = 23;
            this.radioButton_PKey_CtrlAltDel.Text = "Ctrl+Alt+Del";
            this.radioButton_PKey_CtrlAltDel.UseVisualStyleBackColor = true;
            // 
            // textBox_PKey
            // 
            this.textBox_PKey.BackColor = System.Drawing.Color.Black;
            this.textBox_PKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_PKey.Enabled = false;
            this.textBox_PKey.ForeColor = System.Drawing.Color.White;
            this.textBox_PKey.Location = new System.Drawing.Point(220, 100);
            this.textBox_PKey.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_PKey.Multiline = true;
            this.textBox_PKey.Name = "textBox_PKey";
            this.textBox_PKey.ReadOnly = true;
            this.textBox_PKey.Size = new System.Drawing.Size(175, 100);
            this.textBox_PKey.TabIndex = 22;
            this.textBox_PKey.Text = "P2 Button";
            // 
            // radioButton_PKey_WinKey
            // 
            this.radioButton_PKey_WinKey.AutoSize = true;
            this.radioButton_PKey_WinKey.Location = new System.Drawing.Point(30, 74);
            this.radioButton_PKey_WinKey.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_WinKey.Name = "radioButton_PKey_WinKey";
            this.radioButton_PKey_WinKey.Size = new System.Drawing.Size(89, 16);
            this.radioButton_PKey_WinKey.TabIndex = 19;
            this.radioButton_PKey_WinKey.Text = "Windows Key";
            this.radioButton_PKey_WinKey.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_CameraTrigger
            // 
            this.radioButton_PKey_CameraTrigger.AutoSize = true;
            this.radioButton_PKey_CameraTrigger.Checked = true;
            this.radioButton_PKey_CameraTrigger.Location = new System.Drawing.Point(30, 149);
            this.radioButton_PKey_CameraTrigger.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_CameraTrigger.Name = "radioButton_PKey_CameraTrigger";
            this.radioButton_PKey_CameraTrigger.Size = new System.Drawing.Size(107, 16);
            this.radioButton_PKey_CameraTrigger.TabIndex = 21;
            this.radioButton_PKey_CameraTrigger.TabStop = true;
            this.radioButton_PKey_CameraTrigger.Text = "Camera Trigger";
            this.radioButton_PKey_CameraTrigger.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_Disable
            // 
            this.radioButton_PKey_Disable.AutoSize = true;
            this.radioButton_PKey_Disable.Location = new System.Drawing.Point(30, 226);
            this.radioButton_PKey_Disable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_Disable.Name = "radioButton_PKey_Disable";
            this.radioButton_PKey_Disable.Size = new System.Drawing.Size(65, 16);
            this.radioButton_PKey_Disable.TabIndex = 20;
            this.radioButton_PKey_Disable.Text = "Disable";
            this.radioButton_PKey_Disable.UseVisualStyleBackColor = true;
            // 
            // radioButton_PKey_TabTipKeyboard
            // 
            this.radioButton_PKey_TabTipKeyboard.AutoSize = true;
            this.radioButton_PKey_TabTipKeyboard.Location = new System.Drawing.Point(30, 131);
            this.radioButton_PKey_TabTipKeyboard.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_PKey_TabTipKeyboard.Name = "radioButton_PKey_TabTipKeyboard";
            this.radioButton_PKey_TabTipKeyboard.Size = new System.Drawing.Size(107, 16);
            this.radioButton_PKey_TabTipKeyboard.TabIndex = 18;
            this.radioButton_PKey_TabTipKeyboard.Text = "TabTipKeyboard";
            this.radioButton_PKey_TabTipKeyboard.UseVisualStyleBackColor = true;
            // 
            // label_PButtonSettings
            // 
            this.label_PButtonSettings.AutoSize = true;
            this.label_PButtonSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_PButtonSettings.ForeColor = System.Drawing.Color.White;
            this.label_PButtonSettings.Location = new System.Drawing.Point(7, 3);
            this.label_PButtonSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_PButtonSettings.Name = "label_PButtonSettings";
            this.label_PButtonSettings.Size = new System.Drawing.Size(197, 21);
            this.label_PButtonSettings.TabIndex = 7;
            this.label_PButtonSettings.Text = "P Button Settings";
            // 
            // panel_UpDownButtonSettings
            // 
            this.panel_UpDownButtonSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_UpDownButtonSettings.Controls.Add(this.pictureBox_SettingsUpDownButton);
            this.panel_UpDownButtonSettings.Controls.Add(this.radioButton_UpDownKey_Disable);
            this.panel_UpDownButtonSettings.Controls.Add(this.radioButton_UpDownKey_Brightness);
            this.panel_UpDownButtonSettings.Controls.Add(this.radioButton_UpDownKey_Volume);
            this.panel_UpDownButtonSettings.Controls.Add(this.label_UpDownButtonSettings);
            this.panel_UpDownButtonSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_UpDownButtonSettings.Location = new System.Drawing.Point(4, 233);
            this.panel_UpDownButtonSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_UpDownButtonSettings.Name = "panel_UpDownButtonSettings";
            this.panel_UpDownButtonSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_UpDownButtonSettings.TabIndex = 27;
            // 
            // pictureBox_SettingsUpDownButton
            // 
            this.pictureBox_SettingsUpDownButton.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_SettingsUpDownButton.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_SettingsUpDownButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_SettingsUpDownButton.Name = "pictureBox_SettingsUpDownButton";
            this.pictureBox_SettingsUpDownButton.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_SettingsUpDownButton.TabIndex = 30;
            this.pictureBox_SettingsUpDownButton.TabStop = false;
            // 
            // radioButton_UpDownKey_Disable
            // 
            this.radioButton_UpDownKey_Disable.AutoSize = true;
            this.radioButton_UpDownKey_Disable.Location = new System.Drawing.Point(30, 93);
            this.radioButton_UpDownKey_Disable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_UpDownKey_Disable.Name = "radioButton_UpDownKey_Disable";
            this.radioButton_UpDownKey_Disable.Size = new System.Drawing.Size(65, 16);
            this.radioButton_UpDownKey_Disable.TabIndex = 19;
            this.radioButton_UpDownKey_Disable.Text = "Disable";
            this.radioButton_UpDownKey_Disable.UseVisualStyleBackColor = true;
            // 
            // radioButton_UpDownKey_Brightness
            // 
            this.radioButton_UpDownKey_Brightness.AutoSize = true;
            this.radioButton_UpDownKey_Brightness.Location = new System.Drawing.Point(30, 74);
            this.radioButton_UpDownKey_Brightness.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_UpDownKey_Brightness.Name = "radioButton_UpDownKey_Brightness";
            this.radioButton_UpDownKey_Brightness.Size = new System.Drawing.Size(149, 16);
            this.radioButton_UpDownKey_Brightness.TabIndex = 17;
            this.radioButton_UpDownKey_Brightness.Text = "Brightness adjustment";
            this.radioButton_UpDownKey_Brightness.UseVisualStyleBackColor = true;
            // 
            // radioButton_UpDownKey_Volume
            // 
            this.radioButton_UpDownKey_Volume.AutoSize = true;
            this.radioButton_UpDownKey_Volume.Checked = true;
            this.radioButton_UpDownKey_Volume.Location = new System.Drawing.Point(30, 56);
            this.radioButton_UpDownKey_Volume.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_UpDownKey_Volume.Name = "radioButton_UpDownKey_Volume";
            this.radioButton_UpDownKey_Volume.Size = new System.Drawing.Size(125, 16);
            this.radioButton_UpDownKey_Volume.TabIndex = 18;
            this.radioButton_UpDownKey_Volume.TabStop = true;
            this.radioButton_UpDownKey_Volume.Text = "Volume adjustment";
            this.radioButton_UpDownKey_Volume.UseVisualStyleBackColor = true;
            // 
            // label_UpDownButtonSettings
            // 
            this.label_UpDownButtonSettings.AutoSize = true;
            this.label_UpDownButtonSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_UpDownButtonSettings.ForeColor = System.Drawing.Color.White;
            this.label_UpDownButtonSettings.Location = new System.Drawing.Point(7, 3);
            this.label_UpDownButtonSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_UpDownButtonSettings.Name = "label_UpDownButtonSettings";
            this.label_UpDownButtonSettings.Size = new System.Drawing.Size(263, 21);
            this.label_UpDownButtonSettings.TabIndex = 7;
            this.label_UpDownButtonSettings.Text = "Up/Down Button Settings";
            // 
            // panel_Control
            // 
            this.panel_Control.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_Control.Controls.Add(this.label_AirPlanebtn_ONOFF);
            this.panel_Control.Controls.Add(this.pictureBox_Control_7);
            this.panel_Control.Controls.Add(this.label_SIMCardbtn_ONOFF);
            this.panel_Control.Controls.Add(this.pictureBox_Control_9);
            this.panel_Control.Controls.Add(this.label_GNSSbtn_ONOFF);
            this.panel_Control.Controls.Add(this.label_Stealthbtn_ONOFF);
            this.panel_Control.Controls.Add(this.label_MCbtn_ONOFF);
            this.panel_Control.Controls.Add(this.label_StartShow_ONOFF);
            this.panel_Control.Controls.Add(this.label_WiFiBTbtn_ONOFF);
            this.panel_Control.Controls.Add(this.label_Pbtn_ONOFF);
            this.panel_Control.Controls.Add(this.label_Fbtn_ONOFF);
            this.panel_Control.Controls.Add(this.pictureBox_Control_5);
            this.panel_Control.Controls.Add(this.pictureBox_Control_6);
            this.panel_Control.Controls.Add(this.pictureBox_Control_8);
            this.panel_Control.Controls.Add(this.pictureBox_Control_4);
            this.panel_Control.Controls.Add(this.pictureBox_Control_3);
            this.panel_Control.Controls.Add(this.pictureBox_Control_1);
            this.panel_Control.Controls.Add(this.pictureBox_Control_2);
            this.panel_Control.Controls.Add(this.pictureBox_Control);
            this.panel_Control.Controls.Add(this.label_Control);
            this.panel_Control.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_Control.Location = new System.Drawing.Point(4, 279);
            this.panel_Control.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_Control.Name = "panel_Control";
            this.panel_Control.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_Control.TabIndex = 45;
            // 
            // label_AirPlanebtn_ONOFF
            // 
            this.label_AirPlanebtn_ONOFF.AutoSize = true;
            this.label_AirPlanebtn_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_AirPlanebtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_AirPlanebtn_ONOFF.Location = new System.Drawing.Point(297, 107);
            this.label_AirPlanebtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_AirPlanebtn_ONOFF.Name = "label_AirPlanebtn_ONOFF";
            this.label_AirPlanebtn_ONOFF.Size = new System.Drawing.Size(83, 12);
            this.label_AirPlanebtn_ONOFF.TabIndex = 44;
            this.label_AirPlanebtn_ONOFF.Text = "AirPlane Mode";
            // 
            // pictureBox_Control_7
            // 
            this.pictureBox_Control_7.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_7.Location = new System.Drawing.Point(299, 123);
            this.pictureBox_Control_7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_7.Name = "pictureBox_Control_7";
            this.pictureBox_Control_7.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_7.TabIndex = 37;
            this.pictureBox_Control_7.TabStop = false;
            this.pictureBox_Control_7.Click += new System.EventHandler(this.pictureBox_Control_7_Click);
            // 
            // label_SIMCardbtn_ONOFF
            // 
            this.label_SIMCardbtn_ONOFF.AutoSize = true;
            this.label_SIMCardbtn_ONOFF.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SIMCardbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_SIMCardbtn_ONOFF.Location = new System.Drawing.Point(210, 38);
            this.label_SIMCardbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_SIMCardbtn_ONOFF.Name = "label_SIMCardbtn_ONOFF";
            this.label_SIMCardbtn_ONOFF.Size = new System.Drawing.Size(57, 15);
            this.label_SIMCardbtn_ONOFF.TabIndex = 49;
            this.label_SIMCardbtn_ONOFF.Text = "SIM Card";
            this.label_SIMCardbtn_ONOFF.Visible = false;
            // 
            // pictureBox_Control_9
            // 
            this.pictureBox_Control_9.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_9.Location = new System.Drawing.Point(208, 54);
            this.pictureBox_Control_9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_9.Name = "pictureBox_Control_9";
            this.pictureBox_Control_9.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_9.TabIndex = 48;
            this.pictureBox_Control_9.TabStop = false;
            this.pictureBox_Control_9.Visible = false;
            this.pictureBox_Control_9.Click += new System.EventHandler(this.pictureBox_Control_9_Click);
            // 
            // label_GNSSbtn_ONOFF
            // 
            this.label_GNSSbtn_ONOFF.AutoSize = true;
            this.label_GNSSbtn_ONOFF.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_GNSSbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_GNSSbtn_ONOFF.Location = new System.Drawing.Point(115, 38);
            this.label_GNSSbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_GNSSbtn_ONOFF.Name = "label_GNSSbtn_ONOFF";
            this.label_GNSSbtn_ONOFF.Size = new System.Drawing.Size(41, 15);
            this.label_GNSSbtn_ONOFF.TabIndex = 47;
            this.label_GNSSbtn_ONOFF.Text = "GNSS";
            this.label_GNSSbtn_ONOFF.Visible = false;
            // 
            // label_Stealthbtn_ONOFF
            // 
            this.label_Stealthbtn_ONOFF.AutoSize = true;
            this.label_Stealthbtn_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Stealthbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_Stealthbtn_ONOFF.Location = new System.Drawing.Point(297, 186);
            this.label_Stealthbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Stealthbtn_ONOFF.Name = "label_Stealthbtn_ONOFF";
            this.label_Stealthbtn_ONOFF.Size = new System.Drawing.Size(77, 12);
            this.label_Stealthbtn_ONOFF.TabIndex = 46;
            this.label_Stealthbtn_ONOFF.Text = "Stealth Mode";
            // 
            // label_MCbtn_ONOFF
            // 
            this.label_MCbtn_ONOFF.AutoSize = true;
            this.label_MCbtn_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MCbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_MCbtn_ONOFF.Location = new System.Drawing.Point(19, 107);
            this.label_MCbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_MCbtn_ONOFF.Name = "label_MCbtn_ONOFF";
            this.label_MCbtn_ONOFF.Size = new System.Drawing.Size(95, 12);
            this.label_MCbtn_ONOFF.TabIndex = 45;
            this.label_MCbtn_ONOFF.Text = "Mobility Center";
            // 
            // label_StartShow_ONOFF
            // 
            this.label_StartShow_ONOFF.AutoSize = true;
            this.label_StartShow_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_StartShow_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_StartShow_ONOFF.Location = new System.Drawing.Point(18, 188);
            this.label_StartShow_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_StartShow_ONOFF.Name = "label_StartShow_ONOFF";
            this.label_StartShow_ONOFF.Size = new System.Drawing.Size(83, 12);
            this.label_StartShow_ONOFF.TabIndex = 43;
            this.label_StartShow_ONOFF.Text = "Start Show UI";
            // 
            // label_WiFiBTbtn_ONOFF
            // 
            this.label_WiFiBTbtn_ONOFF.AutoSize = true;
            this.label_WiFiBTbtn_ONOFF.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_WiFiBTbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_WiFiBTbtn_ONOFF.Location = new System.Drawing.Point(23, 38);
            this.label_WiFiBTbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_WiFiBTbtn_ONOFF.Name = "label_WiFiBTbtn_ONOFF";
            this.label_WiFiBTbtn_ONOFF.Size = new System.Drawing.Size(53, 15);
            this.label_WiFiBTbtn_ONOFF.TabIndex = 42;
            this.label_WiFiBTbtn_ONOFF.Text = "WiFi+BT";
            this.label_WiFiBTbtn_ONOFF.Visible = false;
            // 
            // label_Pbtn_ONOFF
            // 
            this.label_Pbtn_ONOFF.AutoSize = true;
            this.label_Pbtn_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Pbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_Pbtn_ONOFF.Location = new System.Drawing.Point(163, 187);
            this.label_Pbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Pbtn_ONOFF.Name = "label_Pbtn_ONOFF";
            this.label_Pbtn_ONOFF.Size = new System.Drawing.Size(53, 12);
            this.label_Pbtn_ONOFF.TabIndex = 41;
            this.label_Pbtn_ONOFF.Text = "P Button";
            // 
            // label_Fbtn_ONOFF
            // 
            this.label_Fbtn_ONOFF.AutoSize = true;
            this.label_Fbtn_ONOFF.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Fbtn_ONOFF.ForeColor = System.Drawing.Color.White;
            this.label_Fbtn_ONOFF.Location = new System.Drawing.Point(166, 106);
            this.label_Fbtn_ONOFF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Fbtn_ONOFF.Name = "label_Fbtn_ONOFF";
            this.label_Fbtn_ONOFF.Size = new System.Drawing.Size(53, 12);
            this.label_Fbtn_ONOFF.TabIndex = 40;
            this.label_Fbtn_ONOFF.Text = "F Button";
            // 
            // pictureBox_Control_5
            // 
            this.pictureBox_Control_5.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_5.Location = new System.Drawing.Point(20, 204);
            this.pictureBox_Control_5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_5.Name = "pictureBox_Control_5";
            this.pictureBox_Control_5.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_5.TabIndex = 39;
            this.pictureBox_Control_5.TabStop = false;
            this.pictureBox_Control_5.Click += new System.EventHandler(this.pictureBox_Control_5_Click);
            // 
            // pictureBox_Control_6
            // 
            this.pictureBox_Control_6.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_6.Location = new System.Drawing.Point(19, 124);
            this.pictureBox_Control_6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_6.Name = "pictureBox_Control_6";
            this.pictureBox_Control_6.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_6.TabIndex = 38;
            this.pictureBox_Control_6.TabStop = false;
            this.pictureBox_Control_6.Click += new System.EventHandler(this.pictureBox_Control_6_Click);
            // 
            // pictureBox_Control_8
            // 
            this.pictureBox_Control_8.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_8.Location = new System.Drawing.Point(299, 203);
            this.pictureBox_Control_8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_8.Name = "pictureBox_Control_8";
            this.pictureBox_Control_8.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_8.TabIndex = 36;
            this.pictureBox_Control_8.TabStop = false;
            this.pictureBox_Control_8.Click += new System.EventHandler(this.pictureBox_Control_8_Click);
            // 
            // pictureBox_Control_4
            // 
            this.pictureBox_Control_4.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_4.Location = new System.Drawing.Point(114, 54);
            this.pictureBox_Control_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_4.Name = "pictureBox_Control_4";
            this.pictureBox_Control_4.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_4.TabIndex = 35;
            this.pictureBox_Control_4.TabStop = false;
            this.pictureBox_Control_4.Visible = false;
            this.pictureBox_Control_4.Click += new System.EventHandler(this.pictureBox_Control_4_Click);
            // 
            // pictureBox_Control_3
            // 
            this.pictureBox_Control_3.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_3.Location = new System.Drawing.Point(20, 54);
            this.pictureBox_Control_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_3.Name = "pictureBox_Control_3";
            this.pictureBox_Control_3.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_3.TabIndex = 34;
            this.pictureBox_Control_3.TabStop = false;
            this.pictureBox_Control_3.Visible = false;
            this.pictureBox_Control_3.Click += new System.EventHandler(this.pictureBox_Control_3_Click);
            // 
            // pictureBox_Control_1
            // 
            this.pictureBox_Control_1.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_1.Location = new System.Drawing.Point(163, 123);
            this.pictureBox_Control_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_1.Name = "pictureBox_Control_1";
            this.pictureBox_Control_1.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_1.TabIndex = 33;
            this.pictureBox_Control_1.TabStop = false;
            this.pictureBox_Control_1.Click += new System.EventHandler(this.pictureBox_Control_1_Click);
            // 
            // pictureBox_Control_2
            // 
            this.pictureBox_Control_2.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_Control_2.Location = new System.Drawing.Point(162, 203);
            this.pictureBox_Control_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control_2.Name = "pictureBox_Control_2";
            this.pictureBox_Control_2.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_Control_2.TabIndex = 24;
            this.pictureBox_Control_2.TabStop = false;
            this.pictureBox_Control_2.Click += new System.EventHandler(this.pictureBox_Control_2_Click);
            // 
            // pictureBox_Control
            // 
            this.pictureBox_Control.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_Control.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_Control.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Control.Name = "pictureBox_Control";
            this.pictureBox_Control.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_Control.TabIndex = 32;
            this.pictureBox_Control.TabStop = false;
            // 
            // label_Control
            // 
            this.label_Control.AutoSize = true;
            this.label_Control.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Control.ForeColor = System.Drawing.Color.White;
            this.label_Control.Location = new System.Drawing.Point(7, 3);
            this.label_Control.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Control.Name = "label_Control";
            this.label_Control.Size = new System.Drawing.Size(87, 21);
            this.label_Control.TabIndex = 7;
            this.label_Control.Text = "Control";
            // 
            // panel_Recovery
            // 
            this.panel_Recovery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_Recovery.Controls.Add(this.btn_GoToBackupRecovery);
            this.panel_Recovery.Controls.Add(this.label_RecoveryInfo);
            this.panel_Recovery.Controls.Add(this.pictureBox_Recovery);
            this.panel_Recovery.Controls.Add(this.label_Recovery);
            this.panel_Recovery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_Recovery.Location = new System.Drawing.Point(4, 325);
            this.panel_Recovery.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_Recovery.Name = "panel_Recovery";
            this.panel_Recovery.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_Recovery.TabIndex = 31;
            // 
            // btn_GoToBackupRecovery
            // 
            this.btn_GoToBackupRecovery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_GoToBackupRecovery.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_GoToBackupRecovery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_GoToBackupRecovery.Location = new System.Drawing.Point(21, 104);
            this.btn_GoToBackupRecovery.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_GoToBackupRecovery.Name = "btn_GoToBackupRecovery";
            this.btn_GoToBackupRecovery.Size = new System.Drawing.Size(320, 22);
            this.btn_GoToBackupRecovery.TabIndex = 33;
            this.btn_GoToBackupRecovery.Text = "Go to Backup + Recovery ";
            this.btn_GoToBackupRecovery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_GoToBackupRecovery.UseVisualStyleBackColor = false;
            this.btn_GoToBackupRecovery.Click += new System.EventHandler(this.btn_GoToBackupRecovery_Click);
            // 
            // label_RecoveryInfo
            // 
            this.label_RecoveryInfo.AutoSize = true;
            this.label_RecoveryInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_RecoveryInfo.ForeColor = System.Drawing.Color.White;
            this.label_RecoveryInfo.Location = new System.Drawing.Point(22, 78);
            this.label_RecoveryInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_RecoveryInfo.Name = "label_RecoveryInfo";
            this.label_RecoveryInfo.Size = new System.Drawing.Size(323, 12);
            this.label_RecoveryInfo.TabIndex = 32;
            this.label_RecoveryInfo.Text = "Info: Press the F11 key when the system is turned on.";
            // 
            // pictureBox_Recovery
            // 
            this.pictureBox_Recovery.Image = global::ControlCenter.Properties.Resources.Recovery;
            this.pictureBox_Recovery.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_Recovery.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Recovery.Name = "pictureBox_Recovery";
            this.pictureBox_Recovery.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_Recovery.TabIndex = 31;
            this.pictureBox_Recovery.TabStop = false;
            // 
            // label_Recovery
            // 
            this.label_Recovery.AutoSize = true;
            this.label_Recovery.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Recovery.ForeColor = System.Drawing.Color.White;
            this.label_Recovery.Location = new System.Drawing.Point(7, 3);
            this.label_Recovery.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Recovery.Name = "label_Recovery";
            this.label_Recovery.Size = new System.Drawing.Size(197, 21);
            this.label_Recovery.TabIndex = 7;
            this.label_Recovery.Text = "Backup + Recovery";
            // 
            // panel_User
            // 
            this.panel_User.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_User.Controls.Add(this.label_Language_Text);
            this.panel_User.Controls.Add(this.comboBox_Language);
            this.panel_User.Controls.Add(this.label_EC_Ver);
            this.panel_User.Controls.Add(this.label_EC_V_Text);
            this.panel_User.Controls.Add(this.label_BIOS_Ver);
            this.panel_User.Controls.Add(this.label_BIOS_V_Test);
            this.panel_User.Controls.Add(this.label_UCC_V_Text);
            this.panel_User.Controls.Add(this.label_OSInfo);
            this.panel_User.Controls.Add(this.label_UCC_Ver);
            this.panel_User.Controls.Add(this.label_OSinfo_V_Text);
            this.panel_User.Controls.Add(this.pictureBox_User);
            this.panel_User.Controls.Add(this.btn_UpdateCheck);
            this.panel_User.Controls.Add(this.label_User);
            this.panel_User.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_User.ForeColor = System.Drawing.Color.White;
            this.panel_User.Location = new System.Drawing.Point(4, 371);
            this.panel_User.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_User.Name = "panel_User";
            this.panel_User.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_User.TabIndex = 33;
            // 
            // label_Language_Text
            // 
            this.label_Language_Text.AutoSize = true;
            this.label_Language_Text.Location = new System.Drawing.Point(31, 169);
            this.label_Language_Text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Language_Text.Name = "label_Language_Text";
            this.label_Language_Text.Size = new System.Drawing.Size(59, 12);
            this.label_Language_Text.TabIndex = 43;
            this.label_Language_Text.Text = "Language:";
            this.label_Language_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_Language
            // 
            this.comboBox_Language.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.comboBox_Language.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Language.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_Language.ForeColor = System.Drawing.Color.White;
            this.comboBox_Language.FormattingEnabled = true;
            this.comboBox_Language.Location = new System.Drawing.Point(121, 164);
            this.comboBox_Language.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox_Language.Name = "comboBox_Language";
            this.comboBox_Language.Size = new System.Drawing.Size(159, 24);
            this.comboBox_Language.TabIndex = 42;
            this.comboBox_Language.Text = "English";
            // 
            // label_EC_Ver
            // 
            this.label_EC_Ver.AutoSize = true;
            this.label_EC_Ver.Location = new System.Drawing.Point(119, 141);
            this.label_EC_Ver.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_EC_Ver.Name = "label_EC_Ver";
            this.label_EC_Ver.Size = new System.Drawing.Size(47, 12);
            this.label_EC_Ver.TabIndex = 41;
            this.label_EC_Ver.Text = "1.0.3.0";
            // 
            // label_EC_V_Text
            // 
            this.label_EC_V_Text.AutoSize = true;
            this.label_EC_V_Text.Location = new System.Drawing.Point(31, 142);
            this.label_EC_V_Text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_EC_V_Text.Name = "label_EC_V_Text";
            this.label_EC_V_Text.Size = new System.Drawing.Size(71, 12);
            this.label_EC_V_Text.TabIndex = 40;
            this.label_EC_V_Text.Text = "EC Version:";
            this.label_EC_V_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_BIOS_Ver
            // 
            this.label_BIOS_Ver.AutoSize = true;
            this.label_BIOS_Ver.Location = new System.Drawing.Point(119, 116);
            this.label_BIOS_Ver.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_BIOS_Ver.Name = "label_BIOS_Ver";
            this.label_BIOS_Ver.Size = new System.Drawing.Size(47, 12);
            this.label_BIOS_Ver.TabIndex = 39;
            this.label_BIOS_Ver.Text = "1.0.3.0";
            // 
            // label_BIOS_V_Test
            // 
            this.label_BIOS_V_Test.AutoSize = true;
            this.label_BIOS_V_Test.Location = new System.Drawing.Point(31, 116);
            this.label_BIOS_V_Test.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_BIOS_V_Test.Name = "label_BIOS_V_Test";
            this.label_BIOS_V_Test.Size = new System.Drawing.Size(83, 12);
            this.label_BIOS_V_Test.TabIndex = 38;
            this.label_BIOS_V_Test.Text = "BIOS Version:";
            this.label_BIOS_V_Test.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_UCC_V_Text
            // 
            this.label_UCC_V_Text.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_UCC_V_Text.AutoSize = true;
            this.label_UCC_V_Text.Location = new System.Drawing.Point(31, 61);
            this.label_UCC_V_Text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_UCC_V_Text.Name = "label_UCC_V_Text";
            this.label_UCC_V_Text.Size = new System.Drawing.Size(53, 12);
            this.label_UCC_V_Text.TabIndex = 34;
            this.label_UCC_V_Text.Text = "Version:";
            this.label_UCC_V_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_OSInfo
            // 
            this.label_OSInfo.AutoSize = true;
            this.label_OSInfo.Location = new System.Drawing.Point(119, 85);
            this.label_OSInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_OSInfo.Name = "label_OSInfo";
            this.label_OSInfo.Size = new System.Drawing.Size(47, 12);
            this.label_OSInfo.TabIndex = 37;
            this.label_OSInfo.Text = "1.0.3.0";
            // 
            // label_UCC_Ver
            // 
            this.label_UCC_Ver.AutoSize = true;
            this.label_UCC_Ver.Location = new System.Drawing.Point(119, 60);
            this.label_UCC_Ver.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_UCC_Ver.Name = "label_UCC_Ver";
            this.label_UCC_Ver.Size = new System.Drawing.Size(47, 12);
            this.label_UCC_Ver.TabIndex = 36;
            this.label_UCC_Ver.Text = "1.0.3.3";
            // 
            // label_OSinfo_V_Text
            // 
            this.label_OSinfo_V_Text.AutoSize = true;
            this.label_OSinfo_V_Text.Location = new System.Drawing.Point(31, 86);
            this.label_OSinfo_V_Text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_OSinfo_V_Text.Name = "label_OSinfo_V_Text";
            this.label_OSinfo_V_Text.Size = new System.Drawing.Size(47, 12);
            this.label_OSinfo_V_Text.TabIndex = 35;
            this.label_OSinfo_V_Text.Text = "OSInfo:";
            this.label_OSinfo_V_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_User
            // 
            this.pictureBox_User.Image = global::ControlCenter.Properties.Resources.User;
            this.pictureBox_User.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_User.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_User.Name = "pictureBox_User";
            this.pictureBox_User.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_User.TabIndex = 33;
            this.pictureBox_User.TabStop = false;
            // 
            // btn_UpdateCheck
            // 
            this.btn_UpdateCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_UpdateCheck.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_UpdateCheck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_UpdateCheck.Location = new System.Drawing.Point(230, 44);
            this.btn_UpdateCheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_UpdateCheck.Name = "btn_UpdateCheck";
            this.btn_UpdateCheck.Size = new System.Drawing.Size(104, 34);
            this.btn_UpdateCheck.TabIndex = 20;
            this.btn_UpdateCheck.Text = "Check Update";
            this.btn_UpdateCheck.UseVisualStyleBackColor = false;
            this.btn_UpdateCheck.Click += new System.EventHandler(this.btn_UpdateCheck_Click);
            // 
            // label_User
            // 
            this.label_User.AutoSize = true;
            this.label_User.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_User.ForeColor = System.Drawing.Color.White;
            this.label_User.Location = new System.Drawing.Point(7, 3);
            this.label_User.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_User.Name = "label_User";
            this.label_User.Size = new System.Drawing.Size(87, 21);
            this.label_User.TabIndex = 7;
            this.label_User.Text = "Version";
            // 
            // panel_Help
            // 
            this.panel_Help.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_Help.Controls.Add(this.btn_HelpInfo3);
            this.panel_Help.Controls.Add(this.btn_HelpInfo2);
            this.panel_Help.Controls.Add(this.btn_HelpInfo1);
            this.panel_Help.Controls.Add(this.pictureBox_Help);
            this.panel_Help.Controls.Add(this.label_Help);
            this.panel_Help.Controls.Add(this.btn_HelpInfo0);
            this.panel_Help.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_Help.Location = new System.Drawing.Point(4, 417);
            this.panel_Help.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_Help.Name = "panel_Help";
            this.panel_Help.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_Help.TabIndex = 34;
            // 
            // btn_HelpInfo3
            // 
            this.btn_HelpInfo3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_HelpInfo3.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_HelpInfo3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_HelpInfo3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_HelpInfo3.Location = new System.Drawing.Point(20, 142);
            this.btn_HelpInfo3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_HelpInfo3.Name = "btn_HelpInfo3";
            this.btn_HelpInfo3.Size = new System.Drawing.Size(320, 22);
            this.btn_HelpInfo3.TabIndex = 39;
            this.btn_HelpInfo3.Text = "btn_HelpInfo3";
            this.btn_HelpInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_HelpInfo3.UseVisualStyleBackColor = false;
            this.btn_HelpInfo3.Click += new System.EventHandler(this.btn_HelpInfo3_Click);
            // 
            // btn_HelpInfo2
            // 
            this.btn_HelpInfo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_HelpInfo2.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_HelpInfo2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_HelpInfo2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_HelpInfo2.Location = new System.Drawing.Point(20, 110);
            this.btn_HelpInfo2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_HelpInfo2.Name = "btn_HelpInfo2";
            this.btn_HelpInfo2.Size = new System.Drawing.Size(320, 22);
            this.btn_HelpInfo2.TabIndex = 38;
            this.btn_HelpInfo2.Text = "btn_HelpInfo2";
            this.btn_HelpInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_HelpInfo2.UseVisualStyleBackColor = false;
            this.btn_HelpInfo2.Click += new System.EventHandler(this.btn_HelpInfo2_Click);
            // 
            // btn_HelpInfo1
            // 
            this.btn_HelpInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_HelpInfo1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_HelpInfo1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_HelpInfo1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_HelpInfo1.Location = new System.Drawing.Point(20, 77);
            this.btn_HelpInfo1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_HelpInfo1.Name = "btn_HelpInfo1";
            this.btn_HelpInfo1.Size = new System.Drawing.Size(320, 22);
            this.btn_HelpInfo1.TabIndex = 37;
            this.btn_HelpInfo1.Text = "btn_HelpInfo1";
            this.btn_HelpInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_HelpInfo1.UseVisualStyleBackColor = false;
            this.btn_HelpInfo1.Click += new System.EventHandler(this.btn_HelpInfo1_Click);
            // 
            // pictureBox_Help
            // 
            this.pictureBox_Help.Image = global::ControlCenter.Properties.Resources.help;
            this.pictureBox_Help.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_Help.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_Help.Name = "pictureBox_Help";
            this.pictureBox_Help.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_Help.TabIndex = 33;
            this.pictureBox_Help.TabStop = false;
            // 
            // label_Help
            // 
            this.label_Help.AutoSize = true;
            this.label_Help.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Help.ForeColor = System.Drawing.Color.White;
            this.label_Help.Location = new System.Drawing.Point(7, 3);
            this.label_Help.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Help.Name = "label_Help";
            this.label_Help.Size = new System.Drawing.Size(54, 21);
            this.label_Help.TabIndex = 7;
            this.label_Help.Text = "Help";
            // 
            // btn_HelpInfo0
            // 
            this.btn_HelpInfo0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.btn_HelpInfo0.Cursor = System.Windows.Forms.Cursors.Cross;
            this.btn_HelpInfo0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_HelpInfo0.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_HelpInfo0.Location = new System.Drawing.Point(20, 46);
            this.btn_HelpInfo0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_HelpInfo0.Name = "btn_HelpInfo0";
            this.btn_HelpInfo0.Size = new System.Drawing.Size(320, 22);
            this.btn_HelpInfo0.TabIndex = 20;
            this.btn_HelpInfo0.Text = "btn_HelpInfo0";
            this.btn_HelpInfo0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_HelpInfo0.UseVisualStyleBackColor = false;
            this.btn_HelpInfo0.Click += new System.EventHandler(this.btn_HelpInfo0_Click);
            // 
            // panel_FanSettings
            // 
            this.panel_FanSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_FanSettings.Controls.Add(this.radioButton_FanKit_FullSpeed);
            this.panel_FanSettings.Controls.Add(this.pictureBox_FanSettings);
            this.panel_FanSettings.Controls.Add(this.radioButton_FanKit_Normal);
            this.panel_FanSettings.Controls.Add(this.radioButton_FanKit_LowSpeed);
            this.panel_FanSettings.Controls.Add(this.label_FanSettings);
            this.panel_FanSettings.Controls.Add(this.radioButton_FanKit_Stop);
            this.panel_FanSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_FanSettings.Location = new System.Drawing.Point(4, 463);
            this.panel_FanSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_FanSettings.Name = "panel_FanSettings";
            this.panel_FanSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_FanSettings.TabIndex = 45;
            // 
            // radioButton_FanKit_FullSpeed
            // 
            this.radioButton_FanKit_FullSpeed.AutoSize = true;
            this.radioButton_FanKit_FullSpeed.Location = new System.Drawing.Point(30, 116);
            this.radioButton_FanKit_FullSpeed.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FanKit_FullSpeed.Name = "radioButton_FanKit_FullSpeed";
            this.radioButton_FanKit_FullSpeed.Size = new System.Drawing.Size(83, 16);
            this.radioButton_FanKit_FullSpeed.TabIndex = 36;
            this.radioButton_FanKit_FullSpeed.Text = "Full Speed";
            this.radioButton_FanKit_FullSpeed.UseVisualStyleBackColor = true;
            // 
            // pictureBox_FanSettings
            // 
            this.pictureBox_FanSettings.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_FanSettings.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_FanSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_FanSettings.Name = "pictureBox_FanSettings";
            this.pictureBox_FanSettings.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_FanSettings.TabIndex = 32;
            this.pictureBox_FanSettings.TabStop = false;
            // 
            // radioButton_FanKit_Normal
            // 
            this.radioButton_FanKit_Normal.AutoSize = true;
            this.radioButton_FanKit_Normal.Checked = true;
            this.radioButton_FanKit_Normal.Location = new System.Drawing.Point(30, 56);
            this.radioButton_FanKit_Normal.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FanKit_Normal.Name = "radioButton_FanKit_Normal";
            this.radioButton_FanKit_Normal.Size = new System.Drawing.Size(59, 16);
            this.radioButton_FanKit_Normal.TabIndex = 35;
            this.radioButton_FanKit_Normal.TabStop = true;
            this.radioButton_FanKit_Normal.Text = "Normal";
            this.radioButton_FanKit_Normal.UseVisualStyleBackColor = true;
            // 
            // radioButton_FanKit_LowSpeed
            // 
            this.radioButton_FanKit_LowSpeed.AutoSize = true;
            this.radioButton_FanKit_LowSpeed.Location = new System.Drawing.Point(30, 75);
            this.radioButton_FanKit_LowSpeed.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FanKit_LowSpeed.Name = "radioButton_FanKit_LowSpeed";
            this.radioButton_FanKit_LowSpeed.Size = new System.Drawing.Size(77, 16);
            this.radioButton_FanKit_LowSpeed.TabIndex = 33;
            this.radioButton_FanKit_LowSpeed.Text = "Low Speed";
            this.radioButton_FanKit_LowSpeed.UseVisualStyleBackColor = true;
            // 
            // label_FanSettings
            // 
            this.label_FanSettings.AutoSize = true;
            this.label_FanSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_FanSettings.ForeColor = System.Drawing.Color.White;
            this.label_FanSettings.Location = new System.Drawing.Point(7, 3);
            this.label_FanSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_FanSettings.Name = "label_FanSettings";
            this.label_FanSettings.Size = new System.Drawing.Size(142, 21);
            this.label_FanSettings.TabIndex = 7;
            this.label_FanSettings.Text = "Fan Settings";
            // 
            // radioButton_FanKit_Stop
            // 
            this.radioButton_FanKit_Stop.AutoSize = true;
            this.radioButton_FanKit_Stop.Location = new System.Drawing.Point(30, 95);
            this.radioButton_FanKit_Stop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FanKit_Stop.Name = "radioButton_FanKit_Stop";
            this.radioButton_FanKit_Stop.Size = new System.Drawing.Size(47, 16);
            this.radioButton_FanKit_Stop.TabIndex = 34;
            this.radioButton_FanKit_Stop.Text = "Stop";
            this.radioButton_FanKit_Stop.UseVisualStyleBackColor = true;
            // 
            // panel_AutoPowerOnSettings
            // 
            this.panel_AutoPowerOnSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_AutoPowerOnSettings.Controls.Add(this.label_AutoPowerOn);
            this.panel_AutoPowerOnSettings.Controls.Add(this.pictureBox_AutoPowerOn);
            this.panel_AutoPowerOnSettings.Controls.Add(this.pictureBox_AdapterConncect);
            this.panel_AutoPowerOnSettings.Controls.Add(this.pictureBox_AutoPowerOnSettings);
            this.panel_AutoPowerOnSettings.Controls.Add(this.label_AdapterConncect);
            this.panel_AutoPowerOnSettings.Controls.Add(this.label_AutoPowerOnSettings);
            this.panel_AutoPowerOnSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_AutoPowerOnSettings.Location = new System.Drawing.Point(4, 509);
            this.panel_AutoPowerOnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_AutoPowerOnSettings.Name = "panel_AutoPowerOnSettings";
            this.panel_AutoPowerOnSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_AutoPowerOnSettings.TabIndex = 33;
            // 
            // label_AutoPowerOn
            // 
            this.label_AutoPowerOn.AutoSize = true;
            this.label_AutoPowerOn.Location = new System.Drawing.Point(19, 47);
            this.label_AutoPowerOn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_AutoPowerOn.Name = "label_AutoPowerOn";
            this.label_AutoPowerOn.Size = new System.Drawing.Size(83, 12);
            this.label_AutoPowerOn.TabIndex = 34;
            this.label_AutoPowerOn.Text = "Auto Power On";
            // 
            // pictureBox_AutoPowerOn
            // 
            this.pictureBox_AutoPowerOn.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_AutoPowerOn.Location = new System.Drawing.Point(20, 64);
            this.pictureBox_AutoPowerOn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_AutoPowerOn.Name = "pictureBox_AutoPowerOn";
            this.pictureBox_AutoPowerOn.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_AutoPowerOn.TabIndex = 33;
            this.pictureBox_AutoPowerOn.TabStop = false;
            this.pictureBox_AutoPowerOn.Click += new System.EventHandler(this.pictureBox_AutoPowerOn_Click);
            // 
            // pictureBox_AdapterConncect
            // 
            this.pictureBox_AdapterConncect.Image = global::ControlCenter.Properties.Resources.SET_OFF;
            this.pictureBox_AdapterConncect.Location = new System.Drawing.Point(20, 122);
            this.pictureBox_AdapterConncect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_AdapterConncect.Name = "pictureBox_AdapterConncect";
            this.pictureBox_AdapterConncect.Size = new System.Drawing.Size(75, 30);
            this.pictureBox_AdapterConncect.TabIndex = 24;
            this.pictureBox_AdapterConncect.TabStop = false;
            this.pictureBox_AdapterConncect.Click += new System.EventHandler(this.pictureBox_AdapterConncect_Click);
            // 
            // pictureBox_AutoPowerOnSettings
            // 
            this.pictureBox_AutoPowerOnSettings.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_AutoPowerOnSettings.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_AutoPowerOnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_AutoPowerOnSettings.Name = "pictureBox_AutoPowerOnSettings";
            this.pictureBox_AutoPowerOnSettings.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_AutoPowerOnSettings.TabIndex = 32;
            this.pictureBox_AutoPowerOnSettings.TabStop = false;
            // 
            // label_AdapterConncect
            // 
            this.label_AdapterConncect.AutoSize = true;
            this.label_AdapterConncect.Location = new System.Drawing.Point(17, 105);
            this.label_AdapterConncect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_AdapterConncect.Name = "label_AdapterConncect";
            this.label_AdapterConncect.Size = new System.Drawing.Size(203, 12);
            this.label_AdapterConncect.TabIndex = 24;
            this.label_AdapterConncect.Text = "Unconnected adapter will shutdown";
            // 
            // label_AutoPowerOnSettings
            // 
            this.label_AutoPowerOnSettings.AutoSize = true;
            this.label_AutoPowerOnSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AutoPowerOnSettings.ForeColor = System.Drawing.Color.White;
            this.label_AutoPowerOnSettings.Location = new System.Drawing.Point(7, 3);
            this.label_AutoPowerOnSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_AutoPowerOnSettings.Name = "label_AutoPowerOnSettings";
            this.label_AutoPowerOnSettings.Size = new System.Drawing.Size(230, 21);
            this.label_AutoPowerOnSettings.TabIndex = 7;
            this.label_AutoPowerOnSettings.Text = "AutoPowerOn Settings";
            // 
            // panel_FnSettings
            // 
            this.panel_FnSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_FnSettings.Controls.Add(this.radioButton_FnKit_OnlyFx);
            this.panel_FnSettings.Controls.Add(this.pictureBox_FnSettings);
            this.panel_FnSettings.Controls.Add(this.radioButton_FnKit_OnlyFunction);
            this.panel_FnSettings.Controls.Add(this.label_FnSettings);
            this.panel_FnSettings.Controls.Add(this.radioButton_FnKit_Normal);
            this.panel_FnSettings.Controls.Add(this.radioButton_FnKit_Function);
            this.panel_FnSettings.Controls.Add(this.radioButton_FnKit_Fx);
            this.panel_FnSettings.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_FnSettings.Location = new System.Drawing.Point(4, 555);
            this.panel_FnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_FnSettings.Name = "panel_FnSettings";
            this.panel_FnSettings.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_FnSettings.TabIndex = 29;
            // 
            // radioButton_FnKit_OnlyFx
            // 
            this.radioButton_FnKit_OnlyFx.AutoSize = true;
            this.radioButton_FnKit_OnlyFx.Location = new System.Drawing.Point(30, 136);
            this.radioButton_FnKit_OnlyFx.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FnKit_OnlyFx.Name = "radioButton_FnKit_OnlyFx";
            this.radioButton_FnKit_OnlyFx.Size = new System.Drawing.Size(125, 16);
            this.radioButton_FnKit_OnlyFx.TabIndex = 41;
            this.radioButton_FnKit_OnlyFx.Text = "Only Fn (F1--F12)";
            this.radioButton_FnKit_OnlyFx.UseVisualStyleBackColor = true;
            // 
            // pictureBox_FnSettings
            // 
            this.pictureBox_FnSettings.Image = global::ControlCenter.Properties.Resources.Setting;
            this.pictureBox_FnSettings.Location = new System.Drawing.Point(360, 13);
            this.pictureBox_FnSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_FnSettings.Name = "pictureBox_FnSettings";
            this.pictureBox_FnSettings.Size = new System.Drawing.Size(65, 65);
            this.pictureBox_FnSettings.TabIndex = 32;
            this.pictureBox_FnSettings.TabStop = false;
            // 
            // radioButton_FnKit_OnlyFunction
            // 
            this.radioButton_FnKit_OnlyFunction.AutoSize = true;
            this.radioButton_FnKit_OnlyFunction.Location = new System.Drawing.Point(30, 116);
            this.radioButton_FnKit_OnlyFunction.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FnKit_OnlyFunction.Name = "radioButton_FnKit_OnlyFunction";
            this.radioButton_FnKit_OnlyFunction.Size = new System.Drawing.Size(101, 16);
            this.radioButton_FnKit_OnlyFunction.TabIndex = 40;
            this.radioButton_FnKit_OnlyFunction.Text = "Only Function";
            this.radioButton_FnKit_OnlyFunction.UseVisualStyleBackColor = true;
            // 
            // label_FnSettings
            // 
            this.label_FnSettings.AutoSize = true;
            this.label_FnSettings.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FnSettings.ForeColor = System.Drawing.Color.White;
            this.label_FnSettings.Location = new System.Drawing.Point(7, 3);
            this.label_FnSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_FnSettings.Name = "label_FnSettings";
            this.label_FnSettings.Size = new System.Drawing.Size(131, 21);
            this.label_FnSettings.TabIndex = 7;
            this.label_FnSettings.Text = "Fn Settings";
            // 
            // radioButton_FnKit_Normal
            // 
            this.radioButton_FnKit_Normal.AutoSize = true;
            this.radioButton_FnKit_Normal.Checked = true;
            this.radioButton_FnKit_Normal.Location = new System.Drawing.Point(30, 56);
            this.radioButton_FnKit_Normal.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FnKit_Normal.Name = "radioButton_FnKit_Normal";
            this.radioButton_FnKit_Normal.Size = new System.Drawing.Size(59, 16);
            this.radioButton_FnKit_Normal.TabIndex = 39;
            this.radioButton_FnKit_Normal.TabStop = true;
            this.radioButton_FnKit_Normal.Text = "Normal";
            this.radioButton_FnKit_Normal.UseVisualStyleBackColor = true;
            // 
            // radioButton_FnKit_Function
            // 
            this.radioButton_FnKit_Function.AutoSize = true;
            this.radioButton_FnKit_Function.Location = new System.Drawing.Point(30, 75);
            this.radioButton_FnKit_Function.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FnKit_Function.Name = "radioButton_FnKit_Function";
            this.radioButton_FnKit_Function.Size = new System.Drawing.Size(71, 16);
            this.radioButton_FnKit_Function.TabIndex = 37;
            this.radioButton_FnKit_Function.Text = "Function";
            this.radioButton_FnKit_Function.UseVisualStyleBackColor = true;
            // 
            // radioButton_FnKit_Fx
            // 
            this.radioButton_FnKit_Fx.AutoSize = true;
            this.radioButton_FnKit_Fx.Location = new System.Drawing.Point(30, 96);
            this.radioButton_FnKit_Fx.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButton_FnKit_Fx.Name = "radioButton_FnKit_Fx";
            this.radioButton_FnKit_Fx.Size = new System.Drawing.Size(95, 16);
            this.radioButton_FnKit_Fx.TabIndex = 38;
            this.radioButton_FnKit_Fx.Text = "Fn (F1--F12)";
            this.radioButton_FnKit_Fx.UseVisualStyleBackColor = true;
            // 
            // panel_HardWareInfo
            // 
            this.panel_HardWareInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.panel_HardWareInfo.Controls.Add(this.label_BatInfo);
            this.panel_HardWareInfo.Controls.Add(this.label_ChargeInfo);
            this.panel_HardWareInfo.Controls.Add(this.pictureBox_HardWareInfo);
            this.panel_HardWareInfo.Controls.Add(this.label_HardWareInfo);
            this.panel_HardWareInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel_HardWareInfo.Location = new System.Drawing.Point(4, 601);
            this.panel_HardWareInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_HardWareInfo.Name = "panel_HardWareInfo";
            this.panel_HardWareInfo.Size = new System.Drawing.Size(panel_Width, panel_Height_min);
            this.panel_HardWareInfo.TabIndex = 42;
            // 
            // label_BatInfo
            // 
            this.label_BatInfo.AutoSize = true;
            this.label_BatInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_BatInfo.Location = new System.Drawing.Point(131, 120);
            this.label_BatInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_BatInfo.Name = "label_BatInfo";
            this.label_BatInfo.Size = new System.Drawing.Size(83, 12);
            this.label_BatInfo.TabIndex = 10;
            this.label_BatInfo.Text = "label_BatInfo";
            // 
            // label_ChargeInfo
            // 
            this.label_ChargeInfo.AutoSize = true;
            this.label_ChargeInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ChargeInfo.Location = new System.Drawing.Point(130, 28);
            this.label_ChargeInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ChargeInfo.Name = "label_ChargeInfo";
            this.label_ChargeInfo.Size = new System.Drawing.Size(101, 12);
            this.label_ChargeInfo.TabIndex = 9;
            this.label_ChargeInfo.Text = "label_ChargeInfo";
            // 
            // pictureBox_HardWareInfo
            // 
            this.pictureBox_HardWareInfo.Image = global::ControlCenter.Properties.Resources.mypc;
            this.pictureBox_HardWareInfo.Location = new System.Drawing.Point(25, 37);
            this.pictureBox_HardWareInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox_HardWareInfo.Name = "pictureBox_HardWareInfo";
            this.pictureBox_HardWareInfo.Size = new System.Drawing.Size(64, 64);
            this.pictureBox_HardWareInfo.TabIndex = 8;
            this.pictureBox_HardWareInfo.TabStop = false;
            // 
            // label_HardWareInfo
            // 
            this.label_HardWareInfo.AutoSize = true;
            this.label_HardWareInfo.Font = new System.Drawing.Font("宋体", 16F);
            this.label_HardWareInfo.ForeColor = System.Drawing.Color.White;
            this.label_HardWareInfo.Location = new System.Drawing.Point(7, 3);
            this.label_HardWareInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_HardWareInfo.Name = "label_HardWareInfo";
            this.label_HardWareInfo.Size = new System.Drawing.Size(230, 22);
            this.label_HardWareInfo.TabIndex = 7;
            this.label_HardWareInfo.Text = "HardWare Information";
            // 
            // textBox_info
            // 
            this.textBox_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.textBox_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_info.CausesValidation = false;
            this.textBox_info.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_info.ForeColor = System.Drawing.Color.White;
            this.textBox_info.Location = new System.Drawing.Point(4, 647);
            this.textBox_info.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_info.Multiline = true;
            this.textBox_info.Name = "textBox_info";
            this.textBox_info.ReadOnly = true;
            this.textBox_info.Size = new System.Drawing.Size(panel_Width, 50);
            this.textBox_info.TabIndex = 2;
            this.textBox_info.Text = "test";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label_x
            // 
            this.label_x.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_x.AutoSize = true;
            this.label_x.Font = new System.Drawing.Font("宋体", 20F);
            this.label_x.ForeColor = System.Drawing.Color.White;
            this.label_x.Location = new System.Drawing.Point(562, 8);
            this.label_x.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_x.Name = "label_x";
            this.label_x.Size = new System.Drawing.Size(95, 27);
            this.label_x.TabIndex = 1;
            this.label_x.Text = "  ×  ";
            this.label_x.Click += new System.EventHandler(this.label_x_Click);
            this.label_x.MouseLeave += new System.EventHandler(this.label_x_MouseLeave);
            this.label_x.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_x_MouseMove);
            // 
            // label_ControlCenter
            // 
            this.label_ControlCenter.AutoSize = true;
            this.label_ControlCenter.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ControlCenter.ForeColor = System.Drawing.Color.White;
            this.label_ControlCenter.Location = new System.Drawing.Point(8, 6);
            this.label_ControlCenter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ControlCenter.Name = "label_ControlCenter";
            this.label_ControlCenter.Size = new System.Drawing.Size(208, 27);
            this.label_ControlCenter.TabIndex = 2;
            this.label_ControlCenter.Text = "Control Center";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Control Center";
            this.notifyIcon.Visible = true;
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(97, 26);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // TimerCatchInfo
            // 
            this.TimerCatchInfo.Enabled = true;
            this.TimerCatchInfo.Interval = 1000;
            this.TimerCatchInfo.Tick += new System.EventHandler(this.TimerCatchInfo_Tick);
            // 
            // FormControlCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.ClientSize = new System.Drawing.Size(665, 420);
            this.ControlBox = false;
            this.Controls.Add(this.label_ControlCenter);
            this.Controls.Add(this.label_x);
            this.Controls.Add(this.flowLayoutPanel_Main);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FormControlCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ControlCenter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormControlCenter_FormClosing);
            this.Load += new System.EventHandler(this.FormControlCenter_Load);
            this.flowLayoutPanel_Main.ResumeLayout(false);
            this.panel_Main.ResumeLayout(false);
            this.panel_HelpMain.ResumeLayout(false);
            this.panel_HelpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpMain)).EndInit();
            this.panel_UserMain.ResumeLayout(false);
            this.panel_UserMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_UserMain)).EndInit();
            this.panel_RecoveryMain.ResumeLayout(false);
            this.panel_RecoveryMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_RecoveryMain)).EndInit();
            this.panel_ControlMain.ResumeLayout(false);
            this.panel_ControlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ControlMain)).EndInit();
            this.panel_SettingsMain.ResumeLayout(false);
            this.panel_SettingsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsMain)).EndInit();
            this.panel_BatterySettingsMain.ResumeLayout(false);
            this.panel_BatterySettingsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BatterySettingsMain)).EndInit();
            this.panel_SystemInfoMain.ResumeLayout(false);
            this.panel_SystemInfoMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SystemInfoMain)).EndInit();
            this.flowLayoutPanel_btn.ResumeLayout(false);
            this.flowLayoutPanel_Info.ResumeLayout(false);
            this.flowLayoutPanel_Info.PerformLayout();
            this.panel_SystemInfo.ResumeLayout(false);
            this.panel_SystemInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SystemInfo)).EndInit();
            this.panel_BatterySettings.ResumeLayout(false);
            this.panel_BatterySettings.PerformLayout();
            this.panel_BatteryS.ResumeLayout(false);
            this.panel_BatteryS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BatterySettings)).EndInit();
            this.panel_ChargerSettings.ResumeLayout(false);
            this.panel_ChargerSettings.PerformLayout();
            this.panel_ChargerS.ResumeLayout(false);
            this.panel_ChargerS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NeverSleep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ChargerSettings)).EndInit();
            this.panel_FButtonSettings.ResumeLayout(false);
            this.panel_FButtonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsFButton)).EndInit();
            this.panel_PButtonSettings.ResumeLayout(false);
            this.panel_PButtonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsPButton)).EndInit();
            this.panel_UpDownButtonSettings.ResumeLayout(false);
            this.panel_UpDownButtonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsUpDownButton)).EndInit();
            this.panel_Control.ResumeLayout(false);
            this.panel_Control.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Control)).EndInit();
            this.panel_Recovery.ResumeLayout(false);
            this.panel_Recovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Recovery)).EndInit();
            this.panel_User.ResumeLayout(false);
            this.panel_User.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_User)).EndInit();
            this.panel_Help.ResumeLayout(false);
            this.panel_Help.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Help)).EndInit();
            this.panel_FanSettings.ResumeLayout(false);
            this.panel_FanSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_FanSettings)).EndInit();
            this.panel_AutoPowerOnSettings.ResumeLayout(false);
            this.panel_AutoPowerOnSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AutoPowerOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AdapterConncect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_AutoPowerOnSettings)).EndInit();
            this.panel_FnSettings.ResumeLayout(false);
            this.panel_FnSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_FnSettings)).EndInit();
            this.panel_HardWareInfo.ResumeLayout(false);
            this.panel_HardWareInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HardWareInfo)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
