using System;
using System.Windows.Forms;

namespace ControlCenter
{
    static class Program
    {
        /// <summary>
        /// Starts the control-center form. Its Load handler does the whole start-up (config, EC, registry,
        /// language) and, for a hidden start, sends it to the tray.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormControlCenter());
        }
    }
}
