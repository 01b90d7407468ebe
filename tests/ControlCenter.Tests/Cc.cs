using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ControlCenter.Tests
{
    /// <summary>
    /// FormControlCenter built and run on its own UI thread as Program.Main runs it, on a clean machine: EC
    /// registers zero, no HKLM\SOFTWARE\OEM\Config, airplane mode off. Message boxes get the answer in
    /// Answer, open-file dialogs pick DialogFile (or are cancelled); both are recorded in Messages.
    /// </summary>
    sealed class Cc : IDisposable
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(FormControlCenter).Assembly.Location);
        public static readonly ECInterface Ec = new ECInterface();
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        [DllImport("user32.dll")] static extern void keybd_event(byte vk, byte scan, uint flags, UIntPtr extra);
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XKeyEvent e);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct XKeyEvent
        {
            public int type; public IntPtr serial; public int send_event; public IntPtr display;
            public IntPtr window, root, subwindow, time; public int x, y, x_root, y_root;
            public uint state, keycode; public int same_screen;
        }

        static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

        static Cc()
        {
            // Each form's side-button poll holds a pool thread; later forms must not wait for one.
            ThreadPool.SetMinThreads(48, 48);
        }

        /// <summary>The program run on its own from the first form on, for the OEM check to end it.</summary>
        public static readonly Lazy<Process> OemRun = new Lazy<Process>(() => Child.Start(Child.Folder(), "ControlCenter.exe"));
        public static readonly Stopwatch OemRunTime = new Stopwatch();

        public FormControlCenter Form;
        public DialogResult Answer = DialogResult.Yes;
        public string DialogFile;
        public readonly List<string> Messages = new List<string>();
        readonly Thread ui;

        public Cc(Action machine = null)
        {
            if (!OemRun.IsValueCreated) { OemRunTime.Start(); _ = OemRun.Value; }
            for (uint a = 0; a < 0x10000; a++) Ec.ITE_WRITE(a, 0);
            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using (RegistryKey config = hklm.OpenSubKey(@"SOFTWARE\OEM\Config", true))
            {
                // Mono writes a changed key to disk a few seconds later: write them now, so none comes back.
                foreach (string name in config?.GetSubKeyNames() ?? new string[0])
                    using (RegistryKey key = config.OpenSubKey(name, true)) key.Flush();
            }
            hklm.DeleteSubKeyTree(@"SOFTWARE\OEM\Config", false);
            hklm.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\RadioManagement\SystemRadioState").SetValue("", "0");
            machine?.Invoke();
            var ready = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                var closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => CloseDialogs();
                closer.Start();
                Form = new FormControlCenter();
                void OnIdle(object s, EventArgs e) { Application.Idle -= OnIdle; ready.Set(); }
                Application.Idle += OnIdle;
                Application.Run(Form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(30000), "the form did not start");
        }

        void CloseDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                string type = f.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    f.GetType().GetMethod(Answer == DialogResult.Yes ? "YesClick" : "NoClick", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                }
                else if (type == "DialogForm")
                {
                    object dialog = f.GetType().GetField("owner", Any).GetValue(f);
                    Messages.Add("dialog:" + ((FileDialog)dialog).Filter);
                    if (DialogFile != null)
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = DialogFile;
                    typeof(FileDialog).GetMethod(DialogFile != null ? "OnClickOpenSaveButton" : "OnClickCancelButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
            }
        }

        public void Do(Action a) => Form.Invoke(a);
        public T Do<T>(Func<T> f) => (T)Form.Invoke(f);
        public T Get<T>(string field) => Do(() => (T)typeof(FormControlCenter).GetField(field, Any).GetValue(Form));
        public void Set(string field, object value) => Do(() => typeof(FormControlCenter).GetField(field, Any).SetValue(Form, value));
        public object Call(string method, params object[] args) => Do(() => typeof(FormControlCenter).GetMethod(method, Any).Invoke(Form, args));
        public bool Visible(string control) => Do(() => Get<Control>(control).Visible);
        public string Text(string control) => Do(() => Get<Control>(control).Text);

        /// <summary>A click on a control (or tray item), raised through the control's own Click event.</summary>
        public void Click(string control) => Do(() =>
        {
            object c = typeof(FormControlCenter).GetField(control, Any).GetValue(Form);
            c.GetType().GetMethod("OnClick", Any, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
        });

        public void Check(string radio) => Do(() => Get<RadioButton>(radio).Checked = true);

        /// <summary>A key the X keyboard has none for (F13-F15), as the keyboard hook delivers it to the form.</summary>
        public void HookKey(Keys key) => Do(() =>
        {
            var m = Message.Create(Form.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            Get<Hook.KeyboardHook>("k_hook").PreFilterMessage(ref m);
        });

        /// <summary>Types a key (an X keysym) into the form, with Ctrl held when <paramref name="ctrl"/> is set.</summary>
        public void TypeKey(int keysym, bool ctrl = false)
        {
            IntPtr window = Do(() => { Form.Activate(); return Form.Handle; });
            void Send(int sym, bool press, uint state)
            {
                var e = new XKeyEvent { type = press ? 2 : 3, display = display, window = window, state = state, keycode = XKeysymToKeycode(display, (IntPtr)sym), same_screen = 1 };
                XSendEvent(display, window, true, (IntPtr)3, ref e);
            }
            if (ctrl) Send(0xFFE3, true, 0);
            Send(keysym, true, ctrl ? 4u : 0);
            Send(keysym, false, ctrl ? 4u : 0);
            if (ctrl) Send(0xFFE3, false, 4);
            XFlush(display);
            Thread.Sleep(300);
        }

        /// <summary>Presses or releases a key on the keyboard behind GetAsyncKeyState.</summary>
        public static void Key(int vk, bool down) => keybd_event((byte)vk, 0, down ? 0u : 2u, UIntPtr.Zero);

        public static string Reg(string name)
        {
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\OEM\Config\" + name);
            return key == null ? null : (string)key.GetValue("Value");
        }

        public static void SetReg(string name, string value) =>
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(@"SOFTWARE\OEM\Config\" + name).SetValue("Value", value);

        public static uint EcByte(uint addr) => Ec.ITE_READ(addr);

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
            Do(() => { Set("_isExit", true); Form.Close(); });
            ui.Join(5000);
            // The side-button poll of the closed form ends at the next key edge it sees.
            Key(0xF3, true);
            Thread.Sleep(300);
            Key(0xF3, false);
            Thread.Sleep(300);
        }
    }
}

