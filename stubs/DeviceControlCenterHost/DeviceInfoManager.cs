// Stand-in for the vendor device-information layer of DeviceControlCenter (model, BIOS, board,
// serial number and UUID from SMBIOS and the embedded controller; the taskbar and device-ready
// waits; the tray refresh and the foreground call). It answers from this machine: the SMBIOS
// strings Windows keeps under HKLM\HARDWARE\DESCRIPTION\System\BIOS, else those Linux shows under
// /sys/class/dmi/id. What no host here offers (the ECN number) is empty.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace DeviceControlCenter.ViewModel
{
    public static class DeviceInfoManager
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool User32SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("cfgmgr32.dll")]
        private static extern uint CM_WaitNoPendingInstallEvents(uint dwTimeout);

        private static string ReadHost(string regKey, string valueName, string sysFile)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey))
                {
                    object value = key?.GetValue(valueName);
                    if (value != null)
                    {
                        return value.ToString().Trim();
                    }
                }
                if (sysFile != null && File.Exists(sysFile))
                {
                    return File.ReadAllText(sysFile).Trim();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        private static string Smbios(string valueName, string dmiFile)
        {
            return ReadHost("HARDWARE\\DESCRIPTION\\System\\BIOS", valueName, "/sys/class/dmi/id/" + dmiFile);
        }

        /// <summary>
        /// The product name; as a key (bKey) without spaces, the form the configuration files use.
        /// </summary>
        public static string GetHwModelName(bool bKey)
        {
            string name = Smbios("SystemProductName", "product_name");
            return bKey ? name.Replace(" ", "") : name;
        }

        public static string GetBIOSVersion() { return Smbios("BIOSVersion", "bios_version"); }

        public static string GetBoardVersion() { return Smbios("BaseBoardVersion", "board_version"); }

        public static string GetSerialNumber() { return Smbios("SystemSerialNumber", "product_serial"); }

        public static string GetUUID() { return Smbios("SystemUUID", "product_uuid"); }

        public static string GetECVersion() { return Smbios("ECFirmwareMajorRelease", "ec_firmware_release"); }

        public static string GetEcnNum() { return ""; }

        public static string GetOsBaseVersion() { return Environment.OSVersion.Version.ToString(); }

        public static string GetOsReleaseDate()
        {
            return ReadHost("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ReleaseId", null);
        }

        /// <summary>Waits up to 30 s for the shell's taskbar; where there is none, returns at once.</summary>
        public static void WaitTaskBar()
        {
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    if (FindWindow("Shell_TrayWnd", null) != IntPtr.Zero)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    return;
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>Waits up to 10 s until Plug and Play has no device installation pending.</summary>
        public static void WaitDevicesAlready()
        {
            try
            {
                CM_WaitNoPendingInstallEvents(10000);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Icons of killed programs leave the tray at the next pointer pass; nothing to do here.</summary>
        public static void RefreshTray(string strTitle)
        {
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            try
            {
                return User32SetForegroundWindow(hWnd);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
