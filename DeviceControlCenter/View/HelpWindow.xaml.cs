/*
 * Shows Help.html from the application's base directory in an embedded browser, loaded once when
 * the window is built; ShowHelp then shows and focuses it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DeviceControlCenter.View
{
    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            InitializeComponent();

            webBrowser.Navigate(AppDomain.CurrentDomain.BaseDirectory + "Help.html");
        }

        public void ShowHelp()
        {
            this.Show();
            this.Activate();
        }
    }
}
