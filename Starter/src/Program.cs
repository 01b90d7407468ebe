using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("Starter.Tests")]

namespace Starter
{
    static class Program
    {
        /// <summary>
        /// 更新程序入口：ControlCenter 的“检查更新”不带参数启动本程序
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormStarter());
        }
    }
}
