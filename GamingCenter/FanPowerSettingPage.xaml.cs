/*
 * The power settings of the MyFan3 office mode (Eco: PL1/PL2 25 W, Standard: the EC defaults) with the
 * fan page's Default and Save (auto-save) buttons. FanManagementPage2 does the work and tells this page
 * through SetBtnStatus when the choice is available (office Advanced, on AC).
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    public partial class FanPowerSettingPage : UserControl
    {
        public FanPowerSettingPage()
        {
            InitializeComponent();
            SetLanguageDictionary();
            img_PowerSetting_Default.Source = LogoImage(MainWindow.instance.GmCustomize.ImgBtn_n);
            img_PowerSetting_Save.Source = LogoImage(MainWindow.instance.GmCustomize.ImgBtn_n);
            SetBtnStatus(0, (uint)enFanOfficeAdvancedMode.Standard, MainWindow.instance.g_ACLineStatus);
        }

        public void SetLanguageDictionary()
        {
            Resources.MergedDictionaries.Add(MainWindow.instance.GetLanguageDictionary());
        }

        /// <summary>status 1 = office Advanced is in force; advMode Eco/Standard; powerMode 0 battery, 1 AC.</summary>
        public void SetBtnStatus(int status, uint advMode, int powerMode)
        {
            bool enabled = status == 1 && powerMode == 1;
            GMCustomize custom = MainWindow.instance.GmCustomize;
            imgAdvEco.Source = LogoImage(!enabled ? custom.radioBtnDisable : advMode == (uint)enFanOfficeAdvancedMode.Eco ? custom.radioBtnFocus : custom.radioBtnUnSelect);
            imgAdvStd.Source = LogoImage(!enabled ? custom.radioBtnDisable : advMode == (uint)enFanOfficeAdvancedMode.Standard ? custom.radioBtnFocus : custom.radioBtnUnSelect);
            imgAdvEco.IsEnabled = enabled;
            imgAdvStd.IsEnabled = enabled;
        }

        private static BitmapFrame LogoImage(string name)
        {
            return BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + name, UriKind.Relative));
        }

        private void imgAdvEco_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.cFanManagementPage2.imgAdvEco_MouseDown(sender, e);
        }

        private void imgAdvStd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.cFanManagementPage2.imgAdvStd_MouseDown(sender, e);
        }

        private void Btn_PowerSetting_Default_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MainWindow.instance.cFanManagementPage2.Default();
        }

        private void Btn_PowerSetting_Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MainWindow.instance.cFanManagementPage2.Save();
        }
    }
}
