using System;
using System.Drawing;
using System.Windows.Forms;

namespace WaitWindow
{
    /// <summary>
    /// A message box that closes itself: it shows a caption, a text and an OK button, and closes after
    /// the given number of seconds unless OK closes it first. Show() does not wait for it.
    /// </summary>
    public class TimMessageBox : Form
    {
        private readonly Timer closeTimer = new Timer();

        public TimMessageBox(string caption, string text, int seconds)
        {
            Label label = new Label();
            Button ok = new Button();

            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 120);

            label.Text = text;
            label.Location = new Point(12, 12);
            label.Size = new Size(336, 60);
            label.TextAlign = ContentAlignment.MiddleCenter;

            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(142, 82);
            ok.Size = new Size(76, 26);
            ok.Click += (s, e) => Close();

            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;

            closeTimer.Interval = seconds * 1000;
            closeTimer.Tick += (s, e) => Close();
            Shown += (s, e) => closeTimer.Start();
            FormClosed += (s, e) => closeTimer.Dispose();
        }
    }
}
