/*
 * Registry access by subkey: one Register object stands for one subkey of a root (RegDomain) and
 * reads, tests and writes its values. Reads of a missing key or value give null/false; writes create
 * the subkey when needed and report failure instead of throwing.
 */
using System;
using Microsoft.Win32;

namespace Core.Win
{
    public enum RegDomain
    {
        LocalMachine
    }

    /// <summary>The value kinds by their Windows numbers, as RegistryValueKind has them.</summary>
    public enum RegValueKind
    {
        DWord = 4
    }

    public class Register
    {
        private readonly string subKey;
        private readonly RegistryKey root;

        public Register(string subKey, RegDomain domain)
        {
            this.subKey = subKey;
            this.root = Registry.LocalMachine;
        }

        public bool IsSubKeyExist()
        {
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                return key != null;
            }
        }

        public bool IsRegeditKeyExist(string name)
        {
            return ReadRegeditKey(name) != null;
        }

        public object ReadRegeditKey(string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                return key?.GetValue(name);
            }
        }

        public bool WriteRegeditKey(string name, object value)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    key.SetValue(name, value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool WriteRegeditKey(string name, object value, RegValueKind kind)
        {
            try
            {
                using (RegistryKey key = root.CreateSubKey(subKey))
                {
                    key.SetValue(name, value, (RegistryValueKind)kind);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
