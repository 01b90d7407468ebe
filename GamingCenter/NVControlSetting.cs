/*
 * Declares access-scheme flags and a byte-sized selector for a native call that sets the graphics
 * control-panel preference. Callers cast an NvControlPanel value to byte for SetNVCtrlPanel.
 */
using System;
using System.Runtime.InteropServices;

namespace GamingCenter
{
    class NVControlSetting
    {
        public enum AccessFlags : uint
        {
            ACCESS_SCHEME = 0x00000010,   // Set to access profiles based on schemes.
            ACCESS_SUBGROUP = 0x00000011,   // Set to access profiles based on subgroups.
            ACCESS_INDIVIDUAL_SETTING = 0x00000012    // Set to access profiles based on individual settings.
        }

        /// <summary>
        /// The values follow declaration order, giving 0 for auto-select and 1 for high
        /// performance, so reordering the members changes what is sent.
        /// </summary>
        public enum NvControlPanel : byte
        {
            NV_CTRL_AUTOSELECT,
            NV_CTRL_HIGHPERFORMANE,
        }

        [DllImport("NVControlSetting.dll")]
        public static extern void SetNVCtrlPanel( Byte Status);
    }
}
