using System;
using System.Drawing;
using System.Windows.Forms;

namespace T9_ControlCenter
{
    /// <summary>
    /// Borderless, topmost popup without a taskbar button that shows one picture with its alpha.
    /// Portable form of a per-pixel-alpha layered window: the picture is drawn with its alpha over
    /// the form's background and the opacity byte (0-255) becomes the form's Opacity, which the
    /// window system applies where it can.
    /// </summary>
    public class MyPerPixelAlphaForm : Form
    {
        private Bitmap bitmap;

        public MyPerPixelAlphaForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Shows bitmap at the popup's size; the caller keeps ownership of the picture.
        /// </summary>
        public void SetBitmap(Bitmap bitmap, byte opacity)
        {
            this.bitmap = bitmap;
            this.ClientSize = bitmap.Size;
            this.Opacity = opacity / 255.0;
            this.Invalidate();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
            if (bitmap != null)
                e.Graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
        }
    }
}
