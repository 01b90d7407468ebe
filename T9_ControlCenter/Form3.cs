using System;
using System.Drawing;
using System.Windows.Forms;

namespace T9_ControlCenter
{
    /// <summary>
    /// About box: the product version and an OK button. Closing only hides it, since Form1 keeps
    /// one instance and shows it again.
    /// </summary>
    public class Form3 : Form
    {
        private Label labelVersion;
        private Button buttonOK;

        public Form3()
        {
            InitializeComponent();
        }

        public void SetVersion(string version)
        {
            labelVersion.Text = "Control Center Version: " + version;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void Form3_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void InitializeComponent()
        {
            this.labelVersion = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.labelVersion.Location = new Point(12, 20);
            this.labelVersion.Size = new Size(260, 20);
            this.buttonOK.Location = new Point(197, 56);
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(284, 93);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.FormClosing += new FormClosingEventHandler(this.Form3_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
