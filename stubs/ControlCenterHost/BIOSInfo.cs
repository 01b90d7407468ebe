// Stand-in for WELVINO_SYSINFO.BIOSInfo, which reads the Win32_BIOS WMI class. This one reads the
// same SMBIOS fields from the Linux DMI tables (/sys/class/dmi/id); a field the machine does not
// expose is empty (or 0).
using System.IO;

namespace WELVINO_SYSINFO
{
    public static class BIOSInfo
    {
        private static string Dmi(string name)
        {
            try
            {
                return File.ReadAllText("/sys/class/dmi/id/" + name).Trim();
            }
            catch
            {
                return "";
            }
        }

        public static string SMBIOSBIOSVersion
        {
            get { return Dmi("bios_version"); }
        }

        /// <summary>bios_release holds "major.minor".</summary>
        public static int SMBIOSMajorVersion
        {
            get { int v; int.TryParse(Dmi("bios_release").Split('.')[0], out v); return v; }
        }

        public static int SMBIOSMinorVersion
        {
            get { string[] p = Dmi("bios_release").Split('.'); int v = 0; if (p.Length > 1) int.TryParse(p[1], out v); return v; }
        }

        public static string ReleaseDate
        {
            get { return Dmi("bios_date"); }
        }
    }
}
