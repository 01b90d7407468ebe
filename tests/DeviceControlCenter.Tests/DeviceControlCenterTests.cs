using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Security;
using DeviceControlCenter;
using DeviceControlCenter.Utils;
using DeviceControlCenter.ViewModel;
using Microsoft.Win32;
using Xunit;
using ConfigurationManager = DeviceControlCenter.ConfigurationManager;

namespace DeviceControlCenter.Tests
{
    /// <summary>
    /// The machine the tests run as: a DT340, as the registry's SMBIOS key names it (the previous name
    /// comes back afterwards), with the program's files in the base directory. The program adds file
    /// names to BaseDirectory, which ends in a separator in a process of its own but not in the
    /// runner's test domain under Mono.
    /// </summary>
    public sealed class Dt340Machine : IDisposable
    {
        public const string CC_KEY = @"software\Utilities\ControlCenter";
        public const string BIOS_KEY = @"HARDWARE\DESCRIPTION\System\BIOS";
        private readonly object previousModel;

        public Dt340Machine()
        {
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                PropertyInfo setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
                ((AppDomainSetup)setup.GetValue(AppDomain.CurrentDomain)).ApplicationBase += Path.DirectorySeparatorChar;
            }
            using (RegistryKey bios = Registry.LocalMachine.CreateSubKey(BIOS_KEY))
            {
                previousModel = bios.GetValue("SystemProductName");
                bios.SetValue("SystemProductName", "DT340");
            }
        }

        public void Dispose()
        {
            using (RegistryKey bios = Registry.LocalMachine.CreateSubKey(BIOS_KEY))
            {
                if (previousModel == null)
                {
                    bios.DeleteValue("SystemProductName", false);
                }
                else
                {
                    bios.SetValue("SystemProductName", previousModel);
                }
            }
        }

