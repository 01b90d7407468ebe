/*
 * Opens the system power options dialog through a native helper library, choosing the 64-bit or
 * 32-bit build of that library to match the running process.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceControlCenter.ViewModel
{
    class PowerSettingsManager
    {
        private class PowerSettingsManager64
        {
            [DllImport("MimeraHelperApi64.dll", EntryPoint = "PopupPowerOptionsDialog")]
            public static extern bool PopupPowerOptionsDialog();

            public static bool ShowPowerOptionsDlg()
            {
                return PopupPowerOptionsDialog();
            }
        }

        private class PowerSettingsManager32
        {
            [DllImport("MimeraHelperApi.dll", EntryPoint = "PopupPowerOptionsDialog")]
            public static extern bool PopupPowerOptionsDialog();

            public static bool ShowPowerOptionsDlg()
            {
                return PopupPowerOptionsDialog();
            }
        }

        public static bool ShowPowerOptionsDlg()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. A native DLL of the
            // other bitness cannot be loaded, so each nested class binds its own library.
            if (IntPtr.Size == 8)
            {
                return PowerSettingsManager64.ShowPowerOptionsDlg();
            }
            else
            {
                return PowerSettingsManager32.ShowPowerOptionsDlg();
            }
        }
    }
}
