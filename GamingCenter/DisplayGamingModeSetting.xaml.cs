/*
 * Runs a borderless dialog with six custom sliders for brightness, contrast, colour temperature
 * and red, green and blue, built from images: a track, a draggable thumb, step buttons and a
 * hidden number tooltip. Each slider maps between a thumb offset in pixels and an integer value,
 * keeps that value in an m_n field, and sends it to the display through m_DisplayFeatures as soon
 * as it changes. LoadSetting reads the six values from the GamingMode registry key, places every
 * thumb and pushes them all to the display. Save writes them back, the recovery label resets them
 * to defaults, and the close image reloads the stored values before hiding. The window is hidden
 * rather than closed, so one instance and its field state are reused between showings.
 */
namespace GamingCenter
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using Microsoft.Win32;

	public partial class DisplayGamingModeSetting : Window
	{
		/// <summary>
		/// Sends every display change; all slider handlers and InitDisplay route through this one
		/// instance.
		/// </summary>
		private DisplayFeatures m_DisplayFeatures = new DisplayFeatures();

		/// <summary>
		/// Brightness runs 0 to 100; 90 is also the default used by LoadSetting's fallback and by
		/// the recovery label.
		/// </summary>
		private int m_nBrightness = 90;
		/// <summary>
		/// Raw registry text for each setting; LoadSetting parses these into the matching m_n
		/// integer fields.
		/// </summary>
		private string m_sBrightness;

		private string m_sRed;

		private string m_sGreen;

		private string m_sBlue;

		private string m_sColorTemp;

		private string m_sContrast;

		/// <summary>
		/// Red offset from -30 to 30, where 0 is the centre of the track; green and blue use the
		/// same range.
		/// </summary>
		private int m_nRed;

		private int m_nGreen;

		private int m_nBlue;

		/// <summary>
		/// Colour temperature offset from -20 to 40, so the thumb for 0 sits a third of the way
		/// along the track.
		/// </summary>
		private int m_nColorTemp;

		/// <summary>
		/// Contrast offset from -20 to 20, centred on the track.
		/// </summary>
		private int m_nContrast;

		private CustomAnimation Animation = new CustomAnimation();

		/// <summary>
		/// Builds the visual tree, then localises the labels, then applies the customised title and
		/// save button; the stored settings are not read here.
		/// </summary>
		public DisplayGamingModeSetting()
		{
			// Must run first, because SetLanguageDictionary and the customising methods set
			// properties on named XAML elements that exist only after this call.
			this.InitializeComponent();
			this.SetLanguageDictionary();
			this.CustomizeTitle();
			this.InitCustomizedLayout();
		}

		/// <summary>
		/// Folder of the running executable, as reported by Windows Forms.
		/// </summary>
		string path = System.Windows.Forms.Application.StartupPath;

		/// <summary>
		/// Chooses a language resource dictionary from the stored language index, moves the
		/// left-hand labels to fit that language, then merges the dictionary so every
		/// DynamicResource label in the XAML updates.
		/// </summary>
		public void SetLanguageDictionary()
		{
			// Culture name handed to LoadLanguageFromRegistry; it tracks the chosen case and stays
			// en-US for unknown indexes.
			string s = "en-US";
			int value = 0;
			try
			{
				// Any read or cast failure is swallowed and leaves value at 0, so the dialog falls
				// back to English.
				value = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter", "Language", 0);
			}
			catch
			{
			}

			// A new dictionary is built on every call and added to the merged list.
			ResourceDictionary dict = new ResourceDictionary();
			// Index 0 to 8 picks a language; any other number takes the default branch, which
			// matches English except that it never loads the customer-specific English file.
			switch (value)
			{
				case 0:
					// Customize target 9 swaps in its own English strings file; the layout below
					// is the same either way.
					if (MainWindow.instance.CustomizeTarget == 9)
					{
						dict.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
					}

					else
					{
						dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
					}

					s = "en-US";
					// Labels start 20 pixels from the left; the top offsets line up with the
					// slider grids, for example brightness text at 110 beside the slider grid at
					// 105.
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 1:
					dict.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
					s = "zh-CN";
					// The Chinese labels are indented to 68, so the shorter text sits closer to
					// the sliders that start at 170.
					text_Display.Margin = new Thickness(68, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
					text_Bright.Margin = new Thickness(68, 110, 0, 0);
					text_Contrast.Margin = new Thickness(68, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(68, 266, 0, 0);
					text_Green.Margin = new Thickness(68, 302, 0, 0);
					text_Blue.Margin = new Thickness(68, 338, 0, 0);
					// The recovery label sits one pixel further right than the other Chinese
					// labels.
					text_Recovery.Margin = new Thickness(69, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 2:
					dict.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
					s = "tr-TR";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					// Turkish keeps the standard indent for all labels except recovery, which
					// moves to 35.
					text_Recovery.Margin = new Thickness(35, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 3:
					dict.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
					s = "zh-TW";
					text_Display.Margin = new Thickness(68, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(68, 193, 0, 0);
					text_Bright.Margin = new Thickness(68, 110, 0, 0);
					text_Contrast.Margin = new Thickness(68, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(68, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(68, 266, 0, 0);
					text_Green.Margin = new Thickness(68, 302, 0, 0);
					text_Blue.Margin = new Thickness(68, 338, 0, 0);
					text_Recovery.Margin = new Thickness(69, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 4:
					if (MainWindow.instance.CustomizeTarget == 9)
					{
						dict.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);
					}

					else
					{
						dict.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
					}

					s = "de-DE";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 5:
					dict.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
					s = "hu-HU";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					// Hungarian moves the recovery label down to 425 and left to 15, below its
					// usual row at 398.
					text_Recovery.Margin = new Thickness(15, 425, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 6:
					dict.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
					s = "ko-KR";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					// Korean uses the same recovery position as Hungarian.
					text_Recovery.Margin = new Thickness(15, 425, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				case 7:
					// Customize target 12 swaps in its own Russian strings file and keeps the
					// larger colour temperature font below.
					if (MainWindow.instance.CustomizeTarget == 12)
					{
						dict.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
					}
					else
					{
						dict.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
					}
					s = "ru-RU";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					// Standard Russian text gets a 12-point colour temperature label, while target
					// 12 keeps 14.
					if (MainWindow.instance.CustomizeTarget == 12)
					{
						text_ColorTemp.FontSize = 14;
					}
					else
					{
						text_ColorTemp.FontSize = 12;
					}
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					// Russian shrinks the recovery label to 12 points and moves it to 15 from the
					// left for every target.
					text_Recovery.Margin = new Thickness(15, 398, 0, 0);
					text_Recovery.FontSize = 12;
					break;
				case 8:
					dict.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
					s = "ja-JP";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
				// Same layout as English, so an unexpected index still gives a complete set of
				// margins.
				default:
					dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
					s = "en-US";
					text_Display.Margin = new Thickness(20, 75, 0, 0);
					text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
					text_Bright.Margin = new Thickness(20, 110, 0, 0);
					text_Contrast.Margin = new Thickness(20, 142, 0, 0);
					text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
					text_ColorTemp.FontSize = 14;
					text_Red.Margin = new Thickness(20, 266, 0, 0);
					text_Green.Margin = new Thickness(20, 302, 0, 0);
					text_Blue.Margin = new Thickness(20, 338, 0, 0);
					text_Recovery.Margin = new Thickness(20, 398, 0, 0);
					text_Recovery.FontSize = 14;
					break;
			}

			// Target 16 passes the dictionary by reference to LoadLanguageFromRegistry together
			// with the culture name, before the dictionary is merged.
			if (MainWindow.instance.CustomizeTarget == 16)
			{
				Utility.LoadLanguageFromRegistry(s, ref dict, "GamingCenter");
			}

			// Merging is what makes the DynamicResource texts in the XAML resolve against the
			// chosen language.
			this.Resources.MergedDictionaries.Add(dict);

			// For project 9 with a single-colour keyboard the title is replaced with a different
			// string; FindResource throws if the merged dictionary lacks that key.
			if (MainWindow.instance.m_ProjectID == 9 && MainWindow.instance.SupportSingleColorKeyboard == 1)
			{
				text_Title.Text = this.FindResource("strGamingMode_PF_Platform").ToString();
			}
		}

		/// <summary>
		/// Restores the six stored settings into the fields, positions every thumb, tooltip and
		/// number, then applies all of them to the display at once. It is also what the close image
		/// runs to drop unsaved changes.
		/// </summary>
		public void LoadSetting()
		{
			// A failure in any read, cast or parse below skips the rest of the try and falls to
			// the catch, which resets all six values together, not only the one that failed.
			try
			{
				// The values are stored as strings; the fallback argument is an int, so a missing
				// value cannot be cast to string and ends in the catch.
				this.m_sBrightness = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Brightness", 90);
				this.m_sRed = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Red", 0);
				this.m_sGreen = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Green", 0);
				this.m_sBlue = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Blue", 0);
				this.m_sColorTemp = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "ColorTemp", 0);
				this.m_sContrast = (string)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Contrast", 0);
				// int.Parse throws on empty or non-numeric text, which also sends control to the
				// catch.
				this.m_nBrightness = int.Parse(this.m_sBrightness);
				this.m_nRed = int.Parse(this.m_sRed);
				this.m_nGreen = int.Parse(this.m_sGreen);
				this.m_nBlue = int.Parse(this.m_sBlue);
				this.m_nColorTemp = int.Parse(this.m_sColorTemp);
				this.m_nContrast = int.Parse(this.m_sContrast);
			}
			catch
			{
				// The defaults are brightness 90 and zero for the rest, the same values the
				// recovery label sets.
				this.m_sBrightness = "90";
				this.m_sRed = "0";
				this.m_sGreen = "0";
				this.m_sBlue = "0";
				this.m_sColorTemp = "0";
				this.m_sContrast = "0";
				this.m_nBrightness = int.Parse(this.m_sBrightness);
				this.m_nRed = int.Parse(this.m_sRed);
				this.m_nGreen = int.Parse(this.m_sGreen);
				this.m_nBlue = int.Parse(this.m_sBlue);
				this.m_nColorTemp = int.Parse(this.m_sColorTemp);
				this.m_nContrast = int.Parse(this.m_sContrast);

				// Writes the defaults back as strings so the next LoadSetting can read and parse
				// them.
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Brightness", this.m_sBrightness, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Red", this.m_sRed, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Green", this.m_sGreen, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Blue", this.m_sBlue, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "ColorTemp", this.m_sColorTemp, RegistryValueKind.String);
				Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Contrast", this.m_sContrast, RegistryValueKind.String);
			}

			/* Update UI Thumb Location */
			this.sliderRedThumb.Margin = new Thickness(this.RedToThumbLocation(this.m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
			// The tooltip's left edge is the slider grid's left plus the thumb offset minus 18;
			// for red at 0 that is 170 + 137 - 18 = 289, matching the XAML.
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.txtRedNum.Text = this.m_nRed.ToString();

			this.sliderGreenThumb.Margin = new Thickness(this.GreenToThumbLocation(this.m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.txtGreenNum.Text = this.m_nGreen.ToString();

			this.sliderBlueThumb.Margin = new Thickness(this.BlueToThumbLocation(this.m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.txtBlueNum.Text = this.m_nBlue.ToString();

			this.sliderColorTempThumb.Margin = new Thickness(this.ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.txtColorTempNum.Text = this.m_nColorTemp.ToString();

			// Brightness has no centre offset, so its helper maps the raw value; 90 gives 90 ×
			// 2.45 + 15 = 235.5, truncated to 235.
			this.sliderBrightThumb.Margin = new Thickness(this.RGBToThumbLocation(this.m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.txtBrightNum.Text = this.m_nBrightness.ToString();

			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.txtContrastNum.Text = this.m_nContrast.ToString();

			// Reapplies all six values, so any live changes made since the last save are replaced
			// on screen as well.
			this.InitDisplay(this.m_nBrightness, this.m_nRed, this.m_nGreen, this.m_nBlue, this.m_nColorTemp, this.m_nContrast);
		}

		/// <summary>
		/// Sends only the colour temperature value to the display features object.
		/// </summary>
		private void SetColorTemp(int colorTemp)
		{
			this.m_DisplayFeatures.SetDisplayColorTemp(colorTemp);
		}

		/// <summary>
		/// Brightness is sent with the current red, green, blue and colour temperature fields, so
		/// those fields must hold the live values whenever this is called.
		/// </summary>
		private void SetDisplayBright(int brightness)
		{
			this.m_DisplayFeatures.SetBrightness(this.m_nRed, this.m_nGreen, this.m_nBlue, brightness, this.m_nColorTemp);
		}

		/// <summary>
		/// Sends only the contrast offset, from -20 to 20.
		/// </summary>
		private void SetDisplayContrast(int c)
		{
			this.m_DisplayFeatures.SetContrast(c);
		}

		/// <summary>
		/// Sends only the red offset; green and blue below follow the same pattern with their own
		/// values.
		/// </summary>
		private void SetDisplayRed(int R)
		{
			this.m_DisplayFeatures.SetDisplayRed(R);
		}

		private void SetDisplayGreen(int G)
		{
			this.m_DisplayFeatures.SetDisplayGreen(G);
		}

		private void SetDisplayBlue(int B)
		{
			this.m_DisplayFeatures.SetDisplayBlue(B);
		}

		/// <summary>
		/// Applies a full set of values in one go; LoadSetting and the recovery label both use it.
		/// </summary>
		private void InitDisplay(int brightness, int red, int green, int blue, int colortemp, int contrast)
		{
			// Contrast is sent first, then brightness together with the colour channels and colour
			// temperature in a single call.
			this.m_DisplayFeatures.SetContrast(contrast);
			this.m_DisplayFeatures.SetBrightness(red, green, blue, brightness, colortemp);
		}

		#region Window Title
		/// <summary>
		/// Swaps the close image between its hover (-h) and normal (-n) pictures.
		/// </summary>
		private void imgClose_MouseEnter(object sender, MouseEventArgs e)
		{
			this.imgClose.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pop-close-h.png", UriKind.Relative));
		}

		private void imgClose_MouseLeave(object sender, MouseEventArgs e)
		{
			this.imgClose.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pop-close-n.png", UriKind.Relative));
		}

		/// <summary>
		/// Hides the dimming mask on the main window, drops unsaved edits by reloading the registry
		/// values, then hides this window without closing it.
		/// </summary>
		private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
			// LoadSetting also calls InitDisplay, so the display goes back to the stored values
			// before the window disappears.
			this.LoadSetting();
			this.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Wired to MouseLeftButtonDown on the title strip; DragMove needs the left button held,
		/// and it moves the borderless window.
		/// </summary>
		private void GirdGamingModeTitle_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.DragMove();
		}
		#endregion Window Title

		#region Display/Bright, int, double, ImageSource
		/// <summary>
		/// Caps a brightness value at 100; values below 0 cannot reach here because
		/// ImageLocationToRGB returns 0 for offsets left of the track start.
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
		/// Turns a thumb offset into brightness: (x - 15) / 2.45, truncated. For example 137.5
		/// gives 50 and 260 gives 100.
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
		/// Inverse mapping from brightness to thumb offset, truncated to whole pixels; 0 gives 15
		/// and 100 gives 260.
		/// </summary>
		private int RGBToThumbLocation(double x)
		{
			return (int)((x * sliderBright_ratio) + sliderBrightThumb_MinX);
		}

		/// <summary>
		/// Picks one of eleven track pictures by tens of brightness: 90 gives index 9 and the file
		/// name ending in -09.png, formatted with two digits.
		/// </summary>
		private ImageSource RGBToPicture(int brightness)
		{
			// Integer division drops the units, so 95 and 99 also give index 9; values over 109
			// are held at 10 by the range limit.
			int index = brightness / 10;

			/* ////Limit to Range -- Begin */
			index = index.LimitToRange(0, 10);
			/* Limit to Range -- End //// */

			return new BitmapImage(new Uri(string.Format("..\\Image\\GM_DisplaySetting\\pbar-onoff-line-{0:00}.png", index), UriKind.Relative));
		}

		/// <summary>
		/// Repositions the tooltip to the thumb's current offset before showing it, because the
		/// thumb may have moved since the tooltip was last placed.
		/// </summary>
		private void sliderBrightThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.gridBrightTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// The tooltip hides as soon as the pointer leaves the thumb, even while a drag holds
		/// capture.
		/// </summary>
		private void sliderBrightThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridBrightTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		/// <summary>
		/// True only between MouseDown and MouseUp on the thumb; MouseMove does nothing unless it
		/// is set.
		/// </summary>
		bool sliderBrightThumbDown = false;
		/// <summary>
		/// Thumb offsets 15 to 260 inside the slider grid form the usable track; all six sliders
		/// share these bounds.
		/// </summary>
		const int sliderBrightThumb_MinX = 15;
		const int sliderBrightThumb_MaxX = 260;
		/// <summary>
		/// Number of brightness steps across the track.
		/// </summary>
		const int sliderBright_divide = 100;
		/// <summary>
		/// Pixels per brightness step: (260 - 15) / 100 = 2.45.
		/// </summary>
		const double sliderBright_ratio = ((double)(sliderBrightThumb_MaxX - sliderBrightThumb_MinX) / (double)sliderBright_divide);
		/// <summary>
		/// Shifts the 52-pixel tooltip left so it sits over the 16-pixel thumb.
		/// </summary>
		const int sliderBrightThumbTooltipOffset = -18;
		/// <summary>
		/// Pointer and thumb positions at the start of a drag, shared by all six sliders; every
		/// thumb's MouseDown overwrites them, and only the slider whose Down flag is set reads
		/// them.
		/// </summary>
		double MouseX = 0;
		double MouseY = 0;
		double ImageX = 0;
		double ImageY = 0;
		/// <summary>
		/// Thumb offset computed during the current drag.
		/// </summary>
		double ChangeImageX = 0;

		/// <summary>
		/// Starts a drag: records the thumb's offset and the pointer position in window coordinates
		/// so each move can be measured from these starting points.
		/// </summary>
		private void sliderBrightThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Capturing the mouse keeps MouseMove and MouseUp arriving at the thumb even when the
			// pointer moves off it during the drag.
			this.sliderBrightThumb.CaptureMouse();
			this.sliderBrightThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderBrightThumb.Margin.Left;
			this.ImageY = this.sliderBrightThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
			Utility.Log("[sliderBrightThumb_MouseDown] ImageX=" + this.ImageX + ", MouseX=" + this.MouseX);
		}

		/// <summary>
		/// Moves the thumb by the pointer's travel since MouseDown, keeps it within 15 to 260,
		/// converts the offset to brightness and applies it to the display on every move.
		/// </summary>
		private void sliderBrightThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderBrightThumbDown)
			{
				Point p = e.GetPosition(this);
				// The pointer X is truncated to whole pixels here, unlike the other sliders; for
				// example a thumb starting at 235 dragged 20 pixels left gives 215.
				this.ChangeImageX = this.ImageX + ((int)p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderBrightThumb_MinX, sliderBrightThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nBrightness = this.ImageLocationToRGB(this.ChangeImageX);
				// The offset is already within the track bounds, so this cap only guards the upper
				// limit of 100.
				this.m_nBrightness = this.RoundRGB(this.m_nBrightness);
				// The thumb follows the pointer's exact offset rather than snapping to the
				// position of the integer value.
				this.sliderBrightThumb.Margin = new Thickness(this.ChangeImageX, this.sliderBrightThumb.Margin.Top, 0, 0);
				this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
				this.txtBrightNum.Text = this.m_nBrightness.ToString();

				// The display changes live while dragging; nothing reaches the registry until
				// Save.
				this.SetDisplayBright(this.m_nBrightness);
			}
		}

		/// <summary>
		/// Ends the drag; without the release the thumb would keep capturing all mouse input.
		/// </summary>
		private void sliderBrightThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderBrightThumb.ReleaseMouseCapture();
			this.sliderBrightThumbDown = false;
		}

		/// <summary>
		/// Jumps the value to where the track was clicked, then snaps the thumb to the offset of
		/// that integer value.
		/// </summary>
		private void sliderBrightTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			// The track image starts at the grid's left edge, so its coordinates use the same
			// origin as the thumb offsets.
			Point p = e.GetPosition(image);
			this.m_nBrightness = this.ImageLocationToRGB(p.X);
			this.m_nBrightness = this.RoundRGB(this.m_nBrightness);
			// Clicks left of 15 give 0 and clicks past 260 are capped at 100, so the thumb always
			// lands inside the track.
			this.sliderBrightThumb.Margin = new Thickness(this.RGBToThumbLocation(this.m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.txtBrightNum.Text = this.m_nBrightness.ToString();
			this.SetDisplayBright(this.m_nBrightness);
		}

		/// <summary>
		/// Lowers brightness by one step and redraws the slider; it stops at 0.
		/// </summary>
		private void sliderBrightSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The lower bound of 0 matches the value of the track's left end.
			if (this.m_nBrightness <= 0)
			{
				return;
			}

			this.m_nBrightness--;
			this.sliderBrightThumb.Margin = new Thickness(this.RGBToThumbLocation(this.m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.txtBrightNum.Text = this.m_nBrightness.ToString();
			this.SetDisplayBright(this.m_nBrightness);
		}

		/// <summary>
		/// Raises brightness by one step; it stops at the top value of 100.
		/// </summary>
		private void sliderBrightAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nBrightness >= sliderBright_divide)
			{
				return;
			}

			this.m_nBrightness++;
			this.sliderBrightThumb.Margin = new Thickness(this.RGBToThumbLocation(this.m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.txtBrightNum.Text = this.m_nBrightness.ToString();
			this.SetDisplayBright(this.m_nBrightness);
		}
		#endregion Display/Bright

		#region Display/Contrast
		/// <summary>
		/// Moves a 0 to 40 track position into the -20 to 20 contrast range; position 20 gives 0.
		/// </summary>
		private int RoundContrast(int value)
		{
			return value - 20;
		}

		/// <summary>
		/// Converts a thumb offset into a track position from 0 to 40: (x - 15) / 6.125, truncated;
		/// 260 gives 40.
		/// </summary>
		private int ImageLocationToContrast(double x)
		{
			// Offsets at or left of the track start give position 0, which RoundContrast turns
			// into -20.
			if (x <= ContrastMin + sliderContrastThumb_MinX)
			{
				return 0;
			}

			return (int)((x - sliderContrastThumb_MinX) / sliderContrast_ratio);
		}

		/// <summary>
		/// Converts a contrast offset back to a thumb offset; 0 gives 15 + 20 × 6.125 = 137.5,
		/// truncated to 137, the centre used in the XAML.
		/// </summary>
		private int ContrastToThumbLocation(int x)
		{
			// Shifts -20..20 back to track positions 0..40 before scaling.
			x += 20;

			return (int)(sliderContrastThumb_MinX + (x * sliderContrast_ratio));
		}

		private void sliderContrastThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.gridContrastTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		private void sliderContrastThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridContrastTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		/// <summary>
		/// True only while the contrast thumb is being dragged.
		/// </summary>
		bool sliderContrastThumbDown = false;
		const int sliderContrastThumb_MinX = 15;
		const int sliderContrastThumb_MaxX = 260;
		/// <summary>
		/// Contrast has 40 steps; the constant it refers to is declared below, which C# allows for
		/// const fields.
		/// </summary>
		const int sliderContrast_divide = ContrastMax;
		/// <summary>
		/// Pixels per contrast step: 245 / 40 = 6.125.
		/// </summary>
		const double sliderContrast_ratio = ((double)(sliderContrastThumb_MaxX - sliderContrastThumb_MinX) / (double)sliderContrast_divide);
		const int sliderContrastThumbTooltipOffset = -18;
		/// <summary>
		/// Added to the track start in the low-end test of ImageLocationToContrast.
		/// </summary>
		const int ContrastMin = 0;
		const int ContrastMax = 40;

		/// <summary>
		/// Records starting positions for a contrast drag in the shared fields, like the brightness
		/// thumb but without logging.
		/// </summary>
		private void sliderContrastThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.sliderContrastThumb.CaptureMouse();
			this.sliderContrastThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderContrastThumb.Margin.Left;
			this.ImageY = this.sliderContrastThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
		}

		/// <summary>
		/// Same drag logic as brightness, but the track position is shifted by -20 before it is
		/// displayed and applied.
		/// </summary>
		private void sliderContrastThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderContrastThumbDown)
			{
				Point p = e.GetPosition(this);
				this.ChangeImageX = this.ImageX + (p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderContrastThumb_MinX, sliderContrastThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nContrast = this.ImageLocationToContrast(this.ChangeImageX);
				// For example an offset of 199 gives (199 - 15) / 6.125 = 30.04, truncated to 30,
				// then 30 - 20 = 10.
				this.m_nContrast = this.RoundContrast(this.m_nContrast);
				this.sliderContrastThumb.Margin = new Thickness(this.ChangeImageX, this.sliderContrastThumb.Margin.Top, 0, 0);
				this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
				this.txtContrastNum.Text = this.m_nContrast.ToString();

				this.SetDisplayContrast(this.m_nContrast);
			}
		}

		/// <summary>
		/// Besides ending the drag, this snaps the thumb from the raw drag offset to the offset
		/// that matches the integer contrast value; the other sliders leave the thumb where it was
		/// dropped.
		/// </summary>
		private void sliderContrastThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderContrastThumb.ReleaseMouseCapture();
			this.sliderContrastThumbDown = false;
			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
		}

		/// <summary>
		/// Click-to-jump for contrast; a click at 137 gives (137 - 15) / 6.125 = 19.9, truncated to
		/// 19, so contrast -1.
		/// </summary>
		private void sliderContrastTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			Point p = e.GetPosition(image);
			this.m_nContrast = this.ImageLocationToContrast(p.X.LimitToRange(sliderContrastThumb_MinX, sliderContrastThumb_MaxX));
			this.m_nContrast = this.RoundContrast(this.m_nContrast);
			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.txtContrastNum.Text = this.m_nContrast.ToString();
			this.SetDisplayContrast(this.m_nContrast);
		}

		/// <summary>
		/// Stops at -20, the left end of the contrast track.
		/// </summary>
		private void sliderContrastSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nContrast <= -20)
			{
				return;
			}

			this.m_nContrast--;
			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.txtContrastNum.Text = this.m_nContrast.ToString();
			this.SetDisplayContrast(this.m_nContrast);
		}

		/// <summary>
		/// Stops at 20, the right end of the contrast track.
		/// </summary>
		private void sliderContrastAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nContrast >= 20)
			{
				return;
			}

			this.m_nContrast++;
			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.txtContrastNum.Text = this.m_nContrast.ToString();
			this.SetDisplayContrast(this.m_nContrast);
		}
		#endregion Display/Contrast

		#region Display/ColorTemp, int, double

		/// <summary>
		/// Moves a 0 to 60 track position into the -20 to 40 colour temperature range.
		/// </summary>
		private int RoundColorTemp(int value)
		{
			return value - 20;
		}

		/// <summary>
		/// Converts an offset into a track position: (x - 15) / 4.0833, truncated; 260 gives 60,
		/// offsets left of 15 give 0.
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
		/// A colour temperature of 0 maps to 15 + 20 × 4.0833 = 96.67, truncated to 96, the XAML
		/// start position.
		/// </summary>
		private int ColorTempToThumbLocation(int x)
		{
			x += 20;

			return (int)((x * sliderColorTemp_ratio) + sliderColorTempThumb_MinX);
		}

		private void sliderColorTempThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		private void sliderColorTempThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridColorTempTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		bool sliderColorTempThumbDown = false;
		const int sliderColorTempThumb_MinX = 15;
		const int sliderColorTempThumb_MaxX = 260;
		/// <summary>
		/// Sixty steps across the track, split as 20 below zero and 40 above.
		/// </summary>
		const int sliderColorTemp_divide = 60;
		/// <summary>
		/// Pixels per colour temperature step: 245 / 60 ≈ 4.0833.
		/// </summary>
		const double sliderColorTemp_ratio = ((double)(sliderColorTempThumb_MaxX - sliderColorTempThumb_MinX) / (double)sliderColorTemp_divide);
		const int sliderColorTempThumbTooltipOffset = -18;

		/// <summary>
		/// Records starting positions for a colour temperature drag and logs them.
		/// </summary>
		private void sliderColorTempThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.sliderColorTempThumb.CaptureMouse();
			this.sliderColorTempThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderColorTempThumb.Margin.Left;
			this.ImageY = this.sliderColorTempThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
			Utility.Log("[sliderColorTempThumb_MouseDown] ImageX=" + this.ImageX + ", MouseX=" + this.MouseX);
		}

		/// <summary>
		/// Drags the colour temperature thumb and sends only the temperature value; brightness
		/// keeps whatever colour temperature it was last given until its next call.
		/// </summary>
		private void sliderColorTempThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderColorTempThumbDown)
			{
				Point p = e.GetPosition(this);
				this.ChangeImageX = this.ImageX + (p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nColorTemp = this.ImageLocationToColorTemp(this.ChangeImageX);
				// For example an offset of 137 gives 29.88, truncated to 29, then 29 - 20 = 9.
				this.m_nColorTemp = this.RoundColorTemp(this.m_nColorTemp);
				this.sliderColorTempThumb.Margin = new Thickness(this.ChangeImageX, this.sliderColorTempThumb.Margin.Top, 0, 0);
				this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
				this.txtColorTempNum.Text = this.m_nColorTemp.ToString();

				this.SetColorTemp(this.m_nColorTemp);
			}
		}

		/// <summary>
		/// Ends the drag without snapping the thumb to the value's exact offset.
		/// </summary>
		private void sliderColorTempThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderColorTempThumb.ReleaseMouseCapture();
			this.sliderColorTempThumbDown = false;
		}

		/// <summary>
		/// Click-to-jump for colour temperature, using the same conversion and shift as dragging.
		/// </summary>
		private void sliderColorTempTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			Point p = e.GetPosition(image);
			this.m_nColorTemp = this.ImageLocationToColorTemp(p.X.LimitToRange(sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX));
			this.m_nColorTemp = this.RoundColorTemp(this.m_nColorTemp);
			this.sliderColorTempThumb.Margin = new Thickness(this.ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.txtColorTempNum.Text = this.m_nColorTemp.ToString();
			this.SetColorTemp(this.m_nColorTemp);
		}

		/// <summary>
		/// Stops at -20, the left end of the colour temperature track.
		/// </summary>
		private void sliderColorTempSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nColorTemp <= -20)
			{
				return;
			}

			this.m_nColorTemp--;
			this.sliderColorTempThumb.Margin = new Thickness(this.ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.txtColorTempNum.Text = this.m_nColorTemp.ToString();
			this.SetColorTemp(this.m_nColorTemp);
		}

		/// <summary>
		/// Stops at 40, the right end, which makes the range uneven around zero.
		/// </summary>
		private void sliderColorTempAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nColorTemp >= 40)
			{
				return;
			}

			this.m_nColorTemp++;
			this.sliderColorTempThumb.Margin = new Thickness(this.ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.txtColorTempNum.Text = this.m_nColorTemp.ToString();
			this.SetColorTemp(this.m_nColorTemp);
		}
		#endregion Display/Color/ColorTemp


		#region Display/Color/Red
		/// <summary>
		/// Moves a 0 to 60 track position into the -30 to 30 red range, centred on the track.
		/// </summary>
		private int RoundRed(int value)
		{
			return value - 30;
		}

		/// <summary>
		/// Same conversion as colour temperature: (x - 15) / 4.0833, truncated, giving 0 to 60.
		/// </summary>
		private int ImageLocationToRed(double x)
		{
			if (x < sliderRedThumb_MinX)
			{
				return 0;
			}
			return (int)((x - sliderRedThumb_MinX) / sliderRed_ratio);
		}

		/// <summary>
		/// Red 0 gives 15 + 30 × 4.0833 = 137.5, truncated to 137, the centre; -30 gives 15 and 30
		/// gives 260.
		/// </summary>
		private int RedToThumbLocation(int x)
		{
			x += 30;

			return (int)((x * sliderRed_ratio) + sliderRedThumb_MinX);
		}

		private void sliderRedThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.gridRedTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		private void sliderRedThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridRedTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		bool sliderRedThumbDown = false;
		const int sliderRedThumb_MinX = 15;
		const int sliderRedThumb_MaxX = 260;
		/// <summary>
		/// Sixty steps, split evenly either side of zero.
		/// </summary>
		const int sliderRed_divide = 60;
		const double sliderRed_ratio = ((double)(sliderRedThumb_MaxX - sliderRedThumb_MinX) / (double)sliderRed_divide);
		const int sliderRedThumbTooltipOffset = -18;

		/// <summary>
		/// Records starting positions for a red drag and logs them.
		/// </summary>
		private void sliderRedThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.sliderRedThumb.CaptureMouse();
			this.sliderRedThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderRedThumb.Margin.Left;
			this.ImageY = this.sliderRedThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
			Utility.Log("[sliderRedThumb_MouseDown] ImageX=" + this.ImageX + ", MouseX=" + this.MouseX);
		}

		/// <summary>
		/// Drags the red thumb and sends only the red offset; brightness calls pick up the new red
		/// from the field.
		/// </summary>
		private void sliderRedThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderRedThumbDown)
			{
				Point p = e.GetPosition(this);
				this.ChangeImageX = this.ImageX + (p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderRedThumb_MinX, sliderRedThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nRed = this.ImageLocationToRed(this.ChangeImageX);
				// For example an offset of 200 gives 45.3, truncated to 45, then 45 - 30 = 15.
				this.m_nRed = this.RoundRed(this.m_nRed);
				this.sliderRedThumb.Margin = new Thickness(this.ChangeImageX, this.sliderRedThumb.Margin.Top, 0, 0);
				this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
				this.txtRedNum.Text = this.m_nRed.ToString();

				this.SetDisplayRed(this.m_nRed);
			}
		}

		private void sliderRedThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderRedThumb.ReleaseMouseCapture();
			this.sliderRedThumbDown = false;
		}

		/// <summary>
		/// Click-to-jump for red; the thumb snaps to the integer value's offset.
		/// </summary>
		private void sliderRedTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			Point p = e.GetPosition(image);
			this.m_nRed = this.ImageLocationToRed(p.X.LimitToRange(sliderRedThumb_MinX, sliderRedThumb_MaxX));
			this.m_nRed = this.RoundRed(this.m_nRed);
			this.sliderRedThumb.Margin = new Thickness(this.RedToThumbLocation(this.m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.txtRedNum.Text = this.m_nRed.ToString();
			this.SetDisplayRed(this.m_nRed);
		}

		/// <summary>
		/// Stops at -30, the left end of the red track.
		/// </summary>
		private void sliderRedSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nRed <= -30)
			{
				return;
			}

			this.m_nRed--;
			this.sliderRedThumb.Margin = new Thickness(this.RedToThumbLocation(this.m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.txtRedNum.Text = this.m_nRed.ToString();
			this.SetDisplayRed(this.m_nRed);
		}

		/// <summary>
		/// Stops at 30, the right end of the red track.
		/// </summary>
		private void sliderRedAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nRed >= 30)
			{
				return;
			}

			this.m_nRed++;
			this.sliderRedThumb.Margin = new Thickness(this.RedToThumbLocation(this.m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.txtRedNum.Text = this.m_nRed.ToString();
			this.SetDisplayRed(this.m_nRed);
		}
		#endregion Display/Color/Red


		#region Display/Color/Green
		/// <summary>
		/// Green uses the same mapping, range and step rules as red: track positions 0 to 60
		/// shifted by -30.
		/// </summary>
		private int RoundGreen(int value)
		{
			return value - 30;
		}

		private int ImageLocationToGreen(double x)
		{
			if (x < sliderGreenThumb_MinX)
			{
				return 0;
			}
			return (int)((x - sliderGreenThumb_MinX) / sliderGreen_ratio);
		}

		private int GreenToThumbLocation(int x)
		{
			x += 30;

			return (int)((x * sliderGreen_ratio) + sliderGreenThumb_MinX);
		}

		private void sliderGreenThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.gridGreenTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		private void sliderGreenThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridGreenTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		bool sliderGreenThumbDown = false;
		const int sliderGreenThumb_MinX = 15;
		const int sliderGreenThumb_MaxX = 260;
		const int sliderGreen_divide = 60;
		const double sliderGreen_ratio = ((double)(sliderGreenThumb_MaxX - sliderGreenThumb_MinX) / (double)sliderGreen_divide);
		const int sliderGreenThumbTooltipOffset = -18;

		private void sliderGreenThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.sliderGreenThumb.CaptureMouse();
			this.sliderGreenThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderGreenThumb.Margin.Left;
			this.ImageY = this.sliderGreenThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
			Utility.Log("[sliderGreenThumb_MouseDown] ImageX=" + this.ImageX + ", MouseX=" + this.MouseX);
		}

		private void sliderGreenThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderGreenThumbDown)
			{
				Point p = e.GetPosition(this);
				this.ChangeImageX = this.ImageX + (p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderGreenThumb_MinX, sliderGreenThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nGreen = this.ImageLocationToGreen(this.ChangeImageX);
				this.m_nGreen = this.RoundGreen(this.m_nGreen);
				this.sliderGreenThumb.Margin = new Thickness(this.ChangeImageX, this.sliderGreenThumb.Margin.Top, 0, 0);
				this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
				this.txtGreenNum.Text = this.m_nGreen.ToString();

				this.SetDisplayGreen(this.m_nGreen);
			}
		}

		private void sliderGreenThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderGreenThumb.ReleaseMouseCapture();
			this.sliderGreenThumbDown = false;
		}

		private void sliderGreenTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			Point p = e.GetPosition(image);
			this.m_nGreen = this.ImageLocationToGreen(p.X.LimitToRange(sliderGreenThumb_MinX, sliderGreenThumb_MaxX));
			this.m_nGreen = this.RoundGreen(this.m_nGreen);
			this.sliderGreenThumb.Margin = new Thickness(this.GreenToThumbLocation(this.m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.txtGreenNum.Text = this.m_nGreen.ToString();
			this.SetDisplayGreen(this.m_nGreen);
		}

		private void sliderGreenSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nGreen <= -30)
			{
				return;
			}

			this.m_nGreen--;
			this.sliderGreenThumb.Margin = new Thickness(this.GreenToThumbLocation(this.m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.txtGreenNum.Text = this.m_nGreen.ToString();
			this.SetDisplayGreen(this.m_nGreen);
		}

		private void sliderGreenAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nGreen >= 30)
			{
				return;
			}

			this.m_nGreen++;
			this.sliderGreenThumb.Margin = new Thickness(this.GreenToThumbLocation(this.m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.txtGreenNum.Text = this.m_nGreen.ToString();
			this.SetDisplayGreen(this.m_nGreen);
		}
		#endregion Display/Color/Green


		#region Display/Color/Blue
		/// <summary>
		/// Blue uses the same mapping, range and step rules as red and green.
		/// </summary>
		private int RoundBlue(int value)
		{
			return value - 30;
		}

		private int ImageLocationToBlue(double x)
		{
			if (x < sliderBlueThumb_MinX)
			{
				return 0;
			}
			return (int)((x - sliderBlueThumb_MinX) / sliderBlue_ratio);
		}

		private int BlueToThumbLocation(int x)
		{
			x += 30;

			return (int)((x * sliderBlue_ratio) + sliderBlueThumb_MinX);
		}

		private void sliderBlueThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.gridBlueTooltip.Visibility = System.Windows.Visibility.Visible;
		}

		private void sliderBlueThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			this.gridBlueTooltip.Visibility = System.Windows.Visibility.Hidden;
		}

		bool sliderBlueThumbDown = false;
		const int sliderBlueThumb_MinX = 15;
		const int sliderBlueThumb_MaxX = 260;
		const int sliderBlue_divide = 60;
		const double sliderBlue_ratio = ((double)(sliderBlueThumb_MaxX - sliderBlueThumb_MinX) / (double)sliderBlue_divide);
		const int sliderBlueThumbTooltipOffset = -18;

		private void sliderBlueThumb_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.sliderBlueThumb.CaptureMouse();
			this.sliderBlueThumbDown = true;
			Point p = e.GetPosition(this);
			this.ImageX = this.sliderBlueThumb.Margin.Left;
			this.ImageY = this.sliderBlueThumb.Margin.Top;
			this.MouseX = p.X;
			this.MouseY = p.Y;
			Utility.Log("[sliderBlueThumb_MouseDown] ImageX=" + this.ImageX + ", MouseX=" + this.MouseX);
		}

		private void sliderBlueThumb_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.sliderBlueThumbDown)
			{
				Point p = e.GetPosition(this);
				this.ChangeImageX = this.ImageX + (p.X - this.MouseX);

				/* ////Limit to Range -- Begin */
				this.ChangeImageX = this.ChangeImageX.LimitToRange(sliderBlueThumb_MinX, sliderBlueThumb_MaxX);
				/* Limit to Range -- End //// */

				this.m_nBlue = this.ImageLocationToBlue(this.ChangeImageX);
				this.m_nBlue = this.RoundBlue(this.m_nBlue);
				this.sliderBlueThumb.Margin = new Thickness(this.ChangeImageX, this.sliderBlueThumb.Margin.Top, 0, 0);
				this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
				this.txtBlueNum.Text = this.m_nBlue.ToString();

				this.SetDisplayBlue(this.m_nBlue);
			}
		}

		private void sliderBlueThumb_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.sliderBlueThumb.ReleaseMouseCapture();
			this.sliderBlueThumbDown = false;
		}

		private void sliderBlueTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Image image = (Image)sender;
			Point p = e.GetPosition(image);
			this.m_nBlue = this.ImageLocationToBlue(p.X.LimitToRange(sliderBlueThumb_MinX, sliderBlueThumb_MaxX));
			this.m_nBlue = this.RoundBlue(this.m_nBlue);
			this.sliderBlueThumb.Margin = new Thickness(this.BlueToThumbLocation(this.m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.txtBlueNum.Text = this.m_nBlue.ToString();
			this.SetDisplayBlue(this.m_nBlue);
		}

		private void sliderBlueSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nBlue <= -30)
			{
				return;
			}

			this.m_nBlue--;
			this.sliderBlueThumb.Margin = new Thickness(this.BlueToThumbLocation(this.m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.txtBlueNum.Text = this.m_nBlue.ToString();
			this.SetDisplayBlue(this.m_nBlue);
		}

		private void sliderBlueAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.m_nBlue >= 30)
			{
				return;
			}

			this.m_nBlue++;
			this.sliderBlueThumb.Margin = new Thickness(this.BlueToThumbLocation(this.m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.txtBlueNum.Text = this.m_nBlue.ToString();
			this.SetDisplayBlue(this.m_nBlue);
		}
		#endregion Display/Color/Blue

		/// <summary>
		/// Hides the main window's mask, stores the six current values under the GamingMode key and
		/// hides the dialog; the display already shows these values from the live changes.
		/// </summary>
		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
			// The integers are written with the string value kind, so LoadSetting reads them back
			// as text and parses them.
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Contrast", this.m_nContrast, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Red", this.m_nRed, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Green", this.m_nGreen, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Blue", this.m_nBlue, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "ColorTemp", this.m_nColorTemp, RegistryValueKind.String);
			Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, "\\OEM\\GamingCenter\\DisplayPerformance\\GamingMode", "Brightness", this.m_nBrightness, RegistryValueKind.String);

			// The dialog is only hidden, so its fields keep the saved values for the next time it
			// is shown.
			this.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Hover picture and text colour for the save button come from the customisation folder and
		/// settings on the main window.
		/// </summary>
		private void btnSave_MouseEnter(object sender, MouseEventArgs e)
		{
			this.imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
			// ConvertFromString throws if the configured colour text cannot be parsed.
			this.Text_Save.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_h));
		}
		/// <summary>
		/// Restores the save button's normal picture and text colour.
		/// </summary>
		private void btnSave_MouseLeave(object sender, MouseEventArgs e)
		{
			this.imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
			this.Text_Save.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
		}

		/// <summary>
		/// Resets every value to the defaults, moves all thumbs, tooltips and numbers to match, and
		/// applies them to the display; nothing is written until Save.
		/// </summary>
		private void btnRecovery_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Brightness 90 with zero offsets matches the defaults LoadSetting writes when the
			// stored values cannot be read.
			this.m_nBrightness = 90;
			this.m_nRed = 0;
			this.m_nGreen = 0;
			this.m_nBlue = 0;
			this.m_nColorTemp = 0;
			this.m_nContrast = 0;

			this.sliderRedThumb.Margin = new Thickness(this.RedToThumbLocation(this.m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
			this.gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + this.sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset, this.gridRedTooltip.Margin.Top, 0, 0);
			this.txtRedNum.Text = this.m_nRed.ToString();

			this.sliderGreenThumb.Margin = new Thickness(this.GreenToThumbLocation(this.m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
			this.gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + this.sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset, this.gridGreenTooltip.Margin.Top, 0, 0);
			this.txtGreenNum.Text = this.m_nGreen.ToString();

			this.sliderBlueThumb.Margin = new Thickness(this.BlueToThumbLocation(this.m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
			this.gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + this.sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset, this.gridBlueTooltip.Margin.Top, 0, 0);
			this.txtBlueNum.Text = this.m_nBlue.ToString();

			this.sliderColorTempThumb.Margin = new Thickness(this.ColorTempToThumbLocation(this.m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
			this.gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + this.sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset, this.gridColorTempTooltip.Margin.Top, 0, 0);
			this.txtColorTempNum.Text = this.m_nColorTemp.ToString();

			this.sliderBrightThumb.Margin = new Thickness(this.RGBToThumbLocation(this.m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
			this.gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + this.sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset, this.gridBrightTooltip.Margin.Top, 0, 0);
			this.txtBrightNum.Text = this.m_nBrightness.ToString();

			this.sliderContrastThumb.Margin = new Thickness(this.ContrastToThumbLocation(this.m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
			this.gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + this.sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset, this.gridContrastTooltip.Margin.Top, 0, 0);
			this.txtContrastNum.Text = this.m_nContrast.ToString();

			// Applies contrast first, then brightness with the reset colour values, in one pass.
			InitDisplay(this.m_nBrightness, this.m_nRed, this.m_nGreen, this.m_nBlue, this.m_nColorTemp, this.m_nContrast);
		}

		/// <summary>
		/// Turns any close request into a hide, so the same window instance stays alive and keeps
		/// its values.
		/// </summary>
		private void window_Closing(object sender, CancelEventArgs e)
		{
			MainWindow.instance.RecMaskBG.Visibility = System.Windows.Visibility.Hidden;
			// Cancelling the close is what keeps the window object alive; this path hides without
			// reloading the stored values.
			e.Cancel = true;
			this.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Maps an offset to a 0 to 60 range by subtracting 140 and dividing by 4.666666; for
		/// example 420 gives 280 / 4.666666 = 60.0000, truncated to 60.
		/// </summary>
		private int ImageLocationTORange60(double x)
		{
			x -= 140;
			return (int)(x / 4.666666);
		}

		/// <summary>
		/// Inverse of the mapping above: 0 gives 140 and 30 gives 139.99998 + 140 = 279.99998,
		/// truncated to 279.
		/// </summary>
		private int Range60TOImageLocation(double x)
		{
			x *= 4.666666;
			return (int)(x + 140);
		}

		/// <summary>
		/// One hover handler for all twelve step buttons; it picks the picture by element name, so
		/// renaming a button in the XAML needs the matching string changed here.
		/// </summary>
		private void sliderSub_MouseEnter(object sender, MouseEventArgs e)
		{
			Image image = (Image)sender;

			// Brightness and contrast use minus and plus pictures, while colour temperature and
			// the colour channels use left and right arrows; -h is the hover version.
			if (image.Name == "sliderBrightSub" || image.Name == "sliderContrastSub")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-decline-h.png", UriKind.Relative));
			}
			else if (image.Name == "sliderBrightAdd" || image.Name == "sliderContrastAdd")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-add-h.png", UriKind.Relative));
			}
			else if (image.Name == "sliderColorTempSub" || image.Name == "sliderRedSub" || image.Name == "sliderGreenSub" || image.Name == "sliderBlueSub")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-h.png", UriKind.Relative));
			}
			else if (image.Name == "sliderColorTempAdd" || image.Name == "sliderRedAdd" || image.Name == "sliderGreenAdd" || image.Name == "sliderBlueAdd")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-h.png", UriKind.Relative));
			}
		}

		/// <summary>
		/// Restores the normal (-n) picture for whichever step button the pointer left, using the
		/// same name groups as the hover handler.
		/// </summary>
		private void sliderSub_MouseLeave(object sender, MouseEventArgs e)
		{
			Image image = (Image)sender;
			if (image.Name == "sliderBrightSub" || image.Name == "sliderContrastSub")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-decline-n.png", UriKind.Relative));
			}
			else if (image.Name == "sliderBrightAdd" || image.Name == "sliderContrastAdd")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-add-n.png", UriKind.Relative));
			}
			else if (image.Name == "sliderColorTempSub" || image.Name == "sliderRedSub" || image.Name == "sliderGreenSub" || image.Name == "sliderBlueSub")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-L-n.png", UriKind.Relative));
			}
			else if (image.Name == "sliderColorTempAdd" || image.Name == "sliderRedAdd" || image.Name == "sliderGreenAdd" || image.Name == "sliderBlueAdd")
			{
				image.Source = new BitmapImage(new Uri("..\\Image\\GM_DisplaySetting\\btn-pbar-R-n.png", UriKind.Relative));
			}
		}

		#region Customized function
		/// <summary>
		/// Loads the title background from the customisation folder; any failure is ignored and
		/// leaves the title image empty.
		/// </summary>
		private void CustomizeTitle()
		{
			try
			{
				this.ImgTitle.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.Window_Title_BG_500, UriKind.Relative));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the save button's normal picture and text colour from the customisation settings;
		/// unlike the title, a failure here is not caught and ends the constructor with an
		/// exception.
		/// </summary>
		private void InitCustomizedLayout()
		{
			imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
			this.Text_Save.Foreground = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
		}
		#endregion
	}
}
