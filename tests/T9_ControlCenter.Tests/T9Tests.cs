using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace T9_ControlCenter.Tests
{
    /// <summary>The simulated machine behind the DLL_Driver and user32 stand-ins (stubs/native).</summary>
    static class Machine
    {
        [DllImport("libDLL_Driver.so")] public static extern int Sim_Reset(string id, string rev, int modem);
        [DllImport("libDLL_Driver.so")] public static extern int Sim_EcRam(int index);
        [DllImport("libDLL_Driver.so")] public static extern void Sim_SetEcRam(int index, int value);
        [DllImport("libDLL_Driver.so")] public static extern int Sim_Cmos(int index);
        [DllImport("libDLL_Driver.so")] public static extern int Sim_Backlight();
        [DllImport("libDLL_Driver.so")] public static extern void Sim_SetBacklight(int value);
        [DllImport("libDLL_Driver.so")] public static extern int Sim_HotKeys();
        [DllImport("libDLL_Driver.so")] public static extern int Sim_Display();
        [DllImport("libDLL_Driver.so")] public static extern int Sim_IsOpen();
        [DllImport("libt9_user32.so")] public static extern int t9_DispatchHook(int idHook, int nCode, int wParam, IntPtr lParam);

        /// <summary>Delivers a key event to the installed low-level hooks as the system would; 0 when none takes it.</summary>
        public static int Dispatch(int scanCode, int flags)
        {
            IntPtr p = Marshal.AllocHGlobal(20);
            try
            {
                Marshal.StructureToPtr(new Form1.KeyBoardHookStruct { scanCode = scanCode, flags = flags }, p, false);
                return t9_DispatchHook(13, 0, 0x100, p);
            }
            finally { Marshal.FreeHGlobal(p); }
        }
    }

    /// <summary>Form1 built and run on its own UI thread as Program.Main runs it; message boxes are closed and recorded.</summary>
    sealed class App : IDisposable
    {
        public Form1 Form;
        public TimeSpan StartTime;
        public readonly List<string> Messages = new List<string>();
        readonly Thread ui;

        public App(string biosId, string rev = "35", int monitors = 1, Action machine = null)
        {
            Machine.Sim_Reset(biosId, rev, 1);
            machine?.Invoke();
            HardwareInfo.Root = FakeSys(monitors);
            Form1.bHide = true;
            var ready = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                var closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => CloseMessageBoxes();
                closer.Start();
                var watch = Stopwatch.StartNew();
                Form = new Form1();
                StartTime = watch.Elapsed;
                void OnIdle(object s, EventArgs e) { Application.Idle -= OnIdle; ready.Set(); }
                Application.Idle += OnIdle;
                Application.Run(Form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(30000), "Form1 did not start");
        }

        /// <summary>A sysfs tree with the given number of connected monitors, for HardwareInfo.</summary>
        static string FakeSys(int monitors)
        {
            string root = Path.Combine(Path.GetTempPath(), "t9sys-" + Guid.NewGuid().ToString("N"));
            for (int i = 0; i < monitors; i++)
            {
                string c = Path.Combine(root, "class/drm/card0-DP-" + i);
                Directory.CreateDirectory(c);
                File.WriteAllText(Path.Combine(c, "status"), "connected\n");
                File.WriteAllBytes(Path.Combine(c, "edid"), new byte[128]);
            }
            return root;
        }

        void CloseMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                lock (Messages) Messages.Add(text);
                Console.WriteLine("MessageBox: " + text);
                f.Close();
            }
        }

        public void Do(Action a) => Do<object>(() => { a(); return null; });

        public T Do<T>(Func<T> f)
        {
            IAsyncResult r = Form.BeginInvoke(f);
            Assert.True(r.AsyncWaitHandle.WaitOne(20000), "the UI thread is blocked");
            return (T)Form.EndInvoke(r);
        }

        public T Field<T>(string name) => (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        public T Control<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];
        public void Click(string button) => Do(() => Control<Button>(button).PerformClick());
        public bool Checked(string radio) => Do(() => Control<RadioButton>(radio).Checked);
        public int Trackbar => Do(() => Control<TrackBar>("trackBarForbacklight").Value);

        /// <summary>A released function key through KeyBoardHookProc, as the hook delivers it.</summary>
        public int Key(int scanCode, bool extended = false)
        {
            IntPtr p = Marshal.AllocHGlobal(20);
            try
            {
                Marshal.StructureToPtr(new Form1.KeyBoardHookStruct { scanCode = scanCode, flags = 0x80 | (extended ? 1 : 0) }, p, false);
                return Do(() => Form.KeyBoardHookProc(0, 0x101, p));
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        public void WndProc(int msg, int wParam) => Do(() =>
        {
            var m = Message.Create(Form.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { m });
        });

        /// <summary>Alpha of the OSD picture last shown (each placeholder picture has its own).</summary>
        public int Osd => Do(() => Field<Bitmap>("bitmap").GetPixel(0, 0).A);

        public static int Picture(string name) =>
            ((Bitmap)new ResourceManager("T9_ControlCenter.Properties.Resources", typeof(Form1).Assembly).GetObject(name)).GetPixel(0, 0).A;

        public bool WaitFor(Func<bool> condition, int ms = 4000)
        {
            var watch = Stopwatch.StartNew();
            while (!Do(condition))
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public void Dispose()
        {
            Do(() =>
            {
                if ((int)typeof(Form1).GetField("hHook", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) != 0)
                    Form.Hook_Clear();
            });
            Form.BeginInvoke(new Action(Application.ExitThread));
            ui.Join(5000);
        }
    }

    public class T9Tests
    {
        const int Wlan = 0x86, Touch = 0x76;

        [Fact]
        public void StartUp_ReadsTheMachineIntoTheWindowAndEnablesHotKeys()
        {
            using (var app = new App("ED9", machine: () =>
            {
                Machine.Sim_SetEcRam(Wlan, 0x01);          // wireless on, 3G off
                Machine.Sim_SetEcRam(Touch, 0x00);         // touchpad off
                Machine.Sim_SetBacklight(4 * 0x11 + 0x4c); // level 4
            }))
            {
                Assert.True(app.StartTime < TimeSpan.FromSeconds(5), "start took " + app.StartTime);
                Assert.Empty(app.Messages);
                Assert.Equal(1, Machine.Sim_HotKeys());
                Assert.Equal(1, app.Do(() => Machine.Dispatch(0x5a, 0)));   // the hook takes a function key
                Assert.True(app.Checked("radioButtonEnableWire"));
                Assert.True(app.Checked("radioButtonDisableBlue"));
                Assert.True(app.Checked("radioButtonDisableTouch"));
                Assert.Equal(4, app.Trackbar);
                Assert.Equal("应用", app.Do(() => app.Control<Button>("btn_apply").Text));
                Assert.Equal("3G 模块", app.Do(() => app.Control<GroupBox>("groupBox3").Text));
                Assert.True(app.Do(() => app.Control<GroupBox>("groupBox3").Visible));
                Assert.True(app.Do(() => app.Field<ToolStripMenuItem>("abortToolStripMenuItem").Available));
                Assert.True(app.Do(() => app.Field<NotifyIcon>("D9notifyIcon").Visible && app.Field<NotifyIcon>("D9notifyIcon").Icon != null));
                Assert.Equal(1u, Form1.VideoNumberSwitch);
            }
        }

        [Fact]
        public void HotKeys_SwitchTheMachineAndShowTheirPictures()
        {
            using (var app = new App("6D9"))
            {
                XPVolumeControl.SetVolume(62258);               // 95 %
                XPVolumeControl.SetMute(1);
                Assert.Equal(1, app.Key(0x30, true));          // volume up: unmutes, stops at 100
                Assert.Equal(65535, XPVolumeControl.GetVolume());
                Assert.Equal(0, XPVolumeControl.GetMute());
                Assert.Equal(App.Picture("音量按钮_十级_"), app.Osd);
                XPVolumeControl.SetVolume(3277);                // 5 %
                app.Key(0x2e, true);                            // volume down stops at 0
                Assert.Equal(0, XPVolumeControl.GetVolume());
                Assert.Equal(App.Picture("音量按钮_0级_"), app.Osd);
                app.Key(0x20, true);                            // mute
                Assert.Equal(1, XPVolumeControl.GetMute());
                Assert.Equal(App.Picture("音量按钮_静音_"), app.Osd);

                app.Key(0x5a);                                  // touchpad off
                Assert.Equal(0, Machine.Sim_EcRam(Touch) & 0x02);
                Assert.Equal(App.Picture("鼠标按钮_关闭_"), app.Osd);

                app.Key(0x5b);                                  // backlight 7 -> 8
                Assert.Equal(8 * 0x11 + 0x4c, Machine.Sim_Backlight());
                Assert.Equal(8, app.Trackbar);
                Assert.Equal(8 * 25 + 5, Machine.Sim_Cmos(0xf2));
                Assert.Equal(App.Picture("亮度按钮_八级_"), app.Osd);
                app.Key(0x62);                                  // backlight off, then back on
                Assert.Equal(0, Machine.Sim_Backlight());
                app.Key(0x62);
                Assert.Equal(8 * 0x11 + 0x4c, Machine.Sim_Backlight());

                Machine.Sim_SetEcRam(Wlan, 0x02);               // the EC switched wireless off itself
                app.Key(0x6d);
                Assert.Equal(App.Picture("无线装置_关闭_"), app.Osd);
                Assert.True(app.Checked("radioButtonDisableWire"));
                app.Key(0x77);                                  // 3G state
                Assert.Equal(App.Picture("_3Gon"), app.Osd);

                Assert.Equal(0, app.Key(0x1e));                 // other keys go on down the hook chain
            }
        }

        [Theory]
        [InlineData("6D9")]
        [InlineData("ED9")]
        public void SettingsButtons_ApplyOkCancelAndDisplaySwitch(string biosId)
        {
            using (var app = new App(biosId))
            {
                app.Do(() =>
                {
                    app.Field<ToolStripMenuItem>("showToolStripMenuItem").PerformClick();
                    app.Control<RadioButton>("radioButtonEnableWire").Checked = true;
                    app.Control<RadioButton>("radioButtonDisableBlue").Checked = true;
                    app.Control<RadioButton>("radioButtonDisableTouch").Checked = true;
                    app.Control<TrackBar>("trackBarForbacklight").Value = 3;
                });
                app.Click("btn_apply");
                Assert.Equal(0x01, Machine.Sim_EcRam(Wlan));
                Assert.Equal(0, Machine.Sim_EcRam(Touch) & 0x02);
                Assert.Equal(3 * 0x11 + 0x4c, Machine.Sim_Backlight());
                Assert.Equal(3 * 25 + 5, Machine.Sim_Cmos(0xf2));
                Assert.True(app.Do(() => app.Form.Visible));

                app.Do(() =>
                {
                    app.Control<RadioButton>("radioButtonDisableWire").Checked = true;
                    app.Control<RadioButton>("radioButtonEnableBlue").Checked = true;
                    app.Control<RadioButton>("radioButtonEnableTouch").Checked = true;
                    app.Control<TrackBar>("trackBarForbacklight").Value = 10;
                });
                app.Click("btn_sure");
                Assert.Equal(0x02, Machine.Sim_EcRam(Wlan));
                Assert.Equal(0x02, Machine.Sim_EcRam(Touch) & 0x02);
                Assert.Equal(0xf6, Machine.Sim_Backlight());
                Assert.Equal(255, Machine.Sim_Cmos(0xf2));
                Assert.False(app.Do(() => app.Form.Visible));

                app.Do(() => app.Form.Show());
                app.Click("btn_displayswitch");
                Assert.True(app.Do(() => app.Field<Form2>("fs2").Visible));
                app.Click("btn_cancel");
                Assert.False(app.Do(() => app.Form.Visible));
            }
        }

        [Fact]
        public void TrayMenu_ShowAndAbout()
        {
            using (var app = new App("ED9"))
            {
                app.Do(() =>
                {
                    app.Form.Hide();
                    app.Control<RadioButton>("radioButtonDisableWire").Checked = true;  // not applied
                    app.Field<ToolStripMenuItem>("showToolStripMenuItem").PerformClick();
                });
                Assert.True(app.Do(() => app.Form.Visible));
                Assert.False(Form1.bHide);
                Assert.True(app.Checked("radioButtonEnableWire"));
                app.Do(() => app.Field<ToolStripMenuItem>("abortToolStripMenuItem").PerformClick());
                var about = app.Field<Form3>("fs3");
                Assert.True(app.Do(() => about.Visible));
                Assert.Contains("1.0.0.0", app.Do(() => about.Controls.OfType<Label>().Single().Text));
            }
        }

        [Fact]
        public void TrayExit_SavesBacklightClearsHotKeysAndEnds() =>
            Child("6D9", app => app.Do(() => app.Field<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick()),
                "cmos=180 hotkeys=0 hook=0 open=0 icon=False");

        [Fact]
        public void Osd_ShownAboveTheTaskbarAndHiddenOnTheUiThreadAfterTwoTicks()
        {
            using (var app = new App("ED9"))
            {
                var popup = app.Field<MyPerPixelAlphaForm>("GDIForm");
                Thread hiddenOn = null;
                app.Do(() => popup.VisibleChanged += (s, e) => { if (!popup.Visible) hiddenOn = Thread.CurrentThread; });
                var watch = Stopwatch.StartNew();
                app.Key(0x65);                                  // wireless state (3910)
                Assert.Equal(App.Picture("无线装置_开启_"), app.Osd);
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Assert.True(app.Do(() => popup.Visible));
                Assert.Equal(new Point((area.Width - 374) / 2, area.Height - 130), app.Do(() => popup.Location));
                Assert.True(app.WaitFor(() => !popup.Visible));
                Assert.InRange(watch.ElapsedMilliseconds, 1200, 4000);
                Assert.Equal(app.Do(() => Thread.CurrentThread), hiddenOn);
            }
        }

        [Theory]
        [InlineData("6D9")]
        [InlineData("ED9")]
        public void PowerMessages_SuspendClearsTheHookAndResumeRestartsIt(string biosId)
        {
            using (var app = new App(biosId))
            {
                app.WndProc(0x218, 0);                          // PBT_APMQUERYSUSPEND
                Assert.Equal(0, Machine.Sim_HotKeys());
                Assert.Equal(0, app.Do(() => Machine.Dispatch(0x5a, 0)));
                Assert.Equal(0, Machine.Sim_IsOpen());
                Machine.Sim_SetEcRam(Touch, 0x00);              // touchpad switched off meanwhile
                app.WndProc(0x218, 7);                          // PBT_APMRESUMESUSPEND
                Assert.Equal(1, Machine.Sim_HotKeys());
                Assert.Equal(1, app.Do(() => Machine.Dispatch(0x5a, 0)));
                Assert.True(app.Checked("radioButtonDisableTouch"));
            }
        }

        [Fact]
        public void EndSession_SavesBacklightClearsHotKeysAndEnds() =>
            Child("ED9", app => app.WndProc(0x11, 0), "cmos=180 hotkeys=0 hook=0 open=0 icon=False");

        [Theory]
        [InlineData("35", 0x4c, 0x11)]   // revision 33 and later: level n is 0x4c + n * 0x11
        [InlineData("20", 6, 24)]        // earlier: level n is 6 + n * 24
        public void BacklightKeys_StepOnTheRevisionsScale(string rev, int level0, int step)
        {
            using (var app = new App("6D9", rev))
            {
                Machine.Sim_SetBacklight(level0 + 4 * step);
                app.Key(0x5b);
                Assert.Equal(level0 + 5 * step, Machine.Sim_Backlight());
                Assert.Equal(5, app.Trackbar);
                Machine.Sim_SetBacklight(level0 + 9 * step);
                app.Key(0x6e);
                Assert.Equal(0xf6, Machine.Sim_Backlight());
                Assert.Equal(10, app.Trackbar);
                app.Key(0x6e);
                Assert.Equal(0xf6, Machine.Sim_Backlight());
                Machine.Sim_SetBacklight(6);                    // below the new scale's level 0: reads as 0
                app.Key(0x67);
                Assert.Equal(level0, Machine.Sim_Backlight());
                Assert.Equal(0, app.Trackbar);
                Assert.Equal(5, Machine.Sim_Cmos(0xf2));
            }
        }

        [Theory]
        [InlineData("6D9", 0x73, 4)]   // more than three monitors: three choices, committed
        [InlineData("ED9", 0x71, 4)]
        [InlineData("ED9", 0x71, 3)]   // up to three: one choice, nothing written
        public void DisplayKey_CyclesTheChoiceAndCommitsAfterTwoTicks(string biosId, int key, int monitors)
        {
            using (var app = new App(biosId, monitors: monitors))
            {
                var chooser = app.Field<Form2>("fs2");
                int first = Form1.PicAndSelenumber, last = 0;   // the first press shows the last choice again
                for (int i = 0; i < (first == 2 ? 6 : 5); i++)   // ends on a choice other than 0
                {
                    app.Key(key);
                    last = Form1.PicAndSelenumber;
                    Assert.Equal(monitors > 3 ? (first + i) % 3 : 0, last);
                }
                Assert.True(app.Do(() => chooser.Visible));
                Assert.True(app.WaitFor(() => !chooser.Visible));
                Assert.Equal(last, Form1.PicAndSelenumber);
                Assert.Equal(monitors > 3 ? last : 0, Machine.Sim_Display());
            }
        }

        [Fact]
        public void UnlistedBiosId_SaysSoAndEnds() =>
            Child("6ZZ", null, "MessageBox: this application can not run on this computer!", "hotkeys=0 hook=0");

        /// <summary>
        /// Runs a case that ends the process in a child xunit run of this same test (T9_CHILD set): it starts
        /// Form1 on the given machine, does the action, and prints the machine's state as the process exits.
        /// </summary>
        static void Child(string biosId, Action<App> action, string expected, string expected2 = null, [CallerMemberName] string test = null)
        {
            string child = Environment.GetEnvironmentVariable("T9_CHILD");
            if (child == test)
            {
                App app = null;
                AppDomain.CurrentDomain.ProcessExit += (s, e) => Console.WriteLine("exit cmos={0} hotkeys={1} hook={2} open={3} icon={4}",
                    Machine.Sim_Cmos(0xf2), Machine.Sim_HotKeys(), Machine.Dispatch(0x5a, 0), Machine.Sim_IsOpen(),
                    app?.Field<NotifyIcon>("D9notifyIcon").Visible);
                app = new App(biosId);
                action?.Invoke(app);
                Thread.Sleep(5000);
                Console.WriteLine("still running");
                return;
            }
            if (child != null)
                return;
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" -method \"{2}.{3}\" -noshadow -parallel none",
                Environment.GetCommandLineArgs()[0], typeof(T9Tests).Assembly.Location, typeof(T9Tests).FullName, test))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["T9_CHILD"] = test;
            using (var p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), output);
                Assert.Equal(0, p.ExitCode);
                Assert.Contains(expected, output);
                if (expected2 != null)
                    Assert.Contains(expected2, output);
                Assert.DoesNotContain("still running", output);
            }
        }
    }
}
