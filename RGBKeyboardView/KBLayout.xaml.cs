/*
 * Lets the user pick keys on an on-screen keyboard, where each key is drawn as a key image paired
 * with a colour rectangle, and keeps each key's selected flag and RGB value in the active key
 * list. SetKBType should run first: it chooses that list and which layout grid is shown, and it
 * sets the mode that decides how key image paths are rebuilt. Clicking a key toggles it. Pressing
 * on the layout and moving past a small distance draws a box, and the keys it covers become the
 * selection. SetSelectedColor paints the selected keys, and the buffer methods read or load every
 * key's colour. A key's look is swapped among images whose names differ only in a one-letter
 * suffix before ".png": f when selected, h when hovered and n otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Shapes;

using LightingModel;

namespace RGBKeyboardView
{
    /// <summary>
    /// KBLayout.xaml 的互動邏輯
    /// </summary>
    public partial class KBLayout : UserControl
    {
        /// <summary>
        /// Distance in device-independent pixels the pointer must move with the left button held
        /// before a press becomes a drag. For example, a move from (10,10) to (13,14) is exactly 5
        /// and stays a click, while (14,14) is about 5.66 and starts a drag.
        /// </summary>
        private static readonly double DragThreshold = 5;

        /// <summary>
        /// Active key list, replaced by SetKBType; every loop here walks it, so only keys in this
        /// list can be selected, coloured or hidden. It is KBTable's own list object rather than a
        /// copy, so changes to selection and colour are made on that shared list.
        /// </summary>
        private List<KB> m_list_kb = KBTable.m_list_kb101;
        /// <summary>
        /// Folder of the executing assembly; in Master mode, key image paths are rebuilt under its
        /// logo\RGBKeyboard\KB subfolder.
        /// </summary>
        private readonly String m_filepath = (new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location)).DirectoryName;

        /// <summary>
        /// Set by a left press on the layout and cleared on release; while it is set and no drag
        /// has started, MouseMove measures the distance from origMouseDownPoint.
        /// </summary>
        private bool isLeftMouseButtonDownOnWindow = false;
        /// <summary>
        /// True once the threshold is passed; from then on, each move resizes the box and
        /// recomputes the selection until the button is released.
        /// </summary>
        private bool isDraggingSelectionRect = false;
        /// <summary>
        /// Press position relative to grid_KBLayout, kept as the fixed corner of the selection box.
        /// </summary>
        private Point origMouseDownPoint;

        /// <summary>
        /// Set by SetKBType. Master builds image paths from m_filepath and recolours the selection
        /// box; any other value derives the new image URI from the current image source.
        /// </summary>
        private CustomCode m_customCode;

        public KBLayout()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Apply color to selected keys
        /// </summary>
        /// <param name="selected_color"></param>
        public void SetSelectedColor(RGB_S selected_color)
        {
            // The colour goes both to the key's rectangle, which displays it, and to the entry's
            // rgb, which the buffer getters read. Selection flags are left unchanged, so several
            // colours can be applied in a row to the same keys.
            foreach (var kb in m_list_kb)
            {
                if(kb.selected)
                {
                    // Rectangle names mirror image names with the first three characters replaced,
                    // e.g. img_kb101_r0c0 pairs with rec_kb101_r0c0; if no such rectangle exists,
                    // FindName returns null and the Fill assignment throws.
                    String rectname = "rec" + kb.img_name.Substring(3);

                    Rectangle rect = (Rectangle)FindName(rectname);
                    rect.Fill = new SolidColorBrush(Color.FromRgb(selected_color.R, selected_color.G, selected_color.B));

                    kb.rgb.R = selected_color.R;
                    kb.rgb.G = selected_color.G;
                    kb.rgb.B = selected_color.B;
                }
            }
        }

        /// <summary>
        /// reset select to from select to unselect
        /// </summary>
        public void SetClearSelected()
        {
            // Only keys that are currently selected are touched: each has its flag cleared and its
            // image set back to the n variant, and its colour is kept.
            foreach (var kb in m_list_kb)
            {
                if(kb.selected)
                {
                    kb.selected = false;

                    Image img = (Image)FindName(kb.img_name);
                    String tmp_img = img.Source.ToString();

                    if (m_customCode == CustomCode.Master)
                    {
                        // The source URI ends with a seven-character base name, a one-letter state
                        // and ".png", so Substring(Length - 12, 7) extracts the base name. For
                        // example, a source ending "abcdefgf.png" yields "abcdefg", and the new
                        // file is "abcdefgn.png" in the logo folder.
                        String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" + tmp_img.Substring(tmp_img.Length - 12, 7) + "n.png";
                        img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                    }
                    else
                    {
                        // Dropping the last five characters removes the state letter and ".png"
                        // and keeps the current image's full folder, so ".../abcdefgf.png" becomes
                        // ".../abcdefgn.png".
                        String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                        img.Source = new BitmapImage(new Uri(filename + "n.png"));
                    }
                }
            }
        }

        /// <summary>
        /// Get key colors by key ID
        /// </summary>
        /// <returns></returns>
        public RGBKB_Color GetKBColorRGBBuffer()
        {
            // Entries are placed by rgb.ID rather than by list position. Each ID must be a valid
            // index into ColorBuffer, and if two entries share an ID, the later one in the list
            // wins.
            RGBKB_Color rgbkb_color = new RGBKB_Color(false, 126);

            foreach (var kb in m_list_kb)
            {
                UInt32 id = kb.rgb.ID;

                rgbkb_color.ColorBuffer[(int)id] = kb.rgb;
            }

            return rgbkb_color;
        }

        /// <summary>
        /// Get key colors
        /// </summary>
        /// <returns></returns>
        public byte[] GetKBColorBuffer()
        {
            // Three bytes per key, R then G then B, in list order; this is the same layout
            // SetKBColorBuffer reads.
            int total_buffer_size = m_list_kb.Count() * 3;
            byte[] total_buffer = new byte[total_buffer_size];

            int i = 0;
            foreach(var kb in m_list_kb)
            {
                total_buffer[i++] = kb.rgb.R;
                total_buffer[i++] = kb.rgb.G;
                total_buffer[i++] = kb.rgb.B;
            }

            // The loop writes exactly Count * 3 bytes, so i equals total_buffer_size here and the
            // offset is zero; Skip(0).ToArray() returns a new array with every byte.
            int buf_offset = total_buffer_size - i;
            return total_buffer.Skip(buf_offset).ToArray();
        }

        /// <summary>
        /// Set key colors
        /// </summary>
        /// <param name="buf"></param>
        public void SetKBColorBuffer(byte[] buf)
        {
            // Reads three bytes per key in list order, matching GetKBColorBuffer. buf must hold at
            // least three bytes for every key in the active list, or indexing throws after the
            // earlier keys have already been updated; extra bytes are ignored. Each key's
            // rectangle is repainted immediately.
            UInt32 i = 0;

            foreach(var kb in m_list_kb)
            {
                kb.rgb.R = buf[i++];
                kb.rgb.G = buf[i++];
                kb.rgb.B = buf[i++];

                String rectname = "rec" + kb.img_name.Substring(3);

                Rectangle rect = (Rectangle)FindName(rectname);
                rect.Fill = new SolidColorBrush(Color.FromRgb(kb.rgb.R, kb.rgb.G, kb.rgb.B));
            }
        }

        /// <summary>
        /// Set keyboard type
        /// </summary>
        /// <param name="customcode"></param>
        /// <param name="type"></param>
        public void SetKBType(CustomCode customcode, RGBKB_Type type)
        {
            // Chooses the active list and the visible grid; types not listed fall back to the 101
            // list and grid.
            switch (type)
            {
                case RGBKB_Type.MEZone_2nd_101:
                    this.m_list_kb = KBTable.m_list_kb101;

                    gird_KB101.Visibility = Visibility.Visible;
                    gird_KB102.Visibility = Visibility.Collapsed;

                    break;
                case RGBKB_Type.MEZone_2nd_102:
                    this.m_list_kb = KBTable.m_list_kb102;

                    gird_KB101.Visibility = Visibility.Collapsed;
                    gird_KB102.Visibility = Visibility.Visible;

                    break;
                // The reduced layout reuses the 101 grid with its own key list and collapses both
                // the rectangle and the image of every 101 key it leaves out.
                case RGBKB_Type.MEZone_2nd_Intel:
                    this.m_list_kb = KBTable.m_list_kb_Intel;

                    gird_KB101.Visibility = Visibility.Visible;
                    gird_KB102.Visibility = Visibility.Collapsed;

                    rec_kb101_r0c16.Visibility = Visibility.Collapsed;
                    rec_kb101_r0c17.Visibility = Visibility.Collapsed;
                    rec_kb101_r0c18.Visibility = Visibility.Collapsed;

                    rec_kb101_r1c15.Visibility = Visibility.Collapsed;
                    rec_kb101_r1c16.Visibility = Visibility.Collapsed;
                    rec_kb101_r1c17.Visibility = Visibility.Collapsed;

                    rec_kb101_r2c15.Visibility = Visibility.Collapsed;
                    rec_kb101_r2c16.Visibility = Visibility.Collapsed;
                    rec_kb101_r2c17.Visibility = Visibility.Collapsed;

                    rec_kb101_r3c14.Visibility = Visibility.Collapsed;
                    rec_kb101_r3c15.Visibility = Visibility.Collapsed;

                    rec_kb101_r4c14.Visibility = Visibility.Collapsed;
                    rec_kb101_r4c15.Visibility = Visibility.Collapsed;
                    rec_kb101_r4c16.Visibility = Visibility.Collapsed;

                    rec_kb101_r5c11.Visibility = Visibility.Collapsed;
                    rec_kb101_r5c12.Visibility = Visibility.Collapsed;

                    img_kb101_r0c16.Visibility = Visibility.Collapsed;
                    img_kb101_r0c17.Visibility = Visibility.Collapsed;
                    img_kb101_r0c18.Visibility = Visibility.Collapsed;

                    img_kb101_r1c15.Visibility = Visibility.Collapsed;
                    img_kb101_r1c16.Visibility = Visibility.Collapsed;
                    img_kb101_r1c17.Visibility = Visibility.Collapsed;

                    img_kb101_r2c15.Visibility = Visibility.Collapsed;
                    img_kb101_r2c16.Visibility = Visibility.Collapsed;
                    img_kb101_r2c17.Visibility = Visibility.Collapsed;

                    img_kb101_r3c14.Visibility = Visibility.Collapsed;
                    img_kb101_r3c15.Visibility = Visibility.Collapsed;

                    img_kb101_r4c14.Visibility = Visibility.Collapsed;
                    img_kb101_r4c15.Visibility = Visibility.Collapsed;
                    img_kb101_r4c16.Visibility = Visibility.Collapsed;

                    img_kb101_r5c11.Visibility = Visibility.Collapsed;
                    img_kb101_r5c12.Visibility = Visibility.Collapsed;

                    break;
                default:
                    this.m_list_kb = KBTable.m_list_kb101;

                    gird_KB101.Visibility = Visibility.Visible;
                    gird_KB102.Visibility = Visibility.Collapsed;

                    break;
            }

            m_customCode = customcode;

            // In Master mode the drag box gets its own border and fill brushes; other modes keep
            // the brushes dragSelectionBorder already has.
            if(m_customCode == CustomCode.Master)
            {
                dragSelectionBorder.BorderBrush = new SolidColorBrush(Color.FromRgb(0x0, 0xA3, 0x0F));
                dragSelectionBorder.Background = new SolidColorBrush(Color.FromRgb(0x0B, 0xCD, 0x00));
            }
        }

        /// <summary>
        /// Drag select finished, hide select area
        /// </summary>
        private void ApplyDragSelectionRect()
        {
            // Only hides the box; the selection it produced was already applied to the keys on the
            // last move.
            dragSelectionCanvas.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Drag select button, update select button select area
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        private void UpdateDragSelectionRect(Point pt1, Point pt2)
        {
            double x, y, width, height;

            // Orders the two corners so the box always has a non-negative size, whichever way the
            // user drags. For example, pt1 (50,80) and pt2 (20,100) give x 20, width 30, y 80 and
            // height 20.
            if (pt2.X < pt1.X)
            {
                x = pt2.X;
                width = pt1.X - pt2.X;
            }
            else
            {
                x = pt1.X;
                width = pt2.X - pt1.X;
            }

            if (pt2.Y < pt1.Y)
            {
                y = pt2.Y;
                height = pt1.Y - pt2.Y;
            }
            else
            {
                y = pt1.Y;
                height = pt2.Y - pt1.Y;
            }

            Canvas.SetLeft(dragSelectionBorder, x);
            Canvas.SetTop(dragSelectionBorder, y);
            dragSelectionBorder.Width = width;
            dragSelectionBorder.Height = height;

            // The selection is recomputed on every move, so shrinking the box deselects keys that
            // fall outside it.
            setKeyRangeSelected(x, x + width, y, y + height);
        }

        /// <summary>
        /// Init drag select button area
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        private void InitDragSelectionRect(Point pt1, Point pt2)
        {
            // Sizes the box before the canvas is shown, so it never appears where the previous
            // drag left it.
            UpdateDragSelectionRect(pt1, pt2);

            dragSelectionCanvas.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Set range selected button to select
        /// </summary>
        /// <param name="x"></param>
        /// <param name="_x"></param>
        /// <param name="y"></param>
        /// <param name="_y"></param>
        private void setKeyRangeSelected(double x, double _x, double y, double _y)
        {
            // A key counts as inside the box when any of its four corners lies strictly within it,
            // using the image's Margin as its top-left and its Width and Height as its size, so
            // images must be placed by Margin in grid_KBLayout coordinates. For example, an image
            // at margin (100,50) sized 40 by 40 has corner (140,90), which lies inside a box
            // spanning x 120 to 200 and y 60 to 100. A corner exactly on an edge does not count.
            foreach (var kb in m_list_kb)
            {
                Image img = (Image)FindName(kb.img_name);
                String tmp_img = img.Source.ToString();

                double x1 = img.Margin.Left;
                double y1 = img.Margin.Top;
                double x2 = img.Margin.Left + img.Width;
                double y2 = img.Margin.Top + img.Height;

                if ((x1 > x && x1 < _x && y1 > y && y1 < _y)
                    || (x1 > x && x1 < _x && y2 > y && y2 < _y)
                    || (x2 > x && x2 < _x && y1 > y && y1 < _y)
                    || (x2 > x && x2 < _x && y2 > y && y2 < _y))
                {
                    // Images are swapped only when the flag changes, so repeated moves do not
                    // reload images for keys whose state is unchanged.
                    if (kb.selected == false)
                    {
                        kb.selected = true;

                        if(m_customCode == CustomCode.Master)
                        {
                            String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" + tmp_img.Substring(tmp_img.Length - 12, 7) + "f.png";
                            img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                        }
                        else
                        {
                            String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                            img.Source = new BitmapImage(new Uri(filename + "f.png"));
                        }
                    }
                }
                else
                {
                    // Keys outside the box are deselected, so a drag replaces any earlier
                    // selection, including keys toggled by clicks.
                    if(kb.selected)
                    {
                        kb.selected = false;

                        if (m_customCode == CustomCode.Master)
                        {
                            String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" +
                            tmp_img.Substring(tmp_img.Length - 12, 7) + "n.png";
                            img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                        }
                        else
                        {
                            String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                            img.Source = new BitmapImage(new Uri(filename + "n.png"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_KBLayout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts a press. The press first hides the colour box of the
            // control two logical levels above Parent, which must be an RGBKeyboard or the cast
            // throws.
            if(e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                ((RGBKeyboard)LogicalTreeHelper.GetParent(LogicalTreeHelper.GetParent(this.Parent))).HiddenColorBox();

                isLeftMouseButtonDownOnWindow = true;

                origMouseDownPoint = e.GetPosition(grid_KBLayout);
                // Capturing the mouse keeps MouseMove and MouseUp coming to the grid even if the
                // pointer leaves it mid-drag, so the press always ends here.
                grid_KBLayout.CaptureMouse();

                e.Handled = true;
            }
        }

        /// <summary>
        /// Mouse up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_KBLayout_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                // The two flags are cleared independently: a drag ends by hiding the box, and any
                // press, dragged or not, releases the capture taken in MouseDown.
                if (isDraggingSelectionRect)
                {
                    isDraggingSelectionRect = false;
                    ApplyDragSelectionRect();

                    e.Handled = true;
                }

                if (isLeftMouseButtonDownOnWindow)
                {
                    isLeftMouseButtonDownOnWindow = false;
                    grid_KBLayout.ReleaseMouseCapture();

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Mouse move
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_KBLayout_MouseMove(object sender, MouseEventArgs e)
        {
            // Measured relative to grid_KBLayout, the same space as origMouseDownPoint and the
            // image margins that setKeyRangeSelected tests.
            Point ptCurMouseDownPoint = e.GetPosition(grid_KBLayout);

            if (isDraggingSelectionRect)
            {
                UpdateDragSelectionRect(origMouseDownPoint, ptCurMouseDownPoint);
                e.Handled = true;
            }
            else if (isLeftMouseButtonDownOnWindow)
            {
                // only drag when user move the mouse with Left Button down for a little distance. otherwise, it is considered as a single click
                if ((ptCurMouseDownPoint - origMouseDownPoint).Length > DragThreshold)
                {
                    isDraggingSelectionRect = true;
                    InitDragSelectionRect(origMouseDownPoint, ptCurMouseDownPoint);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_kb_MouseEnter(object sender, MouseEventArgs e)
        {
            // A selected key keeps its f image while hovered, so the handler returns once it finds
            // the key selected; other keys switch to h. An image with no entry in the list is
            // treated as unselected.
            Image img = (Image)sender;

            foreach (var kb in m_list_kb)
            {
                if(kb.img_name == img.Name)
                {
                    if(kb.selected == true)
                    {
                        return;
                    }
                }
            }

            String tmp_img = img.Source.ToString();

            if (m_customCode == CustomCode.Master)
            {
                String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" +
                tmp_img.Substring(tmp_img.Length - 12, 7) + "h.png"; 
                img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
            }
            else
            {
                String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                img.Source = new BitmapImage(new Uri(filename + "h.png"));
            }
        }

        /// <summary>
        /// Mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_kb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Mirrors the hover handler: unselected keys go back to the n image, and selected keys
            // are left alone.
            Image img = (Image)sender;

            foreach (var kb in m_list_kb)
            {
                if (kb.img_name == img.Name)
                {
                    if (kb.selected == true)
                    {
                        return;
                    }
                }
            }

            String tmp_img = img.Source.ToString();

            if (m_customCode == CustomCode.Master)
            {
                String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" +
                tmp_img.Substring(tmp_img.Length - 12, 7) + "n.png";
                img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
            }
            else
            {
                String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                img.Source = new BitmapImage(new Uri(filename + "n.png"));
            }
        }

        /// <summary>
        /// Mouse left button down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_kb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles the clicked key. When it is deselected, h is shown rather than n because the
            // pointer is still over the key; MouseLeave later switches it to n.
            Image img = (Image)sender;

            foreach (var kb in m_list_kb)
            {
                if (kb.img_name == img.Name)
                {
                    kb.selected = !kb.selected;

                    String tmp_img = img.Source.ToString();

                    if (kb.selected)
                    {
                        if (m_customCode == CustomCode.Master)
                        {
                            String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" +
                            tmp_img.Substring(tmp_img.Length - 12, 7) + "f.png";
                            img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                        }
                        else
                        {
                            String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                            img.Source = new BitmapImage(new Uri(filename + "f.png"));
                        }
                    }
                    else
                    {
                        if(m_customCode == CustomCode.Master)
                        {
                            String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" +
                            tmp_img.Substring(tmp_img.Length - 12, 7) + "h.png"; 
                            img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                        }
                        else
                        {
                            String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                            img.Source = new BitmapImage(new Uri(filename + "h.png"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsEnabledChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KBLayout_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Disabling clears every key's selection, sets every image to n and hides the colour
            // rectangles with Hidden, which keeps their layout space. Enabling only makes the
            // rectangles visible again, and the selection stays empty.
            Boolean enable = Convert.ToBoolean(e.NewValue);

            if(enable == false)
            {
                foreach (var kb in m_list_kb)
                {
                    kb.selected = false;

                    Image img = (Image)FindName(kb.img_name);
                    String tmp_img = img.Source.ToString();

                    if (m_customCode == CustomCode.Master)
                    {
                        String new_path = m_filepath + "\\logo\\RGBKeyboard\\KB\\" + tmp_img.Substring(tmp_img.Length - 12, 7) + "n.png";
                        img.Source = BitmapFrame.Create(new Uri(new_path, UriKind.Absolute));
                    }
                    else
                    {
                        String filename = tmp_img.Substring(0, tmp_img.Length - 5);
                        img.Source = new BitmapImage(new Uri(filename + "n.png"));
                    }

                    String rctname = "rec" + kb.img_name.Substring(3);
                    Rectangle rect = (Rectangle)FindName(rctname);
                    rect.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                foreach (var kb in m_list_kb)
                {
                    String rctname = "rec" + kb.img_name.Substring(3);
                    Rectangle rect = (Rectangle)FindName(rctname);
                    rect.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
