/*
 * Builds a splash screen in code and then animates it. The constructor reads the version text from
 * the command line first. It then places a 450 by 240 background picture in the centre of the
 * window, and positions the loading frame, the wait message and the version label as offsets from
 * the picture's top-left corner. Last, it starts a 100 ms timer. On each tick the timer advances
 * the shared frame counter and swaps the loading frame's image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Threading;

namespace ControlCenter
{
    /// <summary>
    /// Window1.xaml 的互動邏輯
    /// </summary>
    public partial class Window1 : System.Windows.Window
    {
                /// <summary>
                /// Version text for the second label. ReadcmdString must fill it before
                /// Image_Gif_Set reads it.
                /// </summary>
                string sVersion;
        //為了設定Image 寬度和高度，Cavans位置
        Image ImageBG = new System.Windows.Controls.Image();
        /// <summary>
        /// Loading-frame image. It is created once, and each tick replaces only its Source.
        /// </summary>
        Image ImageGIFLine = new System.Windows.Controls.Image();

        //計時器
        DispatcherTimer Timer = new DispatcherTimer();

        //累積Timer 中Gif 顯示的總圖數
        int iImageGIFLoadCount = -1;

        public Window1()
        {
            InitializeComponent();
            //強迫視窗最上層

            this.Topmost = true;
            //我讓ShowInTaskBar = false;
            this.ShowInTaskbar = false;
            // Order matters here. ReadcmdString sets sVersion, which Image_Gif_Set copies into the
            // version label. If the calls were reversed, the label would get null and show
            // nothing.
            ReadcmdString();
            Image_Gif_Set();       
        }


        private void ReadcmdString()
        {
            String[] arg = null;
            arg = Environment.GetCommandLineArgs();

            try
            {
                // Index 0 is the program path, so index 1 is the first real argument. With no
                // arguments, Array.GetValue throws IndexOutOfRangeException, and the catch below
                // turns that into null.
                sVersion = arg.GetValue(1).ToString();
            }
            catch (IndexOutOfRangeException)
            {
                
                sVersion = null;
            }
            

            // Null and an empty argument both fall to the default text. Any other value gets a
            // prefix, so an argument of 2.3 shows as "v 2.3".
            if (sVersion != "" && sVersion != null)
            {
                sVersion = "v " + sVersion;
            }
            else
            {
                sVersion = "v 2.2.071";
            }

        }       

        private void Image_Gif_Set()
        {
            //抓電腦像素
            System.Drawing.Rectangle screenRectangle = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            int screenHeight = screenRectangle.Height;
            int screenWidth = screenRectangle.Width;

            //抓工作列寬高
            System.Drawing.Rectangle r = System.Windows.Forms.SystemInformation.WorkingArea;
            int screenLeft = r.Left;
            int screenRight = r.Right;
            int screenTop = r.Top;
            int screenBelow = System.Windows.Forms.SystemInformation.WorkingArea.Bottom;

            //Control Center的顯示區域設定 
            this.Height = (screenBelow - screenTop);
            // The window is sized and placed to the work area, which excludes the taskbar.
            this.Width = (screenRight - screenLeft);
            this.Top = screenTop;
            this.Left = screenLeft;
            Topmost = true;
            ShowInTaskbar = false;


            //宣告給gif 用的BitmapImage
            ImageSource image = null;

            //設定給Timer_Tick中GIF檔迴圈控制變數
            iImageGIFLoadCount = 1;

            //設定開始放圖的分別為X Y座標
            double bgLeft = 0;
            double bgTop = 0;

            //抓圖片路徑
            image = null;
            image = new BitmapImage(new Uri("image\\CCBG.bmp", UriKind.Relative));

            ImageBG.Source = image;
            ImageBG.Width = 450;
            ImageBG.Height = 240;       

            Canvas_Image.Children.Add(ImageBG);
            //Canvas Regin Setting in Main Window     
                        
            Canvas.SetLeft(ImageBG, (screenRight - screenLeft -  450)/2);
            Canvas.SetTop(ImageBG, (screenBelow - screenTop - 240) / 2);

            this.ImageBG.Opacity = 1.0;
            //取得canvas的現在位置並存到
            bgLeft = Canvas.GetLeft(ImageBG);
            bgTop = Canvas.GetTop(ImageBG);

            //載入Gif 
            image = new BitmapImage(new Uri("image\\ControlCenter_loading_png\\01.png", UriKind.Relative));
            ImageGIFLine.Source = image;

            ImageGIFLine.Height = 80;
            ImageGIFLine.Width = 170;
            Canvas_GIF.Children.Add(ImageGIFLine);

            // The offsets 280 and 160, plus the frame's 170 by 80 size, equal the picture's 450 by
            // 240. So the frame sits flush with the picture's bottom-right corner.
            Canvas.SetLeft(ImageGIFLine, bgLeft + 280);
            Canvas.SetTop(ImageGIFLine, bgTop + 160);



            //Gif設定在主畫面上層
            Canvas.SetZIndex(ImageGIFLine, 1);

            //Add Label and set the position
            Label label = new Label();
            label.Content = "Please Wait, Control Center Running";
            label.FontSize = 10;
            label.FontFamily = new System.Windows.Media.FontFamily("Arial");
            label.Foreground = System.Windows.Media.Brushes.White;
            label.Height = 30;
            label.Width = 223;
            Canvas_GIF.Children.Add(label);
            Canvas.SetLeft(label, bgLeft + 50);
            Canvas.SetTop(label, bgTop + 180);
            Canvas.SetZIndex(label, 1);

            Label labelcc = new Label();
            labelcc.Content = sVersion;
            labelcc.FontSize = 10;
            labelcc.FontFamily = new System.Windows.Media.FontFamily("Arial");
            labelcc.Foreground = System.Windows.Media.Brushes.White;
            labelcc.Height = 30;
            labelcc.Width = 55;
            Canvas_GIF.Children.Add(labelcc);
            // At offset 390, the 55-wide label ends at 445, just inside the picture's right edge.
            Canvas.SetLeft(labelcc, bgLeft+390);
            Canvas.SetTop(labelcc, bgTop + 130);
            Canvas.SetZIndex(labelcc, 1);

            
            //設定EXE開啟時間
            Timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            Timer.Tick += new EventHandler(Timer_Tick);
            // DispatcherTimer raises Tick on the UI thread, so the handler can change the image
            // directly.
            Timer.Start();

        }

        void Timer_Tick(object sender, EventArgs e)
        {
            string sImageGIFPath = "image\\ControlCenter_loading_png\\";
            ImageSource image = null;

            //+上目前執行GIF圖片數量
            iImageGIFLoadCount = iImageGIFLoadCount + 1;

            // Single-digit counts get a leading zero to match the file names, so 2 becomes 02.png
            // and 10 stays 10.png.
            if (iImageGIFLoadCount < 10)
            {
                sImageGIFPath = sImageGIFPath + "0" + iImageGIFLoadCount + ".png";
            }
            else {
                sImageGIFPath = sImageGIFPath + iImageGIFLoadCount + ".png";
            }

            //如果圖片張數大於24張就數數器從0開始
            if (iImageGIFLoadCount > 24)
            {
                // Setup leaves the counter at 1 with 01.png showing, so the ticks show 02 through
                // 24. On the tick that reaches 25, no new frame is shown and the counter resets to
                // 0. The next tick then shows 01.png again, which keeps frame 24 on screen for two
                // ticks.
                iImageGIFLoadCount = 0;
            }
            else {
                //抓出現在執行GIF路徑
                image = new BitmapImage(new Uri(sImageGIFPath, UriKind.Relative));
                ImageGIFLine.Source = image;    
            }                   
        }
    }
    
}
