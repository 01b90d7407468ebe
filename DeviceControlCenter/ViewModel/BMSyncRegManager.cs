/*
 * Makes sure default sync-flag values exist in the registry under HKEY_LOCAL_MACHINE. One lazily
 * created instance runs CreateDefaultReg from its constructor. That method writes DWORD 1 for
 * Bit3, Bit4 and Bit5 under both ControlCenter keys, On and Off, but only where a value is
 * missing. Values already present keep what they hold.
 */
using Core.Win;

namespace DeviceControlCenter.ViewModel
{
    /// <summary>
    /// Pairs a bit index with an on/off state; the constructor copies both arguments into the
    /// public fields unchanged.
    /// </summary>
    class BMSYNCREGDATA
    {
        public BMSYNCREGDATA(int BIT, bool STAT)
        {
            nBit = BIT;
            bOnOff = STAT;
        }

        public int nBit;
        public bool bOnOff;
    }

    class BMSyncRegManager
    {
        private static BMSyncRegManager mgr = null;
        private static object bmLock = new object();
        private BMSyncRegManager()
        {
            // Because the constructor writes the defaults, they are in place before GetInstance
            // first returns.
            CreateDefaultReg();
        }

        public static BMSyncRegManager GetInstance()
        {
            lock (bmLock)
            {
                if (mgr == null)
                {
                    mgr = new BMSyncRegManager();
                }
                return mgr;
            }
        }

        static string BM_ON_SYNC_KEY = "software\\Utilities\\ButtonManager\\RFECRAM\\OnState";
        static string BM_OFF_SYNC_KEY = "software\\Utilities\\ButtonManager\\RFECRAM\\OffState";
        static string CC_ON_SYNC_KEY = "software\\Utilities\\ControlCenter\\RFECRAM\\OnState";
        static string CC_OFF_SYNC_KEY = "software\\Utilities\\ControlCenter\\RFECRAM\\OffState";
        static string REG_KEY_BIT_0 = "Bit0";
        static string REG_KEY_BIT_1 = "Bit1";
        static string REG_KEY_BIT_2 = "Bit2";
        static string REG_KEY_BIT_3 = "Bit3";
        static string REG_KEY_BIT_4 = "Bit4";
        static string REG_KEY_BIT_5 = "Bit5";

        /// <summary>
        /// Static initializers run in textual order, so the key path strings above are assigned
        /// before these Register objects are built. Moving these lines above the strings would
        /// build them with null paths.
        /// </summary>
        private static Register ccOnSyncReg = new Register(CC_ON_SYNC_KEY, RegDomain.LocalMachine);
        private static Register ccOffSyncReg = new Register(CC_OFF_SYNC_KEY, RegDomain.LocalMachine);
        private static Register bmOnSyncReg = new Register(BM_ON_SYNC_KEY, RegDomain.LocalMachine);
        private static Register bmOffSyncReg = new Register(BM_OFF_SYNC_KEY, RegDomain.LocalMachine);

        /// <summary>
        /// Each value is written only when absent, so a value a user set to 0 is kept. Once all six
        /// values exist, further calls write nothing.
        /// </summary>
        public void CreateDefaultReg()
        {
            if (!ccOnSyncReg.IsRegeditKeyExist(REG_KEY_BIT_3))
            {
                ccOnSyncReg.WriteRegeditKey(REG_KEY_BIT_3, 1, RegValueKind.DWord);
            }
            if (!ccOnSyncReg.IsRegeditKeyExist(REG_KEY_BIT_4))
            {
                ccOnSyncReg.WriteRegeditKey(REG_KEY_BIT_4, 1, RegValueKind.DWord);
            }
            if (!ccOnSyncReg.IsRegeditKeyExist(REG_KEY_BIT_5))
            {
                ccOnSyncReg.WriteRegeditKey(REG_KEY_BIT_5, 1, RegValueKind.DWord);
            }
            // Same three defaults for the Off-state key as were just ensured for the On-state key.
            if (!ccOffSyncReg.IsRegeditKeyExist(REG_KEY_BIT_3))
            {
                ccOffSyncReg.WriteRegeditKey(REG_KEY_BIT_3, 1, RegValueKind.DWord);
            }
            if (!ccOffSyncReg.IsRegeditKeyExist(REG_KEY_BIT_4))
            {
                ccOffSyncReg.WriteRegeditKey(REG_KEY_BIT_4, 1, RegValueKind.DWord);
            }
            if (!ccOffSyncReg.IsRegeditKeyExist(REG_KEY_BIT_5))
            {
                ccOffSyncReg.WriteRegeditKey(REG_KEY_BIT_5, 1, RegValueKind.DWord);
            }
        }
    }

}
