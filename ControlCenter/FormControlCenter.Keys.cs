/*
 * Watches two hardware buttons, the airplane switch and a few function keys, and turns their
 * presses into actions. These actions show or hide the form, launch programs, toggle the on-screen
 * keyboard, and drive the barcode scanner and torch lines through the embedded controller. A
 * polling loop samples key state and a process list every 100 ms and marshals its UI changes with
 * Invoke, while the keyboard hook handler acts on the keys it receives. Init_EC picks
 * mEc_PlatformValue, which decides whether Scan_start, Scan_stop, Torch_start and Torch_stop write
 * through mcEci or mEneInterfance, so they depend on it having run. The remaining methods read the
 * Windows version and write per-button settings under HKLM\SOFTWARE\OEM\Config, with
 * _ProcessName_FKey and _ProcessName_PKey holding the actions the loop dispatches on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;

namespace ControlCenter
{
    public partial class FormControlCenter : Form
    {
        #region buttontimer
        /// <summary>
        /// Endless polling loop that never returns, so it has to run on a thread of its own, and
        /// every control change goes through Invoke to the form's UI thread. Each pass sleeps 100
        /// ms, then updates the mblctr indicator, then handles the F button and then the P button,
        /// each only when its key code is nonzero.
        /// </summary>
        private void buttontimer_elapsed()
        {
            while (true)
            {
                // The 100 ms sleep sets the sampling rate: key state and the process list are read
                // once per pass, so a press is noticed on the first pass after it begins.
                System.Threading.Thread.Sleep(100);


                bool Proc_flg = false;
                // True when at least one process named mblctr is running; the indicator image
                // follows its presence.
                Proc_flg = Process.GetProcessesByName("mblctr").Length > 0;
                if (Proc_flg)
                {
                    // pictureBox_Control_6_status remembers the image last set, so Invoke runs
                    // only when the state changes, not on every pass. Example: the process appears
                    // while the status is false, so the status becomes true and the ON image is
                    // set; on the next pass the status is already true and nothing happens.
                    if (!pictureBox_Control_6_status)
                    {
                        pictureBox_Control_6_status = true;
                        // Invoke blocks this loop until the UI thread has set the image.
                        Invoke(new Action(() => pictureBox_Control_6.Image = img_SET_ON));
                    }
                }
                else
                {
                    if (pictureBox_Control_6_status)
                    {
                        pictureBox_Control_6_status = false;
                        Invoke(new Action(() => pictureBox_Control_6.Image = img_SET_OFF));
                    }
                }

                // A Fkey_code of 0 turns off F button handling, and GetAsyncKeyState_flag then
                // keeps whatever value it had.
                if (Fkey_code != 0)
                {
                    // GetAsyncKeyState sets bit 0x8000 of its result while the key is down at the
                    // moment of the call, so this branch means the key is held now.
                    if ((GetAsyncKeyState(Fkey_code) & 0x8000) != 0)
                    {
                        // GetAsyncKeyState_flag makes the action fire once per press. It is set on
                        // the first pass that sees the key down and cleared only on the first pass
                        // that sees it up, so holding the key across many passes does not repeat
                        // the action.
                        if (!GetAsyncKeyState_flag)
                        {
                            GetAsyncKeyState_flag = true;
                            // A null mapping, for instance when the registry read found no value,
                            // still sets the flag and later logs UP, but performs no action.
                            if (_ProcessName_FKey != null)
                            {
                                // string.Compare with two arguments is case-sensitive, so "camera"
                                // does not match "Camera" and falls through to the final else,
                                // where it is run as a program. The branches that only append a
                                // log line do nothing else in this loop.
                                if (string.Compare(_ProcessName_FKey, "Trigger") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Barcode Trigger");
                                }
                                else if (string.Compare(_ProcessName_FKey, "WinKey") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Windows");
                                }
                                else if (string.Compare(_ProcessName_FKey, "CtrlAltDel") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN CtrlAltDel");
                                }
                                else if (string.Compare(_ProcessName_FKey, "TabTipKeyboard") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN TabTipKeyboard");

                                }
                                else if (string.Compare(_ProcessName_FKey, "Camera") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Camera");
                                    // Camera is started through a shortcut file named Camera.lnk
                                    // in _currentPath. For example, with _currentPath "C:\App" the
                                    // string passed to Call_Process is "C:\App\Camera.lnk".
                                    string str = _currentPath + "\\Camera.lnk";
                                    Call_Process(str);
                                }
                                else if (string.Compare(_ProcessName_FKey, "Torch") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Torch");
                                }
                                else if (string.Compare(_ProcessName_FKey, "ControlCenter") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN ControlCenter");
                                    // Toggles the form, on the UI thread that owns it. When it is
                                    // shown, it is also brought to the foreground, because a call
                                    // from this polling loop would not take focus by itself.
                                    Invoke(new Action(() => {
                                    if (_isHide)
                                    {
                                        Show();
                                        Activate();
                                        _isHide = false;
                                        FormControlCenter.SetForegroundWindow(Handle1);
                                    }
                                    else
                                    {
                                        _isHide = true;
                                        Hide();
                                    }
                                    }));
                                }
                                else if (string.Compare(_ProcessName_FKey, "Customer") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Customer");
                                }
                                else if (string.Compare(_ProcessName_FKey, "Disable") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN Disable");
                                }
                                else if (string.Compare(_ProcessName_FKey, "None") == 0)
                                {
                                    TextBox_Info_Append("F button : DOWN None");
                                }
                                else
                                {
                                    // Any value that is not one of the names above is handed to
                                    // Call_Process as a program path or command, so the registry
                                    // value can name a program directly.
                                    Call_Process(_ProcessName_FKey);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The key is up. This release branch runs once, on the first pass after a
                        // press was recorded.
                        if (GetAsyncKeyState_flag)
                        {
                            GetAsyncKeyState_flag = false;
                            // UP is logged for any mapping, even a null one, as long as a press
                            // was recorded.
                            TextBox_Info_Append("F button : UP");
                            if (_ProcessName_FKey != null)
                            {
                                // TabTipKeyboard acts on release, not on press, where it only
                                // logs. Releasing closes the on-screen keyboard if a TabTip
                                // process is running and starts it otherwise, so each press and
                                // release toggles it.
                                if (string.Compare(_ProcessName_FKey, "TabTipKeyboard") == 0)
                                {
                                    bool Proc_flg_ = false;
                                    // Every TabTip process found is first sent a close command and
                                    // then killed. Proc_flg_ records that at least one existed, so
                                    // the start below is skipped.
                                    foreach (var Prc_ in Process.GetProcessesByName("TabTip"))
                                    {
                                        if (Prc_.ProcessName == "TabTip")
                                        {
                                            Proc_flg_ = true;
                                            //https://stackoverflow.com/questions/39322700/close-hide-the-on-screen-keyboard-if-opened     
                                            uint WM_SYSCOMMAND = 0x112;
                                            uint SC_CLOSE = 0xF060;
                                            // FindWindow looks up the keyboard's top-level window
                                            // by its class name. PostMessage queues WM_SYSCOMMAND
                                            // with SC_CLOSE to that window without waiting for it
                                            // to be handled.
                                            PostMessage(FindWindow("IPTip_Main_Window", null).ToInt32(), WM_SYSCOMMAND, (int)SC_CLOSE, 0);
                                            // The 50 ms pause gives the posted close a moment to
                                            // be processed before the process is killed.
                                            System.Threading.Thread.Sleep(50);
                                            try
                                            {
                                                // Kill and WaitForExit can throw when the process
                                                // has already exited or cannot be accessed. Any such
                                                // exception is ignored and the loop goes on.
                                                Prc_.Kill();
                                                Prc_.WaitForExit();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    // Proc_flg_ is still false when no TabTip process existed, so
                                    // the keyboard is started instead of closed.
                                    if (!Proc_flg_)
                                    {
                                        // Starts TabTip from its fixed install path under Common
                                        // Files.
                                        String openstr = "C:\\Program Files\\Common Files\\microsoft shared\\ink\\TabTip.exe";
                                        System.Diagnostics.Process.Start(openstr);
                                    }
                                }
                            }


                        }
                    }
                }

                // P button handling mirrors the F button block, with its own key code, its own
                // edge flag GetAsyncKeyState_Pkey_flag and its own mapping _ProcessName_PKey. A
                // Pkey_code of 0 turns it off.
                if (Pkey_code != 0)
                {
                    if ((GetAsyncKeyState(Pkey_code) & 0x8000) != 0)
                    {
                        // The edge flag is separate from the F button's, so both buttons can be
                        // held and released independently within the same pass.
                        if (!GetAsyncKeyState_Pkey_flag)
                        {
                            GetAsyncKeyState_Pkey_flag = true;
                            if (_ProcessName_PKey != null)
                            {
                                if (string.Compare(_ProcessName_PKey, "Trigger") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Barcode Trigger");
                                }
                                else if (string.Compare(_ProcessName_PKey, "WinKey") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Windows");
                                }
                                else if (string.Compare(_ProcessName_PKey, "CtrlAltDel") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN CtrlAltDel");
                                }
                                else if (string.Compare(_ProcessName_PKey, "TabTipKeyboard") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN TabTipKeyboard");
                                }
                                else if (string.Compare(_ProcessName_PKey, "Camera") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Camera");
                                    string str = _currentPath + "\\Camera.lnk";
                                    Call_Process(str);
                                }
                                else if (string.Compare(_ProcessName_PKey, "Torch") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Torch");
                                }
                                else if (string.Compare(_ProcessName_PKey, "ControlCenter") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN ControlCenter");
                                    // Same show/hide toggle as the F button's, on the same _isHide
                                    // field, so a press of either button flips whatever state the
                                    // other one left.
                                    Invoke(new Action(() => {
                                    if (_isHide)
                                    {
                                        Show();
                                        Activate();
                                        _isHide = false;
                                        FormControlCenter.SetForegroundWindow(Handle1);
                                    }
                                    else
                                    {
                                        _isHide = true;
                                        Hide();
                                    }
                                    }));
                                }
                                else if (string.Compare(_ProcessName_PKey, "Customer") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Customer");
                                }
                                else if (string.Compare(_ProcessName_PKey, "Disable") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN Disable");
                                }
                                else if (string.Compare(_ProcessName_PKey, "None") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN None");
                                }
                                else
                                {
                                    // Names not listed above go to Call_Process, as they do for
                                    // the F button.
                                    Call_Process(_ProcessName_PKey);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Release of the P button. As with F, only TabTipKeyboard does anything
                        // here besides the UP log line.
                        if (GetAsyncKeyState_Pkey_flag)
                        {
                            GetAsyncKeyState_Pkey_flag = false;
                            TextBox_Info_Append("P button : UP");
                            if (_ProcessName_PKey != null)
                            {
                                if (string.Compare(_ProcessName_PKey, "TabTipKeyboard") == 0)
                                {
                                    TextBox_Info_Append("P button : DOWN TabTipKeyboard");
                                    bool Proc_flg_ = false;
                                    foreach (var Prc_ in Process.GetProcessesByName("TabTip"))
                                    {
                                        if (Prc_.ProcessName == "TabTip")
                                        {
                                            Proc_flg_ = true;
                                            //https://stackoverflow.com/questions/39322700/close-hide-the-on-screen-keyboard-if-opened     
                                            uint WM_SYSCOMMAND = 0x112;
                                            uint SC_CLOSE = 0xF060;
                                            // Same close-then-kill sequence as the F button's
                                            // release: post SC_CLOSE to the keyboard window, wait
                                            // 50 ms, then kill the process and wait for it to
                                            // exit.
                                            PostMessage(FindWindow("IPTip_Main_Window", null).ToInt32(), WM_SYSCOMMAND, (int)SC_CLOSE, 0);
                                            System.Threading.Thread.Sleep(50);
                                            try
                                            {
                                                Prc_.Kill();
                                                Prc_.WaitForExit();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    // No TabTip process was found, so the keyboard is launched.
                                    if (!Proc_flg_)
                                    {
                                        String openstr = "C:\\Program Files\\Common Files\\microsoft shared\\ink\\TabTip.exe";
                                        Process.Start(openstr);
                                    }
                                }
                            }


                        }
                    }
                }
            }
        }
        #endregion buttontimer
        #region check windows version
        /// <summary>
        /// Builds a two-line description from HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion:
        /// the product name, a line break, then "version build.ubr". Example: ProductName "Windows
        /// 10 Pro", DisplayVersion "23H2", CurrentBuild "22631" and UBR "3007" give "Windows 11
        /// Pro\r\n23H2 22631.3007".
        /// </summary>
        private string GetOSVersion()
        {
            string OSVer = null;
            // strTmp1 is reused for every registry read, and a read that throws leaves its
            // previous value in place. It starts as "" so the length test and concatenations below
            // always have a non-null string.
            string strTmp1 = "";
            string strTmp2 = null;
            string strTmp3 = null;
            string strTmp4 = null;
            string strTmp5 = null;

            try
            {
                // The view is chosen to match the OS bitness, so a 32-bit process reads the native
                // 64-bit registry rather than the redirected 32-bit view.
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                // GetValue with a default of "" returns "" when the value is missing. An exception
                // comes from the open, for example when OpenSubKey returns null and GetValue is
                // called on it.
                strTmp1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("ProductName", "").ToString();
                rk.Close();
            }
            catch
            {
            }

            // The product name ends in CRLF so that the version details print on a second line.
            strTmp2 = strTmp1 + "\r\n";
            try
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                strTmp1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("DisplayVersion", "").ToString();
                rk.Close();
            }
            catch
            {
            }
            // When DisplayVersion is shorter than two characters, for example "" because the value
            // is absent, ReleaseId is read instead. Example: DisplayVersion "" and ReleaseId
            // "1909" put "1909" in the version part.
            if (strTmp1.Length < 2)
            {
                try
                {
                    RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                    strTmp1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("ReleaseId", "").ToString();
                    rk.Close();
                }
                catch
                {
                }
            }
            // A space separates the version from the build number.
            strTmp3 = strTmp1 + " ";
            try
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                strTmp1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("CurrentBuild", "").ToString();
                rk.Close();
            }
            catch
            {
            }

            strTmp4 = strTmp1;

            try
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                // If UBR is stored as a DWORD, ToString gives its decimal digits, which follow the
                // dot after the build number.
                strTmp1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("UBR", "").ToString();
                rk.Close();
            }
            catch
            {
            }
            strTmp5 = strTmp1;

            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, so a missing build number
                // skips the rename below.
                int BuildNo = Convert.ToInt32(strTmp4);
                // For the builds listed here, every "10" in the first line is replaced by "11";
                // Replace changes all occurrences, e.g. "Windows 10 Pro" becomes "Windows 11 Pro".
                // Any other build keeps the name as read.
                if (BuildNo == 22000)
                    strTmp2 = strTmp2.Replace("10", "11");
                else if (BuildNo == 22621)
                    strTmp2 = strTmp2.Replace("10", "11");
                else if (BuildNo == 22631)
                    strTmp2 = strTmp2.Replace("10", "11");
                else if (BuildNo == 26100)
                    strTmp2 = strTmp2.Replace("10", "11");
            }
            catch
            {
            }
            // Concatenation order is the name line, the version plus a space, the build, a dot,
            // then UBR. If CurrentBuild is empty the result has a bare dot, as in "23H2 .3007".
            OSVer = strTmp2;
            OSVer += strTmp3;
            OSVer += strTmp4 + ".";
            OSVer += strTmp5;

            // Never null: if every read fails, the parts stay empty and the result is "\r\n ."
            // built from the fixed separators alone.
            return OSVer;

        }
        #endregion check windows version
        #region Init_EC_Drivers
        /// <summary>
        /// Restarts the program: after a one-second pause it launches the same executable with the
        /// argument "restart" and ends this process with exit code 0. Nothing after a call to it
        /// runs in this process.
        /// </summary>
        private static void Init_Drivers()
        {
            // This instance is still running during the pause, before the new one is started.
            Thread.Sleep(1000);
            Process.Start(Process.GetCurrentProcess().MainModule.FileName, "restart");
            Environment.Exit(0);
        }
        private void Init_EC_Drivers()
        {
            // The tray tooltip reports loading while the controller interface is being opened.
            notifyIcon.Text = "Loading driver...";
            // Creating ECInterface opens the controller interface. Its static P_status reports the
            // outcome, and 0 is treated as success.
            mcEci = new ECInterface();
            // A nonzero status restarts the whole application instead of carrying on without the
            // controller.
            if (ECInterface.P_status != 0) { Init_Drivers(); }//driver error ,Re-Load Driver
        }
        #endregion
        #region init_EC
        /// <summary>
        /// Decides mEc_PlatformValue, which selects how the Scan_* and Torch_* methods reach the
        /// controller: 0 and 1 write through mcEci, and 2 through mEneInterfance. The first line of
        /// the Systeminfo file names the controller, and the remaining lines are scanned for tagged
        /// offsets that are only logged.
        /// </summary>
        private void Init_EC()
        {
            if (File.Exists(Systeminfo))
            {

                // Only the first line is read here. ReadLine returns null for an empty file, which
                // ?? turns into "".
                sr = new StreamReader(Systeminfo, Encoding.UTF8);
                mSystemName = sr.ReadLine() ?? "";
            }
            else
            {
                WriteLog("File.Exists.Systeminfo = false");
                // Without the file, the controller defaults to IT5570, which maps to platform
                // value 1.
                mSystemName = "IT5570";
            }
            // Only the three known names are kept. Anything else, including an empty first line,
            // is replaced by IT5570, so from here on mSystemName is one of these three.
            if ((mSystemName.Equals("IT8987")) || (mSystemName.Equals("IT5570")) || (mSystemName.Equals(@"BQ9028")))
            {
                TextBox_Info_Append("EC MCU Defined in System.ini");
            }
            else
            {
                mSystemName = "IT5570";
            }

            //Get Thundebolt Offset
            if (File.Exists(Systeminfo))
            {
                // The file is read again in full to look for tagged lines. Each tag is tested on
                // its own, so a single line can match several tags.
                SystemInitFile_AllContents = File.ReadAllLines(Systeminfo); //Read file              
                int i = 0;
                string str = null;
                while (i < SystemInitFile_AllContents.Length)
                {
                    if (SystemInitFile_AllContents[i].Contains("T1:"))
                    {
                        // Remove strips as many characters as the tag is long, counted from the
                        // start of the line, which yields the value when the tag begins the line.
                        // Example: "T1:0x1A" logs "TBTOFFSET01=0x1A".
                        str = SystemInitFile_AllContents[i].Remove(0, 3);
                        TextBox_Info_Append(string.Format("TBTOFFSET01={0:S}", str));
                    }
                    if (SystemInitFile_AllContents[i].Contains("T2:"))
                    {
                        str = SystemInitFile_AllContents[i].Remove(0, 3);
                        TextBox_Info_Append(string.Format("TBTOFFSET02={0:S}", str));
                    }
                    if (SystemInitFile_AllContents[i].Contains("T3:"))
                    {
                        str = SystemInitFile_AllContents[i].Remove(0, 3);
                        TextBox_Info_Append(string.Format("TBTOFFSET03={0:S}", str));
                    }
                    if (SystemInitFile_AllContents[i].Contains("GPUT:"))
                    {
                        // "GPUT:" is five characters long, so five characters are removed.
                        str = SystemInitFile_AllContents[i].Remove(0, 5);
                        TextBox_Info_Append(string.Format("TBTOFFSET04={0:S}", str));
                    }
                    if (SystemInitFile_AllContents[i].Contains("ShutdownCode:"))
                    {
                        // "ShutdownCode:" is thirteen characters long, so thirteen are removed;
                        // for example, "ShutdownCode:5" logs "TBTOFFSET05=5".
                        str = SystemInitFile_AllContents[i].Remove(0, 13);
                        TextBox_Info_Append(string.Format("TBTOFFSET05={0:S}", str));
                    }

                    ++i;
                }
            }

            // Auto-detection path: reads the value at controller address 0x2000 and maps it to a
            // platform. Any unlisted value is treated as the KB9028/KB9058 family, platform 2.
            if (mSystemName.Equals(""))
            {
                ushort tmp = 0;
                // This read goes through mcEci, which Init_EC_Drivers creates.
                tmp = (ushort)mcEci.ITE_READ(0x2000);//auto detect            
                if (tmp == 0x55)
                {
                    mEc_PlatformValue = 1;
                    TextBox_Info_Append("EC:Auto Detect IT5570/IT5571");
                }
                else if (tmp == 0x89)
                {
                    TextBox_Info_Append("EC:Auto Detect IT8987");
                    mEc_PlatformValue = 0;
                }
                else if (tmp == 0x81)
                {
                    TextBox_Info_Append("EC:Auto Detect IT8110");
                    mEc_PlatformValue = 0;
                }
                else if (tmp == 0x85)
                {
                    TextBox_Info_Append("EC:Auto Detect IT85XX");
                    mEc_PlatformValue = 0;
                }
                else
                {
                    TextBox_Info_Append("EC:Auto Detect KB9028/KB9058");
                    mEc_PlatformValue = 2;
                }
            }
            else
            {
                // Named controllers map directly: IT8987 to 0, IT5570 to 1, BQ9028 to 2.
                switch (mSystemName)
                {
                    case "IT8987":
                        mEc_PlatformValue = 0;
                        break;
                    case "IT5570":
                        mEc_PlatformValue = 1;
                        break;
                    case "BQ9028":
                        mEc_PlatformValue = 2;
                        break;
                }
            }
        }
        #endregion init_EC
        #region Event -> hook_KeyDown , hook_KeyUp 
        #region hook_KeyDown
        /// <summary>
        /// Runs on each key-down from the keyboard hook. Ctrl+Q and Ctrl+Z are handled only while
        /// enable_sound is true; the function keys and the airplane switch are handled regardless.
        /// </summary>
        private void hook_KeyDown(object sender, KeyEventArgs e)
        {
            if (enable_sound == true)
            {

                // Ctrl+Q toggles the form's visibility through _isHide, the same way the
                // ControlCenter button action does. Control.ModifierKeys reports the modifiers
                // held at this moment.
                if ((Control.ModifierKeys & Keys.Control) != 0 && e.KeyCode == Keys.Q)
                {
                    if (_isHide)
                    {
                        Show();
                        Activate();
                        _isHide = false;
                        FormControlCenter.SetForegroundWindow(Handle1);
                    }
                    else
                    {
                        _isHide = true;
                        Hide();
                    }
                }

                if ((Control.ModifierKeys & Keys.Control) != 0 && e.KeyCode == Keys.Z)
                {
                    // Ctrl+Z switches debug mode. In debug mode the panel height uses
                    // _Height_debug and the info text box is shown; otherwise it uses _Height and
                    // the box is hidden. The log line is appended in both cases.
                    _isDebug = !_isDebug;
                    if (_isDebug == true)
                    {
                        panel_Height = _Height_debug;
                        textBox_info.Visible = true;
                        TextBox_Info_Append("Debug = true");
                    }
                    else
                    {
                        panel_Height = _Height;
                        textBox_info.Visible = false;
                        TextBox_Info_Append("Debug = false");
                    }
                }
            }

            // F8 triggers a scan only when _BLE_F8_Enable is set; otherwise the key is ignored
            // here.
            if (e.KeyCode == Keys.F8)// Barcode scanner manual trigger 
            {
                if (_BLE_F8_Enable)
                {
                    // Stopping first and pausing 50 ms turns the trigger line off before it is
                    // turned on, so a scan already in progress is restarted rather than left as it
                    // is.
                    Scan_stop();
                    System.Threading.Thread.Sleep(50);
                    Scan_start();
                    TextBox_Info_Append("F8/BLE : Scan start.");
                    // The timer ends the scan: after barcodetimerInterval it fires
                    // barcodetimer_elapsed, which calls Scan_stop. A new press sets the interval
                    // and starts the timer again.
                    _barcodetimer.Interval = barcodetimerInterval;
                    _barcodetimer.Enabled = true;
                    _barcodetimer.Start();

                }
            }

            // F13 runs the same scan sequence as F8, but without any enable check.
            if (e.KeyCode == Keys.F13)// Barcode scanner manual trigger 
            {
                Scan_stop();
                System.Threading.Thread.Sleep(50);
                Scan_start();
                TextBox_Info_Append("F13 : Scan start.");
                _barcodetimer.Interval = barcodetimerInterval;
                _barcodetimer.Enabled = true;
                _barcodetimer.Start();
            }

            // F14 and F15 set the torch line on and off. They do not toggle, so repeated F14
            // presses keep the torch on.
            if (e.KeyCode == Keys.F14)// Torch on
            {
                Torch_start();
                TextBox_Info_Append("F14 : Touch ON");
            }

            if (e.KeyCode == Keys.F15)// Torch off
            {
                Torch_stop();
                TextBox_Info_Append("F15 : Touch OFF");
            }
            // The airplane switch is detected by asking whether AirPlane_code is down at the time
            // of this hook event, whatever key raised the event.
            if ((GetAsyncKeyState(AirPlane_code) & 0x8000) != 0)
            {
                // AirPlane_code_readflg alternates on each event that finds the key down: one
                // event acts and sets the flag, the next only clears it. So of two consecutive
                // such events, only the first performs the check.
                if (AirPlane_code_readflg)
                {
                    AirPlane_code_readflg = false;
                }
                else
                {
                    AirPlane_code_readflg = true;
                    // Get_AirPlaneKeys is called before AirPlaneSwitchKit is read below.
                    Get_AirPlaneKeys();
                    // 0x40 is handled as the switch's on position and 0x00 as off, judging by the
                    // images set; any other value changes nothing. In each case
                    // Send_AirplaneModeCmd is called only when IsAirplaneMode's result disagrees
                    // with the switch position.
                    switch (SettingSession.Member.AirPlaneSwitchKit)
                    {
                        case 0x40:
                            AirplaneMode = IsAirplaneMode();
                            if (string.Compare(AirplaneMode, "1") == 0)
                            {
                                TextBox_Info_Append("241 已经是飞行模式，不用发送");
                            }
                            else
                            {
                                TextBox_Info_Append("241 发送 切换为飞行模式=ON");
                                Send_AirplaneModeCmd();
                            }
                            // The indicator follows the switch position whether or not a command
                            // was sent.
                            pictureBox_Control_7.Image = img_SET_ON;
                            pictureBox_Control_7_status = true;
                            break;
                        // Switch off: a command is sent only when IsAirplaneMode reports "1".
                        case 0x00:
                            AirplaneMode = IsAirplaneMode();
                            if (string.Compare(AirplaneMode, "1") == 0)
                            {
                                TextBox_Info_Append("241 发送 切换为飞行模式=OFF");
                                Send_AirplaneModeCmd();
                            }
                            else
                            {
                                TextBox_Info_Append("241 不是飞行模式，不用发送");
                            }
                            pictureBox_Control_7.Image = img_SET_OFF;
                            pictureBox_Control_7_status = false;
                            break;

                    }
                }
            }
        }
        #endregion hook_KeyDown
        #region HookManager_KeyUp
        /// <summary>
        /// Key-up events arrive here, but nothing is done with them.
        /// </summary>
        private void HookManager_KeyUp(object sender, KeyEventArgs e)
        {

        }
        #endregion
        #endregion Event -> hook_KeyDown, hook_KeyUp 
        #region Scan start/stop for Barcode Scanner pin201
        /// <summary>
        /// Writes Scan_IO_ON to Scan_IO_PhysAddr. Platforms 0 and 1 use the same mcEci call and
        /// differ only in the log prefix; any other platform value uses mEneInterfance.
        /// </summary>
        private void Scan_start()
        {
            uint IO_ON = Scan_IO_ON;
            uint IO_PhysAddr = Scan_IO_PhysAddr;
            if (mEc_PlatformValue == 0)//IT8987
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_ON);
                TextBox_Info_Append(string.Format("0 Scan_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
            else if (mEc_PlatformValue == 1)//IT5570
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_ON);
                TextBox_Info_Append(string.Format("1 Scan_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
            else//KB9028
            {
                // The casts narrow the values: the address becomes an int, and the value becomes a
                // byte that keeps only its low 8 bits, so 0x1FF becomes 0xFF.
                mEneInterfance.IndexIO_SetValue((int)IO_PhysAddr, (byte)IO_ON);
                TextBox_Info_Append(string.Format("Scan_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
        }
        /// <summary>
        /// Counterpart of Scan_start: writes Scan_IO_OFF to the same address by the same platform
        /// rule.
        /// </summary>
        private void Scan_stop()
        {

            uint IO_OFF = Scan_IO_OFF;
            uint IO_PhysAddr = Scan_IO_PhysAddr;
            if (mEc_PlatformValue == 0)//IT8987
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_OFF);
                TextBox_Info_Append(string.Format("0 Scan_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }
            else if (mEc_PlatformValue == 1)//IT5570
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_OFF);
                TextBox_Info_Append(string.Format("1 Scan_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }
            else//KB9028
            {
                mEneInterfance.IndexIO_SetValue((int)IO_PhysAddr, (byte)IO_OFF);
                TextBox_Info_Append(string.Format("Scan_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }

        }
        /// <summary>
        /// Same structure as Scan_start, but writes Torch_IO_ON to Torch_IO_PhysAddr.
        /// </summary>
        private void Torch_start()
        {
            uint IO_ON = Torch_IO_ON;
            uint IO_PhysAddr = Torch_IO_PhysAddr;
            if (mEc_PlatformValue == 0)//IT8987
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_ON);
                TextBox_Info_Append(string.Format("0 Torch_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
            else if (mEc_PlatformValue == 1)//IT5570
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_ON);
                TextBox_Info_Append(string.Format("1 Torch_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
            else//KB9028
            {
                mEneInterfance.IndexIO_SetValue((int)IO_PhysAddr, (byte)IO_ON);
                TextBox_Info_Append(string.Format("Torch_IO_ON:{0:X2},{1:X2}", IO_PhysAddr, IO_ON));
            }
        }
        /// <summary>
        /// Writes Torch_IO_OFF to Torch_IO_PhysAddr by the same platform rule as the other three
        /// methods.
        /// </summary>
        private void Torch_stop()
        {

            uint IO_OFF = Torch_IO_OFF;
            uint IO_PhysAddr = Torch_IO_PhysAddr;
            if (mEc_PlatformValue == 0)//IT8987
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_OFF);
                TextBox_Info_Append(string.Format("0 Torch_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }
            else if (mEc_PlatformValue == 1)//IT5570
            {
                mcEci.ITE_WRITE_OUT(IO_PhysAddr, IO_OFF);
                TextBox_Info_Append(string.Format("1 Torch_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }
            else//KB9028
            {
                mEneInterfance.IndexIO_SetValue((int)IO_PhysAddr, (byte)IO_OFF);
                TextBox_Info_Append(string.Format("Torch_IO_OFF:{0:X2},{1:X2}", IO_PhysAddr, IO_OFF));
            }

        }
        #endregion Scan start/stop for Barcode Scanner pin201

        #region barcodetimer 
        /// <summary>
        /// Elapsed handler of _barcodetimer. It ends the scan started by F8 or F13 and stops the
        /// timer, so each trigger gives one scan window of barcodetimerInterval.
        /// </summary>
        private void barcodetimer_elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // An exception from Scan_stop is ignored so that the timer is still stopped below.
                Scan_stop();
                TextBox_Info_Append("Scan stop");
            }
            catch (Exception) { }
            // Setting Enabled to false already stops a System.Timers.Timer, and Stop does the
            // same.
            _barcodetimer.Enabled = false;
            _barcodetimer.Stop();
        }
        #endregion barcodetimer 
        #region -----------F button regedit ---------
        /// <summary>
        /// F Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Fkey Value: "Trigger"
        /// </summary>
        private void Set_Fkey_regedit(string str)
        {
            // The in-memory mapping is updated before the registry write, so the new action
            // applies at once even if the write fails and its message is shown.
            _ProcessName_FKey = str;
            try
            {
                // All config keys live under HKLM\SOFTWARE\OEM\Config in the native view. Writing
                // there needs administrative rights, and a failure's message is shown.
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Fkey"))
                {
                // SetValue throws for a null string, and that message is shown like any other
                // failure.
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// F Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Fkey Value: "Trigger"
        /// </summary>
        private string Get_Fkey_regedit()
        {
            // Returns the stored action name, or null when the value is missing or a registry step
            // fails. When the key itself is absent, it is created with ControlCenter as the
            // default, and the radio button and _ProcessName_FKey are set to match.
            string temp = null;
            try
            {
                RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                // The key is opened writable, so this call needs write access even when the key
                // already exists; if access is refused, the exception is swallowed and null is
                // returned.
                RegistryKey subkey1 = key1.OpenSubKey("SOFTWARE\\OEM\\Config\\Fkey", true);
                if (subkey1 == null)
                {
                    subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Fkey");
                    subkey1.SetValue("Value", "ControlCenter", RegistryValueKind.String);
                    // Touches a form control, so this method belongs on the UI thread.
                    radioButton_FKey_ControlCenter.Checked = true;
                    _ProcessName_FKey = "ControlCenter";
                    temp = "ControlCenter";
                }
                else
                {
                    // An existing key with no Value leaves temp null. _ProcessName_FKey is not
                    // changed on this path, so the caller decides what to do with the result.
                    object objResult = subkey1.GetValue("Value");
                    if (objResult != null)
                    {
                        temp = objResult.ToString();
                    }
                }
                subkey1.Close();
                key1.Close();

            }
            catch (Exception) { }
            return temp;
        }


        #endregion
        #region -----------P button regedit ---------
        /// <summary>
        /// P Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Pkey Value: "Camera"
        /// </summary>
        private void Set_Pkey_regedit(string str)
        {
            // The in-memory mapping changes before the registry write, so the polling loop uses
            // the new P action even if the write fails.
            _ProcessName_PKey = str;
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Pkey"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// P Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Pkey Value: "Camera"
        /// </summary>
        private string Get_Pkey_regedit()
        {
            // Same as Get_Fkey_regedit but for the P button: when the key is missing, the default
            // written is WinKey.
            string temp = null;
            try
            {
                RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                RegistryKey subkey1 = key1.OpenSubKey("SOFTWARE\\OEM\\Config\\Pkey", true);
                if (subkey1 == null)
                {
                    subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Pkey");
                    // WinKey only appends a log line in the polling loop, so with this default the
                    // P button performs no other action there.
                    subkey1.SetValue("Value", "WinKey", RegistryValueKind.String);
                    radioButton_PKey_WinKey.Checked = true;
                    _ProcessName_PKey = "WinKey";
                    temp = "WinKey";
                }
                else
                {
                    object objResult = subkey1.GetValue("Value");
                    if (objResult != null)
                    {
                        temp = objResult.ToString();
                    }
                }
                subkey1.Close();
                key1.Close();
            }
            catch (Exception) { }
            // A null result means there is no mapping, either because Value was missing or because
            // a registry step threw.
            return temp;
        }

        #endregion
        #region -----------Up/Down regedit ---------
        /// <summary>
        /// UpDown Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\UpDown Value: "UpDown"
        /// </summary>
        private void Set_UpDown_regedit(string str)
        {
            // Stores the string under OEM\Config\UpDown\Value. An error's message is shown.
            try
            {
                // CreateSubKey opens the key when it exists and creates it otherwise, so the first
                // write also makes the key. The using blocks dispose both keys even when SetValue
                // throws.
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\UpDown"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Battery regedit ---------
        /// <summary>
        /// Battery Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Battery Value: "Battery"
        /// </summary>
        private void Set_Battery_regedit(string str)
        {
            // Stores the string under OEM\Config\Battery\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Battery"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Charger regedit ---------
        /// <summary>
        /// Charger Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Charger Value: "Charger"
        /// </summary>
        private void Set_Charger_regedit(string str)
        {
            // Stores the string under OEM\Config\Charger\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Charger"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Fan regedit ---------
        /// <summary>
        /// Fan Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Fan Value: "Fan"
        /// </summary>
        private void Set_Fan_regedit(string str)
        {
            // Stores the string under OEM\Config\Fan\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Fan"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Fn regedit ---------
        /// <summary>
        /// Fn Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\Fn Value: "Enable"
        /// </summary>
        private void Set_Fn_regedit(string str)
        {
            // Stores the string under OEM\Config\Fn\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\Fn"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------AutoPowerOn regedit ---------
        /// <summary>
        /// AutopowerOn Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\AutoPowerOn Value: "AutoPowerOn"
        /// </summary>
        private void Set_AutoPowerOn_regedit(string str)
        {
            // Stores the string under OEM\Config\AutoPowerOn\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\AutoPowerOn"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion

        #region -----------Adapter connect regedit ---------
        /// <summary>
        /// AdapterConncect Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\AdapterConncect Value: "AdapterConncect"
        /// </summary>
        private void Set_AdapterConncect_regedit(string str)
        {
            // Stores the string under OEM\Config\AdapterConncect\Value, with the key name spelled
            // exactly as here, so any reader must use the same spelling. A failure's message is
            // shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\AdapterConncect"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Button FButtonEnable regedit ---------
        /// <summary>
        /// FButtonEnable Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\FButtonEnable Value: ""
        /// </summary>
        private void Set_FButtonEnable_regedit(string str)
        {
            // Stores the string under OEM\Config\FButtonEnable\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\FButtonEnable"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Button PButtonEnable regedit ---------
        /// <summary>
        /// PButtonEnable Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\PButtonEnable Value: ""
        /// </summary>
        private void Set_PButtonEnable_regedit(string str)
        {
            // Stores the string under OEM\Config\PButtonEnable\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\PButtonEnable"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------Never Sleep On regedit ---------
        /// <summary>
        /// NeverSleep Key HKEY_LOCAL_MACHINE\SOFTWARE\OEM\Config\NeverSleep Value: ""
        /// </summary>
        private void Set_NeverSleep_regedit(string str)
        {
            // Stores the string under OEM\Config\NeverSleep\Value. A failure's message is shown.
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\NeverSleep"))
                {
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion
        #region -----------SIMCardKit regedit ---------
        /// <summary>
        /// Stores the SIM card kit status string under OEM\Config\SIMCardKitStatus\Value. A failure's
        /// message is shown.
        /// </summary>
        private void Set_SIMCardKitStatus_regedit(string str)
        {
            try
            {
                using (RegistryKey key1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                using (RegistryKey subkey1 = key1.CreateSubKey("SOFTWARE\\OEM\\Config\\SIMCardKitStatus"))
                {
                // Written as a string value like every other setting in this file, so a reader
                // gets a string back.
                subkey1.SetValue("Value", str, RegistryValueKind.String);
                subkey1.Close();
                key1.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
  #endregion        

    }
}
