/*
 * Runs a hidden settings form that installs a global low-level keyboard hook. When a recognised
 * function key is released, it switches volume, backlight, wireless, Bluetooth/3G, touchpad or
 * display output, then shows a translucent picture that a 700 ms timer hides again. Hardware
 * access goes through DLL_Driver.dll, using either the 3926 command set (ports 0x68/0x6c and
 * 0x381-0x383) or the 3910 set (ports 0x221-0x223), chosen by the code GetVersion reads. Static
 * fields cache device states and the backlight level; the radio buttons and track bar mirror them,
 * and Apply or OK writes them back. Hook_Start must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Resources;
using CoreAudioApi;
namespace T9_ControlCenter
{
    /// <summary>
    /// Closing the form only hides it, through Form1_FormClosing. The process ends only through
    /// Environment.Exit, which is called by the exit menu, by the two session messages in WndProc,
    /// or by a fatal error during setup.
    /// </summary>
    public class Form1 : Form
    {
        #region user32 dll import
        /// <summary>
        /// Returns the hook handle as an int, which is stored in hHook; zero means no hook was
        /// installed, and Hook_Start checks for that.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        /// <summary>
        /// Passes events this hook does not consume on to the next hook; KeyBoardHookProc calls it
        /// for negative codes and for every key it does not recognise.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);

        /// <summary>
        /// Hook type passed to SetWindowsHookEx with thread id 0, so the hook receives keyboard
        /// input for the whole desktop rather than for one thread.
        /// </summary>
        public const int WH_KEYBOARD_LL = 13;
        [DllImport("user32")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint wMsg, uint wParam, int lParam);
        public const uint WM_SYSCOMMAND = 0x112;
        public const uint SC_MONITORPOWER = 0xF170;
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);
         /// <summary>
         /// Sequential layout lets Marshal.PtrToStructure copy the hook's lParam block field by
         /// field, so the field order must stay as declared; KeyBoardHookProc reads only scanCode
         /// and flags.
         /// </summary>
         [StructLayout(LayoutKind.Sequential)]
        public class KeyBoardHookStruct
        {
              public int vkCode;        //Specifies a virtual-key code. The code must be a value in the range 1 to 254
              public int scanCode;      //Specifies a hardware scan code for the key
              public int flags;         //Specifies the extended-key flag, event-injected flag, context code, and transition-state flag
              public int time;          //Specifies the time stamp for this message
              public int dxExtraInfo;   //Specifies extra information associated with the message
         }
        /// <summary>
        /// Bit of KeyBoardHookStruct.flags tested in KeyBoardHookProc: actions run only for events
        /// that carry this bit, while matching events without it are still swallowed.
        /// </summary>
        private const int KeyPressMark = 128;
        #endregion 
        #region gdi32 and user32 ChangeResolution
        /// <summary>
        /// Takes the DEVMODE by reference; only the fields named in its dmFields mask are applied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int ChangeDisplaySettings([In] ref DEVMODE lpDevMode, int dwFlags);
        /// <summary>
        /// Values stored in DEVMODE.dmDisplayOrientation; the enum's int underlying type keeps the
        /// field at the native four bytes.
        /// </summary>
        public enum DMDO
        {
            DEFAULT = 0,
            D90 = 1,
            D180 = 2,
            D270 = 3
        }
        /// <summary>
        /// Mirrors the native display-mode record field for field. With CharSet.Auto and
        /// 32-character ByValTStr names, its size depends on the character set, which is why
        /// ChangeResolution fills dmSize from Marshal.SizeOf instead of a constant.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public DMDO dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
            // Set this flag to indicate you
            // want to change the display frequency
            public const int DM_DISPLAYFREQUENCY = 0x400000;
            // Set this flag to indicate you
            // want to change the screen width (pixels)
            public const int DM_PELSWIDTH = 0x80000;
            // Set this flag to indicate you
            // want to change the screen height (pixels)
            public const int DM_PELSHEIGHT = 0x100000;
            // Set this flag to indicate you want to
            // change the screen color depth (bits per pixel).
            public const int DM_BITSPERPEL = 0x40000;
        }
        public struct S3DSPSETTINGS
        {
            public uint dwSettingFlags;
            public uint dwDispDevBits;
            public uint dwTVStandard;
            public uint dwTVPort;
        }
        public struct S3DSPVERSION
        {
            public uint cbSize;        // The size of the structure, in bytes
            public uint dwXRes;        // The current screen X-resolution, in pixels
            public uint dwYRes;        // The current screen Y-resolution, in pixels
            public uint dwBpp;         // The current screen bit-depth
            public uint dwRefreshRate; // The current screen refresh frequency
        }
        #endregion
        #region user define import dll
        /// <summary>
        /// Called before almost every hardware access in this form; the helpers return false or do
        /// nothing when it fails, and InitializeDriver retries it at start-up.
        /// </summary>
        [DllImport("DLL_Driver.dll")]
        public static extern bool Driver_InitializeWinIo();
        [DllImport("DLL_Driver.dll")]
        public static extern void Driver_ShutdownWinIo();
        [DllImport("DLL_Driver.dll")]
        public static extern bool Driver_RemoveWinIoDriver();
        [DllImport("DLL_Driver.dll")]
        public static extern bool Driver_SetPortByteVal(uint port, byte data);
        [DllImport("DLL_Driver.dll")]
        public static extern byte Driver_GetPortByteVal(uint tmp);
        /// <summary>
        /// Argument order is bus, function, register, device: the backlight calls pass (0, 0, 0xf4,
        /// 2) and GetDeviceID reads (0, 7, 0x10, 0x1d).
        /// </summary>
        [DllImport("DLL_Driver.dll")]
        public static extern bool Driver_SetPCIDevData(int BusNum, int FunNum, byte RegNum, int DevNum, ulong Value);
        [DllImport("DLL_Driver.dll")]
        public static extern ulong Driver_GetPCIDevData(int BusNum, int FunNum, byte RegNum, int DevNum);
        /// <summary>
        /// Reads one byte at the given address; GetVersion and Hook_Start build their
        /// identification strings from consecutive calls.
        /// </summary>
        [DllImport("DLL_Driver.dll")]
        public static extern byte Driver_GetMemoryByteVal(ulong tmp);
        [DllImport("DLL_Driver.dll")]
        public static extern bool Driver_SetMemoryByteVal(ulong port, byte data);
        [DllImport("DLL_Driver.dll")]
        public static extern void Driver_EnumerateHost(uint NumPorts, uint NumOfPort, uint ExNumberOfPort, uint ExNumOfPort, ref uint data);
        #endregion 
        #region Define variables and structure and declare flag
        /// <summary>
        /// Last picture passed to SetPerPixelBitmapFilename, kept so it can be disposed once the
        /// next picture replaces it.
        /// </summary>
        private System.Drawing.Bitmap bitmap;
        /// <summary>
        /// Default playback endpoint, set in Hook_Start only when the system reports as Windows
        /// Vista; the volume helpers use it only while IsVista is true.
        /// </summary>
        public static MMDevice device;
        /// <summary>
        /// Holds the hook delegate for the life of the form so the garbage collector cannot reclaim
        /// it while native code still calls through the pointer handed to SetWindowsHookEx.
        /// </summary>
        private HookProc KeyBoardHookProcedure;
        /// <summary>
        /// Translucent popup for the status pictures: SetPerPixelBitmapFilename sets and positions
        /// its picture, and timer t hides it.
        /// </summary>
        MyPerPixelAlphaForm GDIForm = new MyPerPixelAlphaForm();
        /// <summary>
        /// Display-output chooser: CheckDevice fills its list with one or three entries, and
        /// CounterFunction reads the chosen index back from it.
        /// </summary>
        Form2 fs2 = new Form2();
        /// <summary>
        /// Shown from the tray menu with the product version.
        /// </summary>
        Form3 fs3 = new Form3();
        /// <summary>
        /// Source of the device-name strings that CheckDevice scans for monitors.
        /// </summary>
        public static HardwareInfo hwi = new HardwareInfo();
        /// <summary>
        /// 1 when a single display choice is offered and 3 when there are three; 0 until
        /// CheckDevice runs. DisplayChange_D8D9 writes hardware only when it is 3.
        /// </summary>
        public static uint VideoNumberSwitch = 0;
        /// <summary>
        /// Count of monitor entries matched by CheckDevice, rebuilt from 0 on every call.
        /// </summary>
        public static uint VideoNumber = 0;
        /// <summary>
        /// Index 0-2 of the display choice: timerfordisplaywindow advances it modulo 3, and
        /// CounterFunction passes it to DisplayChange_D8D9.
        /// </summary>
        public static int PicAndSelenumber = 0;
        /// <summary>
        /// GetDeviceID only ever sets this to 2 and never clears it, so once a modem has been
        /// found, later CheckDevice calls still see 2.
        /// </summary>
        public static int DeviceNumber = 0;//bluetooth=1,3G=2;
        /// <summary>
        /// GetDeviceID resets this to false and never sets it true; the 0x70 key shows the
        /// Bluetooth picture only while it is true.
        /// </summary>
        public static bool IsBlueToothExist = false;
        /// <summary>
        /// Set by GetDeviceID from the status bits it reads; it gates the 3G pictures for scan
        /// codes 0x70 and 0x77.
        /// </summary>
        public static bool IsModem3GExist = false;
        /// <summary>
        /// Comma-separated three-character codes; a machine whose GetVersion(3) result occurs in
        /// this string uses the 0x221-0x223 command sequences in Hook_Start.
        /// </summary>
        public static string VersionAtom3910 = "ED9,ED8,EYD,EG9,EL9,EJ7,ECA,EQA,EH7,EL5";
        /// <summary>
        /// Tested before the 3910 list wherever both could apply, so Hook_Clear, the buttons and
        /// the touchpad key fall back to 3910 commands for any code that is not found here.
        /// </summary>
        public static string VersionAtom3926 = "6D9,6D8,6YD,6G9,6L9,6J7,6CA,6QA,6H7,6L5";
        /// <summary>
        /// Starts true, so Form1_Activated hides the form when it first activates at start-up;
        /// showToolStripMenuItem clears it so the window can stay visible.
        /// </summary>
        public static Boolean bHide = true;
        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);
        /// <summary>
        /// Hook handle, 0 when no hook is installed. Hook_Start installs only while it is 0 and
        /// Hook_Clear resets it to 0, so suspend and resume can repeat the pair.
        /// </summary>
        private static int hHook = 0;
                
        /// <summary>
        /// True only when GetOperationSystemInformation returns Windows Vista, which happens for
        /// every NT major version 6. It selects the CoreAudioApi path over XPVolumeControl and
        /// lowers CheckDevice's monitor threshold.
        /// </summary>
        public static bool IsVista=false;
        /// <summary>
        /// Last known device states. They are read from hardware in Hook_Start and by some key
        /// handlers, and set from the radio buttons by Apply and OK; UpdateUI copies them back to
        /// the radio buttons.
        /// </summary>
        public static bool TPadState = true;
        public static bool BToothState = false;
        public static bool Modem3GState = false;
        public static bool WLanState = true;
        /// <summary>
        /// Ticks of t to skip before GDIForm is hidden; it is set to 1, so a picture stays for two
        /// 700 ms ticks.
        /// </summary>
        public static int timerforwindow = 0;
        /// <summary>
        /// Same counter for t1, which delays committing the display choice by two ticks.
        /// </summary>
        public static int timerfordisplay = 0;
        /// <summary>
        /// Becomes false after an on/off key writes 0 to the backlight register; the next on/off
        /// press restores the cached level through SetBackLightForD9 mode 2.
        /// </summary>
        public static bool Backlightenable = true;
        /// <summary>
        /// Chooses the register scale: true maps level n to 0x4c + n*0x11 and false maps it to 6 +
        /// n*24. Hook_Start sets it from the two-digit number read at 0xffffffe6.
        /// </summary>
        public static bool newbacklight = false;
        /// <summary>
        /// Backlight level 0-10, starting at 10. It is saved to CMOS index 0xf2 as level*25+5, so
        /// level 10 gives 255 and level 0 gives 5.
        /// </summary>
        public static byte backlight = 0x0a;
        /// <summary>
        /// 700 ms auto-reset timer that hides GDIForm; t1 commits the display choice in the same
        /// way.
        /// </summary>
        private System.Timers.Timer t = new System.Timers.Timer(700);
        private System.Timers.Timer t1 = new System.Timers.Timer(700);
        #endregion 
        /// <summary>
        /// Order matters here. InitializeComponent applies resources in the current culture, and
        /// ApplyResource then reapplies them for zh-CHS. Hook_Start must precede CheckDevice
        /// because it sets IsVista and initialises the driver that GetDeviceID reads through. Any
        /// exception is shown in a message box and construction continues.
        /// </summary>
        public Form1()
        {

            try
            {
                InitializeComponent();
                Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CHS");
                ApplyResource();
                t.Elapsed += new System.Timers.ElapsedEventHandler(HideStatusPicture_Elapsed);
                t.SynchronizingObject = this;
                t.AutoReset = true;
                // Enabling and then stopping leaves the timer idle with its handler attached;
                // timerforshowwindow starts it on demand, and t1 is handled the same way below.
                t.Enabled = true;
                t.Stop();
                t1.Elapsed += new System.Timers.ElapsedEventHandler(CounterFunction);
                t1.SynchronizingObject = this;
                t1.AutoReset = true;
                t1.Enabled = true;
                t1.Stop();
                Hook_Start();
                 CheckDevice();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        #region menu commands
        /// <summary>
        /// Saves the level to CMOS before Hook_Clear, which ends by shutting the port driver down,
        /// and hides the tray icon before Environment.Exit ends the process.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            byte buffer;
            // Level 0-10 maps to 5-255 in steps of 25; for example, level 4 is stored as 105.
            buffer = (byte)(backlight * 25 + 5);
            // set backlight state in cmos for post
            WriteCmos_D8D9T11(0xf2, buffer);
            Hook_Clear();

            this.D9notifyIcon.Visible = false;
            System.Environment.Exit(0);
        }
        #endregion menu commands
        /// <summary>
        /// Returns the master volume on a 0-100 scale: the Vista scalar 0.0-1.0 times 100, or the
        /// XP value divided by 655.35, so 32768 reads as about 50.0. The -1 is only a starting
        /// value that both paths replace.
        /// </summary>
        private float GetXPorVISTAVolume(bool systemInfo)
        {
            float fVolume = -1;
            if (systemInfo == true)//windowsvista
            {
                fVolume = (float)(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);
            }
            else//Windows XP
            {
                fVolume = (float)(XPVolumeControl.GetVolume() / 655.35);
            }

            return fVolume;
        }
        /// <summary>
        /// Raises the volume by 10 points from the value passed in, which callers read just before
        /// the call. Both paths cap the result at 100, so 95 becomes 100. Returns false if the
        /// device call throws.
        /// </summary>
        private bool SetXPorVISTAVolumeAdd(bool systemInfo, float buffer)
        {
            if (systemInfo == true)//windowsvista
            {
                try
                {
                    buffer = buffer + 10;
                    if (buffer <= 100)
                    {
                        device.AudioEndpointVolume.MasterVolumeLevelScalar =(float)(buffer/ 100);
                    }
                    else
                    {
                        buffer = 100;
                        device.AudioEndpointVolume.MasterVolumeLevelScalar = (float)(buffer / 100);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else//Windows XP
            {
                try
                {
                    // Converts the percentage back to the XP scale: 40 becomes 50 * 655.35 =
                    // 32767.5, which the int cast truncates to 32767.
                    buffer = (float)(Math.Min(buffer + 10, 100) * 655.35);
                    XPVolumeControl.SetVolume((int)buffer);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

        }
        /// <summary>
        /// Mirror of SetXPorVISTAVolumeAdd: lowers the volume by 10 and stops at 0, so 4
        /// becomes 0.
        /// </summary>
        private bool SetXPorVISTAVolumeSub(bool systemInfo, float buffer)
        {

            if (systemInfo == true)
            {
                try
                {
                    buffer = buffer - 10;
                    if (buffer >= 0)
                    {
                        device.AudioEndpointVolume.MasterVolumeLevelScalar =(float)(buffer/ 100);
                    }
                    else
                    {
                        buffer = 0;
                        device.AudioEndpointVolume.MasterVolumeLevelScalar =(float)(buffer/ 100);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    buffer = (float)(Math.Max(buffer - 10, 0) * 655.35);
                    XPVolumeControl.SetVolume((int)buffer);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true when sound is on and false when it is muted, the opposite of the endpoint's
        /// Mute flag. On XP a GetMute result of 1 means muted and 0 means on; any other value
        /// counts as muted.
        /// </summary>
        private Boolean GetXPorVISTAMute(bool systemInfo)
        {
            if (systemInfo == true)
            {
                return !device.AudioEndpointVolume.Mute;//true:enable,fase:disable
            }
            else
            {
                if (XPVolumeControl.GetMute() == 1)
                {
                    return false;//false:disable
                }
                else if (XPVolumeControl.GetMute() == 0)
                {
                    return true;//true:enable
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// A bMute of true turns sound on and false mutes it, matching GetXPorVISTAMute. The return
        /// value is always true on Vista, while on XP it is false after muting.
        /// </summary>
        private bool SetXPorVISTAMute(bool systemInfo, bool bMute)
        {
            if (systemInfo == true)
            {
                device.AudioEndpointVolume.Mute = !bMute;//ture:mute false:unmute;
                return true;
            }
            else
            {
                if (bMute == true)//true:enable;
                {
                    XPVolumeControl.SetMute(0);
                    return true;
                }
                else
                {
                    XPVolumeControl.SetMute(1);//false(1):disable;
                    return false;
                }
            }
        }

        /// <summary>
        /// Every close request, including those from btn_cancel and btn_sure, is cancelled and
        /// becomes a hide, so the tray process keeps running; the level is also written to CMOS
        /// each time.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            byte buffer;
            buffer = (byte)(backlight * 25 + 5);
            // set backlight state in cmos for post
            WriteCmos_D8D9T11(0xf2, buffer);
            e.Cancel = true;
            this.Hide();
        }

        #region timerforshowwindow and function to show fs2

        /// <summary>
        /// Restarts t with one tick to skip, so GDIForm hides about 1.4 s after the last call;
        /// repeated key presses keep pushing the hide back.
        /// </summary>
        private void timerforshowwindow()
        {
            timerforwindow = 1;
            t.Stop();
            t.Start();
        }

        /// <summary>
        /// Tick handler for t: the first tick after a restart only counts timerforwindow down from
        /// 1 to 0, and the second tick stops the timer and hides the popup.
        /// </summary>
        private void HideStatusPicture_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            if (timerforwindow != 0)
            {
                timerforwindow = timerforwindow - 1;
                return;
            }
            t.Stop();
            GDIForm.Hide();
        }
        #endregion 

        #region timerfordisplaywindow and function to show fs2

        /// <summary>
        /// Shows fs2 and restarts t1 so the choice commits 1.4 s after the last press. With a
        /// single choice (switch 1) the index is always 0. With three choices, a press while fs2 is
        /// hidden shows the current index unchanged, and presses while it is visible step it 0, 1,
        /// 2, 0. Exceptions are swallowed.
        /// </summary>
        void timerfordisplaywindow()
        {
            try
            {
                if (fs2.Visible == true)
                {
                    switch (VideoNumberSwitch)
                    {
                        case 1:
                            PicAndSelenumber = 0;
                            fs2.ListViewChoose(PicAndSelenumber);
                            GDIForm.Hide();
                            fs2.Show();
                            timerfordisplay = 1;
                            t1.Stop();
                            t1.Start();


                            break;
                        case 3:
                            // Cycling example: index 2 becomes (2 + 1) % 3 = 0.
                            PicAndSelenumber = (PicAndSelenumber + 1) % 3;
                            fs2.ListViewChoose(PicAndSelenumber);
                            GDIForm.Hide();
                            fs2.Show();
                            timerfordisplay = 1;
                            t1.Stop();
                            t1.Start();

                            break;
                        default:

                            break;
                    }

                }
                else
                {
                    switch (VideoNumberSwitch)
                    {
                        case 1:
                            PicAndSelenumber = 0;
                            fs2.ListViewChoose(PicAndSelenumber);
                            GDIForm.Hide();
                            fs2.Show();
                            timerfordisplay = 1;
                            t1.Stop();
                            t1.Start();

                            break;
                        case 3:
                            fs2.ListViewChoose(PicAndSelenumber);
                            GDIForm.Hide();
                            fs2.Show();
                            timerfordisplay = 1;
                            t1.Stop();
                            t1.Start();

                            break;

                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// On the second tick it stops t1, lets fs2 update PicAndSelenumber through the ref
        /// argument, hides fs2 and applies that index with DisplayChange_D8D9. The hardware switch
        /// therefore happens only once the presses stop.
        /// </summary>
        private void CounterFunction(object source, System.Timers.ElapsedEventArgs e)
        {
            if (timerfordisplay != 0)
            {
                timerfordisplay = timerfordisplay - 1;
                return;
            }
            t1.Stop();
            fs2.ListViewSelect(ref PicAndSelenumber);
            fs2.Hide();
            DisplayChange_D8D9(PicAndSelenumber);
        }
        #endregion
        #region Device ON/OFF
        /// <summary>
        /// Counts monitor entries in the strings from hwi.GetAll, matching English and Chinese
        /// names for plug-and-play and default monitors, then picks one or three display choices
        /// and rebuilds fs2's list to match. It also refreshes the modem flags through GetDeviceID.
        /// groupBox3 is shown only when DeviceNumber names a device whose exist flag is true.
        /// </summary>
        public void CheckDevice()
        {
            VideoNumber = 0;
            VideoNumberSwitch = 0;
            string[] s = hwi.GetAll();
            try
            {
                #region Counter of Monitor plug and play
                foreach (string value in s)
                {
                    if (value.Contains("即插即用监视器") || value.Contains("Default Monitor") || value.Contains("即插即用監視器")
                        || value.Contains("默認監視器") || value.Contains("Plug and Play Monitor") || value.Contains("默认监视器"))
                    {
                        VideoNumber = VideoNumber + 1;
                    }
                }

                #endregion 
                
                // Without Vista, more than three matching entries are needed for three choices; on
                // Vista, more than one is enough. For example, two matches give three choices only
                // on Vista.
                if (IsVista == false)
                {
                    if (VideoNumber > 3)
                    {
                        VideoNumberSwitch = 3;
                    }
                    else
                    {
                        VideoNumberSwitch = 1;
                    }
                }
                else
                {
                    if (VideoNumber > 1)
                    {
                        VideoNumberSwitch = 3;
                    }
                    else
                    {
                        VideoNumberSwitch = 1;
                    }
                }

                // List entries carry only an index and empty text; entry i corresponds to
                // PicAndSelenumber i.
                switch (VideoNumberSwitch)
                {
                    
                    case 1:
                        fs2.ClearlistView();//clear listview first
                        fs2.AddlistView(0, "");
                        
                        
                        break;
                    case 3:
                        fs2.ClearlistView();//clear listview first
                        fs2.AddlistView(0 , "");
                        fs2.AddlistView(1 , "");
                        fs2.AddlistView(2, "");
                        
                        break;
                }
                GetDeviceID();
                switch (DeviceNumber)
                {
                    case 0:
                        groupBox3.Visible = false;
                        break;
                    case 1:
                        if (IsBlueToothExist == true)
                        {
                            groupBox3.Text = T9_ControlCenter.Properties.Resources.bluetooth;
                            groupBox3.Visible = true;
                        }
                        else
                        {
                            groupBox3.Text = T9_ControlCenter.Properties.Resources.bluetooth;
                            groupBox3.Visible = false;
                        }
                        break;
                    case 2:
                        if (IsModem3GExist == true)
                        {
                            groupBox3.Text = T9_ControlCenter.Properties.Resources.Modem3G;
                            groupBox3.Visible = true;
                        }
                        else
                        {
                            groupBox3.Text = T9_ControlCenter.Properties.Resources.Modem3G;
                            groupBox3.Visible = false;
                        }
                        break;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #endregion 
        #region ChangeResolution
        /// <summary>
        /// Applies a new mode only when the width or height differs from the primary screen's
        /// current bounds, so a call with the current size does nothing even if frequency or depth
        /// differ. dmFields marks the four fields set here, and flags 0 applies the change
        /// dynamically.
        /// </summary>
        private void ChangeResolution(int width, int height, int frequency, int bitsperpel)
        {

            if (width != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width || height != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)
            {
                DEVMODE dm = new DEVMODE();
                dm.dmBitsPerPel = bitsperpel;
                // dmSize is measured from this managed layout so the API receives the size of the
                // record it is actually given.
                dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
                dm.dmPelsWidth = width;
                dm.dmPelsHeight = height;
                dm.dmDisplayFrequency = frequency;
                dm.dmFields = DEVMODE.DM_BITSPERPEL | DEVMODE.DM_PELSWIDTH | DEVMODE.DM_PELSHEIGHT | DEVMODE.DM_DISPLAYFREQUENCY;
                ChangeDisplaySettings(ref dm, 0);
            }
        }
        #endregion 
        /// <summary>
        /// Messages 0x16 and 0x11 both clear WParam, save the backlight level to CMOS, remove the
        /// hook and exit the process. Message 536 with WParam 0 removes the hook, and with WParam 7
        /// or 0x12 reinstalls it through Hook_Start, which installs only while hHook is 0. All
        /// other messages go straight to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            byte buffer;
            switch (m.Msg)
            {
                case 0x16:
                    m.WParam = IntPtr.Zero;
                    buffer = (byte)(backlight * 25 + 5);
                    WriteCmos_D8D9T11(0xf2, buffer);
                     Hook_Clear();

                    this.D9notifyIcon.Visible = false;
                    System.Environment.Exit(0);
                    base.WndProc(ref m);
                    return;
                case 0x11:
                    m.WParam = IntPtr.Zero;
                    buffer = (byte)(backlight * 25 + 5);
                    WriteCmos_D8D9T11(0xf2, buffer);
                    Hook_Clear();

                    this.D9notifyIcon.Visible = false;
                    System.Environment.Exit(0);
                    base.WndProc(ref m);
                    return;
                case 536:
                    if (m.WParam == (IntPtr)0)
                    {
                        Hook_Clear();
                    }
                    else if (m.WParam == (IntPtr)7)
                    {
                        Hook_Start();
                    }
                    else if (m.WParam == (IntPtr)0x12)
                    {
                        Hook_Start();
                    }
                    base.WndProc(ref m);
                    return;
                default:
                    base.WndProc(ref m);
                    return;
            }
        }
        /// <summary>
        /// Sends the chosen display index 0-2 to the hardware. Nothing is written when only one
        /// choice exists or the index is out of range, yet the method still returns true whenever
        /// the driver initialises. On 3926 codes index i becomes byte 116 + i through
        /// Set68PortValue_3926; on other codes it is the 3910 sequence whose last byte is i.
        /// </summary>
        private Boolean DisplayChange_D8D9(int i)
        {
            
            if (Driver_InitializeWinIo() == true)
            {
                if ((VersionAtom3926.Contains(GetVersion(3)) == true))//for 3926
                {
                    switch (VideoNumberSwitch)
                    {
                        case 3:
                            int number;
                            number = i;
                            switch (number)
                            {
                                case 0x00:
                                    Set68PortValue_3926(116);
                                    break;
                                case 0x01:
                                    Set68PortValue_3926(117);
                                    break;
                                case 0x02:
                                    Set68PortValue_3926(118);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else //for 3910
                {
                    switch (VideoNumberSwitch)
                    {
                        case 3:
                            int number;
                            number = i;
                            switch (number)
                            {
                                
                                case 0x00:
                                    // Each 3910 step writes 0xff to 0x221 and a selector to 0x222,
                                    // then the byte to 0x223. Selectors 0x10 and 0x12 receive 0x26
                                    // and 0xbb, and selector 0x13 then receives the display index.
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x10);
                                    Driver_SetPortByteVal(0x223, 0x26);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x12);
                                    Driver_SetPortByteVal(0x223, 0xbb);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x13);
                                    Driver_SetPortByteVal(0x223, 0x00);
                                    break;
                                case 0x01:
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x10);
                                    Driver_SetPortByteVal(0x223, 0x26);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x12);
                                    Driver_SetPortByteVal(0x223, 0xbb);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x13);
                                    Driver_SetPortByteVal(0x223, 0x01);
                                    break;
                                case 0x02:
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x10);
                                    Driver_SetPortByteVal(0x223, 0x26);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x12);
                                    Driver_SetPortByteVal(0x223, 0xbb);
                                    Driver_SetPortByteVal(0x221, 0xff);
                                    Driver_SetPortByteVal(0x222, 0x13);
                                    Driver_SetPortByteVal(0x223, 0x02);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return (true);
            }
            else return (false);
        }
        // close controlcenter
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Form1_FormClosing turns this Close into a hide, so the button only dismisses the
            // window.
            this.Close();
        }
        // apply and save
        private void btn_apply_Click(object sender, EventArgs e)
        {
            // Reads the three radio pairs into the cached states; only the Enable button counts as
            // on, so a pair with neither button checked reads as off.
            if (radioButtonEnableBlue.Checked)
            {
                BToothState = true;
            }
            else
            {
                BToothState = false;
            }
            if (radioButtonEnableTouch.Checked)
            {
                TPadState = true;
            }
            else
            {
                TPadState = false;
            }
            if (radioButtonEnableWire.Checked)
            {
                WLanState = true;
            }
            else
            {
                WLanState = false;
            }

            // The level must stay within 0-10: level 10 gives register value 246 and CMOS byte
            // 255, the largest values this byte arithmetic can hold. Mode 2 applies the level
            // exactly.
            backlight = (byte)(trackBarForbacklight.Value);
            SetBackLightForD9(backlight, 2);
            // The 100 ms pauses space out consecutive hardware commands, which are sent in the
            // order backlight, Bluetooth, touchpad, wireless.
            Thread.Sleep(100);
            // 3926 machines receive single command bytes through Set68PortValue_3926; every other
            // code falls through to the 3910 read-modify-write sequences.
            if ((VersionAtom3926.Contains(GetVersion(3))) == true)
            {
                SetBlueTooth_3926(BToothState);
                Thread.Sleep(100);
                SetTouchPad_3926(TPadState);
                Thread.Sleep(100);
                SetWireLan_3926(WLanState);

            }
            else
            {

                SetBlueTooth_3910(BToothState);
                Thread.Sleep(100);
                SetTouchPad_3910(TPadState);
                Thread.Sleep(100);
                SetWireLan_3910(WLanState);
            }

            byte buffer;
            buffer = (byte)(backlight * 25 + 5);
            // set backlight state in cmos for post
            WriteCmos_D8D9T11(0xf2, buffer);
        }

        /// <summary>
        /// Same steps as btn_apply_Click, followed by Close, which Form1_FormClosing turns into a
        /// hide.
        /// </summary>
        private void btn_sure_Click(object sender, EventArgs e)
        {
            
            if (radioButtonEnableBlue.Checked)
            {
                BToothState = true;
            }
            else
            {
                BToothState = false;
            }
            if (radioButtonEnableTouch.Checked)
            {
                TPadState = true;
            }
            else
            {
                TPadState = false;
            }
            if (radioButtonEnableWire.Checked)
            {
                WLanState = true;
            }
            else
            {
                WLanState = false;
            }
            
            backlight = (byte)(trackBarForbacklight.Value);
            SetBackLightForD9(backlight, 2);
            Thread.Sleep(100);
            if ((VersionAtom3926.Contains(GetVersion(3))) == true)
            {
                SetBlueTooth_3926(BToothState);
                Thread.Sleep(100);
                SetTouchPad_3926(TPadState);
                Thread.Sleep(100);
                SetWireLan_3926(WLanState);

            }
            else
            {

                SetBlueTooth_3910(BToothState);
                Thread.Sleep(100);
                SetTouchPad_3910(TPadState);
                Thread.Sleep(100);
                SetWireLan_3910(WLanState);
            }

            byte buffer;
            buffer = (byte)(backlight * 25 + 5);
            // set backlight state in cmos for post
            WriteCmos_D8D9T11(0xf2, buffer);
            Close();
        }
        #region resource for different version of language
        /// <summary>
        /// Reapplies localized resources after the UI culture change: first to the form's direct
        /// child controls, then to the tray menu items and their submenu items, then to the form
        /// itself under the key $this. Each stage has its own empty catch, so a failure ends only
        /// that stage. The first loop does not visit controls nested inside the group boxes.
        /// </summary>
        private void ApplyResource()
        {
            //從Resource 檔取得這個表單物件的資源檔，表單名稱需加上組件名稱才能找到這個表單的資源檔。 
            ComponentResourceManager objResources = new ComponentResourceManager(typeof(Form1));
            try
            {
                foreach (Control c in this.Controls)
                {
                    objResources.ApplyResources(c, c.Name);

                }
            }
            catch
            {
            }

            try
            {


                // The foreach casts every menu entry to ToolStripMenuItem, so any other kind of
                // entry throws and ends this stage.
                foreach (ToolStripMenuItem item1 in this.D9contextMenuStrip.Items)
                {
                    objResources.ApplyResources(item1, item1.Name);
                    foreach (ToolStripMenuItem item2 in item1.DropDownItems)
                    {
                        objResources.ApplyResources(item2, item2.Name);

                    }
                }

            }
            catch
            {
            }

            try
            {
                objResources.ApplyResources(this, "$this");//將資源檔套用到表單物件上。
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Reads a base address from PCI bus 0, device 0x1d, function 7, register 0x10, then tests
        /// two status bytes at that base plus an offset: 0x80/0x81 for the EQA and EL5 codes,
        /// 0x78/0x79 otherwise. Bit 0 of the first byte or bit 5 of the second marks the modem
        /// present and sets DeviceNumber to 2. If neither bit is set, both flags stay false and
        /// DeviceNumber keeps its earlier value.
        /// </summary>
        public void GetDeviceID()
        {
            try
            {
                IsModem3GExist = false;
                IsBlueToothExist = false;
                ulong i = Driver_GetPCIDevData(0, 7, 0x10, 0x1d);
                if ((GetVersion(3).Contains("EQA")) == true || (GetVersion(3).Contains("EL5")) == true) //  for 3910 
                {
                    // For example, a byte of 0x21 at base + 0x81 has bit 5 (0x20) set, so the
                    // modem counts as present.
                    if (((Driver_GetMemoryByteVal(i + 0x80) & 0x01) == 1) || ((Driver_GetMemoryByteVal(i + 0x81) & 0x20) == 0x20))
                    {
                        IsModem3GExist = true;
                        DeviceNumber = 2;
                    }
                }
                else
                {
                    if (((Driver_GetMemoryByteVal(i + 0x78) & 0x01) ==  1) || ((Driver_GetMemoryByteVal(i + 0x79) & 0x20) == 0x20))
                    {
                        IsBlueToothExist = false;
                        IsModem3GExist = true;
                        DeviceNumber = 2;
                    }
                }
            }
            catch
            {
            }
        }
        #region get version
        /// <summary>
        /// Returns the first number characters of an identification string, choosing its source by
        /// the first byte: 0x36 ('6') at 0xfff04010 or 0x45 ('E') at 0xfff84010, the leading
        /// characters of the 3926 and 3910 lists. Any other first byte, or an exception, returns
        /// noknown, which matches neither list. Callers always ask for 3 characters.
        /// </summary>
        public string GetVersion(int number)
        {
            try
            {
                string atom = null;


                if ((Driver_GetMemoryByteVal(0xfff04010) == 0x36) == true)//old hardware
                {
                    for (int i = 0; i < number; i++)
                    {
                        // Each byte is cast straight to a char and appended, so the result is
                        // exactly number characters long.
                        atom = atom + (char)(Driver_GetMemoryByteVal(0xfff04010 + (ulong)i));

                    }
                    return atom;

                }
                else if ((Driver_GetMemoryByteVal(0xfff84010) == 0x45) == true)//new hardware
                {
                    for (int i = 0; i < number; i++)
                    {
                        atom = atom + (char)(Driver_GetMemoryByteVal(0xfff84010 + (ulong)i));

                    }
                    return atom;
                }
                else
                {
                    return "noknown";
                }
            }
            catch
            {
                return "noknown";
            }
        }
        #endregion
        #region Other contextstrip
        /// <summary>
        /// Passes the assembly's product version to fs3 before showing it.
        /// </summary>
        private void abortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fs3.SetVersion(Application.ProductVersion);
            fs3.Show();
        }

        /// <summary>
        /// Refreshes the radio buttons from the cached states and takes the level from the track
        /// bar, not the other way round, then clears bHide so Form1_Activated stops hiding the
        /// window.
        /// </summary>
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateUI(WLanState, BToothState, TPadState);
            backlight = (byte)(trackBarForbacklight.Value);
            bHide = false;
            this.Show();
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            if (bHide)
            {
                this.Hide();
            }
        }

        #endregion Other contextstrip
        #region using d8d9 control oasis 3926,7D8 intel
        /// <summary>
        /// Spins with no delay or time limit until bit 1 of port 0x6c reads 0; Set68PortValue_3926
        /// waits here before every write to 0x68.
        /// </summary>
        public void WaitForIBF_3926()
        {
            if (Driver_InitializeWinIo() == true)
            {
                do
                {
                } while ((Driver_GetPortByteVal(0x6c) & 0x02) == 0x02);
            }
        }
        /// <summary>
        /// Spins with no time limit until bit 0 of port 0x6c reads 1.
        /// </summary>
        public void WaitForOBF_3926()
        {

            if (Driver_InitializeWinIo() == true)
            {
                do
                {
                } while ((Driver_GetPortByteVal(0x6c) & 0x01) == 0x00);
            }
        }
        /// <summary>
        /// Sends one command byte: it waits for bit 1 of 0x6c to clear, writes the byte to 0x68,
        /// pauses 10 ms, then writes 0xff to 0x6c whether or not the write succeeded. Returns the
        /// result of the 0x68 write, or false if the driver does not initialise.
        /// </summary>
        public bool Set68PortValue_3926(byte data)
        {
            if (Driver_InitializeWinIo() == true)
            {
                WaitForIBF_3926();
                if (Driver_SetPortByteVal(0x68, data) == true)
                {
                    Thread.Sleep(10);
                    Driver_SetPortByteVal(0x6c, 0xff);
                    return true;
                }
                else
                {
                    Thread.Sleep(10);
                    Driver_SetPortByteVal(0x6c, 0xff);
                    return false;
                }
                
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region display switch button
        /// <summary>
        /// Rescans the monitors only while fs2 is hidden, so a press in the middle of a selection
        /// keeps the current list and index; the handlers for scan codes 0x71 and 0x73 do the same.
        /// </summary>
        private void btn_displayswitch_Click(object sender, EventArgs e)
        {
            if (fs2.Visible == false)
            {
                CheckDevice();
            }
            timerfordisplaywindow();
        }
        #endregion
        #region Hook program win vista can not set hook duiring to GDI change window
        /// <summary>
        /// Initialises the driver, retrying for about ten seconds, then picks the backlight scale
        /// and enables key handling with command 0x40 or the 3910 sequence. Only while hHook is 0
        /// does it install the hook, choose the audio path, read the wireless, touchpad, Bluetooth
        /// and backlight state and update the form. Any failure, including an unrecognised version
        /// code, shows a message and exits the process.
        /// </summary>
        public void Hook_Start()
        {
            try
            {
                if (InitializeDriver() == true)
                {
                    string atom = null;

                    // Two bytes read as characters form a decimal number, for example 3 and 5
                    // giving 35. A value of 33 or more selects the 0x4c + n*0x11 scale; non-digit
                    // bytes make int.Parse throw into the catch below, which exits.
                    for (int i = 0; i < 2; i++)
                    {
                        atom = atom + (char)(Driver_GetMemoryByteVal(0xffffffe6 + (ulong)i));
                    }
                    if (int.Parse(atom) >= 33)
                    {
                        newbacklight = true;
                    }
                    else
                    {
                        newbacklight = false;
                    }

                    // 3926 machines must accept command 0x40 before the hook is installed.
                    if ((VersionAtom3926.Contains(GetVersion(3)) == true))
                    {
                        if (Set68PortValue_3926(0x40) == true)
                        {

                            if (hHook == 0)
                            {
                                KeyBoardHookProcedure = new HookProc(KeyBoardHookProc);
                                // Thread id 0 plus this process's module handle make the hook
                                // global; low-level hooks are called back on the installing
                                // thread, so the callback runs between this form's own messages.
                                hHook = SetWindowsHookEx(WH_KEYBOARD_LL, KeyBoardHookProcedure, GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName), 0);
                                // Any result other than the two names tested here leaves IsVista
                                // unchanged and device unset.
                                if (GetOperationSystemInformation() == "Windows Vista")
                                {
                                    IsVista = true;

                                    MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
                                    device = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                                }
                                else if (GetOperationSystemInformation() == "Windows XP")
                                {
                                    IsVista = false;
                                }

                                // These reads overwrite the cached fields before UpdateUI copies
                                // them to the radio buttons and the track bar receives the current
                                // level.
                                WireLanState_3926(ref WLanState);
                                TouchPadState_3926(ref TPadState);
                                BlueToothState_3926(ref BToothState);
                                BackLightStateForD9(ref backlight);

                                trackBarForbacklight.Value = (int)backlight;
                                UpdateUI(WLanState, BToothState, TPadState);
                                // A zero handle at this point means SetWindowsHookEx failed, and
                                // Hook_Clear then resets the hardware side.
                                if (hHook == 0)

                                { Hook_Clear(); }

                            }
                        }
                        else
                        {
                            // A rejected 0x40 command ends the process without installing the
                            // hook.
                            MessageBox.Show("set port error");
                            System.Environment.Exit(0);
                        }
                    }
                    else if ((VersionAtom3910.Contains(GetVersion(3)) == true))
                    {
                        // The 3910 enable sequence: selector 0x12 receives 0xaa, selector 0x13
                        // receives 0x01 and selector 0x10 receives 0x26. The && chain stops at the
                        // first failed write and sends the process to the error exit.
                        if ((Driver_SetPortByteVal(0x221, 0xff) == true)
                            && (Driver_SetPortByteVal(0x222, 0x12) == true)
                            && (Driver_SetPortByteVal(0x223, 0xaa) == true)//for 3A7,171
                            && (Driver_SetPortByteVal(0x221, 0xff) == true)
                            && (Driver_SetPortByteVal(0x222, 0x13) == true)
                            && (Driver_SetPortByteVal(0x223, 0x01) == true)
                            && (Driver_SetPortByteVal(0x221, 0xff) == true)
                            && (Driver_SetPortByteVal(0x222, 0x10) == true)
                            && (Driver_SetPortByteVal(0x223, 0x26) == true))
                        {

                            if (hHook == 0)
                            {
                                KeyBoardHookProcedure = new HookProc(KeyBoardHookProc);
                                hHook = SetWindowsHookEx(WH_KEYBOARD_LL, KeyBoardHookProcedure, GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName), 0);
                                if (GetOperationSystemInformation() == "Windows Vista")
                                {
                                    IsVista = true;

                                    MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
                                    device = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                                }
                                else if (GetOperationSystemInformation() == "Windows XP")
                                {
                                    IsVista = false;
                                }
                                // Unlike the 3926 branch, this one makes abortToolStripMenuItem
                                // and showToolStripMenuItem visible.
                                this.abortToolStripMenuItem.Visible = true;
                                this.showToolStripMenuItem.Visible = true;

                                WireLanState_3910(ref WLanState);
                                TouchPadState_3910(ref TPadState);
                                BlueToothState_3910(ref BToothState);
                                BackLightStateForD9(ref backlight);

                                trackBarForbacklight.Value = (int)backlight;
                                UpdateUI(WLanState, BToothState, TPadState);
                                if (hHook == 0)

                                { Hook_Clear(); }

                            }
                        }
                        else
                        {
                            MessageBox.Show("set port error");
                            System.Environment.Exit(0);
                        }
                    }


                    else
                    {
                        // Every other version code, including noknown, ends the process here.
                        MessageBox.Show("this application can not run on this computer!");
                        System.Environment.Exit(0);
                    }
                }
                else
                {
                    MessageBox.Show("Initialize IO error");
                    Environment.Exit(0);
                }

            }
            catch
            {
                // This catch covers int.Parse, the audio enumerator and the driver calls; the hook
                // is removed before the process exits.
                MessageBox.Show("set hook error,restart controlcenter pls");
                Hook_Clear();
                System.Environment.Exit(0);
            }


        }

        /// <summary>
        /// Reverses Hook_Start: sends 0x41 on 3926 codes, or on every other code the 3910 sequence
        /// with byte 0x00 at selector 0x13. Only after that succeeds does it unhook, reset hHook to
        /// 0 and shut the driver down; if UnhookWindowsHookEx fails it throws before the shutdown.
        /// A failed hardware step shows a message and leaves the hook in place.
        /// </summary>
        public void Hook_Clear()
        {
            if ((VersionAtom3926.Contains(GetVersion(3)) == true))
            {
                if (Set68PortValue_3926(0x41) == true)
                {

                    bool ret = true;

                    if (hHook != 0)
                    {

                        ret = UnhookWindowsHookEx(hHook);

                        hHook = 0;

                    }



                    if (ret == false) throw (new Exception("UnhookWindowsHookEx failed."));
                    Driver_ShutdownWinIo();
                }
                else
                {
                    MessageBox.Show("hook_clear error");
                }
            }
            else
            {
                // Same writes as Hook_Start's 3910 sequence, except that selector 0x13 receives
                // 0x00 instead of 0x01.
                if ((Driver_SetPortByteVal(0x221, 0xff) == true)
                    && (Driver_SetPortByteVal(0x222, 0x12) == true)
                    && (Driver_SetPortByteVal(0x223, 0xaa) == true)//for 3A7,171
                    && (Driver_SetPortByteVal(0x221, 0xff) == true)
                    && (Driver_SetPortByteVal(0x222, 0x13) == true)
                    && (Driver_SetPortByteVal(0x223, 0x00) == true)
                                                && (Driver_SetPortByteVal(0x221, 0xff) == true)
                    && (Driver_SetPortByteVal(0x222, 0x10) == true)
                    && (Driver_SetPortByteVal(0x223, 0x26) == true))
                {
                    bool ret = true;
                    if (hHook != 0)
                    {

                        ret = UnhookWindowsHookEx(hHook);

                        hHook = 0;

                    }

                    if (ret == false) throw (new Exception("UnhookWindowsHookEx failed."));
                    Driver_ShutdownWinIo();
                }
                else
                {
                    MessageBox.Show("hook_clear error");
                }
            }



        }


        /// <summary>
        /// Negative codes go straight to the next hook. Every matched event, press or release,
        /// returns 1, so the key never reaches other programs, while the action runs only for
        /// events carrying KeyPressMark. Unlisted keys are passed on unchanged.
        /// </summary>
        public int KeyBoardHookProc(int nCode, int wParam, IntPtr lParam)
        {
            if (nCode < 0)
                return CallNextHookEx(hHook, nCode, wParam, lParam);

            // lParam points to the hook's event record, and copying it into the sequential class
            // exposes scanCode and flags; only the low byte of scanCode is compared.
            KeyBoardHookStruct kbhs = (KeyBoardHookStruct)Marshal.PtrToStructure(lParam, typeof(KeyBoardHookStruct));
            // Scan codes 0x20, 0x2e and 0x30 match only with bit 0x1 of flags set, and the other
            // listed codes only with it clear, so the same code with the other bit value is passed
            // on untouched.
            if (
                (((kbhs.scanCode & 0xff) == 0x20 || (kbhs.scanCode & 0xff) == 0x2e || (kbhs.scanCode & 0xff) == 0x30) && (kbhs.flags & 0x1) == 0x1)
                ||
                (((kbhs.scanCode & 0xff) == 0x64 || (kbhs.scanCode & 0xff) == 0x59 || (kbhs.scanCode & 0xff) == 0x5a
                  || (kbhs.scanCode & 0xff) == 0x67 || (kbhs.scanCode & 0xff) == 0x71 || (kbhs.scanCode & 0xff) == 0x5b
                  || (kbhs.scanCode & 0xff) == 0x65 || (kbhs.scanCode & 0xff) == 0x66 || (kbhs.scanCode & 0xff) == 0x70
                  || (kbhs.scanCode & 0xff) == 0x6d || (kbhs.scanCode & 0xff) == 0x73 || (kbhs.scanCode & 0xff) == 0x62
                  || (kbhs.scanCode & 0xff) == 0x6e || (kbhs.scanCode & 0xff) == 0x75 || (kbhs.scanCode & 0xff) == 0x77)
                &&
                ((kbhs.flags & 0x1) == 0x0)
                )
               )
            {

                // act only when the key is released (0x80 = KeyPressMark)
                if ((kbhs.flags & KeyPressMark) != 0)
                {
                    switch (kbhs.scanCode & 0xff)
                    {

                        // Mute
                        case 0x20:
                            {
                                
                                // GetXPorVISTAMute is true while sound is on, so this branch mutes
                                // and shows the mute picture; the else branch turns sound on and
                                // shows the level picture for the current volume.
                                if (GetXPorVISTAMute(IsVista) == true)
                                {
                                    SetXPorVISTAMute(IsVista, false);
                                    SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_静音_);
                                    if (fs2.Visible == true)
                                    {
                                        fs2.Hide();
                                    }
                                    GDIForm.Show();
                                    timerforshowwindow();
                                    break;
                                }
                                else
                                {
                                    SetXPorVISTAMute(IsVista, true);
                                    GetVolumenumber((int)GetXPorVISTAVolume(IsVista));
                                    timerforshowwindow();
                                    break;
                                }
                            }
                        // Decrease Volume
                        case 0x2e:

                            {
                                
                                // Volume keys always turn sound on first, then step by 10 from the
                                // freshly read volume and show the resulting level; for example,
                                // 47 becomes 37 and shows the fourth-level picture.
                                SetXPorVISTAMute(IsVista, true);
                                SetXPorVISTAVolumeSub(IsVista, GetXPorVISTAVolume(IsVista));
                                GetVolumenumber((int)GetXPorVISTAVolume(IsVista));
                                timerforshowwindow();
                                break;
                            }
                        // Increase Volume
                        case 0x30:
                            {
                                SetXPorVISTAMute(IsVista, true);
                                SetXPorVISTAVolumeAdd(IsVista, GetXPorVISTAVolume(IsVista));
                                GetVolumenumber((int)GetXPorVISTAVolume(IsVista));
                                timerforshowwindow();
                                break;
                            }

                        // WLAN Control 3910
                        case 0x65:
                            {
                                // This key only reads the wireless state after a 1 ms pause and
                                // shows it; no switching command is sent here, and UpdateUI brings
                                // the form into line.
                                Thread.Sleep(1);
                                WireLanState_3910(ref WLanState);
                                if (WLanState == true)
                                {
                                    SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.无线装置_开启_);
                                    if (fs2.Visible == true)
                                    {
                                        fs2.Hide();
                                    }
                                    GDIForm.Show();
                                    timerforshowwindow();
                                }
                                else
                                {
                                    SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.无线装置_关闭_);
                                    if (fs2.Visible == true)
                                    {
                                        fs2.Hide();
                                    }
                                    GDIForm.Show();
                                    timerforshowwindow();
                                }
                                UpdateUI(WLanState, BToothState, TPadState);

                                break;
                            }

                        // Backlight level down 3910
                        case 0x59:
                            {
                                // Step pattern shared by the backlight keys: read the level from
                                // the register, step it (mode 1 down, mode 0 up), pause 1 ms, read
                                // back the level the register now holds, then show it, move the
                                // track bar and save level*25+5 to CMOS. For example, level 5
                                // stepped down on the old scale writes 5*24+6-24 = 102, which
                                // reads back as (102-6)/24 = 4.
                                Backlightenable = true;
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 1);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                WriteCmos_D8D9T11(0xf2, buffer);
                                timerforshowwindow();
                                break;
                            }
                        // Backlight level up 3910
                        case 0x64:
                            {
                                Backlightenable = true;
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 0);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                timerforshowwindow();
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                WriteCmos_D8D9T11(0xf2, buffer);
                                break;
                            }
                        // Backlight on/off
                        case 0x66:
                            {
                                // On/off toggle: off writes 0 to the backlight register without
                                // touching backlight, so on can restore the cached level with mode
                                // 2. No picture is shown and CMOS is not updated here.
                                if (Backlightenable == true)
                                {
                                    Backlightenable = false;
                                    Driver_SetPCIDevData(0, 0, 0xf4, 2, 0);
                                }
                                else
                                {
                                    Backlightenable = true;
                                    SetBackLightForD9(backlight, 2);
                                }
                                break;
                            }

                        // Touchpad Control
                        case 0x5a:
                            {
                                // The touchpad key really toggles: it reads the state, sends the
                                // opposite, shows the new state and reads it back. Only the 3910
                                // path calls UpdateUI afterwards.
                                if ((VersionAtom3926.Contains(GetVersion(3)) == true))
                                {
                                    TouchPadState_3926(ref TPadState);
                                    if (TPadState == true)
                                    {
                                        SetTouchPad_3926(false);
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.鼠标按钮_关闭_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                    else
                                    {
                                        SetTouchPad_3926(true);
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.鼠标按钮_开启_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }

                                    TouchPadState_3926(ref TPadState);


                                }
                                else
                                {
                                    TouchPadState_3910(ref TPadState);//
                                    if (TPadState == true)
                                    {
                                        SetTouchPad_3910(false);//
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.鼠标按钮_关闭_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                    else
                                    {
                                        SetTouchPad_3910(true);//
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.鼠标按钮_开启_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }

                                    TouchPadState_3910(ref TPadState);
                                    UpdateUI(WLanState, BToothState, TPadState);
                                }

                                break;

                            }
                        
                        // Display Switch
                        case 0x71:
                            {
                                if (fs2.Visible == false)
                                {
                                    CheckDevice();
                                }
                                timerfordisplaywindow();

                                break;
                            }
                        // T9 bluetooth
                        case 0x70:
                            {
                                // Bluetooth and 3G share bit 1 of the 3910 state byte read by
                                // BlueToothState_3910, so BToothState holds whichever device the
                                // machine has; these branches only read and show it.
                                if (IsBlueToothExist == true)
                                {
                                    System.Threading.Thread.Sleep(5);
                                    BlueToothState_3910(ref BToothState);
                                    if (BToothState == true)
                                    {
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.蓝牙按钮_开启_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                    else
                                    {
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.蓝牙按钮_关闭_);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                    UpdateUI(WLanState, BToothState, TPadState);
                                  
                                        
                                     
                                }
                                if (IsModem3GExist == true)
                                {
                                    if ((GetVersion(3).Contains("EQA")) == true || (GetVersion(3).Contains("EL5")) == true) //  for 3910 
                                    {
                                        System.Threading.Thread.Sleep(5);
                                        BlueToothState_3910(ref BToothState);
                                        if (BToothState == true)
                                        {
                                            SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Gon);
                                            if (fs2.Visible == true)
                                            {
                                                fs2.Hide();
                                            }
                                            GDIForm.Show();
                                            timerforshowwindow();
                                        }
                                        else
                                        {
                                            SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Goff);
                                            if (fs2.Visible == true)
                                            {
                                                fs2.Hide();
                                            }
                                            GDIForm.Show();
                                            timerforshowwindow();
                                        }
                                        UpdateUI(WLanState, BToothState, TPadState);




                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(5);
                                        BlueToothState_3910(ref BToothState);
                                        if (BToothState == true)
                                        {
                                            SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Gon);
                                            if (fs2.Visible == true)
                                            {
                                                fs2.Hide();
                                            }
                                            GDIForm.Show();
                                            timerforshowwindow();
                                        }
                                        else
                                        {
                                            SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Goff);
                                            if (fs2.Visible == true)
                                            {
                                                fs2.Hide();
                                            }
                                            GDIForm.Show();
                                            timerforshowwindow();
                                        }
                                        UpdateUI(WLanState, BToothState, TPadState);
                                    }
                                }
                                break;
                            }

                        // Backlight level up 6926
                        case 0x5b:
                            {
                                Backlightenable = true;
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 0);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                timerforshowwindow();
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                // set backlight state in cmos for post
                                WriteCmos_D8D9T11(0xf2, buffer);
                                break;
                            }
                        // Backlight level down 6926
                        case 0x67:
                            {
                                Backlightenable = true;
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 1);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                timerforshowwindow();
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                // set backlight state in cmos for post
                                WriteCmos_D8D9T11(0xf2, buffer);
                                break;
                            }
                      
                        // WLAN Control 6926
                        case 0x6d:
                            {

                                WireLanState_3926(ref WLanState);
                                if (WLanState == true)
                                {

                                    SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.无线装置_开启_);
                                    if (fs2.Visible == true)
                                    {
                                        fs2.Hide();
                                    }
                                    GDIForm.Show();
                                    timerforshowwindow();
                                }
                                else
                                {

                                    SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.无线装置_关闭_);
                                    if (fs2.Visible == true)
                                    {
                                        fs2.Hide();
                                    }
                                    GDIForm.Show();
                                    timerforshowwindow();
                                }
                                UpdateUI(WLanState, BToothState, TPadState);



                                break;
                            }
                        // Display Switch 6926
                        case 0x73:
                            {
                                if (fs2.Visible == false)
                                {
                                    CheckDevice();
                                }
                                timerfordisplaywindow();

                                break;
                            }
                        // Backlight on/off 6926
                        case 0x62:
                            {
                                if (Backlightenable == true)
                                {
                                    Backlightenable = false;
                                    Driver_SetPCIDevData(0, 0, 0xf4, 2, 0);
                                }
                                else
                                {
                                    Backlightenable = true;
                                    SetBackLightForD9(backlight, 2);
                                }
                                break;
                            }
                        // Backlight level up
                        case 0x6e:
                            {
                                // These two level keys leave Backlightenable as it was, so after
                                // an off press the next on/off press still takes the restore
                                // branch.
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 0);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                timerforshowwindow();
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                // set backlight state in cmos for post
                                WriteCmos_D8D9T11(0xf2, buffer);
                                break;
                            }
                        // Backlight level down
                        case 0x75:
                            {
                                BackLightStateForD9(ref backlight);
                                SetBackLightForD9(backlight, 1);
                                Thread.Sleep(1);
                                BackLightStateForD9(ref backlight);
                                GetBacklightnumber(backlight);
                                trackBarForbacklight.Value = (int)backlight;
                                byte buffer;
                                buffer = (byte)(backlight * 25 + 5);
                                // set backlight state in cmos for post
                                WriteCmos_D8D9T11(0xf2, buffer);
                                timerforshowwindow();
                                break;
                            }
                        // 3G control 6926
                        case 0x77:
                            {
                                // 3926 3G key: reads bit 1 through BlueToothState_3926 and shows
                                // it only when a modem was detected; UpdateUI runs either way.
                                if (IsModem3GExist == true)
                                {
                                    System.Threading.Thread.Sleep(5);
                                    BlueToothState_3926(ref BToothState);
                                    if (BToothState == true)
                                    {
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Gon);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                    else
                                    {
                                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources._3Goff);
                                        if (fs2.Visible == true)
                                        {
                                            fs2.Hide();
                                        }
                                        GDIForm.Show();
                                        timerforshowwindow();
                                    }
                                }
                                UpdateUI(WLanState, BToothState, TPadState);


                                break;
                            }

                        default:
                            {
                                break;
                            }

                    }

                }
                return (1); // Eats the key.
            }
            return (CallNextHookEx(hHook, nCode, wParam, lParam));
        }

        #region 3910 command
        /// <summary>
        /// Reads the 3910 state byte: selector 0x10 receives code 0x58, and after 1 ms selector
        /// 0x12 returns the byte at 0x223, whose bit 0 is wireless. enabled receives the state, with
        /// true meaning on; the return value reports only whether the driver initialised.
        /// </summary>
        private Boolean WireLanState_3910(ref Boolean enabled)//3910=true
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x10);
                Driver_SetPortByteVal(0x223, 0x58);

                System.Threading.Thread.Sleep(1);

                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x12);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x223);
                if ((buffer & 0x01) == 0x01)
                {
                    enabled = true;
                }
                else
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same read as WireLanState_3910 but tests bit 1, which holds Bluetooth or 3G; for
        /// example, a byte of 0x03 reports both wireless and this device on.
        /// </summary>
        private Boolean BlueToothState_3910(ref Boolean enabled)//3910
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x10);
                Driver_SetPortByteVal(0x223, 0x58);//bluebooth or 3G
                System.Threading.Thread.Sleep(1);
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x12);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x223);
                if ((buffer & 0x02) == 0x02)
                {
                    enabled = true;
                }
                else
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Read-modify-write of the state byte: it reads the byte as above, sets or clears bit 1,
        /// writes it back at selector 0x12, then sends code 0x59. For example, 0x03 with enabled false
        /// becomes 0x01, leaving the wireless bit alone. If any write-back step fails it returns
        /// false and 0x59 is not sent.
        /// </summary>
        private Boolean SetBlueTooth_3910(Boolean enabled)//enabled=1 need to set 1 ;enabled=0 set 0
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x10);
                Driver_SetPortByteVal(0x223, 0x58);
                System.Threading.Thread.Sleep(1);
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x12);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x223);
                if (enabled == true)
                {
                    buffer = (byte)(buffer | 0x02);

                }
                else
                {
                    buffer = (byte)(buffer & 0xfd);
                }
                if ((Driver_SetPortByteVal(0x221, 0xff) == true)
                    && (Driver_SetPortByteVal(0x222, 0x12) == true)
                    && (Driver_SetPortByteVal(0x223, buffer) == true))
                {
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x10);
                    Driver_SetPortByteVal(0x223, 0x59);
                    return true;
                }
                return false;
            }
            return false;

        }
        /// <summary>
        /// Sends code 0x36, then byte 0xa0 at selector 0x12 for on or 0xa1 for off. It reads
        /// nothing back and returns true whenever the driver initialises.
        /// </summary>
        private Boolean SetTouchPad_3910(Boolean enabled)
        {
            if (Driver_InitializeWinIo() == true)
            {
                if (enabled == true)
                {
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x10);
                    Driver_SetPortByteVal(0x223, 0x36);
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x12);
                    Driver_SetPortByteVal(0x223, 0xa0);
                }
                else
                {
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x10);
                    Driver_SetPortByteVal(0x223, 0x36);
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x12);
                    Driver_SetPortByteVal(0x223, 0xa1);
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Same read-modify-write as SetBlueTooth_3910, applied to bit 0: for example, 0x02 with
        /// enabled true becomes 0x03.
        /// </summary>
        private Boolean SetWireLan_3910(Boolean enabled)//enabled=1 set 1 , enabled=0 set 0
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x10);
                Driver_SetPortByteVal(0x223, 0x58);
                System.Threading.Thread.Sleep(1);
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x12);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x223);
                if (enabled == true)
                {
                    buffer = (byte)(buffer | 0x01);

                }
                else
                {
                    buffer = (byte)(buffer & 0xfe);
                }
                if ((Driver_SetPortByteVal(0x221, 0xff) == true)
                    && (Driver_SetPortByteVal(0x222, 0x12) == true)
                    && (Driver_SetPortByteVal(0x223, buffer) == true))
                {
                    Driver_SetPortByteVal(0x221, 0xff);
                    Driver_SetPortByteVal(0x222, 0x10);
                    Driver_SetPortByteVal(0x223, 0x59);
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Sends code 0x35 and reads the byte at selector 0x12: 0x00 means on and 0xfe means off.
        /// Any other byte leaves enabled as it was while the method still returns true.
        /// </summary>
        private Boolean TouchPadState_3910(ref Boolean enabled)
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x10);
                Driver_SetPortByteVal(0x223, 0x35);
                System.Threading.Thread.Sleep(1);
                Driver_SetPortByteVal(0x221, 0xff);
                Driver_SetPortByteVal(0x222, 0x12);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x223);
                if (buffer == (byte)0x00)
                {
                    enabled = true;
                }
                else if (buffer == (byte)0xfe)
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Hands the picture to GDIForm with 200 as the second argument and places the popup
        /// centred for a 374-pixel width near the bottom of the primary work area; a 1024 x 738
        /// area gives left 325 and top 608. The previous picture is disposed only after GDIForm has
        /// the new one, and errors in setting or placing the picture are ignored.
        /// </summary>
        private void SetPerPixelBitmapFilename(System.Drawing.Bitmap file)
        {
            try
            {
                GDIForm.SetBitmap(file, 200);
                Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                int h = r.Height - 130;
                int left = (r.Width - 374) / 2;
                GDIForm.Location = new System.Drawing.Point(left, h);
            }
            catch
            {
 
            }
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = file;
        }
        /// <summary>
        /// Maps a 0-100 volume to one of eleven pictures: 0 or less shows the zero picture, each
        /// band of 10 above that shows the next level (1-10 is level one, 55 is level six), and
        /// anything above 90 shows level ten. It hides fs2 first but does not start the hide timer;
        /// the callers do that.
        /// </summary>
        private void GetVolumenumber(float buffer)
        {
            
            if (buffer > 0 && buffer <= 10)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_一级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 10 && buffer <= 20)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_二级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 20 && buffer <= 30)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_三级_);
                 
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 30 && buffer <= 40)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_四级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 40 && buffer <= 50)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_五级_);
                 
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 50 && buffer <= 60)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_六级_);
                 
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 60 && buffer <= 70)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_七级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 70 && buffer <= 80)
            {

                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_八级_);
                 
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if (buffer > 80 && buffer <= 90)
            {

                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_九级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
            else if(buffer>90)
            {
                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_十级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
             else if (buffer <= 0)
            {

                SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.音量按钮_0级_);
                if (fs2.Visible == true)
                {
                    fs2.Hide();
                }
                GDIForm.Show();
            }
        }
        /// <summary>
        /// Shows the picture for levels 0 to 10; any other value shows nothing and leaves the popup
        /// as it was.
        /// </summary>
        private void GetBacklightnumber(byte blight)
        {
            switch (blight)
            {
                case 0:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_关闭_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 1:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_一级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 2:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_二级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 3:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_三级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 4:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_四级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 5:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_五级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 6:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_六级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 7:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_七级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 8:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_八级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                    case 9:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_九级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                case 10:
                    {
                        SetPerPixelBitmapFilename(T9_ControlCenter.Properties.Resources.亮度按钮_十级_);
                        if (fs2.Visible == true)
                        {
                            fs2.Hide();
                        }
                        GDIForm.Show();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Maps Environment.OSVersion to a name. Every NT major version 6 reports Windows Vista,
        /// and anything not listed reports Unknown, which leaves IsVista unchanged in Hook_Start.
        /// </summary>
        private String GetOperationSystemInformation()
        {
            OperatingSystem os = Environment.OSVersion;


            string osversion = "Unknown";
            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    {
                        switch (os.Version.Minor)
                        {
                            case 0:
                                osversion = "Windows 95";
                                break;
                            case 10:
                                osversion = "Windows 98";
                                break;
                            case 90:
                                osversion = "Windows ME";
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case PlatformID.Win32NT:
                    {
                        switch (os.Version.Major)
                        {
                            case 3:
                                osversion = "Windows NT 3.51";
                                break;
                            case 4:
                                osversion = "Windows NT 4";
                                break;
                            case 5:
                                if (os.Version.Minor == 0)
                                    osversion = "Windows 2000";
                                else if (os.Version.Minor == 1)
                                    osversion = "Windows XP";
                                else if (os.Version.Minor == 2)
                                    osversion = "Windows Server 2003";
                                break;
                            case 6:
                                osversion = "Windows Vista";
                                break;
                                
                        }
                        break;
                    }
            }
            return osversion;
        }
        #region 3926 command
        /// <summary>
        /// 3926 reads go through three ports: 0xf4 to 0x381, a register index to 0x382, then the
        /// byte at 0x383. Bit 0 of index 0x86 is wireless, with 1 meaning on.
        /// </summary>
        private Boolean WireLanState_3926(ref Boolean enabled)//3926=true
        {
            if (Driver_InitializeWinIo() == true)
            {
               
                Driver_SetPortByteVal(0x381, 0xf4);
                Driver_SetPortByteVal(0x382, 0x86);
                
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x383);

                if((buffer & 0x01)==0x01)
                {
                    enabled = true;
                }
                else if ((buffer & 0x01) == 0x00)
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads bit 1 of index 0x86, the same bit G3State_3926 reads; a byte of 0x02 reports on.
        /// </summary>
        private Boolean BlueToothState_3926(ref Boolean enabled)//3926
        {
            if (Driver_InitializeWinIo() == true)
            {

                Driver_SetPortByteVal(0x381, 0xf4);
                Driver_SetPortByteVal(0x382, 0x86);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x383);
                if ((buffer & 0x02) == 0x02)//bit1=1 bluetooth on
                {
                    enabled = true;
                }
                else//bit1=0 bluetooth off
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Performs the same read as BlueToothState_3926.
        /// </summary>
        private Boolean G3State_3926(ref Boolean enabled)//3926
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x381, 0xf4);
                Driver_SetPortByteVal(0x382, 0x86);

                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x383);
                if ((buffer & 0x02) == 0x02)//bit1=1 G3 on
                {
                    enabled = true;
                }
                else//bit1=0 G3 off
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }
 
        /// <summary>
        /// Bit 1 of index 0x76 gives the touchpad state.
        /// </summary>
        private Boolean TouchPadState_3926(ref Boolean enabled)
        {
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x381, 0xf4);
                Driver_SetPortByteVal(0x382, 0x76);
                byte buffer = new byte();
                buffer = Driver_GetPortByteVal(0x383);
                if ((buffer & 0x02) == 0x02)//bit1=1 touchpad on
                {
                    enabled = true;
                }
                else if ((buffer & 0x02) == 0x00)//bit1=0 touchpad off
                {
                    enabled = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the backlight register at PCI (0, 0, 0xf4, 2) back to a level. A register value
        /// of 0, or on the new scale below 0x4c, gives 0; other values use the active scale. Both
        /// scales put level 10 at 0xf6: (0xf6 - 0x4c) / 0x11 = 10 and (0xf6 - 6) / 24 = 10. The ref
        /// value is left unchanged if the driver does not initialise.
        /// </summary>
        private void BackLightStateForD9(ref byte Value)
        {
            if (Driver_InitializeWinIo() == true)
            {
                if (newbacklight == true)
                {
                    Value = (byte)Driver_GetPCIDevData(0, 0, 0xf4, 2);
                    if (Value < 0x4c)
                    {
                        Value = 0;
                    }
                    else
                    {
                        // New-scale example: 0x7f (127) gives (127 - 76) / 17 = 3.
                        Value = (byte)((Value - 0x4c) / 0x11);
                    }
                }
                else
                {
                    Value = (byte)Driver_GetPCIDevData(0, 0, 0xf4, 2);
                    if (Value == 0)
                    {
                        Value = 0;
                    }
                    else
                    {
                        // Old-scale example: 102 gives (102 - 6) / 24 = 4, and integer division
                        // drops any remainder.
                        Value = (byte)((Value - 6) / 24);
                    }
                }
            }
        }
        /// <summary>
        /// Mode 1 steps one level down, mode 0 one level up, and mode 2 sets the given level
        /// exactly; any other mode writes nothing. Stepping down stops at level 0 (0x4c or 6), and
        /// stepping up from level 9 or above writes 0xf6, which reads back as 10. For example, on
        /// the new scale level 8 stepped up writes 8*0x11 + 0x4c + 0x11 = 229, which is level 9.
        /// </summary>
        private void SetBackLightForD9(byte Value, int number)
        {
            if (Driver_InitializeWinIo() == true)
            {
                switch (number)
                {
                    case 1:
                        if (newbacklight == true)
                        {
                            if ((Value * 0x11 + 0x4c - 0x11) >= (0x4c))
                            {
                                Value = (byte)(Value * 0x11 + 0x4c - 0x11);
                                Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                            }
                            else { Value = 0x4c; Driver_SetPCIDevData(0, 0, 0xf4, 2, Value); }
                        }
                        else
                        {
                            if ((Value * 24 + 6 - 24) >= 6)
                            {
                                Value = (byte)(Value * 24 + 6 - 24);
                                Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                            }
                            else { Value = 6; Driver_SetPCIDevData(0, 0, 0xf4, 2, Value); }
                        }
                        break;
                    case 0:

                        if (newbacklight == true)
                        {
                            // 0xe5 is level 9 on this scale, so levels 0-8 step up normally while
                            // 9 and 10 go straight to 0xf6.
                            if ((Value * 0x11 + 0x4c + 0x11) <= (0xe5))

                            {
                                Value = (byte)(Value * 0x11 + 0x4c + 0x11);
                                Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                            }
                            else { Value = 0xf6; Driver_SetPCIDevData(0, 0, 0xf4, 2, Value); }
                        }
                        else
                        {
                            // 0xde is level 9 on the old scale (9*24 + 6 = 222).
                            if ((Value * 24 + 6 + 24) <= (0xde))
                            {
                                Value = (byte)(Value * 24 + 6 + 24);
                                Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                            }
                            else { Value = 0xf6; Driver_SetPCIDevData(0, 0, 0xf4, 2, Value); }
                        }
                        break;
                    case 2:
                        if (newbacklight == true)
                        {
                            // Exact setting: level 10 gives 10*0x11 + 0x4c = 0xf6 and level 0
                            // gives 0x4c; levels above 10 do not fit in the byte.
                            Value = (byte)(Value * 0x11 + 0x4c);
                            Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                        }
                        else
                        {
                            // Old scale: level 4 gives 4*24 + 6 = 102.
                            Value = (byte)(Value * 24 + 6);
                            Driver_SetPCIDevData(0, 0, 0xf4, 2, Value);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Sends 0x70 for wireless on or 0x71 for off through Set68PortValue_3926. Returns true
        /// whenever the driver initialises, even if that send fails.
        /// </summary>
        private Boolean SetWireLan_3926(Boolean enabled)//3926
        {
            if (Driver_InitializeWinIo() == true)
            {
                if (enabled == true)
                {
                    Set68PortValue_3926(0x70);
                }
                else
                {
                    Set68PortValue_3926(0x71);
                }
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Sends 0x72 for on and 0x73 for off, with the same return rule.
        /// </summary>
        private Boolean SetBlueTooth_3926(Boolean enabled)//3926
        {
            if (Driver_InitializeWinIo() == true)
            {
                if (enabled == true)
                {
                    Set68PortValue_3926(0x72);
                }
                else
                {
                    Set68PortValue_3926(0x73);
                }
                return true;
            }
            else return false;

        }

        /// <summary>
        /// Sends 0x4d for on and 0x4e for off, with the same return rule.
        /// </summary>
        private Boolean SetTouchPad_3926(Boolean enabled)
        {

            if (Driver_InitializeWinIo() == true)
            {
                if (enabled == true)
                {
                    Set68PortValue_3926(0x4d);
                }
                else
                {
                    Set68PortValue_3926(0x4e);
                }
                return true;
            }
            else return false;
        }
        #endregion
        /// <summary>
        /// Checking one button of each pair is enough, because radio buttons in the same group box
        /// uncheck their partner.
        /// </summary>
        public void UpdateUI(Boolean wirelan, Boolean bluetooth, Boolean touchpad)
        {

            if (wirelan == true)
            {
                radioButtonEnableWire.Checked = true;
            }
            else
            {
                radioButtonDisableWire.Checked = true;
            }
            if (bluetooth == true)
            {
                radioButtonEnableBlue.Checked = true;
            }
            else
            {
                radioButtonDisableBlue.Checked = true;
            }
            if (touchpad == true)
            {
                radioButtonEnableTouch.Checked = true;
            }
            else
            {
                radioButtonDisableTouch.Checked = true;
            }
        }
        /// <summary>
        /// Writes the index to 0x72, waits 5 ms and reads the value at 0x73; unlike
        /// WriteCmos_D8D9T11, it does not initialise the driver itself.
        /// </summary>
        public byte ReadCmos_D8D9T11(byte index)
        {
            Driver_SetPortByteVal(0x72, index);
            System.Threading.Thread.Sleep(5);
            return (Driver_GetPortByteVal(0x73));
        }

        /// <summary>
        /// Write Cmos ;
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        public void WriteCmos_D8D9T11(byte index, byte data)
        {
            // The index goes to 0x72 before the value goes to 0x73; every caller uses index 0xf2
            // for the backlight level.
            if (Driver_InitializeWinIo() == true)
            {
                Driver_SetPortByteVal(0x72, index);
                Driver_SetPortByteVal(0x73, data);
            }
        }
        #endregion Hook program vista work could not set on gdi
        /// <summary>
        /// Tries up to ten times with a one-second pause after each failure, then once more: eleven
        /// attempts over about ten seconds before it gives up.
        /// </summary>
        public bool InitializeDriver()
        {
            byte i = 0;
            while (i <= 9)
            {
                if (Driver_InitializeWinIo() == false)
                {
                    System.Threading.Thread.Sleep(1000);
                    i++;
                }
                else return true;
            }
            if (Driver_InitializeWinIo() == true) return true;
            else return false;
        }
         /// <summary>
         /// Looks up SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Name under the
         /// local-machine hive and returns its DisplayIcon value as text. A missing entry or value
         /// makes a call on null throw, which the catch turns into Not Find; errors while opening
         /// the parent keys happen outside the try.
         /// </summary>
         public string FindClient(string Name)
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey sofeware = localMachine.OpenSubKey("SOFTWARE");
            RegistryKey microsoft = sofeware.OpenSubKey("Microsoft");
            RegistryKey windows = microsoft.OpenSubKey("Windows");
            RegistryKey currentVersion = windows.OpenSubKey("CurrentVersion");
            RegistryKey uninstall = currentVersion.OpenSubKey("Uninstall");
            try
            {
                RegistryKey uninstallEntry = uninstall.OpenSubKey(Name);
                return uninstallEntry.GetValue("DisplayIcon").ToString();
            }
            catch
            {
                return "Not Find";
            }
        }
        /// <summary>
        /// Starts the DisplayIcon path of the first of three uninstall entries that is found, in
        /// the order shown; a found name is looked up twice, once to test it and once to start it.
        /// </summary>
        public void RunClient()
        {
            if (FindClient("C+WClient_is1") != "Not Find")
            {
                Process.Start(FindClient("C+WClient_is1"));
            }
            else if (FindClient("G3 eWalk") != "Not Find")
            {
                Process.Start(FindClient("G3 eWalk"));
            }
            else if (FindClient("Mobile Partner") != "Not Find")
            {
                Process.Start(FindClient("Mobile Partner"));
            }
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon D9notifyIcon;
        private System.Windows.Forms.ContextMenuStrip D9contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_sure;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_apply;
        private System.Windows.Forms.RadioButton radioButtonDisableWire;
        private System.Windows.Forms.RadioButton radioButtonEnableWire;
        private System.Windows.Forms.RadioButton radioButtonDisableTouch;
        private System.Windows.Forms.RadioButton radioButtonEnableTouch;
        private System.Windows.Forms.RadioButton radioButtonDisableBlue;
        private System.Windows.Forms.RadioButton radioButtonEnableBlue;
        private System.Windows.Forms.TrackBar trackBarForbacklight;
        private System.Windows.Forms.ToolStripMenuItem abortToolStripMenuItem;
        private System.Windows.Forms.Button btn_displayswitch;

        /// <summary>
        /// Disposing the designer container also releases the tray icon and context menu, since
        /// both were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tray icon and context menu inside components so Dispose releases them. Most
        /// text, sizes and positions come from the form's resource file through ApplyResources, and
        /// the track bar moves by 1 on a large change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.D9notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.D9contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.trackBarForbacklight = new System.Windows.Forms.TrackBar();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButtonDisableWire = new System.Windows.Forms.RadioButton();
            this.radioButtonEnableWire = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonDisableTouch = new System.Windows.Forms.RadioButton();
            this.radioButtonEnableTouch = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonDisableBlue = new System.Windows.Forms.RadioButton();
            this.radioButtonEnableBlue = new System.Windows.Forms.RadioButton();
            this.btn_sure = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_apply = new System.Windows.Forms.Button();
            this.btn_displayswitch = new System.Windows.Forms.Button();
            this.D9contextMenuStrip.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarForbacklight)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // D9notifyIcon
            // 
            this.D9notifyIcon.ContextMenuStrip = this.D9contextMenuStrip;
            resources.ApplyResources(this.D9notifyIcon, "D9notifyIcon");
            // 
            // D9contextMenuStrip
            // 
            this.D9contextMenuStrip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.D9contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.abortToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.D9contextMenuStrip.Name = "D9contextMenuStrip";
            resources.ApplyResources(this.D9contextMenuStrip, "D9contextMenuStrip");
            // 
            // showToolStripMenuItem
            // 
            resources.ApplyResources(this.showToolStripMenuItem, "showToolStripMenuItem");
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // abortToolStripMenuItem
            // 
            this.abortToolStripMenuItem.Name = "abortToolStripMenuItem";
            resources.ApplyResources(this.abortToolStripMenuItem, "abortToolStripMenuItem");
            this.abortToolStripMenuItem.Click += new System.EventHandler(this.abortToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.trackBarForbacklight);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.InfoText;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // trackBarForbacklight
            // 
            this.trackBarForbacklight.LargeChange = 1;
            resources.ApplyResources(this.trackBarForbacklight, "trackBarForbacklight");
            this.trackBarForbacklight.Name = "trackBarForbacklight";
            this.trackBarForbacklight.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radioButtonDisableWire);
            this.groupBox7.Controls.Add(this.radioButtonEnableWire);
            this.groupBox7.ForeColor = System.Drawing.SystemColors.InfoText;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // radioButtonDisableWire
            // 
            resources.ApplyResources(this.radioButtonDisableWire, "radioButtonDisableWire");
            this.radioButtonDisableWire.Name = "radioButtonDisableWire";
            this.radioButtonDisableWire.TabStop = true;
            this.radioButtonDisableWire.UseVisualStyleBackColor = true;
            // 
            // radioButtonEnableWire
            // 
            resources.ApplyResources(this.radioButtonEnableWire, "radioButtonEnableWire");
            this.radioButtonEnableWire.Name = "radioButtonEnableWire";
            this.radioButtonEnableWire.TabStop = true;
            this.radioButtonEnableWire.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonDisableTouch);
            this.groupBox2.Controls.Add(this.radioButtonEnableTouch);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.InfoText;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonDisableTouch
            // 
            resources.ApplyResources(this.radioButtonDisableTouch, "radioButtonDisableTouch");
            this.radioButtonDisableTouch.Name = "radioButtonDisableTouch";
            this.radioButtonDisableTouch.TabStop = true;
            this.radioButtonDisableTouch.UseVisualStyleBackColor = true;
            // 
            // radioButtonEnableTouch
            // 
            resources.ApplyResources(this.radioButtonEnableTouch, "radioButtonEnableTouch");
            this.radioButtonEnableTouch.Name = "radioButtonEnableTouch";
            this.radioButtonEnableTouch.TabStop = true;
            this.radioButtonEnableTouch.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonDisableBlue);
            this.groupBox3.Controls.Add(this.radioButtonEnableBlue);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.InfoText;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButtonDisableBlue
            // 
            resources.ApplyResources(this.radioButtonDisableBlue, "radioButtonDisableBlue");
            this.radioButtonDisableBlue.Name = "radioButtonDisableBlue";
            this.radioButtonDisableBlue.TabStop = true;
            this.radioButtonDisableBlue.UseVisualStyleBackColor = true;
            // 
            // radioButtonEnableBlue
            // 
            resources.ApplyResources(this.radioButtonEnableBlue, "radioButtonEnableBlue");
            this.radioButtonEnableBlue.Name = "radioButtonEnableBlue";
            this.radioButtonEnableBlue.TabStop = true;
            this.radioButtonEnableBlue.UseVisualStyleBackColor = true;
            // 
            // btn_sure
            // 
            resources.ApplyResources(this.btn_sure, "btn_sure");
            this.btn_sure.Name = "btn_sure";
            this.btn_sure.UseVisualStyleBackColor = true;
            this.btn_sure.Click += new System.EventHandler(this.btn_sure_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_apply
            // 
            resources.ApplyResources(this.btn_apply, "btn_apply");
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.UseVisualStyleBackColor = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // btn_displayswitch
            // 
            resources.ApplyResources(this.btn_displayswitch, "btn_displayswitch");
            this.btn_displayswitch.Name = "btn_displayswitch";
            this.btn_displayswitch.UseVisualStyleBackColor = true;
            this.btn_displayswitch.Click += new System.EventHandler(this.btn_displayswitch_Click);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_displayswitch);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btn_apply);
            this.Controls.Add(this.btn_sure);
            this.Controls.Add(this.btn_cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.D9contextMenuStrip.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarForbacklight)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
