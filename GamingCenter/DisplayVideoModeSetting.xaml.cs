/*
 * Shows and adjusts a display's brightness (0 to 100) and colour temperature (-20 to 40), applying
 * each change to the screen at once and keeping the chosen values in the registry. The fields
 * m_nBrightness and m_nColorTemp are the only working state. Every input path (thumb drag, track
 * click, step buttons, reset, LoadSetting) converts between a pixel offset and a value, moves the
 * thumb, moves the tooltip and updates its number, then pushes the value to DisplayFeatures.
 * LoadSetting reads the committed values and writes defaults when reading fails, Save writes the
 * current values, and the close image calls LoadSetting so the screen drops unsaved changes.
 * Construction loads language text and layout first and skin images after, and the window is
 * hidden rather than closed so the same instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.IO;

namespace GamingCenter
{
    /// <summary>
    /// DisplayVideoModeSetting.xaml 的互動邏輯
    /// </summary>
    public partial class DisplayVideoModeSetting : Window
    {

        /// <summary>
        /// Raw registry text of the stored values, kept only for LoadSetting to parse; the int
        /// fields below hold the working values.
        /// </summary>
        String m_sBrightness = "";
        String m_sColorTemp = "";
        /// <summary>
        /// Receives every display change; each slider step calls into it at once, so the screen
        /// follows the thumb before anything is saved.
        /// </summary>
        DisplayFeatures m_DisplayFeatures = new DisplayFeatures();
        /// <summary>
        /// Current brightness, 0 to 100 (sliderBright_divide); full brightness until LoadSetting
        /// replaces it.
        /// </summary>
        int m_nBrightness = 100;
        /// <summary>
        /// Current colour temperature, held between -20 and 40 by the step buttons; 0 is the reset
        /// default and sits a third of the way along the track.
        /// </summary>
        int m_nColorTemp = 0;
        CustomAnimation Animation = new CustomAnimation();
        string path = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Order matters: SetLanguageDictionary sets margins on named text blocks, so
        /// InitializeComponent must run first. Stored values are not read here, so the thumbs keep
        /// their markup positions until LoadSetting runs.
        /// </summary>
        public DisplayVideoModeSetting()
        {
            InitializeComponent();
            SetLanguageDictionary();
            CustomizeTitle();
            InitCustomizedLayout();
        }

        public void SetLanguageDictionary()
        {
            // Fallbacks used if the switch below lands on English.
            string language = "en-US";
            int languageindex = 0;
            try
            {
                // Any failure reading or casting the index leaves 0, which selects the English
                // resources.
                languageindex = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch
            {

            }
            // A new dictionary is built on each call; it takes effect only when it is merged at
            // the end.
            ResourceDictionary rd = new ResourceDictionary();
            // Each case picks a resource file by stored index and adjusts the labels' left margins
            // and font sizes for that language. An unknown index falls to default, which matches
            // the English case without the CustomizeTarget check.
            switch (languageindex)
            {
                case 0:
                    // When CustomizeTarget is 9, a separate English resource file is loaded
                    // instead of the standard one; the layout is unchanged.
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        rd.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    }
                    language = "en-US";
                    // Shared layout: left margin 20, labels at tops 75, 110, 193 and 230, reset
                    // link at 398. The other cases differ only in these numbers and font sizes.
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(20, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 1:
                    rd.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    language = "zh-CN";
                    // The Chinese cases indent the labels to 68 and the reset link to 69.
                    text_Display.Margin = new Thickness(68, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
                    text_Bright.Margin = new Thickness(68, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(69, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 2:
                    rd.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    language = "tr-TR";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(35, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 3:
                    rd.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    language = "zh-TW";
                    text_Display.Margin = new Thickness(68, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
                    text_Bright.Margin = new Thickness(68, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(69, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 4:
                    // Same CustomizeTarget 9 rule as English, applied to the German file.
                    if (MainWindow.instance.CustomizeTarget == 9)
                    {
                        rd.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    }
                    language = "de-DE";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(20, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 5:
                    rd.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    language = "hu-HU";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    // Hungarian and Korean place the reset link lower, at top 425, and closer to
                    // the edge, at 15.
                    text_Recovery.Margin = new Thickness(15, 425, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 6:
                    rd.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    language = "ko-KR";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(15, 425, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 7:
                    // Target 12 swaps in a different Russian file and keeps the colour temperature
                    // label at size 14; other targets shrink it to 12. The reset link is 12 in
                    // both.
                    if (MainWindow.instance.CustomizeTarget == 12)
                    {
                        rd.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
                    }
                    else
                    {
                        rd.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    }
                    language = "ru-RU";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    if (MainWindow.instance.CustomizeTarget == 12)
                    {
                        text_ColorTemp.FontSize = 14;
                    }
                    else
                    {
                        text_ColorTemp.FontSize = 12;
                    }
                    text_Recovery.Margin = new Thickness(15, 398, 0, 0);
                    text_Recovery.FontSize = 12;
                    break;
                case 8:
                    rd.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    language = "ja-JP";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(20, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                default:
                    rd.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    language = "en-US";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Recovery.Margin = new Thickness(20, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
            }
            // For CustomizeTarget 16, the culture name and the dictionary chosen above go by ref
            // to Utility.LoadLanguageFromRegistry before the merge.
            if (MainWindow.instance.CustomizeTarget == 16)
            {
                Utility.LoadLanguageFromRegistry(language, ref rd, "GamingCenter");
            }
            // Merged last, so the choice made in any branch takes effect in one step.
            this.Resources.MergedDictionaries.Add(rd);
        }

        /// <summary>
        /// Reads the committed values, places both thumbs and tooltips, and re-applies the values
        /// to the display. imgClose_MouseDown calls it to discard unsaved slider changes.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                // The defaults are passed as ints while the result is cast to string. Any failure
                // in the read, the cast or the parse lands in catch.
                m_sBrightness = (string)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "Brightness", 100);
                m_sColorTemp = (string)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "ColorTemp", 0);
                m_nBrightness = Int32.Parse(m_sBrightness);
                m_nColorTemp = Int32.Parse(m_sColorTemp);
            }
            catch
            {
                // Fallback is brightness 100 and colour temperature 0, written back as string
                // values so the next read finds them.
                m_sBrightness = "100";
                m_sColorTemp = "0";
                m_nBrightness = Int32.Parse(m_sBrightness);
                m_nColorTemp = Int32.Parse(m_sColorTemp);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "Brightness", m_sBrightness, Microsoft.Win32.RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "ColorTemp", m_sColorTemp, Microsoft.Win32.RegistryValueKind.String);
            }
            // Colour temperature 0 gives a thumb left of (0+20)*245/60+15 = 96.67, truncated to
            // 96.
            this.sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
            // Tooltip left is the slider grid's left plus the thumb's left minus 18; every handler
            // repeats this formula.
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();

            // Brightness 100 maps to 100*2.45+15 = 260, the right end of the track.
            this.sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            // Applies both values through InitDisplay with zero RGB and zero contrast.
            InitDisplay(m_nBrightness, 0, 0, 0, m_nColorTemp, 0);
        }
        /// <summary>
        /// Sets contrast first, then brightness together with RGB and colour temperature in one
        /// call. It is used where both values change at once: load and reset.
        /// </summary>
        private void InitDisplay(int brightness, int red, int green, int blue, int colortemp, int contrast)
        {
            m_DisplayFeatures.SetContrast(contrast);
            m_DisplayFeatures.SetBrightness(red, green, blue, brightness, colortemp);
        }
        /// <summary>
        /// Called on every colour temperature slider change; brightness is left as it is.
        /// </summary>
        private void SetColorTemp(int colorTemp)
        {
            m_DisplayFeatures.SetDisplayColorTemp(colorTemp);
        }
        /// <summary>
        /// Passes zero RGB and the current m_nColorTemp, so a brightness change carries the colour
        /// temperature already chosen.
        /// </summary>
        private void SetDisplayBright(int brightness)
        {
            m_DisplayFeatures.SetBrightness(0, 0, 0, brightness, m_nColorTemp);
        }
        /// <summary>
        /// Hover state for the close image: the -h file on enter, the -n file on leave.
        /// </summary>
        private void imgClose_MouseEnter(object sender, MouseEventArgs e)
        {
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-h.png", UriKind.Relative));
        }

        private void imgClose_MouseLeave(object sender, MouseEventArgs e)
        {
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-n.png", UriKind.Relative));
        }

        /// <summary>
        /// Hides the main window's mask and reloads the stored values, so the screen drops any
        /// unsaved change. It then hides this window instead of closing it.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Collapsed;
            LoadSetting();
            this.Visibility = Visibility.Collapsed;
        }
        #region Brightness
        ///////////////////BrightnessSlider/////////////////////////////////
        private double MouseX = 0, MouseY = 0;
        /// <summary>
        /// Thumb left margin and pointer position captured at mouse-down. Both sliders share these
        /// fields; only the thumb holding the mouse capture reads them while dragging.
        /// </summary>
        private double ImageX = 0, ImageY = 0;
        /// <summary>
        /// Candidate thumb left during a drag, before and after it is limited to the track ends.
        /// </summary>
        private double ChangeImageX = 0;
        /// <summary>
        /// The thumb travels from 15 to 260 px inside its grid, 245 px in all.
        /// </summary>
        const int sliderBrightThumb_MinX = 15 + 0;
        const int sliderBrightThumb_MaxX = 260 + 0;
        /// <summary>
        /// Top brightness value; also the cap in RoundRGB and the stop for the add button.
        /// </summary>
        const int sliderBright_divide = 100;
        /// <summary>
        /// Pixels per brightness unit: 245 px / 100 = 2.45, so value 100 lands exactly on MaxX.
        /// </summary>
        const double sliderBright_ratio = 2.45;
        /// <summary>
        /// Places the tooltip 18 px left of the thumb's left edge.
        /// </summary>
        const int sliderBrightThumbTooltipOffset = -18;

        /// <summary>
        /// Caps at 100 only; ImageLocationToRGB never returns a negative, so no lower bound is
        /// applied.
        /// </summary>
        private int RoundRGB(int rgb)
        {
            if (rgb >= sliderBright_divide)
            {
                rgb = sliderBright_divide;
            }
            return rgb;
        }

        /// <summary>
        /// Subtracts MinX, divides by 2.45 and truncates; anything left of MinX gives 0. Example: x
        /// = 260 gives 245/2.45 = 100, and x = 40 gives 25/2.45 = 10.2, so 10.
        /// </summary>
        private int ImageLocationToRGB(double x)
        {
            if (x < sliderBrightThumb_MinX)
            {
                return 0;
            }
            return (int)((x - sliderBrightThumb_MinX) * sliderBright_divide / (sliderBrightThumb_MaxX - sliderBrightThumb_MinX));
        }
        /// <summary>
        /// Value to pixel, truncated: 40 gives 40*2.45+15 = 113.
        /// </summary>
        private int RGBToThumbLocation(double x)
        {
            return (int)(x * sliderBright_ratio + sliderBrightThumb_MinX);
        }
        /// <summary>
        /// Picks one of eleven images by the tens digit of brightness: 57 gives 5 and suffix 05,
        /// 100 gives 10. LimitToRange(0, 10) bounds the index.
        /// </summary>
        private ImageSource RGBToPicture(double rgb)
        {
            int pic = (int)((double)rgb / 10.0);
            pic = pic.LimitToRange(0, 10);
            return new BitmapImage(new Uri(String.Format(@"..\Image\GM_DisplaySetting\pbar-onoff-line-{0:00}.png", pic), UriKind.Relative));
        }

        /// <summary>
        /// Shows the value tooltip at the thumb while the pointer is over it; MouseLeave collapses
        /// it again.
        /// </summary>
        private void sliderBrightThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            gridBrightTooltip.Visibility = Visibility.Visible;
        }

        private void sliderBrightThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            gridBrightTooltip.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Capturing the mouse keeps MouseMove and MouseUp reaching the thumb after the pointer
        /// leaves it. Positions are taken relative to the window, so the measured pointer travel
        /// does not shift as the thumb itself moves.
        /// </summary>
        private void sliderBrightThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderBrightThumb.CaptureMouse();
            sliderBrightThumbDown = true;
            Point p = e.GetPosition(this);
            ImageX = sliderBrightThumb.Margin.Left;
            ImageY = sliderBrightThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderBrightThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        /// <summary>
        /// New left = left at press + pointer travel, limited to 15..260, then converted to a value
        /// and applied at once. Example: thumb at 137 with the pointer moved 49 px right gives 186,
        /// so (186-15)/2.45 = 69.8 and the value is 69.
        /// </summary>
        private void sliderBrightThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderBrightThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);
                ChangeImageX = ChangeImageX.LimitToRange(sliderBrightThumb_MinX, sliderBrightThumb_MaxX);
                m_nBrightness = ImageLocationToRGB(ChangeImageX);
                m_nBrightness = RoundRGB(m_nBrightness);
                // The thumb takes the exact dragged pixel, not the pixel of the truncated value,
                // so it follows the pointer smoothly.
                sliderBrightThumb.Margin = new Thickness(ChangeImageX, sliderBrightThumb.Margin.Top, 0, 0);
                gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
                txtBrightNum.Text = m_nBrightness.ToString();
                SetDisplayBright(m_nBrightness);
            }
        }

        /// <summary>
        /// Ends the drag; while the flag stayed set, any later move over the thumb would keep
        /// changing brightness.
        /// </summary>
        private void sliderBrightThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderBrightThumb.ReleaseMouseCapture();
            sliderBrightThumbDown = false;
        }
        
        /// <summary>
        /// True only between press and release on the brightness thumb; it gates MouseMove.
        /// </summary>
        bool sliderBrightThumbDown = false;
        
        /// <summary>
        /// Takes the click point relative to the track image, converts and caps it, then snaps the
        /// thumb to that value's pixel. Example: a click at x 300 gives (300-15)/2.45 = 116, capped
        /// to 100, with the thumb at 260.
        /// </summary>
        private void sliderBrightTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image thismeter = (Image)sender;
            Point p = e.GetPosition(thismeter);
            m_nBrightness = ImageLocationToRGB(p.X);
            m_nBrightness = RoundRGB(m_nBrightness);
            sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }

        /// <summary>
        /// Steps down by one and stops at 0; the thumb is redrawn from the value.
        /// </summary>
        private void sliderBrightSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_nBrightness <= 0)
            {
                return;
            }
            m_nBrightness--;
            sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }

        /// <summary>
        /// Steps up by one and stops at 100.
        /// </summary>
        private void sliderBrightAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_nBrightness >= sliderBright_divide)
            {
                return;
            }
            m_nBrightness++;
            sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }
        ////////////////BrightnessSlider/////////////////////////////////
        #endregion

        #region ColorTemperature
        /////////////////colorTempSlider////////////
        const int sliderColorTempThumb_MinX = 15 + 0;
        /// <summary>
        /// The colour temperature track uses the same 15..260 px travel as brightness.
        /// </summary>
        const int sliderColorTempThumb_MaxX = 260 + 0;
        /// <summary>
        /// 245 px over 60 steps, about 4.083 px per step.
        /// </summary>
        const double sliderColorTemp_ratio = (260 - 15) / 60.0;
        /// <summary>
        /// Step count: values run 0..60 on the track and -20..40 once shifted.
        /// </summary>
        const int sliderColorTemp_divide = 60;
        const int sliderColorTempThumbTooltipOffset = -18;
        /// <summary>
        /// Shifts a zero-based track step to the shown value by subtracting 20: step 20 shows 0,
        /// step 0 shows -20. Every pixel-to-value path goes through it.
        /// </summary>
        private int RoundColorTemp(int value)
        {
            return value - 20;
        }
        /// <summary>
        /// Truncating division by about 4.083; x left of MinX gives step 0, which then shows -20.
        /// Example: x = 137 gives 122/4.083 = 29.9, so step 29 and shown value 9.
        /// </summary>
        private int ImageLocationToColorTemp(double x)
        {
            if (x < sliderColorTempThumb_MinX)
            {
                return 0;
            }
            return (int)((x - sliderColorTempThumb_MinX) / sliderColorTemp_ratio);
        }
        /// <summary>
        /// Undoes the shift before scaling: value -20 gives step 0 and pixel 15, value 0 gives step
        /// 20 and 96.67, truncated to 96.
        /// </summary>
        private int ColorTempToThumbLocation(int x)
        {
            x += 20;
            return (int)(x * sliderColorTemp_ratio + sliderColorTempThumb_MinX);
        }

        /// <summary>
        /// Shows the colour temperature tooltip at the thumb while the pointer is over it.
        /// </summary>
        private void sliderColorTempThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            gridColorTempTooltip.Visibility = Visibility.Visible;
        }

        private void sliderColorTempThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            gridColorTempTooltip.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same capture and window-relative measuring as the brightness thumb, reusing the shared
        /// ImageX and MouseX fields.
        /// </summary>
        private void sliderColorTempThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderColorTempThumb.CaptureMouse();
            sliderColorTempThumbDown = true;
            Point p = e.GetPosition(this);
            ImageX = sliderColorTempThumb.Margin.Left;
            ImageY = sliderColorTempThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderColorTempThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        /// <summary>
        /// Example: thumb at 96 with the pointer moved 41 px right gives 137, step 29 and value 9.
        /// SetColorTemp runs on every move.
        /// </summary>
        private void sliderColorTempThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderColorTempThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);
                ChangeImageX = ChangeImageX.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX);
                m_nColorTemp = ImageLocationToColorTemp(ChangeImageX);
                m_nColorTemp = RoundColorTemp(m_nColorTemp);
                sliderColorTempThumb.Margin = new Thickness(ChangeImageX, sliderColorTempThumb.Margin.Top, 0, 0);
                gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
                txtColorTempNum.Text = m_nColorTemp.ToString();
                SetColorTemp(m_nColorTemp);
            }
        }

        private void sliderColorTempThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderColorTempThumb.ReleaseMouseCapture();
            sliderColorTempThumbDown = false;
        }
        /// <summary>
        /// True only between press and release on the colour temperature thumb.
        /// </summary>
        bool sliderColorTempThumbDown = false;
        /// <summary>
        /// Converts the click point on the track image to a step, shifts it by -20 and snaps the
        /// thumb; a click at x 15 gives -20.
        /// </summary>
        private void sliderColorTempTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image thismeter = (Image)sender;
            Point p = e.GetPosition(thismeter);
            m_nColorTemp = ImageLocationToColorTemp(p.X.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX));
            m_nColorTemp = RoundColorTemp(m_nColorTemp);
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }

        /// <summary>
        /// Steps down by one and stops at -20.
        /// </summary>
        private void sliderColorTempSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_nColorTemp <= -20)
            {
                return;
            }
            m_nColorTemp--;
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }

        /// <summary>
        /// Steps up by one and stops at 40 (60 - 20).
        /// </summary>
        private void sliderColorTempAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_nColorTemp >= sliderColorTemp_divide - 20)
            {
                return;
            }
            m_nColorTemp++;
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }
        /////////////////colorTempSlider////////////
        #endregion

        private void btnRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Restores brightness 100 and colour temperature 0, moves the thumbs and tooltips, and
            // updates the display. The registry is not written, so Save must follow to keep these
            // values; the close image would bring back the stored ones.
            m_nBrightness = sliderBright_divide;
            m_nColorTemp = 0;
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();

            this.sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            InitDisplay(m_nBrightness, 0, 0, 0, m_nColorTemp, 0);
        }

        /// <summary>
        /// Writes both current values under VideoMode as string-kind values, then hides the mask
        /// and the window. No display call is needed, since each change was already applied.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Collapsed;
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "Brightness", m_nBrightness, Microsoft.Win32.RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\VideoMode", "ColorTemp", m_nColorTemp, Microsoft.Win32.RegistryValueKind.String);
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hover skin for the save button: image and text colour come from GmCustomize, and
        /// MouseLeave restores the normal pair.
        /// </summary>
        private void btnSave_MouseEnter(object sender, MouseEventArgs e)
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_h));
        }

        private void btnSave_MouseLeave(object sender, MouseEventArgs e)
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
        }

        /// <summary>
        /// Dragging the title grid moves the whole window; DragMove needs the left button down,
        /// which this handler's event guarantees.
        /// </summary>
        private void GirdReadModeTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        /// <summary>
        /// Cancels the close and hides the window instead, so the same instance can be shown again.
        /// Unlike the close image, this path does not call LoadSetting.
        /// </summary>
        private void window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Collapsed;
            e.Cancel = true;
            this.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Maps a pixel to 0..60 on a track that starts at 140 with about 4.67 px per step: 140
        /// gives 0 and 420 gives 60.
        /// </summary>
        private int ImageLocationTORange60(double x)
        {
            x -= 140;
            return (int)(x / 4.666666);
        }
        /// <summary>
        /// Inverse mapping, truncated: 30 gives 30*4.666666+140 = 279.99998, so 279.
        /// </summary>
        private int Range60TOImageLocation(double x)
        {
            x = x * 4.666666;
            return (int)(x + 140);
        }

        /// <summary>
        /// All four step buttons of both sliders share this handler; it picks the hover image by
        /// the sender's Name.
        /// </summary>
        private void sliderSub_MouseEnter(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;
            if (image.Name == "sliderBrightSub")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-decline-h.png", UriKind.Relative));
            }
            else if (image.Name == "sliderBrightAdd")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-add-h.png", UriKind.Relative));
            }
            else if (image.Name == "sliderColorTempSub")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-L-h.png", UriKind.Relative));
            }
            else if (image.Name == "sliderColorTempAdd")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-R-h.png", UriKind.Relative));
            }
        }

        private void sliderSub_MouseLeave(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;
            if (image.Name == "sliderBrightSub")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-decline-n.png", UriKind.Relative));
            }
            else if (image.Name == "sliderBrightAdd")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-add-n.png", UriKind.Relative));
            }
            else if (image.Name == "sliderColorTempSub")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-L-n.png", UriKind.Relative));
            }
            else if (image.Name == "sliderColorTempAdd")
            {
                image.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-R-n.png", UriKind.Relative));
            }
        }
        /// <summary>
        /// Loads the title background from the skin folder; a failure is swallowed and the title is
        /// left without an image.
        /// </summary>
        private void CustomizeTitle()
        {
            try
            {
                ImgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.Window_Title_BG_500, UriKind.Relative));
            }
            catch
            {

            }
        }
        /// <summary>
        /// Sets the save button's normal image and text colour at startup. There is no try/catch
        /// here, so an exception leaves the constructor.
        /// </summary>
        private void InitCustomizedLayout()
        {
            imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
        }
    }
}
