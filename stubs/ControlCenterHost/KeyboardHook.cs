// Stand-in for Hook.KeyboardHook, a global low-level keyboard hook (WH_KEYBOARD_LL), which Windows
// alone offers. This one sees the keys typed into the windows of the thread that started it, through a
// message filter on the WinForms message loop, and raises KeyDownEvent for each key press on that
// thread, as the hook calls back on the thread that installed it.
using System.Threading;
using System.Windows.Forms;

namespace Hook
{
    public class KeyboardHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        private Thread thread;

        public event KeyEventHandler KeyDownEvent;

        public void Start()
        {
            thread = Thread.CurrentThread;
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (Thread.CurrentThread == thread && (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && KeyDownEvent != null)
            {
                KeyDownEvent(this, new KeyEventArgs((Keys)(int)(long)m.WParam | Control.ModifierKeys));
            }
            return false;
        }
    }
}