namespace ControlCenter.Tests
{
    /// <summary>
    /// ControlCenter.exe run as its own process, in a copy of the program folder with its own registry: for the
    /// jobs that end the process. Run(job) starts it through a small driver whose Main hands over to Child.Run,
    /// which raises the job's click once the form is up and then runs Program.Main.
    /// </summary>
    public static class Child
    {
        public static string Folder(bool fakeStarter = false)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(Cc.Dir).Where(f => !f.EndsWith(".log")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(dir, "ControlCenter.exe.config"), Path.Combine(dir, "ccdriver.exe.config"));
            Emit(dir, "ccdriver", il => { il.Emit(OpCodes.Ldarg_0); il.Emit(OpCodes.Call, typeof(Child).GetMethod("Run")); });
            if (fakeStarter)
            {
                File.Delete(Path.Combine(dir, "Starter.exe"));
                Emit(dir, "Starter", il =>
                {
                    il.Emit(OpCodes.Ldstr, "starter-ran");
                    il.Emit(OpCodes.Ldstr, "");
                    il.Emit(OpCodes.Call, typeof(File).GetMethod("WriteAllText", new[] { typeof(string), typeof(string) }));
                });
            }
            return dir;
        }

        static void Emit(string dir, string name, Action<ILGenerator> body)
        {
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, dir);
            TypeBuilder tb = ab.DefineDynamicModule(name + ".exe", name + ".exe").DefineType("Program", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            body(il);
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main, PEFileKinds.WindowApplication);
            ab.Save(name + ".exe");
        }

        /// <summary>Starts mono on <paramref name="exe"/> in <paramref name="dir"/> with a registry of its own.</summary>
        public static Process Start(string dir, string exe, string args = "")
        {
            var si = new ProcessStartInfo("mono", exe + " " + args) { WorkingDirectory = dir, UseShellExecute = false };
            si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            return Process.Start(si);
        }

        public static void Clean(string dir)
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        public static string Log(string dir)
        {
            string log = Path.Combine(dir, "ControlCenter.log");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        /// <summary>In the child: once the form is up, clicks the control named args[0], then runs Program.Main.</summary>
        public static void Run(string[] args)
        {
            void OnIdle(object s, EventArgs e)
            {
                FormControlCenter form = Application.OpenForms.OfType<FormControlCenter>().FirstOrDefault();
                if (form == null) return;
                Application.Idle -= OnIdle;
                object c = typeof(FormControlCenter).GetField(args[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
            }
            Application.Idle += OnIdle;
            typeof(FormControlCenter).Assembly.EntryPoint.Invoke(null, null);
        }
    }
}
