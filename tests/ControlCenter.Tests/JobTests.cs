using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ControlCenter.Tests
{
    /// <summary>One test per job of the form, each from a fresh start of the program (EC base 0xC400: System.ini says IT5570).</summary>
    [Collection("ControlCenter")]
    public class JobTests
    {
        [Fact]
        public void StartUp_ReadsTheEcIntoRegistrySwitchesAndLabels()
        {
            using (var cc = new Cc(() =>
            {
                Cc.Ec.ITE_WRITE(0xC4F1, 0x6B);     // battery ReserveCircle, charger Safe, fan FullSpeed
                Cc.Ec.ITE_WRITE(0xC4F2, 0x0B);     // Fn OnlyFunction, auto power-on
                for (uint i = 0; i < 5; i++) Cc.Ec.ITE_WRITE(0xC400 + i, i + 1);
                Cc.Ec.ITE_WRITE(0xC497, 70);
                Cc.SetReg("NeverSleep", "Enable");
            }))
            {
                Assert.Equal("ReserveCircle", Cc.Reg("Battery"));
                Assert.Equal("Safe", Cc.Reg("Charger"));
                Assert.Equal("FullSpeed", Cc.Reg("Fan"));
                Assert.Equal("OnlyFunction", Cc.Reg("Fn"));
                Assert.Equal("Enable", Cc.Reg("AutoPowerOn"));
                Assert.Equal("ControlCenter", Cc.Reg("Fkey"));
                Assert.Equal(3u, Cc.EcByte(0xC4F0) & 0x07);
                Assert.True(cc.Do(() => cc.Get<RadioButton>("radioButton_BatteryKit_ReserveCircle").Checked));
                Assert.True(cc.Do(() => cc.Get<RadioButton>("radioButton_ChargerKit_Safe").Checked));
                Assert.True(cc.Do(() => cc.Get<RadioButton>("radioButton_FanKit_FullSpeed").Checked));
                Assert.True(cc.Get<bool>("AutoPowerOn_CheckState"));
                Assert.Equal("70%", cc.Do(() => cc.Get<ComboBox>("comboBox_Battery").SelectedItem));
                Assert.Equal("01.02.03.04.05", cc.Text("label_EC_Ver"));
                Assert.Equal("2.2.071", cc.Text("label_UCC_Ver"));
                Assert.Equal("System Information", cc.Text("label_SystemInfoMain"));
                Assert.Equal(5, cc.Do(() => cc.Get<TreeView>("treeView_HardwareInfo").Nodes.Count));
                Assert.Contains(File.ReadLines("/proc/cpuinfo").First(l => l.StartsWith("model name")).Split(':')[1].Trim(),
                    cc.Do(() => cc.Get<TreeView>("treeView_HardwareInfo").Nodes[0].Text));
                Assert.True(cc.Do(() => cc.Form.Visible && cc.Form.Opacity == 1));

                // A never-sleep switch stored on is shown on, so the first click turns it off.
                cc.Click("pictureBox_NeverSleep");
                Assert.Equal("Disable", Cc.Reg("NeverSleep"));
            }
        }

        [Fact]
        public void Navigation_TilesTabsHomeCloseMarkAndTray()
        {
            using (var cc = new Cc())
            {
                cc.Click("pictureBox_BatterySettingsMain");
                Assert.True(cc.Visible("panel_BatterySettings"));
                Assert.False(cc.Visible("panel_Main"));
                Assert.True(cc.Visible("btn_Home"));
                cc.Click("btn_ChargerSettings");
                Assert.True(cc.Visible("panel_ChargerSettings"));
                Assert.False(cc.Visible("panel_BatterySettings"));
                cc.Do(() => typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(cc.Get<Button>("btn_Home"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
                Assert.True(cc.Visible("panel_Main"));
                Assert.False(cc.Visible("btn_Home"));

                cc.Click("label_x");
                Assert.False(cc.Do(() => cc.Form.Visible));
                cc.Click("notifyIcon");
                Assert.True(cc.Do(() => cc.Form.Visible));
                cc.Do(() => cc.Form.Close());                      // closing only hides it to the tray
                Assert.False(cc.Do(() => cc.Form.Visible || cc.Form.IsDisposed));
            }
        }

        [Fact]
        public void TrayExit_EndsTheProgram()
        {
            string dir = Child.Folder();
            using (Process p = Child.Start(dir, "ccdriver.exe", "exitToolStripMenuItem"))
            {
                Assert.True(p.WaitForExit(30000), "still running");
                Assert.Equal(0, p.ExitCode);
            }
            Child.Clean(dir);
        }

        [Fact]
        public void ButtonMapping_RadiosWriteRegistryAndEcKeyBits()
        {
            using (var cc = new Cc())
            {
                Assert.True(cc.Do(() => cc.Get<RadioButton>("radioButton_FKey_ControlCenter").Checked));
                cc.Check("radioButton_FKey_Torch");
                cc.Check("radioButton_PKey_CtrlAltDel");
                cc.Check("radioButton_UpDownKey_Brightness");
                Assert.Equal("Torch", Cc.Reg("Fkey"));
                Assert.Equal("CtrlAltDel", Cc.Reg("Pkey"));
                Assert.Equal("Brightness", Cc.Reg("UpDown"));
                Assert.Equal(0x04u | 0x10 | 0x40, Cc.EcByte(0xC4F0));

                string app = Path.Combine(Cc.Dir, "ControlCenter.exe");
                cc.DialogFile = app;
                cc.Check("radioButton_FKey_Lanch");
                Assert.Equal(app, Cc.Reg("Fkey"));
                Assert.Equal(app, cc.Text("textBox_FKey"));
                Assert.Equal(0x03u | 0x10 | 0x40, Cc.EcByte(0xC4F0));

                cc.DialogFile = null;                               // no program picked: the key is disabled
                cc.Check("radioButton_PKey_Lanch");
                Assert.Equal("Disable", Cc.Reg("Pkey"));
                Assert.Equal(0x30u, Cc.EcByte(0xC4F0) & 0x38);
                Assert.Equal(2, cc.Messages.Count(m => m.StartsWith("dialog:")));
            }
        }

        [Fact]
        public void BatteryChargerFan_WriteEcF1AndTheChargeLimit()
        {
            using (var cc = new Cc())
            {
                cc.Check("radioButton_ChargerKit_Safe");
                cc.Check("radioButton_FanKit_Stop");
                cc.Do(() => cc.Get<ComboBox>("comboBox_Battery").SelectedItem = "60%");
                Assert.Equal(60u, Cc.EcByte(0xC497));
                Cc.Ec.ITE_WRITE(0xC497, 0);
                cc.Check("radioButton_BatteryKit_Reserve");
                Assert.Equal(60u, Cc.EcByte(0xC497));
                Assert.Equal(0x02u | 0x08 | 0x40, Cc.EcByte(0xC4F1));
                Assert.Equal("Safe", Cc.Reg("Charger"));
                Assert.Equal("Stop", Cc.Reg("Fan"));
                Assert.Equal("Reserve", Cc.Reg("Battery"));
            }
        }

        [Fact]
        public void FnModeAndAutoPowerOn_WriteEcF2()
        {
            using (var cc = new Cc())
            {
                cc.Check("radioButton_FnKit_Fx");
                cc.Click("pictureBox_AutoPowerOn");
                Assert.Equal(0x02u | 0x08, Cc.EcByte(0xC4F2));
                Assert.Equal("Enable", Cc.Reg("AutoPowerOn"));
                Assert.Equal("Fx", Cc.Reg("Fn"));
                cc.Click("pictureBox_AutoPowerOn");
                Assert.Equal(0x02u, Cc.EcByte(0xC4F2));
                Assert.Equal("Disable", Cc.Reg("AutoPowerOn"));
            }
        }

        [Fact]
        public void RadioSwitchesStealthAndAirplane_WriteEcF4()
        {
            using (var cc = new Cc())
            {
                cc.Click("pictureBox_ControlMain");
                cc.Click("pictureBox_Control_3");
                cc.Click("pictureBox_Control_4");
                cc.Click("pictureBox_Control_9");
                Assert.Equal(0x08u | 0x20 | 0x10, Cc.EcByte(0xC4F4));
                Assert.Equal("Disable", Cc.Reg("WiFiBluetoothKitStatus"));
                Assert.Equal("Disable", Cc.Reg("GNSSKitStatus"));
                Assert.Equal("Disable", Cc.Reg("SIMCardKitStatus"));

                cc.Click("pictureBox_Control_8");
                Assert.Equal(0x02u, Cc.EcByte(0xC4F4) & 0x03);
                Assert.Equal("StealthMode", Cc.Reg("StealthKitStatus"));
                Assert.False(cc.Visible("pictureBox_Control_3") || cc.Visible("label_GNSSbtn_ONOFF"));
                cc.Click("pictureBox_Control_8");
                Assert.Equal(0u, Cc.EcByte(0xC4F4) & 0x03);
                Assert.False(cc.Visible("pictureBox_Control_3") || cc.Visible("pictureBox_Control_4") || cc.Visible("label_SIMCardbtn_ONOFF"));

                cc.Click("pictureBox_Control_7");                   // airplane mode off: the request bit goes out
                Assert.Equal(0x04u, Cc.EcByte(0xC4F4) & 0x04);
                Assert.True(cc.Get<bool>("pictureBox_Control_7_status"));
            }
        }

        [Fact]
        public void BackupRecovery_AsksThenSetsEcF5()
        {
            using (var cc = new Cc())
            {
                cc.Answer = DialogResult.No;
                cc.Click("btn_GoToBackupRecovery");
                Assert.Equal(0u, Cc.EcByte(0xC4F5));
                cc.Answer = DialogResult.Yes;
                cc.Click("btn_GoToBackupRecovery");
                Assert.Equal(1u, Cc.EcByte(0xC4F5));
                Assert.Equal(2, cc.Messages.Count(m => m.StartsWith("Please confirm")));
            }
        }

        [Fact]
        public void NeverSleepAdapterAndStartShow_AreStored()
        {
            using (var cc = new Cc())
            {
                cc.Click("pictureBox_NeverSleep");
                cc.Click("pictureBox_AdapterConncect");
                Assert.Equal("Enable", Cc.Reg("NeverSleep"));
                Assert.Equal("Enable", Cc.Reg("AdapterConncect"));
                try
                {
                    cc.Click("pictureBox_Control_5");
                    Assert.Equal("false", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["StartShow"].Value);
                    Assert.False(cc.Get<bool>("enable_sound"));
                }
                finally
                {
                    cc.Click("pictureBox_Control_5");
                }
                Assert.Equal("true", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["StartShow"].Value);
            }
        }

        [Fact]
        public void MobilityCenter_SwitchMirrorsAndEndsMblctr()
        {
            string exe = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N"), "mblctr");
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            File.Copy("/bin/sleep", exe);
            Control.CheckForIllegalCrossThreadCalls = true;     // the poll runs off the UI thread: it must not touch the switch there
            try
            {
                using (var cc = new Cc())
                using (Process mblctr = Process.Start(exe, "60"))
                {
                    Assert.True(cc.WaitFor(() => cc.Get<bool>("pictureBox_Control_6_status")));
                    cc.Click("pictureBox_Control_6");
                    Assert.True(mblctr.WaitForExit(5000));
                    Assert.True(cc.WaitFor(() => !cc.Get<bool>("pictureBox_Control_6_status")));
                    Assert.Equal(cc.Get<System.Drawing.Image>("img_SET_OFF"), cc.Get<PictureBox>("pictureBox_Control_6").Image);
                }
            }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            Child.Clean(Path.GetDirectoryName(exe));
        }

        [Fact]
        public void SideButtons_ToggleTheWindowAndRunTheirAction()
        {
            using (var cc = new Cc())
            {
                Cc.Key(0xF3, true);                                 // F: ControlCenter
                Assert.True(cc.WaitFor(() => !cc.Form.Visible));
                Cc.Key(0xF3, false);
                Thread.Sleep(300);
                Cc.Key(0xF3, true);
                Assert.True(cc.WaitFor(() => cc.Form.Visible));
                Cc.Key(0xF3, false);
                Cc.Key(0xF5, true);                                 // P: WinKey
                Assert.True(cc.WaitFor(() => cc.Text("textBox_info").Contains("P button : DOWN Windows")));
                Cc.Key(0xF5, false);
                Assert.True(cc.WaitFor(() => cc.Text("textBox_info").Contains("P button : UP")));
            }
        }

        [Fact]
        public void SideButtons_StillPolledAfterProcessesEndedDuringTheScans()
        {
            using (var cc = new Cc())
            {
                var watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 1000)
                    using (Process p = Process.Start("/bin/true")) p.WaitForExit();
                Cc.Key(0xF5, true);                                 // P: WinKey
                bool seen = cc.WaitFor(() => cc.Text("textBox_info").Contains("P button : DOWN Windows"));
                Cc.Key(0xF5, false);
                Assert.True(seen);
            }
        }

        [Fact]
        public void GlobalKeys_TorchScannerAirplaneAndDebug()
        {
            using (var cc = new Cc(() => Cc.Ec.ITE_WRITE(0xC4F4, 0x40)))  // the airplane switch asks for airplane mode
            {
                cc.HookKey(Keys.F14);                               // torch on
                Assert.Equal(1u, Cc.EcByte(0x1601));
                cc.HookKey(Keys.F15);                               // torch off
                Assert.Equal(0u, Cc.EcByte(0x1601));
                cc.HookKey(Keys.F13);                               // scan
                Assert.Equal(1u, Cc.EcByte(0x1602));
                Assert.True(cc.WaitFor(() => Cc.EcByte(0x1602) == 0, 5000));   // released by the barcode timer

                Cc.Key(241, true);                                  // the airplane key, seen with the next key event
                cc.TypeKey('a');
                Cc.Key(241, false);
                Assert.Equal(0x04u, Cc.EcByte(0xC4F4) & 0x04);
                Assert.True(cc.Get<bool>("pictureBox_Control_7_status"));

                cc.TypeKey('z', ctrl: true);
                Assert.True(cc.Get<bool>("_isDebug"));
                Assert.True(cc.Visible("textBox_info"));
                cc.TypeKey('q', ctrl: true);
                Assert.False(cc.Do(() => cc.Form.Visible));
            }
        }

        [Fact]
        public void Timer_OemCountdownAirplaneLockAdapterWatchAndDebugReadout()
        {
            string power = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(power, "AC"));
            File.WriteAllText(Path.Combine(power, "AC", "type"), "Mains\n");
            File.WriteAllText(Path.Combine(power, "AC", "online"), "0\n");
            Environment.SetEnvironmentVariable("CC_POWER_SUPPLY_DIR", power);
            try
            {
                using (var cc = new Cc(() =>
                {
                    Cc.Ec.ITE_WRITE(0xC4F4, 0xC0);                 // airplane lock, switch on
                    Cc.Ec.ITE_WRITE(0xC5D8, 0x34);
                    Cc.Ec.ITE_WRITE(0xC5D9, 0x12);
                    Cc.SetReg("AdapterConncect", "Enable");
                }))
                {
                    Assert.True(cc.WaitFor(() => Cc.EcByte(0xC4F4) == 0xC4));
                    Assert.True(cc.WaitFor(() => cc.Get<bool>("shutdown_flag")));
                    File.WriteAllText(Path.Combine(power, "AC", "online"), "1\n");
                    Assert.True(cc.WaitFor(() => !cc.Get<bool>("shutdown_flag")));
                    Assert.InRange(cc.Get<int>("OEM_Check_timeout"), 1, 58);

                    cc.TypeKey('z', ctrl: true);                 // Ctrl+Z: debug mode
                    Assert.True(cc.WaitFor(() => cc.Text("label_ChargeInfo").StartsWith("1:Charge IC No:[1234]")));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CC_POWER_SUPPLY_DIR", null);
                Child.Clean(power);
            }
        }

        [Fact]
        public void Language_SwitchRewritesTextsAndLanguageXml()
        {
            string xml = Path.Combine(Cc.Dir, "Language.xml");
            byte[] shipped = File.ReadAllBytes(xml);
            try
            {
                using (var cc = new Cc())
                {
                    Assert.Equal(new[] { "English", "简体中文" }, cc.Do(() => cc.Get<ComboBox>("comboBox_Language").Items.Cast<string>().ToArray()));
                    cc.Do(() => cc.Get<ComboBox>("comboBox_Language").SelectedItem = "简体中文");
                    Assert.Equal("系统信息", cc.Text("label_SystemInfoMain"));
                    Assert.Equal("退出", cc.Do(() => cc.Get<ToolStripMenuItem>("exitToolStripMenuItem").Text));
                    Assert.Equal("简体中文", XmlDevice.GetDevice(xml, "English", "Value"));
                }
            }
            finally
            {
                File.WriteAllBytes(xml, shipped);
            }
        }

        [Fact]
        public void Help_OpensItsPage()
        {
            using (var cc = new Cc())
            {
                cc.Click("pictureBox_HelpMain");
                Assert.True(cc.Visible("panel_Help"));
                cc.Click("btn_HelpInfo0");                          // no manual shipped: nothing opens
                Assert.True(cc.Visible("panel_Help"));
            }
        }

        [Fact]
        public void CheckUpdate_StartsStarterAndExits()
        {
            string dir = Child.Folder(fakeStarter: true);
            using (Process p = Child.Start(dir, "ccdriver.exe", "btn_UpdateCheck"))
            {
                Assert.True(p.WaitForExit(30000), "still running");
                Assert.Equal(0, p.ExitCode);
            }
            Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(dir, "starter-ran")), 10000));
            Child.Clean(dir);
        }
    }
}
