/*
 * Shows the product version in an About window. ShowHelp opens the AboutDialog element before
 * showing and focusing the window, and either pressing OK or closing that dialog closes the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DeviceControlCenter.View
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            textblock_Version.Text = "Control Center Version: " + System.Windows.Forms.Application.ProductVersion;
        }

        public void ShowHelp()
        {
            this.AboutDialog.IsOpen = true;

            this.Show();
            this.Activate();
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void AboutDialog_Closed(object sender, EventArgs e)
        {
            // This ties the window's lifetime to the dialog, so the window does not stay open once
            // the dialog has closed.
            this.Close();
        }
    }
}
