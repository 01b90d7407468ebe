using GamingCenter;
using Microsoft.Win32;
using Xunit;

namespace GamingCenter.Tests
{
    /// <summary>RGB light bar: the PWM tables behind EC 0x749-0x74B and the per-project defaults.</summary>
    public class LightBarTests
    {
        private const string Key = @"SOFTWARE\OEM\GamingCenter\MyLightBar";

        [Theory]
        // Battery Breath: green and blue flatten at the top.
        [InlineData(6, "Red", 9u, 36ul)]
        [InlineData(6, "Green", 8u, 29ul)]
        [InlineData(6, "Blue", 9u, 32ul)]
        // RGB Light Bar.
        [InlineData(7, "Red", 9u, 20ul)]
        [InlineData(7, "Green", 3u, 6ul)]
        [InlineData(7, "Blue", 9u, 15ul)]
        // Any other project: RGB Keyboard.
        [InlineData(0, "Red", 5u, 20ul)]
        [InlineData(0, "Green", 9u, 20ul)]
        [InlineData(0, "Blue", 8u, 9ul)]
        // Level above 9 and unknown channel give 0.
        [InlineData(7, "Red", 10u, 0ul)]
        [InlineData(7, "red", 9u, 0ul)]
        public void TablePerProject(int project, string channel, uint level, ulong pwm)
        {
            RGBLightBarTable.Init(project);
            Assert.Equal(pwm, RGBLightBarTable.GetTable(channel, level));
        }

        [Fact]
        public void DefaultsAreMyLightBarFallbacks()
        {
            MyLightBarDefault.m_nRedLevel_dc = 5;
            MyLightBarDefault.m_nWelcomeMode = 0;
            MyLightBarDefault.m_nSupportRGBLightBarBreathEffect = 0;

            MyLightBarDefault.UpdateParams(7, 9);

            Assert.Equal(new uint[] { 9, 9, 9, 0, 0, 0, 1, 1, 1 }, new[] {
                MyLightBarDefault.m_nRedLevel, MyLightBarDefault.m_nGreenLevel, MyLightBarDefault.m_nBlueLevel,
                MyLightBarDefault.m_nRedLevel_dc, MyLightBarDefault.m_nGreenLevel_dc, MyLightBarDefault.m_nBlueLevel_dc,
                MyLightBarDefault.m_nWelcomeMode, MyLightBarDefault.m_nBreathingLightEffect, MyLightBarDefault.m_nOemsvcMode });
            Assert.Equal(1, MyLightBarDefault.m_nSupportRGBLightBarWelcomeMode);
            Assert.Equal(1, MyLightBarDefault.m_nSupportRGBLightBarBreathEffect);
        }

        /// <summary>
        /// MyLightBar.LoadRegistry reads every value back with an (int) cast, so RecoverReg must
        /// leave DWORDs there that it accepts.
        /// </summary>
        [Fact]
        public void RecoverRegWritesDwordsLoadRegistryReads()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            MyLightBarDefault.UpdateParams(0, 0);
            MyLightBarDefault.RecoverReg();

            string sub = @"\OEM\GamingCenter\MyLightBar";
            Assert.Equal(9, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, sub, "RedLevel", 9u));
            Assert.Equal(0, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, sub, "BlueLevel_dc", 0u));
            Assert.Equal(1, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, sub, "WelcomeMode", 1u));
            Assert.Equal(1, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, sub, "OemsvcMode", 1u));
            Assert.Equal(1, (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, sub + @"\Features", "SupportRGBLightBarBreathEffect", 1u));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
            {
                Assert.Equal(9, key.GetValueNames().Length);
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("GreenLevel"));
            }
        }

        [Fact]
        public void CustomizeTargetFromRegistry()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\OEM\GamingCenter\Customize", false);
            Assert.Equal(0, MyLightBarDefault.GetCustomizeTarget());

            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\Customize", "CustomizeTarget", 12, RegistryValueKind.DWord);
            Assert.Equal(12, MyLightBarDefault.GetCustomizeTarget());
        }
    }
}
