/*
 * Builds and starts WPF property animations on windows, pages, images and text blocks. Every
 * method creates fresh DoubleAnimation or ThicknessAnimation objects, usually installs a new
 * ScaleTransform or RotateTransform as the element's RenderTransform, and calls BeginAnimation
 * directly. Window open and close effects are chosen by number through SelectWindowOpenAnimation
 * and SelectWindowCloseAnimation, which record the target in the shared field w so that Completed
 * handlers can later hide, minimize or rescale that window. Two of the open effects run in two
 * stages: a slide while growing to 20% scale, then a Completed handler that starts a second scale
 * to full size. Minimizing saves the window's Top in windowTop so that a later
 * WindowNormalAnimation1 call on the same instance can slide the window back.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace GamingCenter
{
    /// <summary>
    /// An instance carries state between calls: w and windowTop link a call to its Completed
    /// handler or to a later restore. Paired calls such as minimize and then restore must go
    /// through the same instance. Starting a second effect before the first finishes changes which
    /// window the pending handler acts on.
    /// </summary>
    class CustomAnimation
    {
        Storyboard sb = new Storyboard();

        /// <summary>
        /// Target window read by the Completed handlers. It is set by both selectors,
        /// WindowOpenAnimation2, WindowOpenAnimationForIxridex, WindowMinimizedAnimation1 and
        /// WindowNormalAnimation1. A handler uses whatever window w holds when it fires, not
        /// necessarily the window its animation ran on.
        /// </summary>
        System.Windows.Window w;

        /// <summary>
        /// Top position captured by WindowMinimizedAnimation1 and used as the restore target by
        /// WindowNormalAnimation1. It stays 0 until the first minimize on this instance.
        /// </summary>
        double windowTop;

        /// <summary>
        /// These duration strings are parsed with TimeSpan.Parse every time an animation is built,
        /// in hours:minutes:seconds form, so "0:0:1.2" is 1.2 seconds. A malformed value throws
        /// FormatException when that animation is started, not when the field is assigned. This one
        /// times the slide and the first scale stage of WindowOpenAnimation2.
        /// </summary>
        public string WindowOpenDuration = "0:0:1.2";
        /// <summary>
        /// Time for the second stage of WindowOpenAnimation2, which scales from 0.2 to 1.
        /// </summary>
        public string WindowOpenScaleDuration = "0:0:0.8";
        /// <summary>
        /// Shared by all four parts of WindowNormalAnimation1.
        /// </summary>
        public string WindowNormalDuration = "0:0:0.8";

        /// <summary>
        /// Length of each axis collapse in WindowCloseAnimation1.
        /// </summary>
        public string WindowCloseDuration = "0:0:0.4";

        /// <summary>
        /// Delay before the horizontal collapse in WindowCloseAnimation1. At 0.45 s it starts just
        /// after the 0.4 s vertical collapse ends, so the two collapses run one after the other
        /// rather than together.
        /// </summary>
        public string WindowCloseBeginTimeX = "0:0:0.45";

        /// <summary>
        /// Height-grow time used by WindowOpenAnimation4.
        /// </summary>
        public string SettingWindowOpenDuraioin = "0:0:0.6";

        /// <summary>
        /// Maps n to an open effect: 1 is a scale-up, 2 is a slide plus two-stage scale, 3 is a
        /// fade-in, 4 is a height grow, and 5 is a faster variant of 2. Any other n starts nothing,
        /// but w is still replaced with this window.
        /// </summary>
        public void SelectWindowOpenAnimation(System.Windows.Window window, int n)
        {
            w = window;
            switch (n)
            {
                case 1:
                    WindowOpenAnimation1(window);
                    break;
                case 2:
                    WindowOpenAnimation2(window);
                    break;
                case 3:
                    WindowOpenAnimation3(window);
                    break;
                case 4:
                    WindowOpenAnimation4(window);
                    break;
                case 5:
                    WindowOpenAnimationForIxridex(window);
                    break;
            }
        }

        /// <summary>
        /// Maps n to a close effect: 1 collapses vertically and then horizontally, 2 shrinks both
        /// axes together, and 3 fades out. Each of these hides the window from its Completed
        /// handler. For n = 4 or any other value nothing is started, and the window stays visible.
        /// </summary>
        public void SelectWindowCloseAnimation(System.Windows.Window window, int n)
        {
            w = window;
            switch (n)
            {
                case 1:
                    WindowCloseAnimation1(window);
                    break;
                case 2:
                    WindowCloseAnimation2(window);
                    break;
                case 3:
                    WindowCloseAnimation3(window);
                    break;
                case 4:
                    break;
            }
        }

        /// <summary>
        /// Hides the window rather than closing it, so the window object keeps its held end values,
        /// a scale near 0 or an opacity of 0. These remain until another animation, or a new
        /// RenderTransform, replaces them.
        /// </summary>
        private void closeWindow_Completed(object sender, EventArgs e)
        {
            w.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Fires when the 0.5 s fade in WindowMinimizedAnimation1 ends, while the Top slide still
        /// has 0.3 s left to run.
        /// </summary>
        private void MinimizedWindow_Completed(object sender, EventArgs e)
        {
            w.WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// With the default fields, the window's height shrinks from 1 to 0.001 over 0.4 s. Its
        /// width then waits until 0.45 s and shrinks from 1 to 0 over 0.4 s, so the window is
        /// hidden at about 0.85 s.
        /// </summary>
        private void WindowCloseAnimation1(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();

            sa = new DoubleAnimation()
            {
                From = 1,
                To = 0.001,
                Duration = new Duration(TimeSpan.Parse(WindowCloseDuration))
            };

            sa2 = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.Parse(WindowCloseDuration)),
                BeginTime = new TimeSpan?(TimeSpan.Parse(WindowCloseBeginTimeX))
            };
            // Only the delayed X animation signals completion, so hiding waits for the whole
            // sequence rather than for the vertical part alone.
            sa2.Completed += (sender, e) => window.Visibility = System.Windows.Visibility.Hidden;

            // Half of Width and Half of Height put the pivot at the window's middle, so the
            // contents close toward the centre. These sizes are read once, so a later resize does
            // not move the pivot.
            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            // Assigning a new transform detaches the previous RenderTransform along with any scale
            // values held on it.
            window.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa2);
        }

        /// <summary>
        /// Same as WindowCloseAnimation1, but both axes shrink at once over a hard-coded 0.6 s.
        /// </summary>
        private void WindowCloseAnimation2(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();

            sa = new DoubleAnimation()
            {
                From = 1,
                To = 0.001,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };

            sa2 = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6")),
            };
            // Both axes end at the same moment, so a handler on X alone is enough to hide the
            // window after 0.6 s.
            sa2.Completed += (sender, e) => window.Visibility = System.Windows.Visibility.Hidden;

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa2);
        }

        /// <summary>
        /// Slides MainWindow.instance from its current position toward Left 1300, Top 1000 over 1
        /// s. It does not use w and attaches no Completed handler, so the window stays visible at
        /// the end position.
        /// </summary>
        private void WindowCloseMoveAnimation()
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = MainWindow.instance.Left,
                To = 1300,
                Duration = new Duration(TimeSpan.Parse("0:0:01"))
            };
            sa2 = new DoubleAnimation()
            {
                From = MainWindow.instance.Top,
                To = 1000,
                Duration = new Duration(TimeSpan.Parse("0:0:01"))
            };

            MainWindow.instance.BeginAnimation(System.Windows.Window.LeftProperty, sa);
            MainWindow.instance.BeginAnimation(System.Windows.Window.TopProperty, sa2);
        }

        /// <summary>
        /// Fades the window from 1 to 0 over 0.6 s and then hides it. Opacity stays held at 0 until
        /// another Opacity animation on the window, such as WindowOpenAnimation3 or
        /// WindowNormalAnimation1, replaces it.
        /// </summary>
        private void WindowCloseAnimation3(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();

            sa = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };
            sa.Completed += (sender, e) => window.Visibility = System.Windows.Visibility.Hidden;

            window.BeginAnimation(System.Windows.Window.OpacityProperty, sa);
        }

        /// <summary>
        /// Spins MainWindow.instance two full turns, 0 to 720 degrees, in 0.4 s about its centre.
        /// When the spin ends, the handler hides the window held in w, which need not be
        /// MainWindow.instance.
        /// </summary>
        private void WindowCloseAnglePropertyAnimation()
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 0,
                To = 720,
                Duration = new Duration(TimeSpan.Parse("0:0:0.4"))
            };
            sa.Completed += closeWindow_Completed;

            RotateTransform sb = new RotateTransform()
            {
                CenterX = MainWindow.instance.Width / 2,
                CenterY = MainWindow.instance.Height / 2
            };

            MainWindow.instance.RenderTransform = sb;
            sb.BeginAnimation(RotateTransform.AngleProperty, sa);
        }

        /// <summary>
        /// Grows the window's contents from nothing to full size, both axes 0 to 1 over 0.8 s,
        /// about the centre. No handler is attached, and the held end value keeps the scale at 1.
        /// </summary>
        private void WindowOpenAnimation1(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.Parse("0:0:0.8"))
            };
            sa2 = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.Parse("0:0:0.8"))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa2);
        }

        /// <summary>
        /// 窗口打开动画2
        /// </summary>
        /// <param name="window"></param>
        private void WindowOpenAnimation2(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            var sa3 = new DoubleAnimation();
            var sa4 = new DoubleAnimation();

            // Left goes from 1300 to 288 and Top from 1000 to 108, bringing the window in from the
            // lower right to a fixed spot while both scales grow from 0 to 0.2. With the defaults
            // this is a 1.2 s slide at small scale, then 0.8 s to full size, 2.0 s in all.
            sa = new DoubleAnimation()
            {
                From = 1300,
                To = 288,
                Duration = new Duration(TimeSpan.Parse(WindowOpenDuration))
            };
            sa2 = new DoubleAnimation()
            {
                From = 1000,
                To = 108,
                Duration = new Duration(TimeSpan.Parse(WindowOpenDuration))
            };
            sa3 = new DoubleAnimation()
            {
                From = 0,
                To = 0.2,
                Duration = new Duration(TimeSpan.Parse(WindowOpenDuration))
            };
            sa4 = new DoubleAnimation()
            {
                From = 0,
                To = 0.2,
                Duration = new Duration(TimeSpan.Parse(WindowOpenDuration))
            };

            // Set here as well as in the selector so that w holds the window being opened.
            w = window;
            // Stage two is chained to the Top animation. All four parts share one duration, so
            // each of them would finish at the same moment.
            sa2.Completed += (sender, e) => WindowOpenScaleAnimation(window, 0.2, 1, WindowOpenScaleDuration, 0.2, 1, WindowOpenScaleDuration);

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            // Left and Top are animated on the Window itself, so the window really moves on
            // screen. The ScaleTransform only changes how the content is drawn.
            window.BeginAnimation(System.Windows.Window.LeftProperty, sa);
            window.BeginAnimation(System.Windows.Window.TopProperty, sa2);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa3);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa4);
        }

        /// <summary>
        /// Same two-stage shape as WindowOpenAnimation2, with hard-coded timings and a different
        /// end Left. The window slides to (228, 108) in 0.6 s while scaling from 0 to 0.2, then
        /// scales from 0.2 to 1 in 0.4 s, 1.0 s in all.
        /// </summary>
        private void WindowOpenAnimationForIxridex(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            var sa3 = new DoubleAnimation();
            var sa4 = new DoubleAnimation();

            sa = new DoubleAnimation()
            {
                From = 1300,
                To = 228,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };
            sa2 = new DoubleAnimation()
            {
                From = 1000,
                To = 108,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };
            sa3 = new DoubleAnimation()
            {
                From = 0,
                To = 0.2,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };
            sa4 = new DoubleAnimation()
            {
                From = 0,
                To = 0.2,
                Duration = new Duration(TimeSpan.Parse("0:0:0.6"))
            };

            w = window;
            sa2.Completed += (sender, e) => WindowOpenScaleAnimation(window, 0.2, 1, "0:0:0.4", 0.2, 1, "0:0:0.4");

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            window.BeginAnimation(Window.LeftProperty, sa);
            window.BeginAnimation(Window.TopProperty, sa2);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa3);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa4);
        }

        /// <summary>
        /// 窗口打开动画3 淡入
        /// </summary>
        /// <param name="window"></param>
        private void WindowOpenAnimation3(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            // Fades the window in from 0 to 1 over 1 s. Its held end value also overrides an
            // Opacity of 0 left behind by WindowCloseAnimation3.
            sa = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.Parse("0:0:01"))
            };

            window.BeginAnimation(System.Windows.Window.OpacityProperty, sa);
        }

        /// <summary>
        /// Animates the real Height property from 0 up to the Height the window has at call time,
        /// for example 0 to 600 px over 0.6 s. Unlike the scale effects, this changes the window's
        /// layout. The held end value then takes precedence over later direct assignments to
        /// Height.
        /// </summary>
        private void WindowOpenAnimation4(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 0,
                To = window.Height,
                Duration = new Duration(TimeSpan.Parse(SettingWindowOpenDuraioin))
            };

            window.BeginAnimation(System.Windows.FrameworkElement.HeightProperty, sa);
        }

        /// <summary>
        /// Spins MainWindow.instance two turns counter-clockwise, 0 to -720 degrees, in 0.4 s about
        /// its centre. No handler is attached.
        /// </summary>
        private void WindowOpenAnglePropertyAnimation()
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 0,
                To = -720,
                Duration = new Duration(TimeSpan.Parse("0:0:0.4"))
            };

            RotateTransform sb = new RotateTransform()
            {
                CenterX = MainWindow.instance.Width / 2,
                CenterY = MainWindow.instance.Height / 2
            };
            MainWindow.instance.RenderTransform = sb;
            sb.BeginAnimation(RotateTransform.AngleProperty, sa);
        }

        /// <summary>
        /// From and To are both 0.8, so the 0.1 s animation only pins the scale. The held end value
        /// then keeps the contents drawn at 80% about the window's centre.
        /// </summary>
        public void WindowOpen80Percent(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();

            sa = new DoubleAnimation()
            {
                From = 0.8,
                To = 0.8,
                Duration = new Duration(TimeSpan.Parse("0:0:0.1"))
            };
            sa2 = new DoubleAnimation()
            {
                From = 0.8,
                To = 0.8,
                Duration = new Duration(TimeSpan.Parse("0:0:0.1"))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa2);
        }

        /// <summary>
        /// Shared second-stage scaler that installs a new ScaleTransform centred on the window. The
        /// first From/To pair and its duration drive ScaleY, and the second pair drives ScaleX.
        /// Both callers pass identical pairs, so the two axes move together.
        /// </summary>
        private void WindowOpenScaleAnimation(System.Windows.Window window, double FromScaleX, double ToScaleX, string TimeSpan1, double FromScaleY, double ToScaleY, string TimeSpan2)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = FromScaleX,
                To = ToScaleX,
                Duration = new Duration(TimeSpan.Parse(TimeSpan1))
            };
            sa2 = new DoubleAnimation()
            {
                From = FromScaleY,
                To = ToScaleY,
                Duration = new Duration(TimeSpan.Parse(TimeSpan2))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa2);
        }

        /// <summary>
        /// Minimize effect: opacity goes from 1 to 0 over 0.5 s, both scales go from 1 to 0.1 over
        /// 0.4 s, and Top goes from its current value to 1000 over 0.8 s. At 0.5 s the fade's
        /// handler sets WindowState to Minimized.
        /// </summary>
        public void WindowMinimizedAnimation1(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();//透明度
            var sa2 = new DoubleAnimation();
            var sa3 = new DoubleAnimation();

            var sa4 = new DoubleAnimation();

            w = window;
            // Captured before the Top animation starts, because once it runs, window.Top reports
            // the animated value rather than the resting position that WindowNormalAnimation1
            // needs.
            windowTop = window.Top;

            sa = new DoubleAnimation()
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.Parse("0:0:0.5"))
            };
            // Minimizing is tied to the 0.5 s fade rather than the 0.8 s slide, so the window is
            // minimized before the slide finishes.
            sa.Completed += new EventHandler(MinimizedWindow_Completed);


            sa2 = new DoubleAnimation()
            {
                From = 1,
                To = 0.1,
                Duration = new Duration(TimeSpan.Parse("0:0:0.4"))
            };

            sa3 = new DoubleAnimation()
            {
                From = 1,
                To = 0.1,
                Duration = new Duration(TimeSpan.Parse("0:0:0.4"))
            };

            sa4 = new DoubleAnimation()
            {
                From = window.Top,
                To = 1000,
                Duration = new Duration(TimeSpan.Parse("0:0:0.8"))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            window.BeginAnimation(Window.OpacityProperty, sa);
            window.BeginAnimation(Window.TopProperty, sa4);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa2);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa3);
        }

        /// <summary>
        /// Restore effect: opacity goes from 0 to 1, both scales from 0.2 to 1, and Top from 500 to
        /// windowTop, all over WindowNormalDuration. WindowState is not changed here. windowTop
        /// comes from the last WindowMinimizedAnimation1 call on this instance, or is 0 if there
        /// was none.
        /// </summary>
        public void WindowNormalAnimation1(System.Windows.Window window)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            var sa3 = new DoubleAnimation();

            var sa4 = new DoubleAnimation();

            w = window;

            sa = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = new Duration(TimeSpan.Parse(WindowNormalDuration))
            };
            sa2 = new DoubleAnimation()
            {
                From = 0.2,
                To = 1,
                Duration = new Duration(TimeSpan.Parse(WindowNormalDuration))
            };
            sa3 = new DoubleAnimation()
            {
                From = 0.2,
                To = 1,
                Duration = new Duration(TimeSpan.Parse(WindowNormalDuration))
            };
            // Starts from a fixed 500 rather than the 1000 where the minimize slide ended, and
            // replaces that held value. For example, with windowTop 120 the window rises from 500
            // to 120 in 0.8 s.
            sa4 = new DoubleAnimation()
            {
                From = 500,
                To = windowTop,
                Duration = new Duration(TimeSpan.Parse(WindowNormalDuration))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;
            window.BeginAnimation(Window.OpacityProperty, sa);
            window.BeginAnimation(Window.TopProperty, sa4);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa2);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa3);
        }

        /// <summary>
        /// Fades a UserControl in, Opacity 0 to 1 over 1 s, for a single iteration. The held end
        /// value leaves it at 1.
        /// </summary>
        public void PageOpacityAnimation(System.Windows.Controls.UserControl page)
        {
            double duration = 1;
            int n = 1;
            //实例化一个透明度动画
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            //设置动画开始时的不透明度
            doubleAnimation.From = 0;
            //设置动画完成时的不透明度
            doubleAnimation.To = 1;

            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = false;
            doubleAnimation.RepeatBehavior = new RepeatBehavior(n);

            page.BeginAnimation(System.Windows.UIElement.OpacityProperty, doubleAnimation);
        }

        /// <summary>
        /// Widens a Page from 0 to 949 px over 1 s and holds it at 949.
        /// </summary>
        public void PageOpacityAnimationW1(System.Windows.Controls.Page page)
        {
            double duration = 1;
            int n = 1;
            DoubleAnimation doubleAnimation = new DoubleAnimation();

            doubleAnimation.From = 0;

            doubleAnimation.To = 949;

            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = false;
            doubleAnimation.RepeatBehavior = new RepeatBehavior(n);

            page.BeginAnimation(System.Windows.Controls.Page.WidthProperty, doubleAnimation);
        }
        /// <summary>
        /// Shrinks a Page from 949 to 0 in 0.5 s, then AutoReverse plays that single iteration
        /// backwards, growing it back to 949 in another 0.5 s. It ends at 949 after 1 s in total.
        /// </summary>
        public void PageOpacityAnimationW2(System.Windows.Controls.Page page)
        {
            double duration = 0.5;
            int n = 1;
            DoubleAnimation doubleAnimation = new DoubleAnimation();

            doubleAnimation.From = 949;

            doubleAnimation.To = 0;

            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = true;
            doubleAnimation.RepeatBehavior = new RepeatBehavior(n);

            page.BeginAnimation(System.Windows.Controls.Page.WidthProperty, doubleAnimation);
        }

        /// <summary>
        /// Grows a Page's Height from 0 to 516 px over 1.5 s.
        /// </summary>
        public void PageOpacityAnimationH1(System.Windows.Controls.Page page)
        {
            double duration = 1.5;
            int n = 1;
            DoubleAnimation doubleAnimation = new DoubleAnimation();

            doubleAnimation.From = 0;

            doubleAnimation.To = 516;



            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = false;
            doubleAnimation.RepeatBehavior = new RepeatBehavior(n);

            page.BeginAnimation(System.Windows.Controls.Page.HeightProperty, doubleAnimation);
        }
        /// <summary>
        /// Collapses a Page's Height from 516 to 0 over 3 s. The held value keeps it at 0 until
        /// another Height animation replaces it.
        /// </summary>
        public void PageOpacityAnimationH2(System.Windows.Controls.Page page)
        {
            double duration = 3;
            int n = 1;
            DoubleAnimation doubleAnimation = new DoubleAnimation();

            doubleAnimation.From = 516;

            doubleAnimation.To = 0;


            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = false;
            doubleAnimation.RepeatBehavior = new RepeatBehavior(n);

            page.BeginAnimation(System.Windows.Controls.Page.HeightProperty, doubleAnimation);
        }
        /// <summary>
        /// Blinks an image without end: 0 to 1 in 0.4 s and back again, an 0.8 s cycle. This
        /// continues until another Opacity animation replaces it.
        /// </summary>
        public void ImageOpacityAnimation(System.Windows.Controls.Image image)
        {
            double duration = 0.4;
            //实例化一个透明度动画
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            //设置动画开始时的不透明度
            doubleAnimation.From = 0;
            //设置动画完成时的不透明度
            doubleAnimation.To = 1;

            doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
            doubleAnimation.AutoReverse = true;
            doubleAnimation.RepeatBehavior = RepeatBehavior.Forever;

            image.BeginAnimation(System.Windows.UIElement.OpacityProperty, doubleAnimation);
        }

        /// <summary>
        /// Slides a text block 300 px to the right and back forever, 5 s each way, a 10 s cycle.
        /// From is the margin in effect at call time, so calling again mid-slide starts from
        /// wherever the text currently is. The right and bottom margins are forced to 0.
        /// </summary>
        public void txtMoveAnimation(System.Windows.Controls.TextBlock txt)
        {
            ThicknessAnimation heartMove = new ThicknessAnimation();
            heartMove.From = new System.Windows.Thickness(txt.Margin.Left, txt.Margin.Top, 0, 0);
            heartMove.To = new System.Windows.Thickness(txt.Margin.Left + 300, txt.Margin.Top, 0, 0);
            heartMove.AutoReverse = true;
            heartMove.RepeatBehavior = RepeatBehavior.Forever;
            heartMove.Duration = new Duration(TimeSpan.Parse("0:0:5"));
            txt.BeginAnimation(System.Windows.Controls.TextBlock.MarginProperty, heartMove);
        }

        /// <summary>
        /// Fades text in over 0.5 s, once, and holds it at 1.
        /// </summary>
        public void txtOpacityAnimation(System.Windows.Controls.TextBlock txt)
        {
            //实例化一个透明度动画
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            //设置动画开始时的不透明度
            doubleAnimation.From = 0;
            //设置动画完成时的不透明度
            doubleAnimation.To = 1;

            doubleAnimation.Duration = new Duration(TimeSpan.Parse("0:0:0.5"));
            txt.BeginAnimation(System.Windows.UIElement.OpacityProperty, doubleAnimation);
        }
        /// <summary>
        /// Picks a random start point, with Left in 0 to 899 and Top in 0 to 499 because Next
        /// excludes its upper bound. The text then moves over 4 s to the margin it had at call
        /// time, with the right and bottom margins set to 0.
        /// </summary>
        public void txtMoveAnimation2(System.Windows.Controls.TextBlock txt)
        {
            Random rand = new Random();
            ThicknessAnimation heartMove = new ThicknessAnimation();
            heartMove.From = new System.Windows.Thickness(rand.Next(0, 900), rand.Next(0, 500), 0, 0);
            heartMove.To = new System.Windows.Thickness(txt.Margin.Left, txt.Margin.Top, 0, 0);
            heartMove.Duration = new Duration(TimeSpan.Parse("0:0:4"));
            txt.BeginAnimation(System.Windows.Controls.TextBlock.MarginProperty, heartMove);
        }
        /// <summary>
        /// Pulses once: both scales go from 1 to 0.85 in 0.7 s and back again, 1.4 s in all, ending
        /// at 1. The pivot comes from the image's Width and Height at call time.
        /// </summary>
        public void imageHeartAnimation(System.Windows.Controls.Image image)
        {
            DoubleAnimation DAScaleX = new DoubleAnimation();
            DoubleAnimation DAScaleY = new DoubleAnimation();
            DAScaleX.From = 1;
            DAScaleX.To = 0.85;
            DAScaleX.Duration = new Duration(TimeSpan.Parse("0:0:0.7"));
            DAScaleY.From = 1;
            DAScaleY.To = 0.85;
            DAScaleY.Duration = new Duration(TimeSpan.Parse("0:0:0.7"));
            DAScaleX.RepeatBehavior = new RepeatBehavior(1);
            DAScaleY.RepeatBehavior = new RepeatBehavior(1);
            DAScaleX.AutoReverse = true;
            DAScaleY.AutoReverse = true;
            //设置动画对象的关联对象和关联属性

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = image.Width / 2,
                    CenterY = image.Height / 2,
                };

            image.RenderTransform = scaletransform;

            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, DAScaleY);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, DAScaleX);
        }

        /// <summary>
        /// Same pulse as imageHeartAnimation, but looping forever.
        /// </summary>
        public void imageHeartAnimation2(System.Windows.Controls.Image image)
        {
            DoubleAnimation DAScaleX = new DoubleAnimation();
            DoubleAnimation DAScaleY = new DoubleAnimation();
            DAScaleX.From = 1;
            DAScaleX.To = 0.85;
            DAScaleX.Duration = new Duration(TimeSpan.Parse("0:0:0.7"));
            DAScaleY.From = 1;
            DAScaleY.To = 0.85;
            DAScaleY.Duration = new Duration(TimeSpan.Parse("0:0:0.7"));
            DAScaleX.RepeatBehavior = RepeatBehavior.Forever;
            DAScaleY.RepeatBehavior = RepeatBehavior.Forever;
            DAScaleX.AutoReverse = true;
            DAScaleY.AutoReverse = true;
            //设置动画对象的关联对象和关联属性

            image.Height = 210;
            // The size is forced to 210 by 210 before the centre is computed, so the pivot is
            // always (105, 105) whatever size the image had before.
            image.Width = 210;
            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = image.Height / 2,
                    CenterY = image.Width / 2,
                };
            image.RenderTransform = scaletransform;

            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, DAScaleY);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, DAScaleX);
        }

        /// <summary>
        /// Pulses forever at a faster rate, 0.5 s each way, a 1 s cycle. The ScaleTransform has no
        /// centre, so it scales about the image's RenderTransformOrigin, which is the top-left
        /// corner by default.
        /// </summary>
        public void imageIconHeartAnimation(System.Windows.Controls.Image image)
        {
            DoubleAnimation DAScaleX = new DoubleAnimation();
            DoubleAnimation DAScaleY = new DoubleAnimation();
            DAScaleX.From = 1;
            DAScaleX.To = 0.85;
            DAScaleX.Duration = new Duration(TimeSpan.Parse("0:0:0.5"));

            DAScaleY.From = 1;
            DAScaleY.To = 0.85;
            DAScaleY.Duration = new Duration(TimeSpan.Parse("0:0:0.5"));

            DAScaleX.RepeatBehavior = RepeatBehavior.Forever;
            DAScaleY.RepeatBehavior = RepeatBehavior.Forever;
            DAScaleX.AutoReverse = true;
            DAScaleY.AutoReverse = true;
            //设置动画对象的关联对象和关联属性

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                };

            image.RenderTransform = scaletransform;

            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, DAScaleY);
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, DAScaleX);
        }

        /// <summary>
        /// Inputs are multiplied by 2.7 to give degrees, so 100 becomes 270 degrees. For example,
        /// 20 and 60 turn the image from 54 to 162 degrees in 0.5 s and hold it there. No centre is
        /// set, so the pivot is the RenderTransformOrigin.
        /// </summary>
        public void ImageRotateAnimation(System.Windows.Controls.Image image, int FromRotate, int ToRotate)
        {
            var sa = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = FromRotate * 2.7,
                To = ToRotate * 2.7,
                Duration = new Duration(TimeSpan.Parse("0:0:0.5")),
                RepeatBehavior = new RepeatBehavior(1)
            };

            RotateTransform rotateTransform1 = new RotateTransform();
            image.RenderTransform = rotateTransform1;
            rotateTransform1.BeginAnimation(RotateTransform.AngleProperty, sa);
        }

        /// <summary>
        /// Chooses a fixed right margin from the ToRotate band while keeping the current left and
        /// top and forcing the bottom to 0. Up to 32 gives 0, 33–35 gives 530, 36–60 gives 542,
        /// 61–80 gives 630, 81–95 gives 645 and 96–99 gives 646. Negative values fall in the first
        /// band.
        /// </summary>
        public void ImageMarginAnimation(System.Windows.Controls.Image image, int score, int ToRotate)
        {
            ThicknessAnimation thicknessAnimation = new ThicknessAnimation();
            // From equals To in every band, so the margin jumps straight to the new value and the
            // 5 s duration only holds it there. For example, ToRotate 70 sets the right margin to
            // 630 at once.
            if (ToRotate <= 32)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 0, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 0, 0);
            }
            else if (ToRotate <= 35)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 530, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 530, 0);
            }
            else if (ToRotate <= 60)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 542, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 542, 0);
            }
            else if (ToRotate <= 80)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 630, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 630, 0);
            }
            else if (ToRotate <= 95)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 645, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 645, 0);
            }
            else if (ToRotate <= 99)
            {
                thicknessAnimation.From = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 646, 0);
                thicknessAnimation.To = new System.Windows.Thickness(image.Margin.Left, image.Margin.Top, 646, 0);
            }

            // For ToRotate of 100 or more no branch runs, so From and To stay unset. The animation
            // then moves the margin over 5 s from its current animated value back to the element's
            // base Margin.
            thicknessAnimation.RepeatBehavior = new RepeatBehavior(1);
            thicknessAnimation.Duration = new Duration(TimeSpan.Parse("0:0:5"));

            image.BeginAnimation(System.Windows.Controls.Image.MarginProperty, thicknessAnimation);
        }

        /// <summary>
        /// Installs a new ScaleTransform at 1 by 1, which detaches the previous transform and any
        /// close or minimize scale held on it. Opacity, Top and Height animations on the window are
        /// left as they are.
        /// </summary>
        public void NormalWindow(System.Windows.Window window)
        {
            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = window.Width / 2,
                    CenterY = window.Height / 2,
                };

            window.RenderTransform = scaletransform;

            scaletransform.ScaleX = 1;
            scaletransform.ScaleY = 1;
        }

        /// <summary>
        /// Spins the image once, 0 to 360 degrees in 0.5 s, about its centre. It ends at 360
        /// degrees, which looks the same as the start.
        /// </summary>
        public void ImageRotate(System.Windows.Controls.Image image)
        {
            var sa = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 0,
                To = 360,
                Duration = new Duration(TimeSpan.Parse("0:0:0.5")),
                RepeatBehavior = new RepeatBehavior(1)
            };

            RotateTransform rotateTransform1 = new RotateTransform()
            {
                CenterX = image.Width / 2,
                CenterY = image.Height / 2
            };
            image.RenderTransform = rotateTransform1;
            rotateTransform1.BeginAnimation(RotateTransform.AngleProperty, sa);
        }

        /// <summary>
        /// X has From 1 and By -0.18, so it goes from 1 to 0.82. Y has only By, so it starts from
        /// the new transform's base value of 1 and also ends at 0.82. Both take 0.5 s.
        /// </summary>
        public void ImageEnterScale(System.Windows.Controls.Image image)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                From = 1,
                By = -0.18,
                Duration = new Duration(TimeSpan.Parse("0:0:0.5"))
            };

            sa2 = new DoubleAnimation()
            {
                By = -0.18,
                Duration = new Duration(TimeSpan.Parse("0:0:0.5"))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = image.Width / 2,
                    CenterY = image.Height / 2,
                };

            image.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa2);
        }

        /// <summary>
        /// Both parts use By 0 and no From, so each goes from the new transform's base value of 1
        /// to 1 in 0.1 s. Replacing the shrunk transform left by ImageEnterScale therefore returns
        /// the image to full size.
        /// </summary>
        public void ImageLeaveScale(System.Windows.Controls.Image image)
        {
            var sa = new DoubleAnimation();
            var sa2 = new DoubleAnimation();
            sa = new DoubleAnimation()
            {
                By = 0,
                Duration = new Duration(TimeSpan.Parse("0:0:0.1"))
            };

            sa2 = new DoubleAnimation()
            {
                By = 0,
                Duration = new Duration(TimeSpan.Parse("0:0:0.1"))
            };

            ScaleTransform scaletransform =
                new ScaleTransform()
                {
                    CenterX = image.Width / 2,
                    CenterY = image.Height / 2,
                };

            image.RenderTransform = scaletransform;
            scaletransform.BeginAnimation(ScaleTransform.ScaleXProperty, sa);
            scaletransform.BeginAnimation(ScaleTransform.ScaleYProperty, sa2);
        }
    }
}
