/*
 * Detects whether the machine has a Wi-Fi adapter or a 4G adapter. It lists the network interfaces
 * and reads each adapter's Connection key under the local machine registry. Both static methods
 * filter adapters the same way: an adapter is skipped if it has no physical address, if its
 * address is shorter than seven characters or starts with six zeros, or if its name contains
 * "vmware". Each remaining adapter gets a label from its PnpInstanceID prefix and its MediaSubType
 * value. Each method stops at the first adapter that passes its own test; calls share no state and
 * need no order.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Win32;
namespace DeviceControlCenter.Utils
{
    class WirelessUtil
    {
        #region var
        public string _Infomation { get; set; }
        public string _Type { get; set; }
        public string _CardType { get; set; }
        public string _Mac { get; set; }
        public long _Speed { get; set; }
        /// <summary>
        /// Holds an OperationalStatus enum value such as Up or Down, not a bool, despite the name.
        /// </summary>
        public OperationalStatus _IsConnect { get; set; }
        #endregion

        #region static

        /// <summary>
        /// Returns true as soon as one adapter counts as wireless; returns false when none does or
        /// when the interface list is null.
        /// </summary>
        public static bool HasWifiHardwareModule()
        {
            var wInfo = new List<WirelessUtil>();
            var sb = new StringBuilder();
            var nets = NetworkInterface.GetAllNetworkInterfaces();

            if (nets != null)
            {
                foreach (NetworkInterface adapter in nets)
                {
                    // Any exception for one adapter, such as a failed registry read or a
                    // non-numeric MediaSubType, lands in the empty catch, and the loop moves on to
                    // the next adapter.
                    try
                    {

                        string typeCard = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();
                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;
                        }

                        string mac = address.ToString();
                        // Example: an empty address string has length 0 and is skipped here; a
                        // twelve-digit address "000000ABCDEF" passes the length test but is
                        // skipped by the six-zero prefix check below.
                        if (mac.Length < 7)
                        {
                            continue;
                        }
                        else
                        {
                            if (mac.Substring(0, 6) == "000000") continue;
                        }
                        // The name is lowered before the search, so an adapter named "VMware
                        // Network Adapter" matches.
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                            continue;

                        // The adapter's Id is inserted into the path, so each interface is looked
                        // up under its own Connection key, which is opened read-only.
                        string path = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(path, false);
                        // Stays -1 when the key is missing; typeCard then stays "unknown", so this
                        // adapter cannot count.
                        int subType = -1;
                        // A using statement accepts a null resource, so a missing key needs no
                        // extra guard for disposal; the null check below skips the reads.
                        using (rk)
                        if (rk != null)
                        {
                            string pnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                            // A missing MediaSubType value defaults to 0, which falls into the
                            // Virtual Ethernet branch unless the adapter is on PCI.
                            int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            // PCI adapters are labelled only by their interface type name and
                            // never reach the MediaSubType branches. For example, the interface
                            // type Wireless80211 lowers to "wireless80211" and becomes "wireless
                            // Ethernet". A PnpInstanceID of exactly "PCI" is too short to pass the
                            // length test.
                            if (pnpInstanceID.Length > 3 &&
                                    pnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    typeCard = "Physical Ethernet ";
                                }
                                else
                                {
                                    typeCard = "wireless Ethernet";
                                }

                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                typeCard = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                typeCard = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                typeCard = "3";
                            }
                            else if (mediaSubType == 4)
                            {
                                typeCard = "4";
                            }
                            else if (mediaSubType == 5)
                            {
                                typeCard = "5";
                            }
                            else if (mediaSubType == 6)
                            {
                                typeCard = "6";
                            }
                            else if (mediaSubType == 7)
                            {
                                typeCard = "Bluetooth";
                            }
                            else if (mediaSubType == 8)
                            {
                                typeCard = "8";
                            }
                            else if (mediaSubType == 9)
                            {
                                typeCard = "4G Card";
                            }

                            subType = mediaSubType;
                        }
                        // subType is checked apart from the label: a PCI adapter whose interface
                        // type lacks "wireless" but whose MediaSubType is 2 is labelled Physical
                        // Ethernet and still returns true.
                        if (subType == 2 || typeCard == "wireless Ethernet" || typeCard == "wireless card")
                        {
                            return true;
                        }
                    }
                    catch { }
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same enumeration, filtering and labelling as HasWifiHardwareModule, but tests
        /// for a mobile broadband adapter, and subtype 9 is labelled "9" rather than "4G Card".
        /// </summary>
        public static bool Has4GHardwareModule()
        {
            var wInfo = new List<WirelessUtil>();
            var sb = new StringBuilder();
            NetworkInterface[] nets = NetworkInterface.GetAllNetworkInterfaces();

            if (nets != null)
            {
                foreach (NetworkInterface adapter in nets)
                {
                    try
                    {

                        string typeCard = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();
                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;
                        }

                        string mac = address.ToString();
                        if (mac.Length < 7)
                        {
                            continue;
                        }
                        else
                        {
                            if (mac.Substring(0, 6) == "000000") continue;
                        }
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                            continue;

                        string path = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        // There is no subType variable here; the decision below rests only on the
                        // label and the interface type.
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(path, false);
                        using (rk)
                        if (rk != null)
                        {
                            string pnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                            int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            if (pnpInstanceID.Length > 3 &&
                                    pnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    typeCard = "Physical Ethernet ";
                                }
                                else
                                {
                                    typeCard = "wireless Ethernet";
                                }

                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                typeCard = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                typeCard = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                typeCard = "3";
                            }
                            else if (mediaSubType == 4)
                            {
                                typeCard = "4";
                            }
                            else if (mediaSubType == 5)
                            {
                                typeCard = "5";
                            }
                            else if (mediaSubType == 6)
                            {
                                typeCard = "6";
                            }
                            else if (mediaSubType == 7)
                            {
                                typeCard = "Bluetooth";
                            }
                            else if (mediaSubType == 8)
                            {
                                typeCard = "8";
                            }
                            else if (mediaSubType == 9)
                            {
                                typeCard = "9";
                            }
                        }
                        // The interface type test compares the enum name exactly and runs even
                        // when the registry key was missing, so a Wwanpp adapter qualifies with no
                        // registry data. A PCI adapter with subtype 9 gets a PCI label and can
                        // qualify only through this type check.
                        if (adapter.NetworkInterfaceType.ToString() == "Wwanpp" || typeCard == "9")
                        {
                            return true;
                        }
                    }
                    catch { }
                }
            }
            // Reached when no adapter matched, including when every adapter was skipped or threw.
            return false;
        }
        #endregion
    }
}
