/*
 * Stand-in for GetI2CTouchpadStatus, the host check of whether the touchpad sits on the I2C bus.
 * It asks Windows whether any device is bound to the HID-over-I2C driver: the driver's service
 * key lists its devices under Enum, with their number in Count.
 */
using Microsoft.Win32;

public static class GetI2CTouchpadStatus
{
    public static bool OnGetI2CTouchpadStatus()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\hidi2c\Enum"))
        {
            return key != null && System.Convert.ToInt32(key.GetValue("Count", 0)) > 0;
        }
    }
}
