/*
 * Reads and writes single bytes of EC RAM through a native library and builds device power,
 * brightness and antenna switches on top of that. Each switch reads a register, changes some bits
 * and writes the register back. The 64-bit or 32-bit DLL is chosen by IntPtr.Size. Every public
 * operation goes through ECDevice_ReadByte and ECDevice_WriteByte. These call the nested classes'
 * retrying Ex methods, which open the device, do one transfer and close it for each access. Writes
 * are checked by a readback 30 ms later, reads count only when two reads 30 ms apart agree, and no
 * state is kept between calls.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DeviceControlCenter.ViewModel
{
    /// <summary>
    /// Pairs a selector with an on/off flag for the list overload of ECDevice_PowerControl, which
    /// acts only on byBit values 2 and 12 and ignores any other value.
    /// </summary>
    class ECRAMDISABLEPINDATA
    {
        public byte byBit;
        public bool bOnOff;

        public ECRAMDISABLEPINDATA(byte BIT, bool STAT)
        {
            byBit = BIT;
            bOnOff = STAT;
        }
    }

    class ECManager
    {
        /// <summary>
        /// Device codes for the single-device ECDevice_PowerControl; its switch acts on DEV_SCANNER
        /// and DEV_GPS only, and every other code returns true without an EC access.
        /// </summary>
        public const byte DEV_WIFI = 1;
        public const byte DEV_SCANNER = 2;
        public const byte DEV_NFC = 3;
        public const byte DEV_SDCARD = 4;
        public const byte DEV_BCAM = 5;
        public const byte DEV_LRBT = 6;
        public const byte DEV_SMART = 7;
        public const byte DEV_FCAM = 8;
        public const byte DEV_4G = 9;
        public const byte DEV_BT = 10;
        public const byte DEV_UHF = 11;
        public const byte DEV_GPS = 12;
        public const byte DEV_RFID = 13;
        public const byte DEV_TOUCH = 14;

        /// <summary>
        /// P/Invoke bindings to MimeraApi.dll used in a 32-bit process; its methods match
        /// ECManager64 apart from the DLL name and where the read log line sits.
        /// </summary>
        private class ECManager32
        {
            [System.Runtime.InteropServices.DllImport("MimeraApi.dll")]
            public static extern IntPtr MimeraApi_ECDevice_Open();
            [System.Runtime.InteropServices.DllImport("MimeraApi.dll")]
            public static extern bool MimeraApi_ECDevice_WriteByte(byte offset, byte value);
            [System.Runtime.InteropServices.DllImport("MimeraApi.dll")]
            public static extern bool MimeraApi_ECDevice_ReadByte(byte offset, ref byte value);
            [System.Runtime.InteropServices.DllImport("MimeraApi.dll")]
            public static extern int MimeraApi_ECDevice_Close();
            [System.Runtime.InteropServices.DllImport("MimeraApi.dll")]
            public static extern bool MimeraApi_WirelessDevice_Control_Set(byte byModule, bool bStatus);

            /// <summary>
            /// Registers whose top bit is left out of write verification, so a write there counts
            /// as confirmed when the low seven bits read back match.
            /// </summary>
            private static readonly byte[] BUZZER_OFFSET = { 0x3C, 0x3D, 0x3E, 0x3F };

            /// <summary>
            /// Writes a byte and checks it by reading back 30 ms later, up to three tries. The loop
            /// stops with false as soon as a write or read call fails, and stops with true when the
            /// readback matches. It also ends with true when all three readbacks differ, so the
            /// result reports that the calls went through, not that the value matched. For a buzzer
            /// offset, writing 0x85 and reading 0x05 counts as a match because 0x85 &amp; 0x7F ==
            /// 0x05.
            /// </summary>
            public static bool ECDevice_WriteByteEx(byte offset, byte value)
            {
                bool bRet = true;

                bool isBuzzer = false;

                // Only the four offsets in BUZZER_OFFSET get the seven-bit comparison; every other
                // offset must match in all eight bits.
                foreach (byte b in BUZZER_OFFSET)
                {
                    if (offset == b)
                    {
                        isBuzzer = true;
                        break;
                    }
                }

                for (int i = 1; i <= 3; i++)
                {
                    byte val = 0;
                    if (!ECDevice_WriteByte(offset, value))
                    {
                        bRet = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(30);

                    if (!ECDevice_ReadByte(offset, ref val))
                    {
                        bRet = false;
                        break;
                    }

                    if (isBuzzer)
                    {
                        if ((val & 0x7F) == (value & 0x7F))
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (val == value)
                        {
                            break;
                        }
                    }


                    // Reached only when the readback differs; logs the wanted value and the read
                    // value in hex for this try.
                    log4net.LogManager.GetLogger("EC Write").Debug("TRY: #" + i + " - Offset = " + offset.ToString("x2") + ", Value = " + value.ToString("x2") + "/" + val.ToString("x2"));
                }

                return bRet;
            }

            /// <summary>
            /// Accepts a value only when two reads 30 ms apart return the same byte, retrying up to
            /// three pairs. If a read call fails or all three pairs differ, value is left unchanged
            /// and false is returned. For example, reads 0x12/0x13 and then 0x13/0x13 give 0x13 on
            /// the second try.
            /// </summary>
            public static bool ECDevice_ReadByteEx(byte offset, ref byte value)
            {
                bool bRet = false;

                for (int i = 1; i <= 3; i++)
                {
                    byte val = 0, val2 = 0;
                    if (!ECDevice_ReadByte(offset, ref val))
                    {
                        bRet = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(30);

                    if (!ECDevice_ReadByte(offset, ref val2))
                    {
                        bRet = false;
                        break;
                    }

                    // Logs every pair, matching or not, before the comparison.
                    log4net.LogManager.GetLogger("EC Read").Debug("TRY: #" + i + " - Offset = " + offset.ToString("x2") + ", Value = " + val.ToString("x2") + "/" + val2.ToString("x2"));

                    if (val == val2)
                    {
                        // Both bytes are equal here, so val & val2 is simply val.
                        value = (byte)(val & val2);
                        bRet = true;
                        break;
                    }
                }

                return bRet;
            }

            /// <summary>
            /// Opens the EC handle for this one transfer and closes it afterwards, so no handle is
            /// held between calls; a zero handle returns false before any write.
            /// </summary>
            protected static bool ECDevice_WriteByte(byte offset, byte value)
            {
                IntPtr hEC = MimeraApi_ECDevice_Open();
                if (IntPtr.Zero == hEC)
                {
                    return false;
                }

                bool bRet = MimeraApi_ECDevice_WriteByte(offset, value);

                MimeraApi_ECDevice_Close();

                return bRet;
            }

            /// <summary>
            /// Uses the same open, transfer and close pattern as the write; a zero handle returns
            /// false and leaves value untouched.
            /// </summary>
            protected static bool ECDevice_ReadByte(byte offset, ref byte value)
            {
                IntPtr hEC = MimeraApi_ECDevice_Open();
                if (IntPtr.Zero == hEC)
                {
                    return false;
                }

                bool bRet = MimeraApi_ECDevice_ReadByte(offset, ref value);

                MimeraApi_ECDevice_Close();

                return bRet;
            }

            /// <summary>
            /// Passes the module code and state straight to the native wireless switch, with no
            /// retry or readback.
            /// </summary>
            public static bool WirelessControl_Set(byte byModule, bool bStatus)
            {
                return MimeraApi_WirelessDevice_Control_Set(byModule, bStatus);
            }

        }

        /// <summary>
        /// 64-bit counterpart of ECManager32, bound to MimeraApi64.dll; the retry logic in both
        /// classes has to be changed together.
        /// </summary>
        private class ECManager64
        {
            [System.Runtime.InteropServices.DllImport("MimeraApi64.dll")]
            public static extern IntPtr MimeraApi_ECDevice_Open();
            [System.Runtime.InteropServices.DllImport("MimeraApi64.dll")]
            public static extern bool MimeraApi_ECDevice_WriteByte(byte offset, byte value);
            [System.Runtime.InteropServices.DllImport("MimeraApi64.dll")]
            public static extern bool MimeraApi_ECDevice_ReadByte(byte offset, ref byte value);
            [System.Runtime.InteropServices.DllImport("MimeraApi64.dll")]
            public static extern int MimeraApi_ECDevice_Close();
            [System.Runtime.InteropServices.DllImport("MimeraApi64.dll")]
            public static extern bool MimeraApi_WirelessDevice_Control_Set(byte byModule, bool bStatus);

            private static readonly byte[] BUZZER_OFFSET = { 0x3C, 0x3D, 0x3E, 0x3F };

            public static bool ECDevice_WriteByteEx(byte offset, byte value)
            {
                bool bRet = true;

                bool isBuzzer = false;

                foreach (byte b in BUZZER_OFFSET)
                {
                    if (offset == b)
                    {
                        isBuzzer = true;
                        break;
                    }
                }

                for (int i = 1; i <= 3; i++)
                {
                    byte val = 0;
                    if (!ECDevice_WriteByte(offset, value))
                    {
                        bRet = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(30);

                    if (!ECDevice_ReadByte(offset, ref val))
                    {
                        bRet = false;
                        break;
                    }

                    if (isBuzzer)
                    {
                        if ((val & 0x7F) == (value & 0x7F))
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (val == value)
                        {
                            break;
                        }
                    }


                    log4net.LogManager.GetLogger("EC Write").Debug("TRY: #" + i + " - Offset = " + offset.ToString("x2") + ", Value = " + value.ToString("x2") + "/" + val.ToString("x2"));
                }

                return bRet;
            }

            public static bool ECDevice_ReadByteEx(byte offset, ref byte value)
            {
                bool bRet = false;

                for (int i = 1; i <= 3; i++)
                {
                    byte val = 0, val2 = 0;
                    if (!ECDevice_ReadByte(offset, ref val))
                    {
                        bRet = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(30);

                    if (!ECDevice_ReadByte(offset, ref val2))
                    {
                        bRet = false;
                        break;
                    }

                    // Unlike the 32-bit version, the log line comes after this check, so only
                    // pairs that differ are logged.
                    if (val == val2)
                    {
                        value = (byte)(val & val2);
                        bRet = true;
                        break;
                    }

                    log4net.LogManager.GetLogger("EC Read").Debug("TRY: #" + i + " - Offset = " + offset.ToString("x2") + ", Value = " + val.ToString("x2") + "/" + val2.ToString("x2"));
                }

                return bRet;
            }

            protected static bool ECDevice_WriteByte(byte offset, byte value)
            {
                IntPtr hEC = MimeraApi_ECDevice_Open();
                if (IntPtr.Zero == hEC)
                {
                    return false;
                }

                bool bRet = MimeraApi_ECDevice_WriteByte(offset, value);

                MimeraApi_ECDevice_Close();

                return bRet;
            }

            protected static bool ECDevice_ReadByte(byte offset, ref byte value)
            {
                IntPtr hEC = MimeraApi_ECDevice_Open();
                if (IntPtr.Zero == hEC)
                {
                    return false;
                }

                bool bRet = MimeraApi_ECDevice_ReadByte(offset, ref value);

                MimeraApi_ECDevice_Close();

                return bRet;
            }

            public static bool WirelessControl_Set(byte byModule, bool bStatus)
            {
                return MimeraApi_WirelessDevice_Control_Set(byModule, bStatus);
            }
        }

        /// <summary>
        /// Returns false when the platform string contains "CR" or "DT58" in any letter case, and
        /// true otherwise; for example, "abc-dt58" gives false. Because the test is a substring
        /// match, any name containing those letters anywhere is excluded. A null string throws
        /// NullReferenceException at ToLower.
        /// </summary>
        private static bool Platform_IsSupport(string strPlatform)
        {
            bool bSupport = true;
            string[] Platform = { "CR", "DT58"};
            foreach (String pl in Platform)
            {
                if (strPlatform.ToLower().Contains(pl.ToLower()))
                {
                    bSupport = false;
                    break;
                }
            }
            return bSupport;
        }

        /// <summary>
        /// Applies a batch of power switches in one read-modify-write of registers 0x34 and 0x35.
        /// For platforms excluded by Platform_IsSupport it returns true without touching the EC.
        /// Both registers are read first, and if either read fails nothing is written and false is
        /// returned. Each register is written only when its computed value differs, and the result
        /// is false only if a write that was attempted failed.
        /// </summary>
        static public bool ECDevice_PowerControl(String strPlatform, List<ECRAMDISABLEPINDATA> ArrayData, Boolean bLongDelay = true)
        {
            if (!Platform_IsSupport(strPlatform)) return true;

            bool bRet = false;
            byte BITWLAN = 2;
            byte BITSCANNER = 3;
            byte BITWWAN = 4;
            byte BITINCAM = 5;
            byte BITBT = 6;
            byte BITSMART = 7;
            byte OFFSET34 = 0x34;
            // byBit 2 maps to bit 2 of 0x34 through WLANBIT, and byBit 12 maps to bit 6 of 0x35
            // through SCANBIT.
            byte WLANBIT = BITWLAN;
            byte OFFSET35 = 0x35;
            byte SCANBIT = BITBT;
            byte val = 0x00;
            byte val35 = 0x00;

            // The || short-circuits, so 0x35 is read only after the 0x34 read has succeeded.
            if (!ECDevice_ReadByte(OFFSET34, ref val) || !ECDevice_ReadByte(OFFSET35, ref val35))
            {
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Read EC 0x34 & 0x35 & 0x64 failed!!! ");
                return bRet;
            }

            int newval = val;
            int newval35 = val35;
            // Both flags start true, so a register that needs no write does not fail the result.
            bool bWrite34 = true, bWrite35 = true;

            // Entries are applied in list order, so a later entry for the same byBit overrides an
            // earlier one.
            foreach (ECRAMDISABLEPINDATA ecRAMDData in ArrayData)
            {
                switch (ecRAMDData.byBit)
                {
                    case 2:
                        // The bit is active-low: on clears it and off sets it. For example, 0x34 =
                        // 0x00 with entry (2, false) becomes 0x04.
                        if (ecRAMDData.bOnOff)
                        {
                            newval = newval & ~(1 << WLANBIT);
                        }
                        else
                        {
                            newval = newval | (1 << WLANBIT);
                        }
                        break;

                    case 12:
                        if (ecRAMDData.bOnOff)
                        {
                            newval35 = newval35 & ~(1 << SCANBIT);
                        }
                        else
                        {
                            newval35 = newval35 | (1 << SCANBIT);
                        }
                        break;
                }
            }

            if (val != (byte)newval)
            {
                val = (byte)newval;
                // bRet holds the outcome of the most recent write and so decides the settle delay
                // below. When neither register changes it stays false and no delay happens.
                if (!(bRet = bWrite34 = ECDevice_WriteByte(OFFSET34, val)))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write EC 0x34 failed!!! ");
                }
            }

            if (val35 != (byte)newval35)
            {
                val35 = (byte)newval35;
                if (!(bRet = bWrite35 = ECDevice_WriteByte(OFFSET35, val35)))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write EC 0x35 failed!!! ");
                }
            }

            if (bRet)
            {
                // Waits 3000 ms, or 30 ms when bLongDelay is false, and only after a successful
                // last write.
                System.Threading.Thread.Sleep(bLongDelay ? 3000 : 30);
            }

            return bWrite34 && bWrite35;
        }


        /// <summary>
        /// Switches one device by code through a single-bit read-modify-write. DEV_SCANNER uses bit
        /// 2 of 0x34 and DEV_GPS uses bit 6 of 0x35. Unlike the list overload, bLongDelay defaults
        /// to false here.
        /// </summary>
        static public bool ECDevice_PowerControl(String strPlatform, byte device, bool power, Boolean bLongDelay = false)
        {
            if (!Platform_IsSupport(strPlatform)) return true;
            bool bRet = false;
            byte BITWLAN = 2;
            byte BITSCANNER = 3;
            byte BITWWAN = 4;
            byte BITINCAM = 5;
            byte BITBT = 6;
            byte BITSMART = 7;
            byte OFFSET34 = 0x34;
            byte WLANBIT = BITWLAN;
            byte OFFSET35 = 0x35;
            byte SCANBIT = BITBT;

            // set is the bit value wanted, active-low as in the list overload: powering on clears
            // the bit and powering off sets it.
            bool set = !power;

            switch (device)
            {
                case DEV_SCANNER:
                    bRet = ECDevice_WriteByteBit(set, OFFSET34, WLANBIT);
                    break;
                case DEV_GPS:
                    bRet = ECDevice_WriteByteBit(set, OFFSET35, SCANBIT);
                    break;
                // Unhandled codes succeed without EC access and get only the 30 ms delay.
                default:
                    bRet = true;
                    bLongDelay = false;
                    break;
            }

            if (bRet)
            {
                System.Threading.Thread.Sleep(bLongDelay ? 3000 : 30);
            }

            return bRet;
        }

        /// <summary>
        /// Reads the register and writes only when the bit differs from set. For example, 0x40 with
        /// bit 6 and set true is already set, so true is returned with no write. A failed read or
        /// write returns false.
        /// </summary>
        static private bool ECDevice_WriteByteBit(bool set, byte offset, byte bit)
        {
            bool bRet = false;
            byte val = 0x00;

            if (ECDevice_ReadByte(offset, ref val))
            {
                // cur is the current state of the bit; for example, val 0x04 with bit 2 gives
                // true.
                bool cur = ((((val >> bit) & 1) == 0) ? false : true);
                if (set != cur)
                {
                    int newval = val;

                    if (set)
                    {
                        newval = newval | (1 << bit);
                    }
                    else
                    {
                        newval = newval & ~(1 << bit);
                    }
                    val = (byte)newval;
                    if (ECDevice_WriteByte(offset, val))
                    {
                        bRet = true;
                    }

                }
                else
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Reports one bit of a register through set; if the read fails, set is left unchanged and
        /// false is returned.
        /// </summary>
        static private bool ECDevice_ReadByteBit(ref bool set, byte offset, byte bit)
        {
            bool bRet = false;
            byte val = 0x00;

            if (ECDevice_ReadByte(offset, ref val))
            {
                set = ((((val >> bit) & 1) == 0) ? false : true);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process, which selects MimeraApi64.dll; otherwise the
        /// 32-bit DLL is used.
        /// </summary>
        static public bool ECDevice_WriteByte(byte offset, byte value)
        {
            if (IntPtr.Size == 8)
            {
                return ECManager64.ECDevice_WriteByteEx(offset, value);
            }
            else
            {
                return ECManager32.ECDevice_WriteByteEx(offset, value);
            }
        }

        /// <summary>
        /// Same bitness dispatch, applied to the verified read.
        /// </summary>
        static public bool ECDevice_ReadByte(byte offset, ref byte value)
        {
            if (IntPtr.Size == 8)
            {
                return ECManager64.ECDevice_ReadByteEx(offset, ref value);
            }
            else
            {
                return ECManager32.ECDevice_ReadByteEx(offset, ref value);
            }
        }


        static public bool ECDevice_WirelessControl_Set(byte byModule, bool bEnable)
        {
            if (IntPtr.Size == 8)
            {
                return ECManager64.WirelessControl_Set(byModule, bEnable);
            }
            else
            {
                return ECManager32.WirelessControl_Set(byModule, bEnable);
            }
        }

        /// <summary>
        /// Sets bits 0, 1 and 7 of register 0x47 for the brightness mode and keeps the other bits
        /// as read. Mode 0 sets bit 0 and clears bits 1 and 7; with bSmartPanelMode it sets bits 0
        /// and 1 and clears bit 7. Mode 1 clears bits 0 and 7 and sets bit 1. Mode 2 clears bit 0
        /// and sets bits 1 and 7. Modes outside 0 to 2 return false before any EC access.
        /// </summary>
        static public bool ECDevice_WriteBrightnessMode(int mode, bool bSmartPanelMode = false)
        {
            try
            {
                byte ecValue = 0;
                byte setEC71EffectValue = 0;
                byte readEcValue = 0;
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " set brightness mode = " + mode+ " //0: noraml mode; 1: normal high mode; 2: smart high mode ");
                if (mode < 0 || mode > 2)
                {
                    return false;
                }
                if (!ECDevice_ReadByte(0x47, ref ecValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Read original value in EC 0x47 failed!!! ");
                    return false;
                }

                setEC71EffectValue = ecValue;
                if (mode == 0)
                {
                    if (bSmartPanelMode)
                    {
                        setEC71EffectValue |= 0x03;
                        setEC71EffectValue &= 0x7F;
                    }
                    else
                    {
                        setEC71EffectValue  |= 0x01;//set bit 0
                        setEC71EffectValue  &= 0x7D;//clear bit 1 and bit 7 
                    }
                }
                else if (1 == mode) //normal high mode 
                {
                    // Example: an original value of 0x85 becomes 0x85 & 0x7E = 0x04, then 0x04 |
                    // 0x02 = 0x06.
                    setEC71EffectValue &= 0x7E;//Clear bit 0&bit 7
                    setEC71EffectValue |= 0x02;//still set bit 1 to 1
                }
                else if (2 == mode)//smart high mode 
                {
                    setEC71EffectValue &= 0xFE;// clear bit 0
                    setEC71EffectValue |= 0x82;//still set bit 1 and bit 7 to 1
                }
               
                // ECDevice_WriteByte already retries with a readback, and 0x47 is not a buzzer
                // offset, so all eight bits are compared there.
                if (!ECDevice_WriteByte(0x47, setEC71EffectValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write new value to EC 0x47 failed!!! ");
                    return false;
                }
                // This second readback only feeds the log; a failure here does not change the true
                // result.
                if (!ECDevice_ReadByte(0x47, ref readEcValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Read new value in EC 0x47 failed!!! ");
                }

                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write new value to EC success.");
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Original value in EC 0x47 = " + ecValue);
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " New value writen by CC to EC 0x47 = " + setEC71EffectValue);
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " New value read from 0x47 = " + readEcValue);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the native calls or the logging is logged and reported as
                // false.
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sets or clears one bit of a register chosen by the caller; nBitMask is used as a bit
        /// position, shifted as 1 &lt;&lt; nBitMask. Mode 0 clears the bit and mode 1 sets it; for
        /// example, nBitMask 3 with mode 1 turns 0x00 into 0x08. Other modes return false before
        /// any EC access.
        /// </summary>
        static public bool ECDevice_WriteAntennaMode(byte byOffset, int nBitMask, int mode)
        {
            try
            {
                byte ecValue = 0;
                byte setEC71EffectValue = 0;
                byte readEcValue = 0;
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " set antenna mode = " + mode + " // 0: internal; 1: external");
                if (mode != 0 && mode != 1)
                {
                    return false;
                }
                if (!ECDevice_ReadByte(byOffset, ref ecValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Read original value in EC " + byOffset + " failed!!! ");
                    return false;
                }

                setEC71EffectValue = ecValue;
                if (mode == 0)
                {
                    // The cast keeps the low eight bits of the inverted mask; for example, bit 3
                    // gives 0xF7.
                    setEC71EffectValue &= (byte)(~(1 << nBitMask));
                }
                else if (1 == mode) //external
                {
                    setEC71EffectValue |= (byte)(1 << nBitMask);
                }

                if (!ECDevice_WriteByte(byOffset, setEC71EffectValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write new value to EC " + byOffset + " failed!!! ");
                    return false;
                }
                // A failed readback is only logged; the method still returns true.
                if (!ECDevice_ReadByte(byOffset, ref readEcValue))
                {
                    LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Read new value in EC " + byOffset + " failed!!! ");
                }

                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Write new value to EC success.");
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " Original value in EC " + byOffset + " = " + ecValue);
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " New value writen by CC to EC " + byOffset + " = " + setEC71EffectValue);
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + " New value read from " + byOffset + " = " + readEcValue);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("ECManager").Debug(System.Reflection.MethodBase.GetCurrentMethod() + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Ignores mode and returns true without any EC access.
        /// </summary>
        static public bool ECDevice_WriteBatteryMode(int mode)
        {            
            return true;
        }

    }
}
