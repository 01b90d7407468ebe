/*
 * The keyboard view's log and registry helpers. Log writes through GamingCenter's log. URegistry
 * reads and writes values under HKLM\SOFTWARE\OEM\GamingCenter, with subkeys given relative to it
 * ("" is that key itself); values come back as the registry holds them (a DWORD as int, binary as
 * byte[]).
 */
using Microsoft.Win32;
using System;
using System.Linq;

namespace Utility
{
    public enum LOG_LEVEL
    {
        INIT,
        TRACE,
    }

    public static class Log
    {
        public static void s(LOG_LEVEL level, string message)
        {
            GamingCenter.Utility.Log($"[{level}] {message}");
        }
    }

    public static class URegistry
    {
        const string Root = @"SOFTWARE\OEM\GamingCenter";

        /// <summary>
        /// Joins the subkey to the root, dropping empty parts, so "A\B\" and "A\\B" both name
        /// Root\A\B.
        /// </summary>
        static string KeyPath(string subkey)
        {
            return string.Join(@"\", new[] { Root }.Concat(subkey.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)));
        }

        /// <summary>
        /// Returns dflt when the key or the value is absent.
        /// </summary>
        public static object RegistryValueRead(string subkey, string name, object dflt)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath(subkey)))
            {
                return (key == null) ? dflt : key.GetValue(name, dflt);
            }
        }

        /// <summary>
        /// Creates the key when needed. With kind Unknown the kind follows the value's type: an int
        /// is stored as DWORD, a byte[] as binary, anything else as its string. A DWORD is written
        /// as the value's int (a uint or an enum as its number).
        /// </summary>
        public static void RegistryValueWrite(string subkey, string name, object value, RegistryValueKind kind = RegistryValueKind.Unknown)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath(subkey)))
            {
                if (kind == RegistryValueKind.Unknown)
                {
                    key.SetValue(name, value);
                }
                else
                {
                    key.SetValue(name, (kind == RegistryValueKind.DWord) ? Convert.ToInt32(value) : value, kind);
                }
            }
        }

        /// <summary>
        /// The names of the key's subkeys, or null when the key is absent.
        /// </summary>
        public static string[] RegistryKeyRead(string subkey)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath(subkey)))
            {
                return key?.GetSubKeyNames();
            }
        }
    }
}
