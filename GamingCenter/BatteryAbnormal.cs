/*
 * Shows a pop-up battery alert whose message comes from an error code. The window's designed
 * height and the confirm button's margin are saved first. SetLanguageDictionary then resets both
 * to those saved values, or offsets them, for each language while choosing the string dictionary
 * and message font size. After the dictionary is merged, InitComponent fetches the message text by
 * key. The title art, icon animation, open animation and button art are applied after that.
 * Closing by the confirm button, the close image or any other path hides MainWindow's RecMaskBG
 * overlay.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    public partial class BatteryAbnormal : Window
    {

        /// <summary>
        /// Window height and button margin as laid out in XAML, captured before any language
        /// adjustment so each language starts from the same base.
        /// </summary>
        private double orgHeight_Window;
        private Thickness orgMargin_btnConfirm;

        /// <summary>
        /// Drives the battery icon's opacity animation and the window-open animation.
        /// </summary>
        private CustomAnimation Animation = new CustomAnimation();

        /// <summary>
        /// Folder holding the running executable, used for the title background image.
        /// </summary>
        private string path = System.Windows.Forms.Application.StartupPath;


        /// <summary>
        /// errorNum 1, 2 or 3 selects the message; PreserveComponentGeometry must run before
        /// SetLanguageDictionary, or the saved height would still be 0 and the window would be
        /// sized to nothing.
        /// </summary>
        public BatteryAbnormal(int errorNum)
        {
            Utility.ComputerMonitorLog("--------  BatteryAbnormal  --------");
            InitializeComponent();
            PreserveComponentGeometry();
            SetLanguageDictionary();
            InitComponent(errorNum);
            CustomizeTitle();
            StartAnimation();
            Animation.WindowOpen80Percent(this);
            InitCustomizedLayout();
        }

        private void PreserveComponentGeometry()
        {
            // Reads the XAML values, 250 for the height and 0,0,0,20 for the margin.
            orgHeight_Window = window.Height;
            orgMargin_btnConfirm = btnConfirm.Margin;
        }

        public void SetLanguageDictionary()
        {
            // Each language case sets the dictionary source, culture, window height, message font
            // size and button margin, so a repeated call cannot pile up earlier adjustments.
            ResourceDictionary resourcedictionary = new ResourceDictionary();
            string culture = "en-US";
            int language = 0;

            try{
                // A failed read or a non-integer value is swallowed, leaving language 0, which is
                // English.
                language = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }catch {}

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
                    window.Height = orgHeight_Window;
                    // English uses 12-point text; codes 1 and 3 use 14 and code 8 uses 11.
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                case 1:
                    resourcedictionary.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    culture = "zh-CN";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 14;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                case 2:
                    resourcedictionary.Source = new Uri(@"..\Language\tr-TR.xaml", UriKind.Relative);
                    culture = "tr-TR";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                case 3:
                    resourcedictionary.Source = new Uri(@"..\Language\zh-TW.xaml", UriKind.Relative);
                    culture = "zh-TW";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 14;
                    btnConfirm.Margin = orgMargin_btnConfirm;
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
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                case 5:
                    resourcedictionary.Source = new Uri(@"..\Language\hu-HU.xaml", UriKind.Relative);
                    culture = "hu-HU";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                case 6:
                    resourcedictionary.Source = new Uri(@"..\Language\ko-KR.xaml", UriKind.Relative);
                    culture = "ko-KR";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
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
                    // This language is given 10 extra pixels, so the 250 window becomes 260 and
                    // the button margin is passed through Utility.MarginOffset with 0, 10, 0, 0
                    // from the saved margin.
                    window.Height = orgHeight_Window + 10;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin =Utility.MarginOffset(orgMargin_btnConfirm, 0, 10, 0, 0);
                    break;
                case 8:
                    resourcedictionary.Source = new Uri(@"..\Language\ja-JP.xaml", UriKind.Relative);
                    culture = "ja-JP";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 11;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
                default:
                    // Unknown codes fall back to English with the base geometry.
                    resourcedictionary.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    culture = "en-US";
                    window.Height = orgHeight_Window;
                    txtBatErrorInfo.FontSize = 12;
                    btnConfirm.Margin = orgMargin_btnConfirm;
                    break;
            }
            // Load from registry
            if (MainWindow.instance.CustomizeTarget == 16)
            {
                // For this target, the registry-based loader may change the dictionary by
                // reference before it is merged, keyed by the chosen culture.
                Utility.LoadLanguageFromRegistry(culture, ref resourcedictionary, "GamingCenter");
            }
            // Once merged, the DynamicResource title and confirm texts resolve, and later-added
            // dictionaries take precedence in lookups.
            this.Resources.MergedDictionaries.Add(resourcedictionary);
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
            // Clears the main window's dimming overlay; window_Closing repeats this for every
            // close path.
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            this.Close();
        }

        private void BackgroundGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Wired to the title grid's left-button press, which DragMove needs.
            this.DragMove();
        }

        private void InitComponent(int error)
        {
            // Error codes other than 1 to 3 leave the message empty; FindResource throws if a key
            // is absent from the merged dictionaries.
            switch (error)
            {
                case 1:
                    txtBatErrorInfo.Text = (string)this.FindResource("strabnormalSysNoBat");
                    break;
                case 2:
                    txtBatErrorInfo.Text = (string)this.FindResource("strabnormalBatYear");
                    break;
                case 3:
                    txtBatErrorInfo.Text = (string)this.FindResource("strabnormalBatCharge");
                    break;
            }
        }

        private void StartAnimation()
        {
            // The icon animates only when the main window reports animation support as 1.
            if (MainWindow.instance.SupportAnimation == 1)
            {
                Animation.ImageOpacityAnimation(imgBatteryIcon);
            }
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Confirm only dismisses the alert and takes no battery action.
            MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
            this.Close();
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
                // Title art is read from the logo folder under the startup path, and failures are
                // ignored, leaving the title image empty.
                imgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + GMCustomize.instance.Window_Title_BG_400, UriKind.Relative));
            }
            catch { }
        }

        private void InitCustomizedLayout()
        {
            // Sets the normal button art from the customization settings, the same art MouseLeave
            // restores.
            imgConfirm.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
        }


        private void btnConfirm_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover shows the highlight art and accent text colour, and leave restores the normal
            // art and the XAML's original text colour.
            imgConfirm.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            textBlock.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFB83B"));
        }

        private void btnConfirm_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgConfirm.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            textBlock.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF50BCA7"));
        }




    }
}
