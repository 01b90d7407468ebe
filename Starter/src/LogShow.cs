/*
 * Shows a status message in an assigned Label and clears it once TimeOut seconds pass without a
 * newer message. Show marshals onto the label's thread with Invoke and restarts the Windows Forms
 * timer. The timer's Tick empties the label and stops itself. Until Label_Log is set, Show does
 * nothing.
 */
using System;
using System.Windows.Forms;

namespace Starter
{
    public class LogShow
    {
        public Label Label_Log = null;
        private Timer Timers = null;
        private int TimeOut = 5; // 单位：秒
        public LogShow() => Init();

        private void Init()
        {
            Timers = new Timer();
            // TimeOut of 5 seconds becomes an Interval of 5000 ms.
            Timers.Interval = (int)TimeSpan.FromSeconds(TimeOut).TotalMilliseconds;
            Timers.Tick += Timers_Tick;
        }

        private void Timers_Tick(object sender, EventArgs e)
        {
            if (Label_Log == null) return;
            Label_Log.Text = string.Empty;
            Timers.Enabled = false;
        }

        public void Show(string message)
        {
            if (Label_Log == null) return;
            Label_Log.Invoke((Action)(() => 
            {
                Label_Log.Text = message;
                // Disabling and re-enabling restarts the countdown, so each new message gets the
                // full TimeOut before being cleared.
                if (Timers.Enabled) Timers.Enabled = false;
                Timers.Enabled = true;
            }));
        }

        /// <summary>
        /// 输出到窗体界面
        /// </summary>
        /// <param name="message">输出消息信息</param>
        /// <param name="objs">参数数据</param>
        public void Show(string message, params object[] objs)
        {
            if (Label_Log == null) return;
            Label_Log.Invoke((Action)(() =>
            {
                string txt = string.Empty;
                // Without arguments the message is shown as-is, so braces in it are not parsed by
                // string.Format.
                if (objs != null && objs.Length > 0)
                    txt = string.Format(message, objs);
                else
                    txt = message;
                Label_Log.Text = txt;
                if (Timers.Enabled) Timers.Enabled = false;
                Timers.Enabled = true;
            }));
        }
    }
}
