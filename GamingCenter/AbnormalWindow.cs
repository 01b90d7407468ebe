/*
 * Shows a pop-up alert for a processor or graphics fault, chosen by the two constructor codes. The
 * constructor's order matters. The language dictionary is merged first, so that InitComponent's
 * FindResource lookups and the button's DynamicResource text can resolve. The body text and the
 * fan/power shortcut button are set next, then the title art, icon animation, open animation and
 * button art. Every close path hides MainWindow's RecMaskBG overlay, and the shortcut also opens
 * MainWindow's fan management page before closing.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace GamingCenter
{
    public partial class AbnormalWindow : Window
    {

        /// <summary>
        /// Drives the icon's opacity animation and the window-open animation started from the
        /// constructor.
        /// </summary>
        private CustomAnimation Animation = new CustomAnimation();

        /// <summary>
        /// Folder holding the running executable, used to build the title background image path.
        /// </summary>
        private string path = System.Windows.Forms.Application.StartupPath;


        /// <summary>
        /// item 0 gives a processor alert and item 1 a graphics alert; abnormal then picks the
        /// message, for example (0, 1) shows the temperature text with the shortcut button.
        /// </summary>
        public AbnormalWindow(int item, int abnormal)
        {
            Utility.ComputerMonitorLog("--------  AbnormalWindow  --------");
            InitializeComponent();
            SetLanguageDictionary();
            InitComponent(item, abnormal);
            CustomizeTitle();
            StartAnimation();
            Animation.WindowOpen80Percent(this);
            InitCustomizedLayout();
        }

        public void SetLanguageDictionary()
        {
            // Builds one dictionary from the stored language code and sizes the shortcut label to
            // fit that language's text.
            ResourceDictionary resourcedictionary = new ResourceDictionary();
            string culture = "en-US";
            int language = 0;
            try
            {
                // Any read or cast failure is swallowed, leaving language at 0, so the English
                // dictionary is used.
                language = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch { }

            switch (language)
            {
                case 0:
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\en-US-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    }
                    culture = "en-US";
                    // Labels for codes 4, 5 and 7 drop to 10 and code 8 to 13, while the rest keep
                    // 14.
                    text_FanMangement.FontSize = 14;
                    break;
                case 1:
                    resourcedictionary.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    culture = "zh-CN";
                    text_FanMangement.FontSize = 14;
                    break;
                case 2:
                    resourcedictionary.Source = new Uri(@"..\Language\tr-TR.xaml", UriKind.Relative);
                    culture = "tr-TR";
                    text_FanMangement.FontSize = 14;
                    break;
                case 3:
                    resourcedictionary.Source = new Uri(@"..\Language\zh-TW.xaml", UriKind.Relative);
                    culture = "zh-TW";
                    text_FanMangement.FontSize = 14;
                    break;
                case 4:
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\de-DE.xaml", UriKind.Relative);
                    }
                    culture = "de-DE";
                    text_FanMangement.FontSize = 10;
                    break;
                case 5:
                    resourcedictionary.Source = new Uri(@"..\Language\hu-HU.xaml", UriKind.Relative);
                    culture = "hu-HU";
                    text_FanMangement.FontSize = 10;
                    break;
                case 6:
                    resourcedictionary.Source = new Uri(@"..\Language\ko-KR.xaml", UriKind.Relative);
                    culture = "ko-KR";
                    text_FanMangement.FontSize = 14;
                    break;
                case 7:
                    if (MainWindow.instance.CustomizeTarget == 12)
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\ru-RU-DNS.xaml", UriKind.Relative);
                    }
                    else
                    {
                        resourcedictionary.Source = new Uri(@"..\Language\ru-RU.xaml", UriKind.Relative);
                    }
                    culture = "ru-RU";
                    text_FanMangement.FontSize = 10;
                    break;
                case 8:
                    resourcedictionary.Source = new Uri(@"..\Language\ja-JP.xaml", UriKind.Relative);
                    culture = "ja-JP";
                    text_FanMangement.FontSize = 13;
                    break;
                default:
                    // Unknown codes fall back to English but leave the label at the XAML font size
                    // of 14.
                    resourcedictionary.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    culture = "en-US";
                    break;
            }
            // Load from registry
            if (MainWindow.instance.CustomizeTarget == 16)
            {
                // For this target, the registry-based loader gets the culture and may alter the
                // dictionary by reference before it is merged.
                Utility.LoadLanguageFromRegistry(culture, ref resourcedictionary, "GamingCenter");
            }
            // Strings are looked up through the window's merged dictionaries, and a dictionary
            // added later takes precedence over earlier ones.
            this.Resources.MergedDictionaries.Add(resourcedictionary);
        }

        private void InitComponent(int item, int abnormal)
        {
            // Other item values set no title, and abnormal codes not listed leave the body text
            // empty; FindResource throws if a key is missing from the dictionary.
            if (item == 0)
            {
                text_Title.Text = (string)this.FindResource("strCPUAlert");
                switch (abnormal)
                {
                    case 1:
                        txtAbnormal.Text = (string)this.FindResource("strabnormalCPUTemp");
                        // Only the processor temperature case reveals the shortcut, because the
                        // XAML starts the button Collapsed.
                        btnFanManagement.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case 3:
                        // The fan case leaves the button collapsed.
                        txtAbnormal.Text = (string)this.FindResource("strabnormalCPUFan");
                        break;
                }
                if (MainWindow.instance.SupportMyFan3 == 1)
                {
                    // Rebinds the label so it shows the power management string in place of fan
                    // management, even when the button stays collapsed.
                    text_FanMangement.SetResourceReference(TextBlock.TextProperty, "strPowerManagement");
                }
            }
            else if (item == 1)
            {
                text_Title.Text = (string)this.FindResource("strGPUAlert");
                switch (abnormal)
                {
                    case 1:
                        txtAbnormal.Text = (string)this.FindResource("strabnormalGPUTemp");
                        // Hidden, unlike the XAML's Collapsed, keeps the button's layout space
                        // while it stays invisible.
                        btnFanManagement.Visibility = System.Windows.Visibility.Hidden;
                        break;
                }
            }
        }

        private void StartAnimation()
        {
            // The icon animates only when the main window reports animation support as 1.
            if (MainWindow.instance.SupportAnimation == 1)
            {
                Animation.ImageOpacityAnimation(imgAlertIcon);
            }
        }

        private void Btn_close_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Btn_close.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-h.png", UriKind.Relative));
        }

        private void Btn_close_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Btn_close.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-n.png", UriKind.Relative));
        }

        private void Btn_close_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clears the main window's dimming overlay before closing; window_Closing also does
            // this for other close paths.
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            this.Close();
        }

        private void BackgroundGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Wired to the title grid's left-button press, which DragMove needs in order to start
            // a drag.
            this.DragMove();
        }

        private void btnFanManagement_Click(object sender, RoutedEventArgs e)
        {
            // Checks the navigation button and then shows the page so the main window's selection
            // matches the page shown.
            MainWindow.instance.Btn_FanManagement.IsChecked = true;
            MainWindow.instance.ShowFanManagementPage();
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            this.Close();
        }

        private void btnFanManagement_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover swaps in the customized highlight art and an accent text colour, and
            // MouseLeave restores the normal art and the XAML's original colour.
            imgFanMangement.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            text_FanMangement.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
        }

        private void btnFanManagement_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgFanMangement.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            text_FanMangement.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
        }

        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, including Alt+F4, so the overlay is never left showing.
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
        }

        private void CustomizeTitle()
        {
            // background image
            try
            {
                // Title art comes from the logo folder under the startup path, and a missing file
                // or bad name is ignored, leaving the title area blank.
                imgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + GMCustomize.instance.Window_Title_BG_400, UriKind.Relative));
            }
            catch { }
        }

        private void InitCustomizedLayout()
        {
            // Sets the normal button art from the customization settings, matching the art
            // MouseLeave restores.
            imgFanMangement.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
        }



    }
}
