/*
 * Edits three reading-mode display values in a borderless pop-up: brightness 0..100, colour
 * temperature -20..40 and blue -30..30. Construction loads the language dictionary with
 * per-language label layout, plus the customised title and Save button art from
 * MainWindow.instance.GmCustomize. LoadSetting reads the stored values from HKLM, places each
 * thumb and tooltip, and sends everything to the display through the one DisplayFeatures object.
 * Dragging a thumb, clicking its track or pressing a step image changes the shared int fields and
 * applies them at once; Save writes those fields to the registry. The close image reloads the
 * stored values, and every exit path hides the window instead of closing it, so one instance is
 * reused.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Documents.Serialization;
using System.IO;
using System.IO.Packaging;
using Microsoft.Win32;
using CommonUtil;

using System.Windows.Threading;

namespace GamingCenter
{
    /// <summary>
    /// DisplayReadModeSetting.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class DisplayReadModeSetting : Window
    {
		/// <summary>
		/// Every display call from this window goes through this one instance, whether from
		/// InitDisplay, SetDisplayBlue, SetColorTemp or SetDisplayBright.
		/// </summary>
		private DisplayFeatures m_DisplayFeatures = new DisplayFeatures();

		/// <summary>
		/// Raw registry text for the three values; LoadSetting only parses these into the int
		/// fields below, and nothing else reads them.
		/// </summary>
		private string m_sBrightness;
		private string m_sBlue;
		private string m_sColorTemp;

		
		/// <summary>
		/// Working values shared by drag, track click, step images, Save and Recovery. 90, -30 and
		/// 0 also appear as the fallbacks in LoadSetting and in btnRecovery_Click, so change all
		/// three places together.
		/// </summary>
		int m_nBrightness = 90;
		int m_nBlue = -30;
		int m_nColorTemp = 0;
		private string path = System.Windows.Forms.Application.StartupPath;
		private CustomAnimation Animation = new CustomAnimation();

		public DisplayReadModeSetting()
        {
            // The language step sets Margin and FontSize on named text blocks, and those objects
            // exist only after InitializeComponent has built the tree.
            InitializeComponent();
            SetLanguageDictionary();
            CustomizeTitle();
            // The Save image and text colour come from MainWindow.instance.GmCustomize, so the
            // main window must already be set up when this dialog is built.
            InitCustomizedLayout();
        }
        /// <summary>
        /// 以登錄檔裡頭的語系設定,決定應用程式使用何種語言,
        /// 注意:: 此啟動點必須在InitializeComponent()的後面,否則無效
        /// 參考資料 http://msdn.microsoft.com/en-us/library/ms746621.aspx
        /// </summary>
        public void SetLanguageDictionary()
		{
			// The culture name is used only by the CTLAG759 call after the switch; each case sets
			// it anyway.
			string language = "en-US"; // default

			// Read int from registry.
			int valueFromRegistry = 0;
			// If the key is missing or holds something other than an int, the exception is
			// swallowed and the index stays 0, which selects English.
			try
			{
				valueFromRegistry = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter", "Language", 0);
			}
			catch{}

			ResourceDictionary dict = new ResourceDictionary();

			// Each index picks a dictionary file plus label margins and font sizes so the
			// translated text fits beside the sliders. The Chinese cases indent labels to 68, and
			// any index outside 0..8 takes the English default branch.
			switch (valueFromRegistry)
			{
				case 0:
					// The CTLAG711 target gets its own English dictionary file; every other target
					// uses the plain one.
					if (MainWindow.instance.CustomizeTarget == TARGET.CTLAG711){
						dict.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
					}
					else {
						dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
					}
					language = "en-US";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
                    break;
                case 1:
                    dict.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
					language = "zh-CN";
					text_Display.Margin = new Thickness(68, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
					text_Bright.Margin = new Thickness(68, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(68, 268, 0, 0);
					// The recovery link sits at 69, one pixel right of the other Chinese labels.
					text_Recovery.Margin = new Thickness(69, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 2:
					dict.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
					language = "tr-TR";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					// Turkish keeps labels at 20 but moves the recovery link to 35.
					text_Recovery.Margin = new Thickness(35, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 3:
                    dict.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
					language = "zh-TW";
					text_Display.Margin = new Thickness(68, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
					text_Bright.Margin = new Thickness(68, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(68, 268, 0, 0);
					text_Recovery.Margin = new Thickness(69, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
                case 4:
					// As in case 0, the CTLAG711 target gets its own German dictionary file.
					if (MainWindow.instance.CustomizeTarget == TARGET.CTLAG711){
						dict.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
					}
					else {
						dict.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
					}
					language = "de-DE";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 5:
					dict.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
					language = "hu-HU";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					// Hungarian and Korean drop the recovery link to 425 and move it left to 15;
					// the other languages keep it at 398.
					text_Recovery.Margin = new Thickness(15, 425, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 6:
                    dict.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
					language = "ko-KR";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(15, 425, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 7:
					// CTLAG942 has its own Russian dictionary and keeps the temperature label at
					// 14. Other targets shrink that label to 12, and the recovery link is 12 for
					// every Russian target.
					if (MainWindow.instance.CustomizeTarget == TARGET.CTLAG942)
					{
						dict.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
					}
					else
					{
						dict.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
					}
					language = "ru-RU";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					if (MainWindow.instance.CustomizeTarget == TARGET.CTLAG942)
						text_ColorTemp.FontSize = 14;
					else
						text_ColorTemp.FontSize = 12;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(15, 398, 0, 0);
					text_Recovery.FontSize = 12;
					break;
				case 8:
                    dict.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
					language = "ja-JP";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				default:
					dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
					language = "en-US";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;

					text_Blue.Margin = new Thickness(20, 268, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
			}

			// For CTLAG759, Utility.LoadLanguageFromRegistry gets the culture name and the
			// dictionary by ref, so it can change the dictionary before the merge.
			if (MainWindow.instance.CustomizeTarget == TARGET.CTLAG759)
			{
				Utility.LoadLanguageFromRegistry(language, ref dict, "GamingCenter");
			}

			// The dictionary is merged into this window's own Resources, so its strings apply to
			// this dialog only.
			Resources.MergedDictionaries.Add(dict);
		}

		//---------------------------------------------------------------------
		// 函數名稱: LoadSetting()
		// 函數功能: 讀取模式資訊
		// 輸入參數: NA
		// 傳回參數: NA
		//---------------------------------------------------------------------
		public void LoadSetting()
		{
			// Any failure in the block below ends in the catch: a failed read, a failed cast to
			// String, or a value that int.Parse rejects. All three values then fall back together,
			// even if only one was bad.
			try
			{
				// The stored values are registry strings, so Save and the catch both write them as
				// String kind.
				m_sBrightness = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "Brightness", 90);
				m_sBlue = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "Blue", -30);
				m_sColorTemp = (String)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "ColorTemp", 0);


				m_nBrightness = int.Parse(m_sBrightness);
				m_nBlue = int.Parse(m_sBlue);
				m_nColorTemp = int.Parse(m_sColorTemp);
			}
			catch
			{
				// The fallbacks are parsed from the same strings that are then written back, so
				// the next load finds readable string values.
				m_sBrightness = "90";
				m_sBlue = "-30";
				m_sColorTemp = "0";

				m_nBrightness = int.Parse(m_sBrightness);
				m_nBlue = int.Parse(m_sBlue);
				m_nColorTemp = int.Parse(m_sColorTemp);

				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "Brightness", m_sBrightness, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "Blue", m_sBlue, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
					"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode", "ColorTemp", m_sColorTemp, RegistryValueKind.String);
			}

			// Each slider gets the same three steps: thumb left from the value, tooltip left from
			// grid left + thumb left - 18, then the label text. For blue -30 the thumb lands at 15
			// and the tooltip at 160 + 15 - 18 = 157.
			sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);
			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			txtBlueNum.Text = m_nBlue.ToString();


			sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			txtColorTempNum.Text = m_nColorTemp.ToString();

			// Brightness 90 gives a thumb left of 90 * 2.45 + 15 = 235.5, truncated to 235, and a
			// tooltip left of 160 + 235 - 18 = 377.
			sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			txtBrightNum.Text = m_nBrightness.ToString();

			// All values go out in one call, with red, green and contrast set to 0. The live
			// handlers send only the value that changed.
			InitDisplay(m_nBrightness, 0, 0, m_nBlue, m_nColorTemp, 0);

		}	
		//---------------------------------------------------------------------
		// 函數名稱: InitDisplay()
		// 函數功能: 設定顯示參數
		// 輸入參數: brightness, red, green, blue, colortemp, contrast 
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void InitDisplay(int brightness, int red, int green, int blue, int colortemp, int contrast)
		{
			// Contrast is sent first; then a single SetBrightness call carries red, green, blue,
			// brightness and colour temperature together.
			m_DisplayFeatures.SetContrast(contrast);
			m_DisplayFeatures.SetBrightness(red, green, blue, brightness, colortemp);
		}

		//---------------------------------------------------------------------
		// 函數名稱: SetDisplayBlue()
		// 函數功能: 設定Blue
		// 輸入參數: B
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void SetDisplayBlue(int B)
		{
			// Sends only the blue value; brightness and temperature are not sent again here.
			m_DisplayFeatures.SetDisplayBlue(B);
		}
		//---------------------------------------------------------------------
		// 函數名稱: SetColorTemp()
		// 函數功能: 設定ColorTemp
		// 輸入參數: colorTemp
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void SetColorTemp(int colorTemp)
		{
			// Sends only the temperature value, already shifted into the -20..40 range by the
			// callers.
			m_DisplayFeatures.SetDisplayColorTemp(colorTemp);
		}

		//---------------------------------------------------------------------
		// 函數名稱: SetDisplayBright()
		// 函數功能: 設定亮度
		// 輸入參數: brightness
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void SetDisplayBright(int brightness)
		{
			// Each brightness change also resends the current m_nBlue and m_nColorTemp, with red
			// and green at 0, so this one call holds all three reading-mode values.
			m_DisplayFeatures.SetBrightness(0, 0, m_nBlue, brightness, m_nColorTemp);
		}


		#region imgClose

		//---------------------------------------------------------------------
		// 函數名稱: imgClose_MouseEnter()
		// 函數功能: 滑鼠移到imgClose 事件
		// 輸入參數: NA
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void imgClose_MouseEnter(object sender, MouseEventArgs e)
		{
			// Hover swaps in the -h image, and MouseLeave puts the -n image back.
			imgClose.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pop-close-h.png", UriKind.Relative));
		}

		//---------------------------------------------------------------------
		// 函數名稱: imgClose_MouseLeave()
		// 函數功能: 滑鼠移離imgClose 事件
		// 輸入參數: NA
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void imgClose_MouseLeave(object sender, MouseEventArgs e)
		{
			imgClose.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pop-close-n.png", UriKind.Relative));
		}

		//---------------------------------------------------------------------
		// 函數名稱: imgClose_MouseDown()
		// 函數功能: 滑鼠點擊imgClose 事件
		// 輸入參數: NA
		// 傳回參數: NA
		//---------------------------------------------------------------------
		private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
            // Hides MainWindow.instance.RecMaskBG, which this pop-up leaves visible while it is
            // open.
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;
            // Reloading the stored values moves the thumbs back and resends them to the display,
            // so live changes that were not saved are undone.
            LoadSetting();
			// Hidden rather than closed, so the same window object can be shown again.
			this.Visibility = Visibility.Hidden;
		}

		#endregion

		#region SliderBright

		/// <summary>
		/// Caps brightness at sliderBright_divide (100). No lower clamp is needed because
		/// ImageLocationToRGB never returns less than 0.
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
		/// Converts a thumb left position to brightness by subtracting MinX and dividing by 2.45 px
		/// per step, truncating the result. For example, x = 100 gives 85 / 2.45 = 34.69, which
		/// becomes 34; any x left of 15 gives 0.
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
		/// The inverse mapping, truncated to whole pixels: value 0 gives 15 and value 90 gives 235.
		/// </summary>
		private int RGBToThumbLocation(double x)
		{
			return (int)(x * sliderBright_ratio + sliderBrightThumb_MinX);
		}
		/// <summary>
		/// The thumb's left margin inside gridBright runs from 15 to 260. That 245 px span over 100
		/// steps gives sliderBright_ratio = 2.45.
		/// </summary>
		private const int sliderBrightThumb_MinX = 15;
		private const int sliderBrightThumb_MaxX = 260;
		private const int sliderBright_divide = 100;
		private const double sliderBright_ratio = (double)(sliderBrightThumb_MaxX - sliderBrightThumb_MinX) / sliderBright_divide;
		/// <summary>
		/// The tooltip starts 18 px left of the thumb's left edge, measured in window coordinates.
		/// </summary>
		private const int sliderBrightThumbTooltipOffset = -18;
		private ImageSource RGBToPicture(double rgb)
		{
			int i = (int)(rgb / (sliderBright_divide / 10));
			i = i.LimitToRange(0, 10);

			return new BitmapImage(new Uri(String.Format("..\\Image\\GM_DisplaySetting\\pbar-onoff-line-{0:00}.png", i), UriKind.Relative));
		}
		/// <summary>
		/// The tooltip is placed again on every hover so it follows the thumb's current margin, and
		/// only then shown.
		/// </summary>
		private void sliderBrightThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			gridBrightTooltip.Visibility = Visibility.Visible;
		}
		private void sliderBrightThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			gridBrightTooltip.Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// Capturing the mouse keeps MouseMove and MouseUp coming to the thumb after the pointer
		/// leaves it. The thumb's left margin and the pointer position, in window coordinates, are
		/// saved as the drag origin.
		/// </summary>
		private void sliderBrightThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			sliderBrightThumb.CaptureMouse();
			sliderBrightThumbDown = true;
			Point pMouse = e.GetPosition(this);
			ImageX = sliderBrightThumb.Margin.Left;
			ImageY = sliderBrightThumb.Margin.Top;
			MouseX = pMouse.X;
			MouseY = pMouse.Y;

			Utility.Log("[sliderBrightThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
		}
		/// <summary>
		/// Acts only between MouseDown and MouseUp. The new left is the saved left plus how far the
		/// pointer has moved, clamped to 15..260. The thumb keeps that exact pixel position instead
		/// of snapping to the truncated value.
		/// </summary>
		private void sliderBrightThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (sliderBrightThumbDown)
			{
				Point pMouse = e.GetPosition(this);
				ChangeImageX = ImageX + (pMouse.X - MouseX);
				ChangeImageX = ChangeImageX.LimitToRange(sliderBrightThumb_MinX, sliderBrightThumb_MaxX);

				m_nBrightness = ImageLocationToRGB(ChangeImageX);
				m_nBrightness = RoundRGB(m_nBrightness);
				sliderBrightThumb.Margin = new Thickness(ChangeImageX, sliderBrightThumb.Margin.Top, 0, 0);

				gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
				txtBrightNum.Text = m_nBrightness.ToString();
				// Runs on every move event, so the screen brightness follows the drag as it
				// happens.
				SetDisplayBright(m_nBrightness);
			}
		}
		/// <summary>
		/// Releasing capture and clearing the flag ends the drag, even when the button is released
		/// off the thumb.
		/// </summary>
		private void sliderBrightThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			sliderBrightThumb.ReleaseMouseCapture();
			sliderBrightThumbDown = false;
		}
		/// <summary>
		/// The click point is taken relative to the track image. Points left of 15 give 0 and
		/// RoundRGB caps the top at 100; the thumb then snaps to the position computed from the
		/// value.
		/// </summary>
		private void sliderBrightTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)(sender);
			Point pSlider = e.GetPosition(image);
			m_nBrightness = ImageLocationToRGB(pSlider.X);
			m_nBrightness = RoundRGB(m_nBrightness);
			sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);

			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			txtBrightNum.Text = m_nBrightness.ToString();
			SetDisplayBright(m_nBrightness);
		}

		/// <summary>
		/// Steps down by 1 and stops at 0; the thumb, tooltip, label and display all follow the new
		/// value.
		/// </summary>
		private void sliderBrightSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nBrightness <= 0)
				return;
			m_nBrightness--;
			sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);

			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			txtBrightNum.Text = m_nBrightness.ToString();
			SetDisplayBright(m_nBrightness);
		}

		/// <summary>
		/// Steps up by 1 and stops at 100, the same bound RoundRGB applies.
		/// </summary>
		private void sliderBrightAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nBrightness >= sliderBright_divide)
				return;
			m_nBrightness++;
			sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);

			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			txtBrightNum.Text = m_nBrightness.ToString();
			SetDisplayBright(m_nBrightness);
		}

		#endregion

		#region SliderColorTemp

		/// <summary>
		/// The slider math works in 0..60; subtracting 20 gives the stored -20..40 range.
		/// </summary>
		private int RoundColorTemp(int value)
		{
			return value - 20;
		}
		/// <summary>
		/// Converts using 245 px over 60 steps, about 4.083 px per step. For example, x = 150 gives
		/// 135 / 4.083 = 33.06, which becomes 33 and then 13 after RoundColorTemp. A point left of
		/// 15 gives 0, which becomes -20.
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
		/// Adds the 20 offset back before scaling, so temperature 0 maps to 20 * 4.083 + 15 =
		/// 96.67, drawn at 96.
		/// </summary>
		private int ColorTempToThumbLocation(int x)
		{
			x = x + 20;
			return (int)(x * sliderColorTemp_ratio + sliderColorTempThumb_MinX);
		}
		private const int sliderColorTempThumb_MinX = 15;
		private const int sliderColorTempThumb_MaxX = 260;
		/// <summary>
		/// Sixty steps, because the -20..40 range is 60 wide.
		/// </summary>
		private const int sliderColorTemp_divide = 60;
		private const double sliderColorTemp_ratio = (double)(sliderColorTempThumb_MaxX - sliderColorTempThumb_MinX) / sliderColorTemp_divide;
		private const int sliderColorTempThumbTooltipOffset = -18;

		/// <summary>
		/// Follows the same hover placement as brightness: grid left 160 + thumb left - 18.
		/// </summary>
		private void sliderColorTempThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			gridColorTempTooltip.Visibility = Visibility.Visible;
		}
		private void sliderColorTempThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			gridColorTempTooltip.Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// MouseX, ImageX and the other origin fields are shared by all three sliders. Only the
		/// thumb holding mouse capture receives the move events that read them.
		/// </summary>
		private void sliderColorTempThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			sliderColorTempThumb.CaptureMouse();
			sliderColorTempThumbDown = true;
			Point pMouse = e.GetPosition(this);
			ImageX = sliderColorTempThumb.Margin.Left;
			ImageY = sliderColorTempThumb.Margin.Top;
			MouseX = pMouse.X;
			MouseY = pMouse.Y;

			Utility.Log("[sliderColorTempThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
		}
		/// <summary>
		/// The 15..260 clamp keeps a dragged value within -20..40 after the offset is applied.
		/// </summary>
		private void sliderColorTempThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (sliderColorTempThumbDown)
			{
				Point pMouse = e.GetPosition(this);
				ChangeImageX = ImageX + (pMouse.X - MouseX);
				ChangeImageX = ChangeImageX.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX);

				m_nColorTemp = ImageLocationToColorTemp(ChangeImageX);
				m_nColorTemp = RoundColorTemp(m_nColorTemp);
				sliderColorTempThumb.Margin = new Thickness(ChangeImageX, sliderColorTempThumb.Margin.Top, 0, 0);

				gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
				txtColorTempNum.Text = m_nColorTemp.ToString();

				// Only the temperature is sent during the drag; brightness and blue are not
				// resent.
				SetColorTemp(m_nColorTemp);
			}
		}
		private void sliderColorTempThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			sliderColorTempThumb.ReleaseMouseCapture();
			sliderColorTempThumbDown = false;
		}
		/// <summary>
		/// Same pattern as the brightness track: convert the click point, apply the offset, snap
		/// the thumb, refresh the tooltip and label, then send the value to the display.
		/// </summary>
		private void sliderColorTempTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)(sender);
			Point pSlider = e.GetPosition(image);
			m_nColorTemp = ImageLocationToColorTemp(pSlider.X.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX));
			m_nColorTemp = RoundColorTemp(m_nColorTemp);
			sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);

			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			txtColorTempNum.Text = m_nColorTemp.ToString();

			SetColorTemp(m_nColorTemp);
		}

		/// <summary>
		/// Stops at -20, the bottom of the range.
		/// </summary>
		private void sliderColorTempSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nColorTemp <= -20)
				return;
			m_nColorTemp--;
			sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);

			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			txtColorTempNum.Text = m_nColorTemp.ToString();

			SetColorTemp(m_nColorTemp);
		}
		/// <summary>
		/// Stops at 40, the top of the range.
		/// </summary>
		private void sliderColorTempAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nColorTemp >= 40)
				return;
			m_nColorTemp++;
			sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);

			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			txtColorTempNum.Text = m_nColorTemp.ToString();

			SetColorTemp(m_nColorTemp);
		}

		#endregion

		#region SliderBlue
		/// <summary>
		/// Shifts the 0..60 slider value to the stored -30..30 range.
		/// </summary>
		private int RoundBlue(int value)
		{
			return value -30;
		}
		/// <summary>
		/// With the same 4.083 px per step, x = 150 gives 33, which becomes 3 after RoundBlue.
		/// Points left of 15 become -30.
		/// </summary>
		private int ImageLocationToBlue(double x)
		{
			if (x < sliderBlueThumb_MinX)
			{
				return 0;
			}
			return (int)((x - sliderBlueThumb_MinX) / sliderBlue_ratio);
		}

		/// <summary>
		/// Adds the 30 offset back before scaling: -30 maps to 15 and 0 maps to 30 * 4.083 + 15 =
		/// 137.5, drawn at 137.
		/// </summary>
		private int BlueToThumbLocation(int x)
		{
			x = x + 30;
			return (int)(x * sliderBlue_ratio  + sliderBlueThumb_MinX);
		}
		private const int sliderBlueThumb_MinX = 15;
		private const int sliderBlueThumb_MaxX = 260;
		/// <summary>
		/// Sixty steps to cover the -30..30 range.
		/// </summary>
		private const int sliderBlue_divide = 60;
		private const double sliderBlue_ratio = (double)(sliderBlueThumb_MaxX - sliderBlueThumb_MinX) / sliderBlue_divide;
		private const int sliderBlueThumbTooltipOffset = -18;

		private void sliderBlueThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			gridBlueTooltip.Visibility = Visibility.Visible;
		}
		private void sliderBlueThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			gridBlueTooltip.Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// The blue drag uses the same shared origin fields as the other two sliders.
		/// </summary>
		private void sliderBlueThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			sliderBlueThumb.CaptureMouse();
			sliderBlueThumbDown = true;
			Point pMouse = e.GetPosition(this);
			ImageX = sliderBlueThumb.Margin.Left;
			ImageY = sliderBlueThumb.Margin.Top;
			MouseX = pMouse.X;
			MouseY = pMouse.Y;

			Utility.Log("[sliderBlueThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
		}
		/// <summary>
		/// The clamp to 15..260 keeps a dragged blue value within -30..30.
		/// </summary>
		private void sliderBlueThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (sliderBlueThumbDown)
			{
				Point pMouse = e.GetPosition(this);
				ChangeImageX = ImageX + (pMouse.X - MouseX);
				ChangeImageX = ChangeImageX.LimitToRange(sliderBlueThumb_MinX, sliderBlueThumb_MaxX);

				m_nBlue = ImageLocationToBlue(ChangeImageX);
				m_nBlue = RoundBlue(m_nBlue);
				sliderBlueThumb.Margin = new Thickness(ChangeImageX, sliderBlueThumb.Margin.Top, 0, 0);

				gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
				txtBlueNum.Text = m_nBlue.ToString();

				SetDisplayBlue(m_nBlue);
			}
		}
		private void sliderBlueThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			sliderBlueThumb.ReleaseMouseCapture();
			sliderBlueThumbDown = false;
		}
		/// <summary>
		/// Clicks on the blue track follow the same convert, offset and snap path as the other
		/// tracks.
		/// </summary>
		private void sliderBlueTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)(sender);
			Point pSlider = e.GetPosition(image);
			m_nBlue = ImageLocationToBlue(pSlider.X.LimitToRange(sliderBlueThumb_MinX, sliderBlueThumb_MaxX));
			m_nBlue = RoundBlue(m_nBlue);
			sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);

			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			txtBlueNum.Text = m_nBlue.ToString();

			SetDisplayBlue(m_nBlue);
		}

		/// <summary>
		/// Does nothing at -30. Otherwise it steps m_nBlue down by one, redraws the thumb, tooltip
		/// and label and sends the value to the display.
		/// </summary>
		private void sliderBlueSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nBlue <= -30)
				return;
			m_nBlue--;
			sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);

			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			txtBlueNum.Text = m_nBlue.ToString();

			SetDisplayBlue(m_nBlue);
		}
		/// <summary>
		/// Does nothing at 30. Otherwise it steps m_nBlue up by one, redraws and sends it, just as
		/// the minus image does.
		/// </summary>
		private void sliderBlueAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (m_nBlue >= 30)
				return;
			m_nBlue++;
			sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);

			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			txtBlueNum.Text = m_nBlue.ToString();

			SetDisplayBlue(m_nBlue);
		}

		#endregion

		#region btnSave

		/// <summary>
		/// Hides the main window's RecMaskBG, writes the three values under ReadMode as String
		/// kind, and hides the pop-up. The live values stay on the display because nothing is
		/// reloaded.
		/// </summary>
		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;


			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
				"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode",
				"Brightness", m_nBrightness, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
				"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode",
				"Blue", m_nBlue, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine,
				"\\OEM\\GamingCenter\\DisplayPerformance\\ReadMode",
				"ColorTemp", m_nColorTemp, RegistryValueKind.String);
			this.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Hover art and text colour come from GmCustomize (ImgBtn_h and
		/// text_display_save_color_h). ColorConverter.ConvertFromString throws if the text is not a
		/// colour it can read.
		/// </summary>
		private void btnSave_MouseEnter(object sender, MouseEventArgs e)
		{
			imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
			Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_h));
		}

		/// <summary>
		/// MouseLeave restores the normal ImgBtn_n art and colour, the same ones
		/// InitCustomizedLayout sets at start.
		/// </summary>
		private void btnSave_MouseLeave(object sender, MouseEventArgs e)
		{
			imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
			Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
		}

		#endregion

		/// <summary>
		/// WindowStyle is None, so this title grid is the only way to move the window. DragMove is
		/// allowed here because the handler runs on a left-button press.
		/// </summary>
		private void GirdReadModeTitle_MouseDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		/// <summary>
		/// Restores 90, -30 and 0 and sends them to the display at once, but writes nothing to the
		/// registry. Only Save keeps these values for the next LoadSetting.
		/// </summary>
		private void btnRecovery_Click(object sender, MouseButtonEventArgs e)
		{

			m_nBrightness = 90;
			m_nBlue = -30;
			m_nColorTemp = 0;

			sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);
			gridBlueTooltip.Margin = new Thickness(gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, gridBlueTooltip.Margin.Top, 0, 0);
			txtBlueNum.Text = m_nBlue.ToString();


			sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
			gridColorTempTooltip.Margin = new Thickness(gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, gridColorTempTooltip.Margin.Top, 0, 0);
			txtColorTempNum.Text = m_nColorTemp.ToString();

			sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
			gridBrightTooltip.Margin = new Thickness(gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, gridBrightTooltip.Margin.Top, 0, 0);
			txtBrightNum.Text = m_nBrightness.ToString();

			// One combined call, as in LoadSetting, so all three defaults reach the display
			// together.
			InitDisplay(m_nBrightness, 0, 0, m_nBlue, m_nColorTemp, 0);
		}

		/// <summary>
		/// Cancelling the close keeps the window object alive for reuse; the mask is hidden and the
		/// window made invisible, just as the close image does.
		/// </summary>
		private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;

            e.Cancel = true;
			this.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Set by each thumb's MouseDown and cleared by its MouseUp; MouseMove ignores events while
		/// its flag is false.
		/// </summary>
		private bool sliderBrightThumbDown = false;
		private bool sliderColorTempThumbDown = false;
		private bool sliderBlueThumbDown = false;

		/// <summary>
		/// Drag origin and current left, in window coordinates, shared by all three sliders.
		/// </summary>
		double MouseX = 0.0;
		double MouseY = 0.0;
		double ImageX = 0.0;
		double ImageY = 0.0;
		double ChangeImageX = 0.0;

		private int ImageLocationTORange60(double x)
		{
			x = x - 140;
			return (int)(x / 4.666666);
		}

		private int Range60TOImageLocation(double x)
		{
			x = x * 4.666666;
			return (int)(x + 140);
		}

		/// <summary>
		/// Chooses the hover image by x:Name, so renaming an element in the XAML silently turns off
		/// its hover. Temperature and blue share the L/R arrow art; brightness has its own
		/// minus/plus art.
		/// </summary>
		private void sliderSub_MouseEnter(object sender, MouseEventArgs e)
		{
			Image image = (Image)(sender);

			if (image.Name == "sliderBrightSub")
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-decline-h.png", UriKind.Relative));
			else if (image.Name == "sliderBrightAdd")
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-add-h.png", UriKind.Relative));
			else if ((image.Name == "sliderColorTempSub") || (image.Name == "sliderBlueSub"))
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-h.png", UriKind.Relative));
			else	if ((image.Name == "sliderColorTempAdd") || (image.Name == "sliderBlueAdd"))
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-h.png", UriKind.Relative));
		}
		/// <summary>
		/// Puts back the -n images chosen by the same name checks.
		/// </summary>
		private void sliderSub_MouseLeave(object sender, MouseEventArgs e)
		{
			Image image = (Image)(sender);

			if (image.Name == "sliderBrightSub")
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-decline-n.png", UriKind.Relative));
			else if (image.Name == "sliderBrightAdd")
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-add-n.png", UriKind.Relative));
			else if ((image.Name == "sliderColorTempSub") || (image.Name == "sliderBlueSub"))
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-n.png", UriKind.Relative));
			else if ((image.Name == "sliderColorTempAdd") || (image.Name == "sliderBlueAdd"))
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-n.png", UriKind.Relative));
		}

		/// <summary>
		/// Loads the title background from the customisation folder. Any failure is swallowed and
		/// leaves the title image empty.
		/// </summary>
		private void CustomizeTitle()
        {
            try
            {
                ImgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.Window_Title_BG_500, UriKind.Relative));
            }
            catch { }
        }
        /// <summary>
        /// Unlike CustomizeTitle, nothing catches an error here, so a bad image path or colour
        /// string makes the constructor throw.
        /// </summary>
        private void InitCustomizedLayout()
		{
			imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
			Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
		}

	}
}
