using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace T9_ControlCenter
{
    /// <summary>
    /// Display-output chooser: a borderless topmost list of pictures (internal panel, external
    /// display, both). Form1 fills it, highlights the current choice and reads it back.
    /// </summary>
    public class Form2 : Form
    {
        private ListView listView1;
        private ImageList imageList1;

        public Form2()
        {
            InitializeComponent();
        }

        public void ClearlistView()
        {
            listView1.Items.Clear();
        }

        public void AddlistView(int imageIndex, string text)
        {
            // A picture item with no text at all is laid out a full row wide by Mono's ListView.
            listView1.Items.Add(text == "" ? " " : text, imageIndex);
        }

        /// <summary>
        /// Highlights the item at index.
        /// </summary>
        public void ListViewChoose(int index)
        {
            if (index < 0 || index >= listView1.Items.Count)
                return;
            listView1.Items[index].Selected = true;
            listView1.Items[index].Focused = true;
        }

        /// <summary>
        /// Writes the highlighted item's index back; index is left as it is when nothing is highlighted.
        /// </summary>
        public void ListViewSelect(ref int index)
        {
            if (listView1.SelectedIndices.Count > 0)
                index = listView1.SelectedIndices[0];
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form2));
            this.imageList1 = new ImageList();
            this.listView1 = new ListView();
            this.SuspendLayout();
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(64, 64);
            this.imageList1.Images.Add((Image)resources.GetObject("DisplayInternal"));
            this.imageList1.Images.Add((Image)resources.GetObject("DisplayExternal"));
            this.imageList1.Images.Add((Image)resources.GetObject("DisplayBoth"));
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.MultiSelect = false;
            this.listView1.Scrollable = false;
            this.listView1.View = View.LargeIcon;
            this.ClientSize = new Size(374, 110);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form2";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
