using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SettingSession;
using Xunit;

namespace ControlCenter.Tests
{
    /// <summary>The rules the jobs rest on: register layout, config validation, OEM check, Language.xml.</summary>
    [Collection("ControlCenter")]
    public class RuleTests
    {
        [Fact]
        public void GetSetPairs_SplitAndRebuildEachRegister_OnEveryPlatformBase()
        {
            using (var cc = new Cc())
            {
                foreach (var platform in new[] { Tuple.Create(0, 0x400u), Tuple.Create(1, 0xC400u), Tuple.Create(2, 0xF000u) })
                {
                    uint b = platform.Item2;
                    cc.Set("mEc_PlatformValue", platform.Item1);
                    void RoundTrip(uint offset, uint value, string get, string set)
                    {
                        Cc.Ec.ITE_WRITE(b + offset, value);
                        cc.Call(get);
                        Cc.Ec.ITE_WRITE(b + offset, 0);
                        cc.Call(set);
                        Assert.Equal(value, Cc.EcByte(b + offset));
                    }

                    RoundTrip(0xF0, 0x5A, "Get_Keys", "Set_Keys");
                    Assert.Equal(new uint[] { 0x02, 0x18, 0x40 }, new[] { Member.FKeyKit, Member.PKeyKit, Member.UpDownKeyKit });
                    RoundTrip(0xF1, 0x6B, "Get_PowerKeys", "Set_PowerKeys");
                    Assert.Equal(new uint[] { 0x03, 0x08, 0x60 }, new[] { Member.BatteryKit, Member.ChargerKit, Member.FanKit });
                    RoundTrip(0xF2, 0x0B, "Get_FnKeys", "Set_FnKeys");
                    Assert.Equal(new uint[] { 0x03, 0x08 }, new[] { Member.FnKit, Member.AutoPowerOnKit });
                    RoundTrip(0xF4, 0xED, "Get_AirPlaneKeys", "Set_AirPlaneKeys");
                    Assert.Equal(new uint[] { 0x01, 0x04, 0x08, 0x00, 0x20, 0x40, 0x80 }, new[] { Member.StealthKit, Member.AirPlaneKit,
                        Member.WiFiBluetoothKit, Member.SIMCardKit, Member.GNSSKit, Member.AirPlaneSwitchKit, Member.AirPlaneModelKit });

                    cc.Call("Set_PowerPercent", 90u);
                    Assert.Equal(90u, Cc.EcByte(b + 0x97));
                    Cc.Ec.ITE_WRITE(b + 0x97, 55);                  // not a step of the list: shown as 80 %
                    cc.Call("Get_PowerPercent");
                    Assert.Equal("80%", cc.Do(() => cc.Get<ComboBox>("comboBox_Battery").SelectedItem));
                    Cc.Ec.ITE_WRITE(b + 0xF5, 0);
                    cc.Call("Set_RecoveryMode");
                    Assert.Equal(1u, Cc.EcByte(b + 0xF5));
                }
            }
        }

        [Fact]
        public void AppSettings_ABadKeyEndsTheProgramAtStart()
        {
            string dir = Child.Folder();
            string config = Path.Combine(dir, "ControlCenter.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("key=\"Torch_IO_ON\" value=\"1\"", "key=\"Torch_IO_ON\" value=\"0x1\""));
            using (Process p = Child.Start(dir, "ControlCenter.exe"))
            {
                Assert.True(p.WaitForExit(30000), "still running");
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Contains("ERROR:ConfigurationManager", Child.Log(dir));
            Assert.DoesNotContain("Not authorized", Child.Log(dir));
            Child.Clean(dir);
        }

        [Fact]
        public void OemCheck_RefusesThisMachine_AndTheProgramEndsAMinuteLater()
        {
            using (var cc = new Cc())
            {
                Assert.False(cc.Get<bool>("OEM_Check_status"));
                Assert.Contains("Not authorized by OEM. 000000", cc.Do(() =>
                    Application.OpenForms.OfType<WaitWindow.TimMessageBox>().Last().Controls.OfType<Label>().Single().Text));
            }
            Process p = Cc.OemRun.Value;
            Assert.True(p.WaitForExit(120000), "still running");
            Assert.InRange(Cc.OemRunTime.Elapsed.TotalSeconds, 58, 120);
            Assert.Equal(0, p.ExitCode);
            Assert.Contains("Not authorized by OEM.000000", Child.Log(p.StartInfo.WorkingDirectory));
            Child.Clean(p.StartInfo.WorkingDirectory);
        }

        [Fact]
        public void XmlDevice_ReadsAndWritesLanguageXml_AndTheFormFallsBackWithoutIt()
        {
            string xml = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(xml, "<Language><English Value=\"English\" List='\"A\";\"B\";' /><Deutsch Value=\"x\" /></Language>");
            string[] names = new string[4];
            XmlDevice.CheckDevice(xml, names);
            Assert.Equal(new[] { "English", "Deutsch", null, null }, names);
            Assert.Equal("\"A\";\"B\";", XmlDevice.GetDevice(xml, "English", "List"));
            Assert.Null(XmlDevice.GetDevice(xml, "Deutsch", "List"));
            Assert.Null(XmlDevice.GetDevice(xml, "Français", "Value"));
            XmlDevice.SetDevice(xml, "English", "Value", "Deutsch");
            Assert.Equal("Deutsch", XmlDevice.GetDevice(xml, "English", "Value"));
            string[] none = new string[2];
            XmlDevice.CheckDevice(xml + ".missing", none);
            Assert.Equal(new string[2], none);
            Assert.ThrowsAny<Exception>(() => XmlDevice.GetDevice(xml + ".missing", "English", "Value"));
            File.Delete(xml);

            string shipped = Path.Combine(Cc.Dir, "Language.xml");
            File.Move(shipped, shipped + ".away");
            try
            {
                using (var cc = new Cc())
                {
                    Assert.Equal(new[] { "English", "简体中文" }, cc.Do(() => cc.Get<ComboBox>("comboBox_Language").Items.Cast<string>().ToArray()));
                    Assert.Equal("Up/Down Button Settings", cc.Text("label_UpDownButtonSettings"));
                }
            }
            finally
            {
                File.Move(shipped + ".away", shipped);
            }
        }
    }
}
