// Stand-in for ControlCenter.Utilities.WMIUtility, which asks WMI (Win32_BIOS, Win32_ComputerSystemProduct,
// Win32_Processor, Win32_VideoController, Win32_OperatingSystem, Win32_LogicalDisk, the mobile broadband
// IMEI) for the hardware summary. This one answers from this machine's /proc, /sys, /etc/machine-id,
// DriveInfo and ModemManager (mmcli); what the machine does not expose is an empty string.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ControlCenter.Utilities
{
    public static class WMIUtility
    {
        public class RAMInfo
        {
            public double TotalPhysicalMemoryGBytes;
        }

        public static class ComputerInfo
        {
            public static RAMInfo GetRAMInfo()
            {
                RAMInfo info = new RAMInfo();
                string line = ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:"));
                if (line != null)
                {
                    double kb = double.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                    info.TotalPhysicalMemoryGBytes = Math.Round(kb / 1024 / 1024, 1);
                }
                return info;
            }
        }

        private static string[] ReadLines(string path)
        {
            try { return File.ReadAllLines(path); }
            catch { return new string[0]; }
        }

        private static string ReadText(string path)
        {
            try { return File.ReadAllText(path).Trim(); }
            catch { return ""; }
        }

        public static string GetBIOSSerialNumber()
        {
            return ReadText("/sys/class/dmi/id/product_serial");
        }

        public static string ReadUUID()
        {
            return ReadText("/sys/class/dmi/id/product_uuid");
        }

        /// <summary>The IMEI of the mobile broadband modem, from ModemManager; none without a modem (or mmcli).</summary>
        public static string GetIMEI_Two()
        {
            try
            {
                ProcessStartInfo si = new ProcessStartInfo("mmcli", "-m any -K") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = Process.Start(si))
                {
                    string line = p.StandardOutput.ReadToEnd().Split('\n').FirstOrDefault(l => l.Contains("modem.3gpp.imei"));
                    p.WaitForExit();
                    return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
                }
            }
            catch
            {
                return "";
            }
        }

        public static string GetCPUname()
        {
            string line = ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));
            return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        /// <summary>The kernel driver of the first graphics card.</summary>
        public static string GetGraphicsName()
        {
            string line = ReadLines("/sys/class/drm/card0/device/uevent").FirstOrDefault(l => l.StartsWith("DRIVER="));
            return line == null ? "" : line.Substring(7);
        }

        public static string GetOSProductId()
        {
            return ReadText("/etc/machine-id");
        }

        // Linux has a single root, so every drive letter names the file system mounted on /.
        public static string GetHardDiskFreeSpace(string drive)
        {
            return (new DriveInfo("/").TotalFreeSpace / 1024 / 1024 / 1024).ToString();
        }

        public static string GetHardDiskSpace(string drive)
        {
            return (new DriveInfo("/").TotalSize / 1024 / 1024 / 1024).ToString();
        }
    }
}
