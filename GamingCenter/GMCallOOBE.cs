/*
 * Decides from two registry values under the OEM GamingCenter key whether to show the welcome
 * window, and then shows it. The window reference and a visibility flag are static state shared
 * with OOBE, which clears the flag when it closes. RunOOBE must run on the WPF UI thread because
 * it constructs and shows a Window.
 */
using System;
using Microsoft.Win32; // Registry
using System.Diagnostics;

namespace GamingCenter
{
    class GMCallOOBE
    {
        public static OOBE cOOBEWnd = null;
        /// <summary>
        /// Set true after a successful Show. It is reset here on failure and by OOBE when it
        /// closes.
        /// </summary>
        public static bool g_OOBEWndFlag = false;

         
        /// <summary>
        /// When OnDecision is true, a stored AutoRun of "False" suppresses the window. When it is
        /// false, the window opens whenever the target matches.
        /// </summary>
        public static void RunOOBE(bool OnDecision)
        {
            string AutoRunOOBE = "False";
            string strTarget = "";

            try
            {
                Utility.Log("[RunOOBE] Read registry");
                // If either read throws, including a failing cast to string, the catch runs. The
                // catch records AutoRun as "False" for later calls and sets the local value to
                // "True", so this call still shows the window. If the target read itself failed,
                // strTarget stays empty and nothing opens.
                strTarget = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Target","Welvolin");  //Checking customize target
                AutoRunOOBE = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter\OOBE", "AutoRun",0xFF); // default value is 0xFF, not "False", and not "True"
                Utility.Log("[RunOOBE] Read registry END");
            }
            catch
            {
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\OOBE", "AutoRun", "False", RegistryValueKind.String);
                Utility.Log("[RunOOBE] Write Registry AutoRun = False");
                AutoRunOOBE = "True";
                Utility.Log("[RunOOBE] AutoRun at the first time");
            }

            // Only the exact, case-sensitive target "Welvolin" continues. Any other target returns
            // without showing anything.
            if (strTarget.Equals("Welvolin"))
            {
                Utility.Log("[RunOOBE] Target = OTA");
                if (OnDecision == true)
                {
                    Utility.Log("[RunOOBE] OnDecision = true");
                    if (AutoRunOOBE == "False")
                    {
                        Utility.Log("[RunOOBE] AutoRun = false, return");
                        return;
                    }
                }

                // Any exception from building or showing the window is swallowed. The flag is left
                // false, and cOOBEWnd may still reference the new object.
                try
                {
                   Utility.Log("[RunOOBE] new Process Start"); 
                   cOOBEWnd = new OOBE();
                   cOOBEWnd.Show();
                   g_OOBEWndFlag = true;
                   Utility.Log("[RunOOBE] Process Wnd Show");
                }
                catch
                {
                    g_OOBEWndFlag = false;
                    Utility.Log("[RunOOBE] new Process error"); 
                }
            }
        }
    }
}
