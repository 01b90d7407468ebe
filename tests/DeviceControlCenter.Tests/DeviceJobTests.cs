using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using Microsoft.Win32;
using Xunit;
using ConfigurationManager = DeviceControlCenter.ConfigurationManager;

namespace DeviceControlCenter.Tests
{
    /// <summary>
    /// The page's device jobs through the managers it calls, over the vendor libraries' stand-ins
    /// (stubs/native). The page itself needs WPF, which Mono lacks.
    /// </summary>
    [Collection("DT340")]
    public class DeviceJobTests
    {
        [Fact]
        public void BrightnessSetIsReadBack()
        {
            BrightnessManager brightness = PeripheralOperationManager.getInstance().getBrightnessManager();
            Assert.True(brightness.VerifyBrightness());
            Assert.True(brightness.SetBrightness(35));
            Assert.Equal(35, brightness.GetBrightness());
        }

        [Fact]
        public void VolumeAndMuteAreReadBack()
        {
            VolumeManager volume = PeripheralOperationManager.getInstance().getVolumeManager();
            Assert.True(volume.VolumeIsValid());
            volume.SetSystemVolume(30);
            Assert.Equal(30, volume.GetSystemVolume());
            // The mute button sets the opposite of what it reads.
            bool muted = volume.GetSystemMuteStatus();
            volume.SetSystemMute(!muted);
            Assert.Equal(!muted, volume.GetSystemMuteStatus());
        }

        private static object TouchApi(string name, params object[] args)
        {
            MethodInfo call = typeof(TouchManager).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            call.Invoke(null, args);
            return args.Length > 0 ? args[0] : null;
        }

        /// <summary>The panel's mode, read through TouchManager's own (private) library calls.</summary>
        private static int PanelTouchMode()
        {
            TouchApi("MimeraTouchApi_Connect");
            int mode = (int)TouchApi("MimeraTouchApi_GetTouchMode", -1);
            TouchApi("MimeraTouchApi_Disconnect");
            return mode;
        }

        [Fact]
        public void TouchStatusAndModeReachThePanel()
        {
            TouchManager touch = PeripheralOperationManager.getInstance().getTouchManager();
            Assert.True(touch.TouchIsSupport());
            bool on = true;
            Assert.True(touch.SetTouchStatus(false));
            Assert.True(touch.GetTouchStatus(ref on));
            Assert.False(on);
            Assert.True(touch.SetTouchStatus(true));
            Assert.True(touch.GetTouchStatus(ref on));
            Assert.True(on);

            // Not the finger (Normal) mode: TouchManager turns it into finger-DC on battery, which it
            // reads from SystemInformation.PowerStatus; Mono does not implement that (it throws).
            Assert.True(touch.SetTouchMode(TouchMode_NType.GLOVE_MODE));
            Assert.Equal(TouchMode_NType.GLOVE_MODE, PanelTouchMode());
            Assert.True(touch.SetTouchMode(TouchMode_NType.WATER_MODE));
            Assert.Equal(TouchMode_NType.WATER_MODE, PanelTouchMode());
            // A mode the panel does not have is refused and the panel keeps its mode.
            bool valid = true;
            Assert.True(touch.TouchModeValid(7, ref valid));
            Assert.False(valid);
            Assert.False(touch.SetTouchMode(7));
            Assert.Equal(TouchMode_NType.WATER_MODE, PanelTouchMode());
        }

        [Fact]
        public void BatteryRowsShowEachBatteryOfTheMachine()
        {
            // Two batteries and a charger, laid out as /sys/class/power_supply shows them.
            string supplies = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string[][] entries =
            {
                new[] { "BAT0", "type=Battery", "present=1", "status=Charging", "capacity=57", "energy_full=40000", "energy_full_design=50000" },
                new[] { "BAT1", "type=Battery", "present=1", "status=Discharging", "capacity=20", "energy_full=30000", "energy_full_design=60000" },
                new[] { "AC", "type=Mains", "online=1" },
            };
            foreach (string[] entry in entries)
            {
                Directory.CreateDirectory(Path.Combine(supplies, entry[0]));
                foreach (string file in entry.Skip(1))
                {
                    File.WriteAllText(Path.Combine(supplies, entry[0], file.Split('=')[0]), file.Split('=')[1] + "\n");
                }
            }
            Environment.SetEnvironmentVariable("MIMERA_POWER_SUPPLY_DIR", supplies);
            try
            {
                BatteryManager battery = PeripheralOperationManager.getInstance().getBatteryManager();
                var rows = new (bool read, bool valid, int health, int capacity, bool charging)[3];
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i].read = battery.GetBatteryInfo(ref rows[i].valid, ref rows[i].health, ref rows[i].capacity, ref rows[i].charging, i);
                }
                Assert.Equal((true, true, 80, 57, true), rows[0]);
                Assert.Equal((true, true, 50, 20, false), rows[1]);
                Assert.Equal((true, false, 0, 0, false), rows[2]);
                bool exists = false;
                Assert.True(battery.IsSystemBatterySupport(ref exists));
                Assert.True(exists);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MIMERA_POWER_SUPPLY_DIR", null);
                Directory.Delete(supplies, true);
            }
        }

        [Fact]
        public void CameraFlashSwitchesTheLed()
        {
            UVCExtUnitManager uvc = PeripheralOperationManager.getInstance().getUvcManager();
            Assert.True(uvc.UnitExist());
            foreach (bool flash in new[] { true, false })
            {
                Assert.True(uvc.SetFlash(flash));
                bool led = !flash;
                Assert.True(UVCExtUnitManager.UVCExtUnitHelper_Connect());
                Assert.True(UVCExtUnitManager.UVCExtUnitHelper_GetLED(ref led));
                Assert.True(UVCExtUnitManager.UVCExtUnitHelper_Disconnect());
                Assert.Equal(flash, led);
            }
        }

        [Fact]
        public void WifiManagerReadsTheRadioStateOfItsDevice()
        {
            // The Wi-Fi device as the program saves it once found: "node=hardware id", here this
            // machine's network adapter.
            string adapter = Directory.GetDirectories("/sys/bus/pci/devices").First(d => File.ReadAllText(d + "/class").StartsWith("0x02"));
            string id = "PCI\\VEN_" + File.ReadAllText(adapter + "/vendor").Trim().Substring(2) + "&DEV_" + File.ReadAllText(adapter + "/device").Trim().Substring(2);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Dt340Machine.CC_KEY))
            {
                key.SetValue(ConfigurationManager.KEY_CONFIG_WIFI, "Net=" + id);
            }
            WifiManager wifi = PeripheralOperationManager.getInstance().getWifiManager();
            Assert.True(WiFiUtil.IsWiFiAssembly());
            // DeviceControlUtil.SetStatus needs WPF (its restart notice), so the switch goes through
            // the library call it makes.
            bool reboot = false;
            foreach (bool on in new[] { false, true })
            {
                Assert.True(DeviceControlUtil.DeviceControl_SetStatusEx("Net", id, on, ref reboot));
                Assert.Equal(on, wifi.GetWiFiStatus());
            }
        }
    }
}
