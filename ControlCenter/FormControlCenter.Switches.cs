/*
 * Handles clicks on a settings form: switching which page panel is shown, flipping ON/OFF toggles,
 * launching help files and other programs, and reading or changing system state. Nearly every
 * handler first starts clickSoundWorker unless it is already running. A toggle handler keeps a
 * bool status field, the ON/OFF image of its picture box and a value written through a
 * Set_*_regedit helper in step. Several toggles also change one field of Member between a Get_ and
 * a Set_ call for that field's key group. The page handlers clear _StartShow, which timer1_Tick
 * reads to decide whether to hide the form.
 */
using System;
using System.Drawing;
using System.Data;
using System.Management;
using System.Security.Principal;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Configuration;
using SettingSession;

namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
       /// <summary>
       /// Switches to the recovery page: every page panel except panel_Recovery and every sub-page
       /// button except btn_Home are hidden, then the panel is sized to panel_Width by
       /// panel_Height. The user and help handlers below repeat the same lists, so a new page panel
       /// or button must be added to all three.
       /// </summary>
       private void panel_RecoveryMain_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so a quick second click skips the sound instead of failing; every handler here uses
            // the same guard.
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            panel_Main.Visible = false;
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
            panel_Recovery.Visible = true ;
            panel_User.Visible = false;
            panel_Help.Visible = false ;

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
            btn_Home.Visible = true;

            panel_Recovery.Size = new Size(panel_Width, panel_Height);
            // With _StartShow cleared, a pending timer1 tick only stops the timer instead of
            // hiding the form the user has just opened a page on.
            _StartShow = false;
        }

        /// <summary>
        /// Same steps as the recovery handler, but only panel_User is left visible and resized.
        /// </summary>
        private void panel_UserMain_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            panel_Main.Visible = false;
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
            panel_User.Visible = true;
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
            btn_Home.Visible = true;

            panel_User.Size = new Size(panel_Width, panel_Height);
            _StartShow = false;
        }

         /// <summary>
         /// Same steps as the recovery handler, but only panel_Help is left visible and resized.
         /// </summary>
         private void panel_HelpMain_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            panel_Main.Visible = false;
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
            panel_Help.Visible = true;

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
            btn_Home.Visible = true;

            panel_Help.Size = new Size(panel_Width, panel_Height);
            _StartShow = false;
        }


        private void comboBox_Battery_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            pictureBox_BatterySettings.Focus(); //鼠标聚焦到充电阈值设置，再发送命令给驱动

            // Only the first two characters of the entry are parsed, so both must be digits: an
            // entry starting with "80" gives 80. A shorter entry or a non-digit there makes
            // Substring or uint.Parse throw, and this handler does not catch it.
            uint num = uint.Parse(comboBox_Battery.SelectedItem.ToString().Substring(0, 2));
            Set_PowerPercent(num);
        }

        /// <summary>
        /// The status is flipped first, and the new value then drives all three effects: the image,
        /// the registry value "Enable" or "Disable", and SleepCtr, which gets true when the toggle
        /// is now on.
        /// </summary>
        private void pictureBox_NeverSleep_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            pictureBox_NeverSleep_status = !pictureBox_NeverSleep_status;

            if (false == pictureBox_NeverSleep_status)
            {
                pictureBox_NeverSleep.Image = (Image)img_SET_OFF;
                Set_NeverSleep_regedit("Disable");
                SleepCtr(false);
            }
            else
            {
                pictureBox_NeverSleep.Image = (Image)img_SET_ON;
                Set_NeverSleep_regedit("Enable");
                SleepCtr(true);
            }
        }

        /// <summary>
        /// AutoPowerOn_CheckState holds the current state, and the branch taken switches to the
        /// opposite one. In both branches Get_FnKeys runs before Member.AutoPowerOnKit is changed
        /// and Set_FnKeys runs after it; 8 is written for on and 0 for off.
        /// </summary>
        private void pictureBox_AutoPowerOn_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if(AutoPowerOn_CheckState)
            {
                Set_AutoPowerOn_regedit("Disable");
                AutoPowerOn_CheckState = false;
                pictureBox_AutoPowerOn.Image = (Image)img_SET_OFF;

                Get_FnKeys();
                Member.AutoPowerOnKit = (uint)0;
                Set_FnKeys();

            }
            else
            {
                AutoPowerOn_CheckState = true;
                pictureBox_AutoPowerOn.Image = (Image)img_SET_ON;
                Set_AutoPowerOn_regedit("Enable");


                Get_FnKeys();
                Member.AutoPowerOnKit = (uint)8;
                Set_FnKeys();

            }
        }


        /// <summary>
        /// Turning this toggle off also calls cancelshutdown after the registry write. Turning it
        /// on only updates the image, the state and the registry.
        /// </summary>
        private void pictureBox_AdapterConncect_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (AdapterConncect_CheckState)
            {
                pictureBox_AdapterConncect.Image = (Image)img_SET_OFF;
                AdapterConncect_CheckState = false;
                Set_AdapterConncect_regedit("Disable");
                cancelshutdown();
            }
            else
            {
                pictureBox_AdapterConncect.Image = (Image)img_SET_ON;
                AdapterConncect_CheckState = true;
                Set_AdapterConncect_regedit("Enable");
            }

        }

        /// <summary>
        /// Each radio button is assigned only when it is not already checked. On selects the
        /// Customer option and off selects Disable, so the radio group matches the toggle image and
        /// the registry value.
        /// </summary>
        private void pictureBox_Control_1_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            pictureBox_Control_1_status = !pictureBox_Control_1_status;

            if (false == pictureBox_Control_1_status)
            {
                pictureBox_Control_1.Image = (Image)img_SET_OFF;
                Set_FButtonEnable_regedit("Disable");
                if (false == radioButton_FKey_Disable.Checked)
                    radioButton_FKey_Disable.Checked = true;
            }
            else
            {
                pictureBox_Control_1.Image = (Image)img_SET_ON;
                Set_FButtonEnable_regedit("Enable");
                if (false == radioButton_FKey_Customer.Checked)
                    radioButton_FKey_Customer.Checked = true;
            }

        }

        /// <summary>
        /// Mirror of pictureBox_Control_1_Click for the P key, using Set_PButtonEnable_regedit and
        /// the radioButton_PKey_Disable and radioButton_PKey_Customer pair.
        /// </summary>
        private void pictureBox_Control_2_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            pictureBox_Control_2_status = !pictureBox_Control_2_status;
            if (false == pictureBox_Control_2_status)
            {
                pictureBox_Control_2.Image = (Image)img_SET_OFF;
                Set_PButtonEnable_regedit("Disable");
                if (false == radioButton_PKey_Disable.Checked)
                    radioButton_PKey_Disable.Checked = true;
            }
            else
            {
                pictureBox_Control_2.Image = (Image)img_SET_ON;
                Set_PButtonEnable_regedit("Enable");
                if (false == radioButton_PKey_Customer.Checked)
                    radioButton_PKey_Customer.Checked = true;
            }
        }

        /// <summary>
        /// Unlike controls 1 and 2, the status is tested before it is flipped, so true here means
        /// the control was on and is being turned off. Off writes 0x8 into Member.WiFiBluetoothKit
        /// and "Disable" to the registry; on writes 0x0 and "Normal". In both branches Member
        /// changes only between Get_AirPlaneKeys and Set_AirPlaneKeys.
        /// </summary>
        private void pictureBox_Control_3_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (true == pictureBox_Control_3_status)
            {
                pictureBox_Control_3_status = !pictureBox_Control_3_status;
                pictureBox_Control_3.Image = (Image)img_SET_OFF;
                Get_AirPlaneKeys();
                Member.WiFiBluetoothKit = 0x8;
                Set_AirPlaneKeys();
                Set_WiFiBluetoothKitStatus_regedit("Disable");
            }
            else
            {
                pictureBox_Control_3_status = !pictureBox_Control_3_status;
                pictureBox_Control_3.Image = (Image)img_SET_ON;
                Get_AirPlaneKeys();
                Member.WiFiBluetoothKit = 0x0;
                Set_AirPlaneKeys();
                Set_WiFiBluetoothKitStatus_regedit("Normal");
            }

        }

        /// <summary>
        /// Same sequence as control 3, applied to Member.GNSSKit: 0x20 with "Disable" when turning
        /// off, 0x0 with "Normal" when turning on.
        /// </summary>
        private void pictureBox_Control_4_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (true == pictureBox_Control_4_status)
            {
                pictureBox_Control_4_status = !pictureBox_Control_4_status;
                pictureBox_Control_4.Image = (Image)img_SET_OFF;
                Get_AirPlaneKeys();
                Member.GNSSKit = 0x20;
                Set_AirPlaneKeys();

                Set_GNSSKitStatus_regedit("Disable");
            }
            else
            {
                pictureBox_Control_4_status = !pictureBox_Control_4_status;
                pictureBox_Control_4.Image = (Image)img_SET_ON;
                Get_AirPlaneKeys();
                Member.GNSSKit = 0x0;
                Set_AirPlaneKeys();
                Set_GNSSKitStatus_regedit("Normal");
            }

        }


        /// <summary>
        /// Both branches set timer1.Enabled to false, so each enable of the timer gives at most one
        /// tick. If _StartShow is still true at that tick, the form is hidden, _isHide is set and
        /// Opacity is set to 1 so the next show is fully opaque.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_StartShow == true)
            {
                _StartShow = false;
                _isHide = true;
                this.Hide();
                timer1.Enabled = false;
                Opacity = 1;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Flips enable_sound and stores the new value as the StartShow app setting in the
        /// executable's .config file. Saving with Modified writes only changed settings, and
        /// RefreshSection makes the next ConfigurationManager.AppSettings read return the saved
        /// value instead of the cached one.
        /// </summary>
        private void pictureBox_Control_5_Click(object sender, EventArgs e)
        {
            if (pictureBox_Control_5_status == true)
            {
                pictureBox_Control_5.Image = img_SET_OFF;
                pictureBox_Control_5_status = false;
                enable_sound = false;
                try
                {
                    System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // If StartShow is absent from appSettings, the indexer returns null and the
                    // resulting exception is swallowed by the empty catch. A failed file write is
                    // swallowed the same way. In both cases the image, the status and enable_sound
                    // have already changed.
                    config.AppSettings.Settings["StartShow"].Value = "false";
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                catch
                {

                }
            }
            else
            {
                pictureBox_Control_5.Image = img_SET_ON;
                pictureBox_Control_5_status = true;
                enable_sound = true;
                try
                {
                    System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    config.AppSettings.Settings["StartShow"].Value = "true";
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                catch
                {

                }
            }

            // Here the click sound starts only after enable_sound has its new value; every other
            // handler starts it first.
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// pictureBox_Control_6_status is read but not changed here. When it is false, mblctr.exe
        /// is launched; when it is true, every running mblctr process is ended.
        /// </summary>
        private void pictureBox_Control_6_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (!pictureBox_Control_6_status)
            {
                // On 64-bit Windows, %windir%\sysnative lets a 32-bit process reach the 64-bit
                // System32 folder instead of being redirected to SysWOW64.
                string path = System.Environment.ExpandEnvironmentVariables(@"%windir%\sysnative\mblctr.exe");
                try
                {
                    Process.Start(path);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                
                // GetProcessesByName takes the name without the .exe extension. WaitForExit blocks
                // the UI thread until each killed process ends. Failures, such as a process that
                // has already exited, are ignored.
                Process[] processList = Process.GetProcessesByName("mblctr");
                foreach (Process process in processList)
                {
                    if ("mblctr" == process.ProcessName)
                    {

                        try
                        {
                            process.Kill();
                            process.WaitForExit();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Reads the key group, sets Member.AirPlaneKit to 0x4 and writes the group back.
        /// pictureBox_Control_7_Click uses this one command both to enter and to leave airplane
        /// mode.
        /// </summary>
        private void Send_AirplaneModeCmd()
        {
            TextBox_Info_Append("Send_AirplaneModeCmd");
            Get_AirPlaneKeys();
            Member.AirPlaneKit = 0x4;
            Set_AirPlaneKeys();
        }

        /// <summary>
        /// No Get_ call comes before the change here: only Member.RecoveryKit is set, to 1, before
        /// Set_RecoveryKeys runs.
        /// </summary>
        private void Set_RecoveryMode()
        {
            TextBox_Info_Append("Set_RecoveryMode");
            Member.RecoveryKit = (uint)0x01;
            Set_RecoveryKeys();
        }


        /// <summary>
        /// Opens the PDF manual in the help folder under _currentPath. Any failure of
        /// Process.Start, such as a missing file, is silently ignored. The three video buttons
        /// below work the same way with Help1.mp4, Help2.mp4 and Help3.mp4.
        /// </summary>
        private void btn_HelpInfo0_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            try
            {
                string path = _currentPath + @"\help\ControlCenterManual.pdf";
                Process.Start(path);
            }
            catch
            {
            }
        }

        private void btn_HelpInfo1_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }
            
            try
            {
                string path = _currentPath + @"\help\Help1.mp4";
                Process.Start(path);
            }
            catch
            {
            }

        }

        private void btn_HelpInfo2_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            
            try
            {
                string path = _currentPath + @"\help\Help2.mp4";
                Process.Start(path);
            }
            catch
            {
            }

        }

        private void btn_HelpInfo3_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

           
            try
            {
                string path = _currentPath + @"\help\Help3.mp4";
                Process.Start(path);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Starts messageSoundWorker instead of the click sound because a confirmation box follows.
        /// Only a Yes answer continues, and the recovery flag is written before reboot is called,
        /// so it is already set when the restart begins.
        /// </summary>
        private void btn_GoToBackupRecovery_Click(object sender, EventArgs e)
        {

            if (!messageSoundWorker.IsBusy)
            {
                messageSoundWorker.RunWorkerAsync();
            }

            DialogResult result = MessageBox.Show(MessageBox_info1, MessageBox_info2, MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                Set_RecoveryMode();
                reboot();
            }
        }

        /// <summary>
        /// The image and status flip first, then AirplaneMode is compared with "1". The command is
        /// sent only when the requested state differs from it: on with "0" sends it, on with "1"
        /// does nothing, off with "1" sends it, and off with "0" does nothing. AirplaneMode itself
        /// is not updated here.
        /// </summary>
        private void pictureBox_Control_7_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (pictureBox_Control_7_status)
            {
                pictureBox_Control_7.Image = img_SET_OFF;
                pictureBox_Control_7_status = false;

                // String.Compare returns 0 only for equal strings. A null AirplaneMode sorts
                // before "1", so it takes the not-airplane branch.
                if (0 == String.Compare(AirplaneMode, "1"))
                {
                    TextBox_Info_Append("已经是飞行模式，发送关闭");

                    //设置飞行模式命令 关闭
                    Send_AirplaneModeCmd();

                }
                else
                {
                    TextBox_Info_Append("当前不是飞行模式，不做操作");
                }

            }
            else
            {
                pictureBox_Control_7.Image = img_SET_ON;
                pictureBox_Control_7_status = true;



                if (0 == String.Compare(AirplaneMode, "1"))
                {
                    TextBox_Info_Append("已经是飞行模式");
                }
                else
                {

                    TextBox_Info_Append("发送 飞行模式指令");

                    //设置飞行模式命令
                    Send_AirplaneModeCmd();
                }


            }
        }


        /// <summary>
        /// WmiSetBrightness takes a timeout and a brightness level, and UInt32.MaxValue is passed
        /// as the timeout. Only the first WmiMonitorBrightnessMethods instance gets the call; if
        /// there is none, the loop body never runs. Any WMI error is swallowed, so callers such as
        /// control 8, which pass 100 and 0, get no sign that brightness did not change.
        /// </summary>
        private void SetBrightness(byte targetBrightness)
        {
            try
            {
                ManagementScope scope = new ManagementScope("root\\WMI");

                SelectQuery query = new SelectQuery("WmiMonitorBrightnessMethods");
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher(scope, query))
                {
                    using (ManagementObjectCollection moc = mos.Get())
                    {
                        foreach (ManagementObject o in moc)
                        {
                            o.InvokeMethod("WmiSetBrightness",
                                new Object[] { UInt32.MaxValue, targetBrightness });
                            //only work on the first object
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void checkBox_AirPlaneModeLock_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts Starter.exe from the application folder, calls SleepCtr(false), waits 100 ms and
        /// ends this process with exit code 0. If Process.Start throws, the catch skips the exit
        /// and the form stays open.
        /// </summary>
        private void btn_UpdateCheck_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            try
            {
                string path = _currentPath + @"\Starter.exe";
                Process.Start(path);

                //设置睡眠状态
                SleepCtr(false);

                Thread.Sleep(100);
                Environment.Exit(0);
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Turning off sets Member.StealthKit to 0x0, brightness to 100 and the registry value to
        /// "Normal". Turning on sets 0x2 and brightness 0, hides controls 3, 4 and 9 with their
        /// ON/OFF labels, and writes "StealthMode".
        /// </summary>
        private void pictureBox_Control_8_Click(object sender, EventArgs e)
        {
            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (true == pictureBox_Control_8_status)
            {
                pictureBox_Control_8_status = !pictureBox_Control_8_status;
                pictureBox_Control_8.Image = (Image)img_SET_OFF;
                Get_AirPlaneKeys();
                Member.StealthKit = 0x0;
                Set_AirPlaneKeys();

                //set brightness to 100%
                SetBrightness(100);

                Set_StealthKitStatus_regedit("Normal");
            }
            else
            {
                pictureBox_Control_8_status = !pictureBox_Control_8_status;
                pictureBox_Control_8.Image = (Image)img_SET_ON;
                Get_AirPlaneKeys();
                Member.StealthKit = 0x2;
                Set_AirPlaneKeys();

                SetBrightness(0);


                // Hidden controls take no clicks, so controls 3, 4 and 9 cannot be changed while
                // stealth is on. The off branch of this handler does not make them visible again.
                label_WiFiBTbtn_ONOFF.Visible = false;
                label_GNSSbtn_ONOFF.Visible = false;
                label_SIMCardbtn_ONOFF.Visible = false;

                pictureBox_Control_3.Visible = false;
                pictureBox_Control_4.Visible = false;
                pictureBox_Control_9.Visible = false;


                Set_StealthKitStatus_regedit("StealthMode");
            }

        }

        /// <summary>
        /// Same pattern as control 3, applied to Member.SIMCardKit: 0x10 with "Disable" when
        /// turning off, 0x0 with "Normal" when turning on.
        /// </summary>
        private void pictureBox_Control_9_Click(object sender, EventArgs e)
        {

            if (!clickSoundWorker.IsBusy)
            {
                clickSoundWorker.RunWorkerAsync();
            }

            if (true == pictureBox_Control_9_status)
            {
                pictureBox_Control_9_status = !pictureBox_Control_9_status;
                pictureBox_Control_9.Image = (Image)img_SET_OFF;
                Get_AirPlaneKeys();
                Member.SIMCardKit = 0x10;
                Set_AirPlaneKeys();

                Set_SIMCardKitStatus_regedit("Disable");
            }
            else
            {
                pictureBox_Control_9_status = !pictureBox_Control_9_status;
                pictureBox_Control_9.Image = (Image)img_SET_ON;
                Get_AirPlaneKeys();
                Member.SIMCardKit = 0x0;
                Set_AirPlaneKeys();
                Set_SIMCardKitStatus_regedit("Normal");
            }
        }

        /// <summary>
        /// Returns the unnamed default value of the SystemRadioState key as a string. It returns
        /// "0" when the key or the value is missing or when reading fails. On 64-bit Windows the
        /// 64-bit registry view is used, so a 32-bit build is not redirected to WOW6432Node.
        /// </summary>
        private string IsAirplaneMode()
        {
            string result = "0";

            try
            {
                RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                    Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);

                // The key is opened with write access. If the process lacks that right under HKLM,
                // the call throws and the method returns "0".
                RegistryKey radioStateKey = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\RadioManagement\SystemRadioState", true);

                if (radioStateKey != null)
                {
                    // An empty value name reads the key's default value.
                    var radioState = radioStateKey.GetValue("");

                    if (null != radioState)
                    {
                        result = radioState.ToString();
                    }

                }
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
