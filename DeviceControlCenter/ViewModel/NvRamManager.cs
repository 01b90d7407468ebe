/*
 * Reads a 256-byte UUID block from NV RAM through a native device API and combines it with the
 * hardware model name to decide whether the panel is the smart high-brightness kind.
 * IsPanelSmartHighBrightness looks up the model name first and reads the block only for the two
 * models that depend on it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using log4net;

namespace DeviceControlCenter.ViewModel
{
    class NvRamManager
    {
        /// <summary>
        /// Native entry point that takes the address of the first byte of a caller-owned buffer and
        /// its length; the code treats a true return as a filled buffer.
        /// </summary>
        [DllImport("MIMERADeviceAPI.dll", EntryPoint = "MIMERAReadNvRamUUID")]
        public static extern bool MIMERAReadNvRamUUID(ref byte uuid, int length);

        public static byte[] NvRam_Read_ROM_UUID()
        {
            byte[] readUUID = new byte[256];

            // Passing ref readUUID[0] hands the native side the start of the array, so it can
            // write into all 256 bytes; a false return yields null rather than a possibly partial
            // buffer.
            if (MIMERAReadNvRamUUID(ref readUUID[0], readUUID.Length))
            {
                return readUUID;
            }

            return null;
        }

        public static bool IsPanelSmartHighBrightness()
        {
            try
            {
                string hwModelName = DeviceInfoManager.GetHwModelName(true);
                if (string.IsNullOrEmpty(hwModelName))
                {
                    return false;
                }

                // One model qualifies by name alone, without reading NV RAM.
                if (hwModelName.Contains("DT340"))
                {
                    return true;
                }

                if (hwModelName.Contains("DT301"))
                {
                    byte[] uuid = NvRam_Read_ROM_UUID();
                    // Byte offset 105 must hold the model-specific value, 2 here and 3 for the
                    // next model; a null block means not high-brightness.
                    if (uuid != null && 2 == uuid[105])
                    {
                        return true;
                    }
                }

                if (hwModelName.Contains("DT311"))
                {
                    byte[] uuid = NvRam_Read_ROM_UUID();

                    if (uuid != null && 3 == uuid[105])
                    {
                        return true;
                    }
                }

                return false;
            }
            catch(Exception e)
            {
                // Any exception, including one from the model-name lookup, is logged and reported
                // as not high-brightness.
                LogManager.GetLogger("NvRamManager").Error("IsPanelSmartHighBrightness: Read UUID from Nvram exception!!!." + e.ToString());
                return false;
            }
        }
    }
}
