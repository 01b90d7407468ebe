/*
 * Shared helpers of GamingCenter: the registry under HKLM\SOFTWARE (callers pass sub-keys that start
 * with a backslash, e.g. \OEM\GamingCenter), the logs, the white-label language override, small
 * layout and path helpers, and the language and customize-target numbers.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;

namespace GamingCenter
{
    public static class Utility
    {
        /// <summary>Language value stored under \OEM\GamingCenter\Language, in the order of the language list.</summary>
        public enum em_Languge
        {
            English,
            Chinese,
            Turkish,
            TraditionalChinese,
            German,
            Hungarian,
            Korean,
            Russian,
            Japanese,
        }

        /// <summary>
        /// Customize targets (\OEM\GamingCenter\Customize\CustomizeTarget), numbered as
        /// RGBKeyboardView.CustomCode, the full list; the other names of these numbers point here.
        /// GARNELIA and HK have no number in the code; they take two otherwise unused codes.
        /// </summary>
        public enum em_CustomizeTarget
        {
            IXRIDEX = (int)RGBKeyboardView.CustomCode.Lormemex,
            BRATEVEL = (int)RGBKeyboardView.CustomCode.BRATEVEL,
            DNS = (int)RGBKeyboardView.CustomCode.DNS,
            GARNELIA = (int)RGBKeyboardView.CustomCode.Rentedor,
            PARTNER = (int)RGBKeyboardView.CustomCode.Intel,
            HK = (int)RGBKeyboardView.CustomCode.PRIVARIO,
        }

        private static bool m_bLog = false;

        public static void EnableLog()
        {
            m_bLog = true;
        }

        public static string GetTime()
        {
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }

        public static void Log(string msg) { WriteLog("GamingCenter.log", msg); }
        public static void FanManagementLog(string msg) { WriteLog("FanManagement.log", msg); }
        public static void FastSwitchLog(string msg) { WriteLog("FastSwitch.log", msg); }
        public static void ComputerMonitorLog(string msg) { WriteLog("ComputerMonitor.log", msg); }
        public static void CustomizeLog(string msg) { WriteLog("Customize.log", msg); }
        public static void MyLightBarLog(string msg) { WriteLog("MyLightBar.log", msg); }

        private static void WriteLog(string file, string msg)
        {
            if (!m_bLog) return;
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, file), msg + Environment.NewLine);
            }
            catch
            {
            }
        }

        private static RegistryKey OpenSoftwareKey(RegistryHive hive, string subKey, bool create)
        {
            RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            string name = "SOFTWARE" + subKey;
            return create ? root.CreateSubKey(name) : root.OpenSubKey(name);
        }

        /// <summary>
        /// Value under HKLM\SOFTWARE + subKey; the given default, unchanged, when the key or value is
        /// absent (DWORD comes back as a boxed int, REG_SZ as string).
        /// </summary>
        public static object RegistrySoftwareKeyRead(RegistryHive hive, string subKey, string name, object def)
        {
            using (RegistryKey key = OpenSoftwareKey(hive, subKey, false))
            {
                if (key == null) return def;
                return key.GetValue(name, def);
            }
        }

        public static void RegistrySoftwareKeyWrite(RegistryHive hive, string subKey, string name, object value, RegistryValueKind kind)
        {
            try
            {
                using (RegistryKey key = OpenSoftwareKey(hive, subKey, true))
                {
                    key.SetValue(name, value, kind);
                }
            }
            catch (Exception ex)
            {
                Log("[RegistrySoftwareKeyWrite] " + subKey + "\\" + name + ": " + ex.Message);
            }
        }

        public static void RegistrySoftwareKeyDelete(RegistryHive hive, string subKey, string name)
        {
            using (RegistryKey key = OpenSoftwareKey(hive, subKey, true))
            {
                key.DeleteValue(name, false);
            }
        }

        /// <summary>
        /// White-label texts: every string value under \OEM\GamingCenter\Customize\Language\app\culture
        /// replaces the resource of the same key.
        /// </summary>
        public static void LoadLanguageFromRegistry(string culture, ref ResourceDictionary dict, string app)
        {
            using (RegistryKey key = OpenSoftwareKey(RegistryHive.LocalMachine, @"\OEM\GamingCenter\Customize\Language\" + app + "\\" + culture, false))
            {
                if (key == null) return;
                foreach (string name in key.GetValueNames())
                {
                    dict[name] = key.GetValue(name).ToString();
                }
            }
        }

        public static Thickness MarginOffset(Thickness OriginMargin, double left = 0, double top = 0, double right = 0, double bottom = 0)
        {
            return new Thickness(OriginMargin.Left + left, OriginMargin.Top + top, OriginMargin.Right + right, OriginMargin.Bottom + bottom);
        }

        /// <summary>True when the file exists; a relative path is one of the program's own files (its pack URI).</summary>
        public static bool CheckFilePath(string path)
        {
            if (Path.IsPathRooted(path)) return File.Exists(path);
            try
            {
                return Application.GetResourceStream(new Uri(path.Replace('\\', '/'), UriKind.Relative)) != null;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>A value of the program's uninstall key (e.g. DisplayIcon, InstallLocation); "" when absent.</summary>
        public static string FindAppPath(string key, string valueName)
        {
            object value = RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\Microsoft\Windows\CurrentVersion\Uninstall\" + key, valueName, "");
            return value.ToString().Trim('"');
        }

        public static string GetParentDirectoryPath(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>First line of oobe.txt in the public documents folder (the touchpad helper's status); "" when absent.</summary>
        public static string ReadTxt()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "oobe.txt");
            if (!File.Exists(file)) return "";
            using (StreamReader reader = new StreamReader(file))
            {
                return (reader.ReadLine() ?? "").Trim();
            }
        }
    }
}
