/*
 * Code-behind for a WPF page: it loads the page's XAML content and then turns off the page's
 * navigation UI.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using Core.Win;
using DeviceControlCenter.ViewModel;

namespace DeviceControlCenter.View
{
    /// <summary>
    ///     Interaction logic for PageScannerConfig.xaml
    /// </summary>
    public partial class PageScannerConfig : Page
    {
        public PageScannerConfig()
        {
            InitializeComponent();

            // Set after InitializeComponent, so this value replaces any ShowsNavigationUI value
            // given in the XAML.
            ShowsNavigationUI = false;
        }
    }
}