        public static byte Ec(byte offset)
        {
            byte value = 0;
            Assert.True(ECManager.ECDevice_ReadByte(offset, ref value));
            return value;
        }
    }

    [CollectionDefinition("DT340")]
    public class Dt340Collection : ICollectionFixture<Dt340Machine>
    {
    }

    [Collection("DT340")]
    public class EcTests
    {
        [Fact]
        public void StartPinsPowerEveryDeviceOnAndPolicyCutsScannerAndGpsPins()
        {
            // The window's start list: Wi-Fi, BT, 4G, scanner, smart card, GPS, front and back camera on.
            var allOn = new List<ECRAMDISABLEPINDATA>();
            foreach (byte pin in new byte[] { 1, 10, 9, 2, 7, 12, 8, 5 })
            {
                allOn.Add(new ECRAMDISABLEPINDATA(pin, true));
            }
            Assert.True(ECManager.ECDevice_WriteByte(0x34, 0x05));
            Assert.True(ECManager.ECDevice_WriteByte(0x35, 0x41));
            Assert.True(ECManager.ECDevice_PowerControl("DT340", allOn, false));
            Assert.Equal(0x01, Dt340Machine.Ec(0x34));
            Assert.Equal(0x01, Dt340Machine.Ec(0x35));
            Assert.True(ECManager.ECDevice_PowerControl("DT340", allOn, false));

            // Power policy off: only the scanner (0x34 bit 2) and GPS (0x35 bit 6) have pins.
            Assert.True(ECManager.ECDevice_PowerControl("DT340", (byte)POWER_DEVICES.JP_POWER, false, false));
            Assert.True(ECManager.ECDevice_PowerControl("DT340", (byte)POWER_DEVICES.GPS_POWER, false, false));
            Assert.True(ECManager.ECDevice_PowerControl("DT340", (byte)POWER_DEVICES.WLAN_POWER, false, false));
            Assert.Equal(0x05, Dt340Machine.Ec(0x34));
            Assert.Equal(0x41, Dt340Machine.Ec(0x35));

            // Models without pin control are left alone.
            Assert.True(ECManager.ECDevice_PowerControl("DT395CR", allOn, false));
            Assert.Equal(0x05, Dt340Machine.Ec(0x34));
        }

        [Fact]
        public void ApplyModeWritesTheSavedBrightnessModeToEc47()
        {
            Assert.True(ECManager.ECDevice_WriteByte(0x47, 0x11));
            DeviceStatusViewModel.GetInstance().BrightMode = 2;
            Assert.True(PeripheralOperationManager.getInstance().ApplyConfigurationToSystem());
            Assert.Equal(0x92, Dt340Machine.Ec(0x47));
            DeviceStatusViewModel.GetInstance().BrightMode = 1;
            Assert.True(PeripheralOperationManager.getInstance().ApplyConfigurationToSystem());
            Assert.Equal(0x12, Dt340Machine.Ec(0x47));
            // Normal mode on the DT340's smart panel keeps bit 1 as well.
            DeviceStatusViewModel.GetInstance().BrightMode = 0;
            Assert.True(PeripheralOperationManager.getInstance().ApplyConfigurationToSystem());
            Assert.Equal(0x13, Dt340Machine.Ec(0x47));
        }

        [Fact]
        public void EachBrightnessModeItemWritesItsModeToEc47()
        {
            // A DT301 whose NV-RAM (this machine's UUID) does not name the smart panel: Normal clears bit 1.
            using (RegistryKey bios = Registry.LocalMachine.CreateSubKey(Dt340Machine.BIOS_KEY))
            {
                bios.SetValue("SystemProductName", "DT301");
            }
            try
            {
                Assert.True(ECManager.ECDevice_WriteByte(0x47, 0x83));
                // The items of combobox_bright_mode: Normal, Normal High, Smart High.
                byte[] expected = { 0x01, 0x02, 0x82 };
                for (int item = 0; item < expected.Length; item++)
                {
                    Assert.True(ECManager.ECDevice_WriteBrightnessMode(item, NvRamManager.IsPanelSmartHighBrightness()));
                    Assert.Equal(expected[item], Dt340Machine.Ec(0x47));
                }
            }
            finally
            {
                using (RegistryKey bios = Registry.LocalMachine.CreateSubKey(Dt340Machine.BIOS_KEY))
                {
                    bios.SetValue("SystemProductName", "DT340");
                }
            }
        }

        [Fact]
        public void AntennaSelectionSetsAndClearsTheConfiguredEcBit()
        {
            Assert.True(AntennaUtil.IsConfigAntennaAssembled(DeviceInfoManager.GetHwModelName(true)));
            byte offset = AntennaUtil.GetAntennaConfigOffset();
            int bit = AntennaUtil.GetAntennaConfigBit();
            Assert.Equal(0x4A, offset);
            Assert.Equal(3, bit);
            Assert.True(ECManager.ECDevice_WriteByte(offset, 0x81));
            Assert.True(ECManager.ECDevice_WriteAntennaMode(offset, bit, 1));
            Assert.Equal(0x89, Dt340Machine.Ec(offset));
            Assert.True(ECManager.ECDevice_WriteAntennaMode(offset, bit, 0));
            Assert.Equal(0x81, Dt340Machine.Ec(offset));
            Assert.False(ECManager.ECDevice_WriteAntennaMode(offset, bit, 2));
        }
    }

    [Collection("DT340")]
    public class SettingsTests
    {
        private static string Md5(string password)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");
        }

        [Fact]
        public void EverySettingReadsAsItsDefaultUntilSaved()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Dt340Machine.CC_KEY, false);
            LogUtil.LogDevStatus();
            DeviceStatusViewModel status = DeviceStatusViewModel.GetInstance();
            Assert.Equal(ConfigurationManager.VALUE_ON, status.Tray);
            Assert.Equal(ConfigurationManager.VALUE_OFF, status.UpdateByRegistry);
            Assert.Equal(-1, status.Brightness);
            // No password set yet: the empty one unlocks admin mode.
            Assert.Equal(Md5(""), status.Password);
        }

        [Fact]
        public void SavedSettingsLiveInTheRegistry()
        {
            DeviceStatusViewModel status = DeviceStatusViewModel.GetInstance();
            status.Wifi = ConfigurationManager.VALUE_OFF;
            status.Password = Md5("1234");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Dt340Machine.CC_KEY))
            {
                Assert.Equal(ConfigurationManager.VALUE_OFF, key.GetValue(ConfigurationManager.KEY_WIFI));
                key.SetValue(ConfigurationManager.KEY_ROTATE_MODE, "3");
            }
            Assert.Equal(3, status.RotateMode);
            Assert.Equal(Md5("1234"), status.Password);
            Assert.NotEqual(Md5(""), status.Password);
        }

        [Fact]
        public void BooleanSettingsAreStoredAsOnAndOff()
        {
            DeviceStatusViewModel status = DeviceStatusViewModel.GetInstance();
            status.Battery1Charging = true;
            status.LowBrightnessMode = false;
            Assert.Equal(ConfigurationManager.VALUE_ON, ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BATTERY1_CHARGING));
            Assert.Equal(ConfigurationManager.VALUE_OFF, ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_LOW_BRIGHTNESS_MODE));
            Assert.True(status.Battery1Charging);
            ConfigurationManager.GetInstance().SetValue(ConfigurationManager.KEY_BATTERY1_CHARGING, "1");
            Assert.False(status.Battery1Charging);
        }

        [Fact]
        public void ModelSupportAndLocksComeFromControlCenterAppConfig()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Dt340Machine.CC_KEY))
            {
                key.SetValue(ConfigurationManager.KEY_WIFI_EXIST, ConfigurationManager.VALUE_YES);
                key.SetValue(ConfigurationManager.KEY_BT_EXIST, ConfigurationManager.VALUE_UNKNOW);
            }
            PeripheralAssemblyManager peripherals = PeripheralAssemblyManager.getInstance();
            Assert.Equal(60, peripherals.BatteryHealthThreshold);
            Assert.Equal("Battery 1", peripherals.Battery1Name);
            Assert.True(peripherals.WifiLockByPassword);
            Assert.False(peripherals.ScannerLockByPassword);
            // A saved inventory answer stands; an unknown one is detected again (no radio here) and saved.
            Assert.True(peripherals.WifiAssembled);
            Assert.False(peripherals.BtAssembled);
            Assert.Equal(ConfigurationManager.VALUE_NO, ConfigurationManager.GetInstance().GetValue(ConfigurationManager.KEY_BT_EXIST));
        }

        [Fact]
        public void CommentsInControlCenterAppConfigAreSkipped()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "ControlCenterAppConfig.xml";
            string shipped = File.ReadAllText(path);
            try
            {
                File.WriteAllText(path, shipped.Replace("<Health", "<!-- health -->\n<Health").Replace("<WiFi", "<!-- radios -->\n<WiFi"));
                var peripherals = (PeripheralAssemblyManager)Activator.CreateInstance(typeof(PeripheralAssemblyManager), true);
                Assert.Equal(60, peripherals.BatteryHealthThreshold);
                Assert.Equal("Battery 1", peripherals.Battery1Name);
                Assert.False(peripherals.ScannerLockByPassword);
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }
    }
}
