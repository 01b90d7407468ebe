// Stand-in for WMIEC, the BIOS WMI bridge: an 8-byte command written to the BIOS RAM method, and the
// BIOS event watcher. Here the BIOS RAM keeps the commands written to it, by command byte, and the
// watcher is a flag.
using System;
using System.Collections.Generic;

namespace GamingCenter
{
    public static class WMIEC
    {
        public static readonly Dictionary<byte, ulong> BiosRAM = new Dictionary<byte, ulong>();
        public static bool Receiving = false;

        /// <summary>Packs the command into byte 0 and the seven arguments into bytes 1-7.</summary>
        public static ulong Combine(int cmd, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7)
        {
            return (ulong)(byte)cmd | (ulong)b1 << 8 | (ulong)b2 << 16 | (ulong)b3 << 24
                | (ulong)b4 << 32 | (ulong)b5 << 40 | (ulong)b6 << 48 | (ulong)b7 << 56;
        }

        public static void WMIWriteBiosRAM(ulong buffer)
        {
            BiosRAM[(byte)buffer] = buffer;
        }

        public static void StartWMIReceiveEvent()
        {
            Receiving = true;
        }

        public static void EndWMIRecieveEvent()
        {
            Receiving = false;
        }
    }
}
