/*
 * Default settings of the RGB light bar. UpdateParams fills the m_n fields with the defaults for the
 * project (read from the embedded controller) and the customer target (read from the Customize
 * key); RecoverReg writes them to the values MyLightBar reads under OEM\GamingCenter\MyLightBar.
 * MyLightBar falls back to these when its stored values cannot be read, and App's silent "-i" start
 * and the lighting page's Default reset the light bar through OnDefaultFromCustomize.
 */
using Microsoft.Win32;

namespace GamingCenter
{
    internal static class MyLightBarDefault
    {
        /// <summary>
        /// AC levels 0..9, DC levels 0..9, welcome mode and breathing (1 = on), the OEM service mode
        /// (0x01 welcome, 0xFE user colour, 0x00 off) and the two feature flags (1 = supported).
        /// </summary>
        public static uint m_nRedLevel = 9, m_nGreenLevel = 9, m_nBlueLevel = 9;
        public static uint m_nRedLevel_dc = 0, m_nGreenLevel_dc = 0, m_nBlueLevel_dc = 0;
        public static uint m_nWelcomeMode = 1;
        public static uint m_nBreathingLightEffect = 1;
        public static uint m_nOemsvcMode = 1;
        public static int m_nSupportRGBLightBarWelcomeMode = 1;
        public static int m_nSupportRGBLightBarBreathEffect = 1;

        /// <summary>
        /// EC byte holding the project ID; 6 and 7 pick RGBLightBarTable's own tables.
        /// </summary>
        private const ushort EC_PROJECT_ID = 0x740;

        public static int GetProjectIdFromEC()
        {
            byte id = 0;
            App.IOdrvEC.READ(EC_PROJECT_ID, ref id);
            return id;
        }

        /// <summary>
        /// The customer target from \OEM\GamingCenter\Customize\CustomizeTarget; 0 when it is absent.
        /// </summary>
        public static int GetCustomizeTarget()
        {
            try
            {
                return (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\Customize", "CustomizeTarget", 0);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Every project and target takes the defaults that MyLightBar's own fallbacks name: AC
        /// white at level 9, DC off, welcome mode and breathing on, welcome as the service mode,
        /// both features shown.
        /// </summary>
        public static void UpdateParams(int projectId, int customizeTarget)
        {
            Utility.MyLightBarLog(string.Format("[MyLightBarDefault.UpdateParams] project = {0}, target = {1}", projectId, customizeTarget));
            m_nRedLevel = 9;
            m_nGreenLevel = 9;
            m_nBlueLevel = 9;
            m_nRedLevel_dc = 0;
            m_nGreenLevel_dc = 0;
            m_nBlueLevel_dc = 0;
            m_nWelcomeMode = 1;
            m_nBreathingLightEffect = 1;
            m_nOemsvcMode = 1;
            m_nSupportRGBLightBarWelcomeMode = 1;
            m_nSupportRGBLightBarBreathEffect = 1;
        }

        /// <summary>
        /// Writes the m_n fields as DWORDs to the values MyLightBar.LoadRegistry reads.
        /// </summary>
        public static void RecoverReg()
        {
            string key = "\\OEM\\GamingCenter\\MyLightBar";
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "RedLevel", m_nRedLevel, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "GreenLevel", m_nGreenLevel, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "BlueLevel", m_nBlueLevel, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "RedLevel_dc", m_nRedLevel_dc, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "GreenLevel_dc", m_nGreenLevel_dc, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "BlueLevel_dc", m_nBlueLevel_dc, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "WelcomeMode", m_nWelcomeMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "BreathingLightEffect", m_nBreathingLightEffect, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key, "OemsvcMode", m_nOemsvcMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key + "\\Features", "SupportRGBLightBarWelcomeMode", m_nSupportRGBLightBarWelcomeMode, RegistryValueKind.DWord);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, key + "\\Features", "SupportRGBLightBarBreathEffect", m_nSupportRGBLightBarBreathEffect, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Takes the defaults for the customer target, writes them to the registry when bRecoverReg
        /// is set, and puts them on the light bar (AC colour at 0x749-0x74B, welcome bit 7 and
        /// breathing-off bit 3 of 0x748) when bApplyToEC is set.
        /// </summary>
        public static void OnDefaultFromCustomize(int customizeTarget, bool bRecoverReg, bool bApplyToEC)
        {
            int projectId = GetProjectIdFromEC();
            UpdateParams(projectId, customizeTarget);
            if (bRecoverReg)
            {
                RecoverReg();
            }
            if (bApplyToEC)
            {
                RGBLightBarTable.Init(projectId);
                App.IOdrvEC.WRITE(0x749, (byte)RGBLightBarTable.GetTable("Red", m_nRedLevel));
                App.IOdrvEC.WRITE(0x74A, (byte)RGBLightBarTable.GetTable("Green", m_nGreenLevel));
                App.IOdrvEC.WRITE(0x74B, (byte)RGBLightBarTable.GetTable("Blue", m_nBlueLevel));
                App.IOdrvEC.WRITE(0x748, (byte)((m_nWelcomeMode == 1 ? 0x80 : 0) | (m_nBreathingLightEffect == 1 ? 0 : 0x08)));
            }
        }
    }
}
