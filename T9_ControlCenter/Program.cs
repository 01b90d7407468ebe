using System;
using System.Windows.Forms;

namespace T9_ControlCenter
{
    static class Program
    {
        /// <summary>
        /// Starts the tray program: Form1 hides itself on first activation and lives in the tray.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
