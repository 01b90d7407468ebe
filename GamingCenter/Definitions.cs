/*
 * Small shared definitions of GamingCenter: start-up arguments and first-run set-up, the numbers the
 * pages compare (customize targets under their other names, project ids, OSD items, the MyFan3 fan
 * modes) and the range clamp.
 */
using Microsoft.Win32;
using System;
using System.Globalization;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GamingCenter.Tests")]

namespace GamingCenter
{
    public static class Arguments
    {
        /// <summary>Set by "-i": reset the light bar to its defaults and quit.</summary>
        public static bool SilientMode = false;
    }

    public static class InitGamingCenter
    {
        /// <summary>First run: the language follows the system's until the user picks one.</summary>
        public static void Init()
        {
            if (Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", null) != null) return;
            int lang = Array.IndexOf(new[] { "en", "zh-CN", "tr", "zh-TW", "de", "hu", "ko", "ru", "ja" }, CultureName(CultureInfo.CurrentUICulture));
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", lang < 0 ? (int)Utility.em_Languge.English : lang, RegistryValueKind.DWord);
        }

        private static string CultureName(CultureInfo culture)
        {
            return culture.TwoLetterISOLanguageName == "zh" ? (culture.Name == "zh-CN" || culture.Name == "zh-SG" || culture.Name.StartsWith("zh-Hans") ? "zh-CN" : "zh-TW") : culture.TwoLetterISOLanguageName;
        }
    }

    /// <summary>Customize-target names used by SettingPage; the numbers are Utility.em_CustomizeTarget's.</summary>
    public enum Customize_Target
    {
        PELRAVEL_GS73 = (int)Utility.em_CustomizeTarget.BRATEVEL,
        PELRAVEL_DNS_0898 = (int)Utility.em_CustomizeTarget.DNS,
    }

    /// <summary>Customize-target names used by OOBEView; the numbers are Utility.em_CustomizeTarget's.</summary>
    public enum CustomizeTargetDefinition
    {
        HK = (int)Utility.em_CustomizeTarget.HK,
    }

    public static class SettingInfoTable
    {
        /// <summary>Project ids (\OEM\GamingCenter\ProjectID); 9 is the single-colour keyboard project.</summary>
        public enum ProjectIDType
        {
            ICL_TGL = 9,
        }
    }

    public enum Project_ID
    {
        PELRAVEL_GE65 = (int)SettingInfoTable.ProjectIDType.ICL_TGL,
    }

    public enum OSDItem
    {
        Item_SmartAndPreformance,
    }

    public enum enFanSpeedMode { GamingMode = 0, OfficeMode = 1 }
    public enum enFanOfficeMode { Silent = 1, Advanced = 2 }
    public enum enFanOfficeAdvancedMode { Eco = 1, Standard = 2 }
    public enum FanLevel { L0, L1, L2, L3, L4, L5 }
    /// <summary>Fan mode handed to the tray monitor (\OEM\GamingCenter\Monitor\FanMode\mode).</summary>
    public enum FanMode_Monitor { GamingMode = 0, OfficeMode = 2 }

    public static class InputExtensions
    {
        /// <summary>The value, moved into [min, max] when it lies outside.</summary>
        public static T LimitToRange<T>(this T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0) return min;
            if (value.CompareTo(max) > 0) return max;
            return value;
        }
    }
}
