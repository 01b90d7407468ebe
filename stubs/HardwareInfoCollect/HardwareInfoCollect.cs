/*
 * Stand-in for HardwareInfoCollect, the hardware-information host the welcome wizard asks for the
 * product name (read from SMBIOS on the real machine). It reads the SMBIOS product name Windows
 * keeps under HKLM\HARDWARE\DESCRIPTION\System\BIOS, "" when absent.
 */
using Microsoft.Win32;

public class HardwareInfoCollect
{
    public string getComputerInfo()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS"))
        {
            return (key == null) ? "" : System.Convert.ToString(key.GetValue("SystemProductName", ""));
        }
    }
}
