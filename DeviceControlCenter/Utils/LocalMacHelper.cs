/*
 * Builds lists of the machine's network adapters, with one static method each for Ethernet,
 * wireless, Bluetooth and mobile broadband. Each method walks
 * NetworkInterface.GetAllNetworkInterfaces on its own. It drops adapters with a null or short MAC,
 * a MAC whose first three bytes are zero, or a name containing "vmware". It then reads the
 * adapter's Connection key in the registry to assign a text label from PnpInstanceID and
 * MediaSubType. A final test on that label, the interface type and the name decides whether a
 * LocalMacHelper record is added. One adapter can pass more than one method's test, and an
 * exception skips only the adapter that raised it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Net.NetworkInformation;     
using System.Net.Sockets;   

namespace DeviceControlCenter.Utils
{
    class LocalMacHelper
    {
        /// <summary>
        /// Set to the adapter's Name.
        /// </summary>
        public string _Infomation
        {
            get;
            set;
        }

        /// <summary>
        /// Set to the NetworkInterfaceType name, for example "Ethernet" or "Wireless80211".
        /// </summary>
        public string _Type
        {
            get;
            set;
        }

        /// <summary>
        /// Category label chosen by the method that made the record: "Ethernet", "Wireless",
        /// "Bluetooth" or "Wwanpp".
        /// </summary>
        public string _CardType
        {
            get;
            set;
        }

        /// <summary>
        /// MAC as uppercase hex digits with no separators, as PhysicalAddress.ToString produces it.
        /// </summary>
        public string _Mac
        {
            get;
            set;
        }

        /// <summary>
        /// Link speed in bits per second; only GetEthernetList fills it, so records from the other
        /// methods keep 0.
        /// </summary>
        public long _Speed
        {
            get;
            set;
        }

        /// <summary>
        /// Operational status at enumeration time; also filled only by GetEthernetList.
        /// </summary>
        public OperationalStatus _IsConnect
        {
            get;
            set;
        }

        /// <summary>  
        /// 以太网卡信息  
        /// </summary>  
        /// <returns></returns>  
        public static List<LocalMacHelper> GetEthernetList()
        {
            // Returns adapters whose interface type is exactly Ethernet, leaving out any whose
            // name contains "Bluetooth" or whose registry label is "Bluetooth". Each call
            // enumerates adapters and reads the registry again, so the result reflects the moment
            // of the call.
            List<LocalMacHelper> list = new List<LocalMacHelper>();

            StringBuilder sb = new StringBuilder();

            // Network interface information.  
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            if (adapters != null)
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    try
                    {
                        // Stays "unknown" when the registry key cannot be opened; that label still
                        // passes the Ethernet test below if the interface type qualifies.
                        string cType = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();


                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;//退出本循环
                        }
                        string M = address.ToString();
                        // PhysicalAddress.ToString gives hex digits without separators, so a
                        // six-byte MAC is 12 characters; an adapter with an empty address gives ""
                        // and is skipped here.
                        if (M.Length < 7)
                        {
                            continue;//退出本循环
                        }
                        // Six hex digits are the first three bytes, so an address such as
                        // 000000ABCDEF is rejected.
                        if (M.Substring(0, 6) == "000000")
                        {
                            continue;//退出本循环
                        }
                        // Lower-casing the name makes this match "VMware" written in any case.
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                        {
                            continue;//退出本循环
                        }


                        // The key lies under the network adapter class, with one subkey per
                        // adapter Id; it is opened read-only.
                        string reg = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg, false);

                        if (rk != null)
                        {
                            // Absent values fall back to "" and 0, so a key without MediaSubType
                            // is treated as subtype 0.
                            string PnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                            int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            // The PCI test comes before any MediaSubType test, so a PCI adapter is
                            // labelled physical or wireless Ethernet from its interface type
                            // alone, whatever its subtype. The "Physical Ethernet " label keeps
                            // its trailing space, and any comparison with it must include that
                            // space.
                            if (PnpInstanceID.Length > 3 &&
                            PnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    cType = "Physical Ethernet ";
                                }
                                else
                                {
                                    cType = "wireless Ethernet";
                                }
                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                // Subtype 0 also covers a missing value, so a non-PCI adapter
                                // without MediaSubType is labelled virtual.
                                cType = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                // Reached for subtype 2, or for any later subtype when the
                                // lower-cased type name contains "wireless", as "wireless80211"
                                // does. This test runs before subtypes 3 to 9, so a subtype-7
                                // adapter of wireless type ends here and not at "Bluetooth".
                                cType = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                cType = "3";
                            }
                            else if (mediaSubType == 4)
                            {
                                cType = "4";
                            }
                            else if (mediaSubType == 5)
                            {
                                cType = "5";
                            }
                            else if (mediaSubType == 6)
                            {
                                cType = "6";
                            }
                            else if (mediaSubType == 7)
                            {
                                // Only subtype 7 on a non-PCI adapter whose type name lacks
                                // "wireless" gets this label, which the final test uses to exclude
                                // the adapter.
                                cType = "Bluetooth";
                            }
                            else if (mediaSubType == 8)
                            {
                                cType = "8";
                            }
                            else if (mediaSubType == 9)
                            {
                                cType = "4G Card";
                            }

                            rk.Close();
                        }



                        StringBuilder ipTxt = new StringBuilder();
                        foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipTxt.Append(String.Format("Ip Address: {0}", ip.Address) + "\r\n");
                            }
                        }

                        StringBuilder macTxt = new StringBuilder();
                        // Reads the address again; the text equals M above.
                        macTxt.Append(adapter.GetPhysicalAddress().ToString());
                        // The interface type must be exactly "Ethernet", so a Wireless80211
                        // adapter never enters this list. The name test is case-sensitive, so
                        // "bluetooth" in lower case does not exclude the adapter.
                        if (adapter.NetworkInterfaceType.ToString() == "Ethernet" && !adapter.Name.Contains("Bluetooth")
                            && cType!= "Bluetooth")
                        {
                            LocalMacHelper _mac = new LocalMacHelper();
                            _mac._Infomation = adapter.Name;
                            _mac._Type = adapter.NetworkInterfaceType.ToString();
                            _mac._CardType = "Ethernet";
                            _mac._Mac = macTxt.ToString();
                            _mac._Speed = adapter.Speed;
                            _mac._IsConnect = adapter.OperationalStatus;
                            list.Add(_mac);
                        }


                    }
                    catch (Exception e)
                    {

                    }

                }
            }

            // Empty when no adapter passes, never null.
            return list;
        }

        /// <summary>  
        /// 无线网卡的信息  
        /// </summary>  
        /// <returns></returns>  
        public static List<LocalMacHelper> GetWifiList()
        {
            // Uses the same filters and labels as GetEthernetList but keeps adapters that look
            // wireless, and leaves _Speed and _IsConnect at their defaults.
            List<LocalMacHelper> list = new List<LocalMacHelper>();

            StringBuilder sb = new StringBuilder();

            // Network interface information.  
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            if (adapters != null)
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    try
                    {
                        string cType = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();

                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;//退出本循环
                        }
                        string M = address.ToString();
                        if (M.Length < 7)
                        {
                            continue;//退出本循环
                        }
                        if (M.Substring(0, 6) == "000000")
                        {
                            continue;//退出本循环
                        }
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                        {
                            continue;//退出本循环
                        }
                       

                        string reg = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg, false);

                        // Declared outside the registry block so the final test can read it; -1
                        // marks a missing key and never satisfies that test.
                        int mediaSubType = -1;
                        if (rk != null)
                        {
                            string PnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                             mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            if (PnpInstanceID.Length > 3 &&
                            PnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    cType = "Physical Ethernet ";
                                }
                                else
                                {
                                    cType = "wireless Ethernet";
                                }
                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                // A non-PCI adapter with subtype 0 or 1 ends here even if its
                                // interface type is wireless, so it is not listed.
                                cType = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                cType = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                cType = "3";

                            }
                            else if (mediaSubType == 4)
                            {
                                cType = "4";

                            }
                            else if (mediaSubType == 5)
                            {
                                cType = "5";

                            }
                            else if (mediaSubType == 6)
                            {
                                cType = "6";

                            }
                            else if (mediaSubType == 7)
                            {
                                cType = "Bluetooth";

                            }
                            else if (mediaSubType == 8)
                            {
                                cType = "8";

                            }
                            else if (mediaSubType == 9)
                            {
                                cType = "4G Card";
                            }
                            rk.Close();
                        }

                        StringBuilder ipTxt = new StringBuilder();
                        foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipTxt.Append(String.Format("Ip Address: {0}", ip.Address) + "\r\n");
                            }
                        }

                        StringBuilder macTxt = new StringBuilder();
                        macTxt.Append(adapter.GetPhysicalAddress().ToString());
                        // Subtype 2 alone qualifies, even for a PCI adapter labelled physical
                        // Ethernet. Otherwise the label must be one of the two wireless ones. For
                        // example, a PCI adapter of type Wireless80211 gets "wireless Ethernet"
                        // and is kept, while a non-PCI adapter of that type with subtype 1 gets
                        // "Virtual Ethernet" and is not.
                        if ( mediaSubType == 2 || cType == "wireless Ethernet" || cType=="wireless card")
                        {
                            LocalMacHelper _mac = new LocalMacHelper();
                            _mac._Infomation = adapter.Name;
                            _mac._Type = adapter.NetworkInterfaceType.ToString();
                            _mac._CardType = "Wireless";
                            _mac._Mac = macTxt.ToString();
                            list.Add(_mac);
                        }

                    }
                    catch (Exception e)
                    {

                    }

                }
            }

            return list;
        }

        /// <summary>  
        /// 蓝牙的信息  
        /// </summary>  
        /// <returns></returns>  
        public static List<LocalMacHelper> GetBluetoothList()
        {
            // Same scan again, keeping adapters labelled "Bluetooth" or whose name contains
            // "Bluetooth" with that exact capitalisation. When such adapters have Ethernet type,
            // they are exactly the ones GetEthernetList leaves out on those grounds.
            List<LocalMacHelper> list = new List<LocalMacHelper>();

            StringBuilder sb = new StringBuilder();

            // Network interface information.  
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            if (adapters != null)
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    try
                    {
                        string cType = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();

                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;//退出本循环
                        }
                        string M = address.ToString();
                        if (M.Length < 7)
                        {
                            continue;//退出本循环
                        }
                        if (M.Substring(0, 6) == "000000")
                        {
                            continue;//退出本循环
                        }
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                        {
                            continue;//退出本循环
                        }

                        string reg = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg, false);

                        if (rk != null)
                        {
                            string PnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                            int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            if (PnpInstanceID.Length > 3 &&
                            PnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    cType = "Physical Ethernet ";
                                }
                                else
                                {
                                    cType = "wireless Ethernet";
                                }
                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                cType = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                cType = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                cType = "3";
                            }
                            else if (mediaSubType == 4)
                            {
                                cType = "4";
                            }
                            else if (mediaSubType == 5)
                            {
                                cType = "5";
                            }
                            else if (mediaSubType == 6)
                            {
                                cType = "6";
                            }
                            else if (mediaSubType == 7)
                            {
                                // Reached only for subtype 7 when the adapter is not PCI and its
                                // type name lacks "wireless". A subtype-7 adapter of wireless type
                                // is labelled "wireless card" instead, and it is kept here only
                                // through its name.
                                cType = "Bluetooth";
                            }
                            else if (mediaSubType == 8)
                            {
                                cType = "8";
                            }
                            else if (mediaSubType == 9)
                            {
                                cType = "4G Card";
                            }
                            rk.Close();
                        }

                        StringBuilder ipTxt = new StringBuilder();
                        foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipTxt.Append(String.Format("Ip Address: {0}", ip.Address) + "\r\n");
                            }
                        }

                        StringBuilder macTxt = new StringBuilder();
                        macTxt.Append(adapter.GetPhysicalAddress().ToString());
                        // Either test suffices, so an adapter with "Bluetooth" in its name is kept
                        // whatever its registry data says, including when the key is missing.
                        if (cType=="Bluetooth" || adapter.Name.Contains("Bluetooth"))
                        {
                            LocalMacHelper _mac = new LocalMacHelper();
                            _mac._Infomation = adapter.Name;
                            _mac._Type = adapter.NetworkInterfaceType.ToString();
                            _mac._CardType = "Bluetooth";
                            _mac._Mac = macTxt.ToString();
                            list.Add(_mac);
                        }

                    }
                    catch (Exception e)
                    {

                    }

                }
            }

            return list;
        }

        /// <summary>  
        /// 4G的信息  
        /// </summary>  
        /// <returns></returns>  
        public static List<LocalMacHelper> Get4GList()
        {
            // Same scan again, keeping mobile-broadband adapters. Unlike the other three methods,
            // this one labels subtype 9 as "9" rather than "4G Card", and its final test depends
            // on that label.
            List<LocalMacHelper> list = new List<LocalMacHelper>();

            StringBuilder sb = new StringBuilder();

            // Network interface information.  
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            if (adapters != null)
            {
                foreach (NetworkInterface adapter in adapters)
                {
                    try
                    {
                        string cType = "unknown";
                        IPInterfaceProperties properties = adapter.GetIPProperties();

                        PhysicalAddress address = adapter.GetPhysicalAddress();
                        if (address == null)
                        {
                            continue;//退出本循环
                        }
                        string M = address.ToString();
                        if (M.Length < 7)
                        {
                            continue;//退出本循环
                        }
                        if (M.Substring(0, 6) == "000000")
                        {
                            continue;//退出本循环
                        }
                        if (adapter.Name.ToLower().IndexOf("vmware") > -1)
                        {
                            continue;//退出本循环
                        }

                        string reg = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\" + adapter.Id + "\\Connection";
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(reg, false);

                        if (rk != null)
                        {
                            string PnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                            int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                            if (PnpInstanceID.Length > 3 &&
                            PnpInstanceID.Substring(0, 3) == "PCI")
                            {
                                if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") == -1)
                                {
                                    cType = "Physical Ethernet ";
                                }
                                else
                                {
                                    cType = "wireless Ethernet";
                                }
                            }
                            else if (mediaSubType == 1 || mediaSubType == 0)
                            {
                                cType = "Virtual Ethernet";
                            }
                            else if (mediaSubType == 2 || adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("wireless") > -1)
                            {
                                cType = "wireless card";
                            }
                            else if (mediaSubType == 3)
                            {
                                cType = "3";
                            }
                            else if (mediaSubType == 4)
                            {
                                cType = "4";
                            }
                            else if (mediaSubType == 5)
                            {
                                cType = "5";
                            }
                            else if (mediaSubType == 6)
                            {
                                cType = "6";
                            }
                            else if (mediaSubType == 7)
                            {
                                cType = "Bluetooth";
                            }
                            else if (mediaSubType == 8)
                            {
                                cType = "8";
                            }
                            else if (mediaSubType == 9)
                            {
                                // Must match the "9" compared below; changing one without the
                                // other drops subtype-9 adapters from this list.
                                cType = "9";
                            }
                            rk.Close();
                        }


                        StringBuilder ipTxt = new StringBuilder();
                        foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipTxt.Append(String.Format("Ip Address: {0}", ip.Address) + "\r\n");
                            }
                        }

                        StringBuilder macTxt = new StringBuilder();
                        macTxt.Append(adapter.GetPhysicalAddress().ToString());
                        // Keeps adapters whose type name is "Wwanpp" or whose label is "9". A
                        // non-PCI Ethernet-type adapter with subtype 9 therefore appears both here
                        // and in GetEthernetList.
                        if (adapter.NetworkInterfaceType.ToString() == "Wwanpp" || cType == "9")
                        {
                            LocalMacHelper _mac = new LocalMacHelper();
                            _mac._Infomation = adapter.Name;
                            _mac._Type = adapter.NetworkInterfaceType.ToString();
                            // The category label is "Wwanpp" even for an adapter admitted only by
                            // subtype 9.
                            _mac._CardType = "Wwanpp";
                            _mac._Mac = macTxt.ToString();
                            list.Add(_mac);
                        }

                    }
                    catch (Exception e)
                    {

                    }

                }
            }

            // Empty when no adapter passes, never null.
            return list;
        }
    }
}
