/*
 * The on-screen display of MainWindow.osd: while started, ShowOSD pops a small topmost caption for a
 * hotkey change (e.g. the fan mode after the Q key) and hides it after two seconds. FastSwitchPage
 * stops it when the separate OSD program is switched on (osd.txt "ON") and starts it when that is off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace GamingCenter
{
    public class OSD
    {
        private bool m_bStarted = false;
        private Window m_Window;
        private DispatcherTimer m_HideTimer;

        public void Start()
        {
            m_bStarted = true;
        }

        public void Stop()
        {
            m_bStarted = false;
            if (m_Window != null) m_Window.Hide();
        }

        public void ShowOSD(OSDItem item)
        {
            if (!m_bStarted) return;
            string text = "";
            switch (item)
            {
                case OSDItem.Item_SmartAndPreformance:
                    text = (string)MainWindow.instance.FindResource(FanManagementPage.instance.g_FanMode == 0 ? "strSmartMode_PF_Platform" : "strCustomize_PF_Platform");
                    break;
            }
            if (m_Window == null)
            {
                m_Window = new Window
                {
                    WindowStyle = WindowStyle.None, AllowsTransparency = true, Background = new SolidColorBrush(Color.FromArgb(0xC0, 0, 0, 0)),
                    Topmost = true, ShowInTaskbar = false, ShowActivated = false, ResizeMode = ResizeMode.NoResize,
                    SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Content = new TextBlock { Foreground = Brushes.White, FontSize = 28, Margin = new Thickness(40, 20, 40, 20) },
                };
                m_HideTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
                m_HideTimer.Tick += (s, e) => { m_HideTimer.Stop(); m_Window.Hide(); };
            }
            ((TextBlock)m_Window.Content).Text = text;
            m_Window.Show();
            m_HideTimer.Stop();
            m_HideTimer.Start();
        }
    }
}
