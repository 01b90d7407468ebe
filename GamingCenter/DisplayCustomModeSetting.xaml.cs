/*
 * Runs a borderless dialog with six image-built sliders for brightness, contrast, colour
 * temperature and red, green and blue. Each slider change goes straight to one DisplayFeatures
 * instance. Every slider keeps an integer value, a pixel-to-value mapping and handlers that move
 * the thumb, then the tooltip, then the text, then apply the value. LoadSetting reads the values
 * from the CustomMode registry key, places the thumbs and applies everything. Save writes the
 * values back, Recovery resets them without writing, and the close image reloads the saved ones.
 * Closing is cancelled so one hidden instance is reused.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    /// <summary>
    /// Interaction logic for DisplayCustomModeSetting.xaml
    /// </summary>
    public partial class DisplayCustomModeSetting : Window
    {
        //------------------------------------------------------
        //Brightness

        String m_sBrightness;
        /// <summary>
        /// Raw registry text for each setting. LoadSetting parses these into the integer fields
        /// below; if anything fails, it fills them with default text and writes that text back.
        /// </summary>
        String m_sRed;
        String m_sGreen;
        String m_sBlue;
        String m_sColorTemp;
        String m_sContrast;

        /// <summary>
        /// Values the sliders show and the display receives. The buttons and the drag mapping keep
        /// them in these ranges: red, green and blue -30..30, colour temperature -20..40, contrast
        /// -20..20.
        /// </summary>
        Int32 m_nRed, m_nGreen, m_nBlue, m_nColorTemp, m_nContrast;

        /// <summary>
        /// Every display change goes through this one instance. The Set* wrappers and InitDisplay
        /// are its only callers in this class.
        /// </summary>
        private DisplayFeatures m_DisplayFeatures = new DisplayFeatures();

        /// <summary>
        /// Current brightness, 0..100. 90 is also the default in LoadSetting's fallback and in
        /// Recovery.
        /// </summary>
        private int m_nBrightness = 90;

        //Slider
        private bool sliderBrightThumbDown = false;
        /// <summary>
        /// Thumb left-margin range inside gridBright. 15 matches the thumb's XAML margin, so the
        /// travel is 260 - 15 = 245 px.
        /// </summary>
        private const int sliderBrightThumb_MinX = 15;
        private const int sliderBrightThumb_MaxX = 260;
        private const int sliderBright_divide = 100;
        /// <summary>
        /// Pixels per brightness step: 245 / 100 = 2.45. Brightness 90 therefore puts the thumb at
        /// (int)(90 * 2.45 + 15) = 235.
        /// </summary>
        private const double sliderBright_ratio = (double)(sliderBrightThumb_MaxX - sliderBrightThumb_MinX) / sliderBright_divide;  //2.45
        /// <summary>
        /// Centres the 50-wide tooltip over the 14-wide thumb. The tooltip's centre is thumb left -
        /// 18 + 25 = thumb left + 7, which is the thumb's own centre.
        /// </summary>
        private const int sliderBrightThumbTooltipOffset = -18;


        /// <summary>
        /// The contrast slider spans 40 steps. The stored contrast is the step minus 20, so it runs
        /// from -20 to 20.
        /// </summary>
        private const int ContrastMin = 0;
        private const int ContrastMax = 40;

        //Slider
        private bool sliderContrastThumbDown = false;
        private const int sliderContrastThumb_MinX = 15;
        private const int sliderContrastThumb_MaxX = 260;
        private const int sliderContrast_divide = ContrastMax-ContrastMin;
        /// <summary>
        /// 245 / 40 = 6.125 pixels per contrast step. 6.125 is exact in binary, so contrast
        /// positions have no rounding drift.
        /// </summary>
        private const double sliderContrast_ratio = (double)(sliderContrastThumb_MaxX - sliderContrastThumb_MinX) / sliderContrast_divide;
        private const int sliderContrastThumbTooltipOffset = -18;

        private bool sliderColorTempThumbDown = false;
        private const int sliderColorTempThumb_MinX = 15;
        private const int sliderColorTempThumb_MaxX = 260;
        /// <summary>
        /// Colour temperature spans 60 steps of 245 / 60 ≈ 4.083 px. The stored value is the step
        /// minus 20, which gives -20..40.
        /// </summary>
        private const int sliderColorTemp_divide = 60;
        private const double sliderColorTemp_ratio = (double)(sliderColorTempThumb_MaxX - sliderColorTempThumb_MinX) / sliderColorTemp_divide;
        private const int sliderColorTempThumbTooltipOffset = -18;

        private bool sliderRedThumbDown = false;
        private const int sliderRedThumb_MinX = 15;
        private const int sliderRedThumb_MaxX = 260;
        /// <summary>
        /// Red spans 60 steps of about 4.083 px, and the stored value is the step minus 30, so
        /// -30..30. Green and blue below use the same numbers.
        /// </summary>
        private const int sliderRed_divide = 60;
        private const double sliderRed_ratio = (double)(sliderRedThumb_MaxX - sliderRedThumb_MinX) / sliderRed_divide;
        private const int sliderRedThumbTooltipOffset = -18;

        private bool sliderGreenThumbDown = false;
        private const int sliderGreenThumb_MinX = 15;
        private const int sliderGreenThumb_MaxX = 260;
        private const int sliderGreen_divide = 60;
        private const double sliderGreen_ratio = (double)(sliderGreenThumb_MaxX - sliderGreenThumb_MinX) / sliderGreen_divide;
        private const int sliderGreenThumbTooltipOffset = -18;

        private bool sliderBlueThumbDown = false;
        private const int sliderBlueThumb_MinX = 15;
        private const int sliderBlueThumb_MaxX = 260;
        private const int sliderBlue_divide = 60;
        private const double sliderBlue_ratio = (double)(sliderBlueThumb_MaxX - sliderBlueThumb_MinX) / sliderBlue_divide;
        private const int sliderBlueThumbTooltipOffset = -18;

        /// <summary>
        /// Drag state shared by all six sliders. Each thumb's MouseDown overwrites the press point
        /// and the starting margin, and the thumb holds mouse capture until its MouseUp, so only
        /// the drag in progress reads them.
        /// </summary>
        private double MouseX = 0;
        private double MouseY = 0;
        private double ImageX = 0;
        private double ImageY = 0;
        /// <summary>
        /// Thumb left margin computed on each MouseMove, first from the pointer travel and then
        /// clamped to the slider's range.
        /// </summary>
        private double ChangeImageX = 0;

        CustomAnimation Animation = new CustomAnimation();

        /// <summary>
        /// Startup directory of the running executable, as reported by Windows Forms.
        /// </summary>
        string path = System.Windows.Forms.Application.StartupPath;
        
        /// <summary>
        /// Builds the controls, then loads the language resources and label layout, the customised
        /// title image and the save button's look. Slider values are not read here: the thumbs stay
        /// at their XAML margins until LoadSetting runs.
        /// </summary>
        public DisplayCustomModeSetting()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it repositions the named text blocks.
            SetLanguageDictionary();
            CustomizeTitle();
            InitCustomizedLayout();
        }

        //Language Dictionary
        public void SetLanguageDictionary()
        {
            // Picks a language dictionary and adjusts label margins and font sizes from the
            // Language registry value. A failed read leaves language at 0, and any value outside
            // 0..8 hits the default case; both give en-US.
            String sLanguage = "en-US";
            int language = 0;
            try
            {
                // Any exception from the read or from the int cast is swallowed by the empty
                // catch, so language stays 0.
                language = (int)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch
            {
            }

            ResourceDictionary dict = new ResourceDictionary();

            switch (language)
            {
                case 0: //en-US
                    // For one CustomizeTarget value a variant English dictionary is loaded. The
                    // label layout below is the same for both.
                    if (MainWindow.instance.CustomizeTarget == (int)Customize.BRATEVEL)
                        dict.Source = new Uri("..\\Language\\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    sLanguage = "en-US";
                    // English layout: labels at left 20, with rows at 75, 110, 142, 193, 230, 266,
                    // 302, 338 and 398, the same as the XAML.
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
                case 1: //Chinese
                    dict.Source = new Uri("..\\Language\\zh-CN.xaml", UriKind.Relative);
                    sLanguage = "zh-CN";
                    // Chinese labels move right to left 68, and the recovery link to 69. The rows
                    // keep their vertical positions.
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
                case 2: //Turkish
                    dict.Source = new Uri("..\\Language\\tr-TR.xaml", UriKind.Relative);
                    sLanguage = "tr-TR";
                    // Turkish keeps the English label positions.
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_Contrast.Margin = new Thickness(20, 142, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Red.Margin = new Thickness(20, 266, 0, 0);
                    text_Green.Margin = new Thickness(20, 302, 0, 0);
                    text_Blue.Margin = new Thickness(20, 338, 0, 0);
                    // Only the Turkish recovery link shifts, to left 35.
                    text_Recovery.Margin = new Thickness(35, 398, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 3: //Taiwan
                    dict.Source = new Uri("..\\Language\\zh-TW.xaml", UriKind.Relative);
                    sLanguage = "zh-TW";
                    // Traditional Chinese repeats the Simplified Chinese layout exactly: left 68
                    // for labels, 69 for recovery.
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
                case 4: //German
                    // German also has a variant dictionary for one CustomizeTarget value. Its
                    // layout is the English one.
                    if (MainWindow.instance.CustomizeTarget == (int)Customize.BRATEVEL) 
                        dict.Source = new Uri("..\\Language\\de-DE-BRATEVEL.xaml", UriKind.Relative);                    
                    else
                        dict.Source = new Uri("..\\Language\\de-DE.xaml", UriKind.Relative);
                    sLanguage = "de-DE";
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
                case 5: //Hungarian
                    dict.Source = new Uri("..\\Language\\hu-HU.xaml", UriKind.Relative);
                    sLanguage = "hu-HU";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_Contrast.Margin = new Thickness(20, 142, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Red.Margin = new Thickness(20, 266, 0, 0);
                    text_Green.Margin = new Thickness(20, 302, 0, 0);
                    text_Blue.Margin = new Thickness(20, 338, 0, 0);
                    // Hungarian moves the recovery link to (15, 425), lower than the 398 used by
                    // the other languages.
                    text_Recovery.Margin = new Thickness(15, 425, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 6: //Korean
                    dict.Source = new Uri("..\\Language\\ko-KR.xaml", UriKind.Relative);
                    sLanguage = "ko-KR";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_Contrast.Margin = new Thickness(20, 142, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    text_ColorTemp.FontSize = 14;
                    text_Red.Margin = new Thickness(20, 266, 0, 0);
                    text_Green.Margin = new Thickness(20, 302, 0, 0);
                    text_Blue.Margin = new Thickness(20, 338, 0, 0);
                    // Korean uses the same lowered recovery position as Hungarian.
                    text_Recovery.Margin = new Thickness(15, 425, 0, 0);
                    text_Recovery.FontSize = 14;
                    break;
                case 7: //Russian
                    // Russian loads a variant dictionary for another CustomizeTarget value. That
                    // target also keeps colour temperature at 14 pt, while all others drop it to
                    // 12 pt.
                    if (MainWindow.instance.CustomizeTarget == (int)Customize.LANNERA) 
                        dict.Source = new Uri("..\\Language\\ru-RU-DNS.xaml", UriKind.Relative);
                    else
                        dict.Source = new Uri("..\\Language\\ru-RU.xaml", UriKind.Relative);
                    sLanguage = "ru-RU";
                    text_Display.Margin = new Thickness(20, 75, 0, 0);
                    text_ColorSetting.Margin = new Thickness(20, 193, 0, 0);
                    text_Bright.Margin = new Thickness(20, 110, 0, 0);
                    text_Contrast.Margin = new Thickness(20, 142, 0, 0);
                    text_ColorTemp.Margin = new Thickness(20, 230, 0, 0);
                    if (MainWindow.instance.CustomizeTarget == (int)Customize.LANNERA)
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
                    // The Russian recovery link sits at left 15 and drops to 12 pt for every
                    // target.
                    text_Recovery.Margin = new Thickness(15, 398, 0, 0);
                    text_Recovery.FontSize = 12;
                    break;
                case 8: //Japanese
                    // Japanese uses the English layout unchanged.
                    dict.Source = new Uri("..\\Language\\ja-JP.xaml", UriKind.Relative);
                    sLanguage = "ja-JP";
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
                default: //en-US
                    // Any other language value falls back to plain en-US, without the variant
                    // check that case 0 makes.
                    dict.Source = new Uri("..\\Language\\en-US.xaml", UriKind.Relative);
                    sLanguage = "en-US";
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

            // For one customise target, Utility.LoadLanguageFromRegistry receives the language
            // name and the dictionary by reference, so it can change or replace the dictionary
            // before the merge.
            if (MainWindow.instance.CustomizeTarget == (int)Customize.GMMouse)
                Utility.LoadLanguageFromRegistry(sLanguage, ref dict, "GamingCenter");
            
            // MergedDictionaries.Add appends, so each call adds another dictionary to this
            // window's resources rather than replacing the earlier one.
            this.Resources.MergedDictionaries.Add(dict);
        }

        /// <summary>
        /// Loads the saved custom mode, places every thumb, tooltip and value text, then applies
        /// all six values to the display. The close image calls it to discard unsaved slider
        /// changes; the constructor does not call it.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                // Each value is read as text under the CustomMode key. An exception from any read,
                // string cast or int.Parse jumps to the catch block, which then resets all six
                // values, not only the one that failed.
                m_sBrightness = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Brightness", 90);
                m_sRed = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Red", 0);
                m_sGreen = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Green", 0);
                m_sBlue = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Blue", 0);
                m_sColorTemp = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "ColorTemp", 0);
                m_sContrast = (String)Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Contrast", 2);

                m_nBrightness = int.Parse(m_sBrightness);
                m_nRed = int.Parse(m_sRed);
                m_nGreen = int.Parse(m_sGreen);
                m_nBlue = int.Parse(m_sBlue);
                m_nColorTemp = int.Parse(m_sColorTemp);
                m_nContrast = int.Parse(m_sContrast);
            }
            catch
            {
                // Fallback: brightness 90 and everything else 0, the same values
                // btnRecovery_MouseDown sets.
                m_sBrightness = "90";
                m_sRed = "0";
                m_sGreen = "0";
                m_sBlue = "0";
                m_sColorTemp = "0";
                m_sContrast = "0";

                m_nBrightness = int.Parse(m_sBrightness);
                m_nRed = int.Parse(m_sRed);
                m_nGreen = int.Parse(m_sGreen);
                m_nBlue = int.Parse(m_sBlue);
                m_nColorTemp = int.Parse(m_sColorTemp);
                m_nContrast = int.Parse(m_sContrast);

                // Writes the defaults back as string values, under the same names the reads above
                // use.
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Brightness", m_sBrightness, RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Red", m_sRed, RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Green", m_sGreen, RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Blue", m_sBlue, RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "ColorTemp", m_sColorTemp, RegistryValueKind.String);
                Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Contrast", m_sContrast, RegistryValueKind.String);
            }

            //红
            sliderRedThumb.Margin = new Thickness(RedToThumbLocation(m_nRed), sliderRedThumb.Margin.Top, 0, 0);
            // The tooltip is placed from the thumb margin just set, so the thumb must move first.
            // For red 0 the thumb sits at 137 and the tooltip at 150 + 137 - 18 = 269.
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = m_nRed.ToString();

            //绿
            sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(m_nGreen), sliderGreenThumb.Margin.Top, 0, 0);
            // Green follows the same thumb-then-tooltip order, with its own mapping and grid.
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = m_nGreen.ToString();

            //蓝
            sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = m_nBlue.ToString();

            //色温
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            // Colour temperature 0 puts the thumb at 96, so the tooltip lands at 150 + 96 - 18 =
            // 228.
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();

            //亮度
            sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
            // Brightness is placed with RGBToThumbLocation, which is the brightness mapping.
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();

            //对比度
            sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), sliderContrastThumb.Margin.Top, 0, 0);
            // Contrast 0 maps to 15 + (int)(20 * 6.125) = 137, the centre of the travel.
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            txtContrastNum.Text = m_nContrast.ToString();

            // The values reach the display only after every control has been placed: contrast
            // first, then brightness together with the colour values.
            InitDisplay(m_nBrightness, m_nRed, m_nGreen, m_nBlue, m_nColorTemp, m_nContrast);

        }
        //--------------------------------  DISPLAY  --------------------------------
        private void SetColorTemp(int colorTemp)
        {
            // Only colour temperature is passed; the other colour fields are not sent with it.
            m_DisplayFeatures.SetDisplayColorTemp(colorTemp);
        }
        private void SetDisplayBright(int brightness)
        {
            // Brightness is sent with the current red, green, blue and colour temperature fields,
            // so those fields must already be up to date when this runs.
            m_DisplayFeatures.SetBrightness(m_nRed, m_nGreen, m_nBlue, brightness, m_nColorTemp);
        }

        /// <summary>
        /// Passes the stored contrast (-20..20) straight to DisplayFeatures.SetContrast.
        /// </summary>
        private void SetDisplayContrast(int c)
        {
            m_DisplayFeatures.SetContrast(c);
        }
        /// <summary>
        /// Red, green and blue each pass their -30..30 value straight to their own DisplayFeatures
        /// call.
        /// </summary>
        private void SetDisplayRed(int R)
        {
            m_DisplayFeatures.SetDisplayRed(R);
        }
        private void SetDisplayGreen(int G)
        {
            m_DisplayFeatures.SetDisplayGreen(G);
        }
        private void SetDisplayBlue(int B)
        {
            m_DisplayFeatures.SetDisplayBlue(B);
        }
        /// <summary>
        /// Applies a whole set of values, contrast first and then brightness with the colour
        /// values. It uses its parameters, not the fields, so callers pass the values they want
        /// shown.
        /// </summary>
        private void InitDisplay(int brightness, int red, int green, int blue, int colortemp, int contrast)
        {
            m_DisplayFeatures.SetContrast(contrast);
            m_DisplayFeatures.SetBrightness(red, green, blue, brightness, colortemp);
        }
        //--------------------------------  END DISPLAY  --------------------------------

        private void imgClose_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover shows the close image's -h picture; MouseLeave below restores the -n picture.
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-h.png", UriKind.Relative));
        }

        private void imgClose_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgClose.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pop-close-n.png", UriKind.Relative));
        }

        /// <summary>
        /// Closing through the image throws away unsaved slider changes. LoadSetting re-reads the
        /// registry and reapplies those values to the display before the window hides.
        /// </summary>
        private void imgClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Hides MainWindow's RecMaskBG. The save, close-image and Closing paths all do this.
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;
            LoadSetting();      //Init  
            this.Visibility = Visibility.Hidden;
        }

        private void GirdGamingModeTitle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove moves the borderless window with the mouse. It needs the left button
            // pressed, which this MouseDown handler on the title grid provides.
            this.DragMove();
        }

        //--------------------- 斜杠控制 -----------------------
        private int RoundRGB(int rgb)
        {
            // Caps brightness at 100 only. ImageLocationToRGB never returns less than 0, so no
            // lower bound is needed. Example: a track click at x = 270 gives (270 - 15) / 2.45 =
            // 104, capped here to 100.
            if (rgb >= sliderBright_divide)
            {
                rgb = sliderBright_divide;
            }
            
            return rgb;
        }

        /// <summary>
        /// Maps a thumb margin, or a click position on the track, to brightness. Positions left of
        /// 15 give 0; otherwise the pixels past 15 are divided by 2.45 and truncated. Example: 250
        /// gives 235 / 2.45 = 95.9, so 95.
        /// </summary>
        private int ImageLocationToRGB(double x)
        {
            if (x < sliderBrightThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderBrightThumb_MinX) * sliderBright_divide / (sliderBrightThumb_MaxX - sliderBrightThumb_MinX));
        }
        private int RGBToThumbLocation(double x)
        {
            // Inverse mapping, truncated to whole pixels. Brightness 90 gives (int)(220.5 + 15) =
            // 235, and brightness 100 gives 260, the right end of the travel.
            return (int)(x * sliderBright_ratio + sliderBrightThumb_MinX);
        }

        private System.Windows.Media.ImageSource RGBToPicture(int brightness)
        {
            // Picks one of eleven line images from the brightness tens, clamped to 0..10.
            // Brightness 47 gives 4 and the file name ending -04.png; brightness 100 gives
            // -10.png.
            int sec = brightness / 10;
            sec = InputExtensions.LimitToRange(sec, 0, 10);

            return new BitmapImage(new Uri(String.Format(@"..\Image\GM_DisplaySetting\pbar-onoff-line-{0:00}.png", sec), UriKind.Relative));
        }
        //--------------------- END 斜杠控制 -----------------------


        //--------------------------------  滑轨  --------------------------------
        private void sliderBrightThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the tooltip before showing it, because the thumb may have moved since the
            // tooltip was last positioned.
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            gridBrightTooltip.Visibility = Visibility.Visible;
        }

        private void sliderBrightThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The brightness tooltip is hidden whenever the pointer leaves the thumb.
            gridBrightTooltip.Visibility = Visibility.Hidden;
        }

        private void sliderBrightThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capture keeps MouseMove and MouseUp coming to the thumb even after the pointer
            // leaves its 14-pixel image.
            sliderBrightThumb.CaptureMouse();

            sliderBrightThumbDown = true;

            // The press point is taken in window coordinates, so later moves compare against the
            // same frame even though the thumb itself moves.
            Point p = e.GetPosition(this);
            ImageX = this.sliderBrightThumb.Margin.Left;
            ImageY = this.sliderBrightThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderBrightThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        private void sliderBrightThumb_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are ignored unless this slider's own flag was set by its MouseDown.
            if (sliderBrightThumbDown)
            {
                Point p = e.GetPosition(this);
                // The new margin is the starting margin plus the pointer's horizontal travel.
                // Example: a thumb at 235 pressed at window x 400 and moved to 420 becomes 255.
                ChangeImageX = ImageX + ((int)p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderBrightThumb_MinX, sliderBrightThumb_MaxX); //设置到滑动范围内

                // Continuing the example: (255 - 15) / 2.45 = 97.9, so brightness becomes 97.
                m_nBrightness = ImageLocationToRGB(ChangeImageX);
                m_nBrightness = RoundRGB(m_nBrightness);
                      
                // The thumb stays at the exact dragged position; it does not snap to the value's
                // position.
                this.sliderBrightThumb.Margin = new Thickness(ChangeImageX, this.sliderBrightThumb.Margin.Top, 0, 0);
                gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                    gridBrightTooltip.Margin.Top, 0, 0);
                txtBrightNum.Text = m_nBrightness.ToString();
                // Each move applies brightness at once, so the screen follows the drag.
                SetDisplayBright(m_nBrightness);

            }
        }

        private void sliderBrightThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag together end the drag; any moves after this
            // are ignored.
            sliderBrightThumb.ReleaseMouseCapture();
            sliderBrightThumbDown = false;
        }

        /// <summary>
        /// A click on the track jumps straight to that value. Example: x = 133 relative to the
        /// track gives 118 / 2.45 = 48.2, so 48, and the thumb snaps to (int)(48 * 2.45 + 15) =
        /// 132.
        /// </summary>
        private void sliderBrightTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);

            m_nBrightness = ImageLocationToRGB(p.X);
            m_nBrightness = RoundRGB(m_nBrightness);
                   
            // Snapping through RGBToThumbLocation keeps the thumb consistent with the value text.
            this.sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }

        /// <summary>
        /// The minus button lowers brightness by one and stops at 0. It redraws the thumb, tooltip
        /// and text, then applies the value.
        /// </summary>
        private void sliderBrightSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_nBrightness <= 0)
                return;
            m_nBrightness--;
         
            this.sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }

        private void sliderBrightAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The plus button stops at 100, the same cap RoundRGB uses.
            if (m_nBrightness >= sliderBright_divide)
                return;
            m_nBrightness++;

            this.sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), this.sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();
            SetDisplayBright(m_nBrightness);
        }

        private int RoundContrast(int value)
        {
            // Turns a contrast step 0..40 into the stored value -20..20.
            return value - 20;
        }

        /// <summary>
        /// Maps a position to a contrast step. Positions up to 15 give 0; otherwise the pixels past
        /// 15 are divided by 6.125 and truncated. Example: a thumb at 140 gives 125 / 6.125 = 20.4,
        /// so step 20, which is contrast 0.
        /// </summary>
        private int ImageLocationToContrast(double x)
        {
            if (x <= sliderContrastThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderContrastThumb_MinX) / sliderContrast_ratio);
        }

        private int ContrastToThumbLocation(int x)
        {
            // Adds 20 back to undo RoundContrast before scaling. Contrast 0 gives 15 + 122 = 137,
            // and contrast 20 gives 15 + 245 = 260.
            x += 20;

            return sliderContrastThumb_MinX + (int)(x * sliderContrast_ratio);
        }

        private void sliderContrastThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the contrast tooltip from the thumb's current margin, then shows it.
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            gridContrastTooltip.Visibility = Visibility.Visible;
        }

        private void sliderContrastThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            gridContrastTooltip.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Starts a contrast drag the same way as brightness: capture the mouse, then record the
        /// thumb margin and the press point. No log line is written here.
        /// </summary>
        private void sliderContrastThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderContrastThumb.CaptureMouse();

            sliderContrastThumbDown = true;

            Point p = e.GetPosition(this);
            ImageX = sliderContrastThumb.Margin.Left;
            ImageY = sliderContrastThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
        }

        /// <summary>
        /// Drag update for contrast. Example: a thumb moved to 201 gives 186 / 6.125 = 30.4, so
        /// step 30 and contrast 10. That value is shown and sent to the display immediately.
        /// </summary>
        private void sliderContrastThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderContrastThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderContrastThumb_MinX, sliderContrastThumb_MaxX); //设置到滑动范围内

                m_nContrast = ImageLocationToContrast(ChangeImageX);
                m_nContrast = RoundContrast(m_nContrast);

                // During the drag the thumb follows the pointer; the snap to the value's position
                // happens at MouseUp.
                this.sliderContrastThumb.Margin = new Thickness(ChangeImageX, this.sliderContrastThumb.Margin.Top, 0, 0);
                gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                    gridContrastTooltip.Margin.Top, 0, 0);
                txtContrastNum.Text = m_nContrast.ToString();
                SetDisplayContrast(m_nContrast);

            }
        }

        private void sliderContrastThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            sliderContrastThumb.ReleaseMouseCapture();
            sliderContrastThumbDown = false;
            // Only contrast snaps when the drag ends. A thumb left at 201 for contrast 10 moves to
            // 15 + (int)(30 * 6.125) = 198.
            this.sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
        }

        /// <summary>
        /// Track click for contrast. Example: x = 76 gives 61 / 6.125 = 9.96, so step 9 and
        /// contrast -11, and the thumb snaps to 15 + (int)(9 * 6.125) = 70.
        /// </summary>
        private void sliderContrastTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);

            m_nContrast = ImageLocationToContrast(InputExtensions.LimitToRange(p.X, sliderContrastThumb_MinX, sliderContrastThumb_MaxX));

            m_nContrast = RoundContrast(m_nContrast);

            this.sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            txtContrastNum.Text = m_nContrast.ToString();
            SetDisplayContrast(m_nContrast);
        }

        private void sliderContrastSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minus stops at -20, the low end of the stored range.
            if (m_nContrast <= -20)
                return;
            m_nContrast--;

            this.sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            txtContrastNum.Text = m_nContrast.ToString();
            SetDisplayContrast(m_nContrast);
        }

    

        private void sliderContrastAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Plus stops at 20, the high end of the stored range.
            if (m_nContrast >= 20)
                return;
            m_nContrast++;

            this.sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), this.sliderContrastThumb.Margin.Top, 0, 0);
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            txtContrastNum.Text = m_nContrast.ToString();
            SetDisplayContrast(m_nContrast);
        }

        private int RoundColorTemp(int value)
        {
            // Turns a colour temperature step 0..60 into the stored value -20..40.
            return value - 20;
        }

        /// <summary>
        /// Maps a position to a colour temperature step. Positions left of 15 give 0; otherwise the
        /// pixels past 15 are divided by 245 / 60 and truncated. Example: 138 gives 123 / 4.083 =
        /// 30.1, so step 30, which is stored as 10.
        /// </summary>
        private int ImageLocationToColorTemp(double x)
        {
            if (x < sliderColorTempThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderColorTempThumb_MinX) / sliderColorTemp_ratio);
        }

        private int ColorTempToThumbLocation(int x)
        {
            // Adds 20 back to get the step. Colour temperature 0 gives (int)(20 * 4.083 + 15) =
            // 96, and 10 gives (int)(30 * 4.083 + 15) = 137.
            x += 20;

            return (int)(x * sliderColorTemp_ratio + sliderColorTempThumb_MinX);
        }

        private void sliderColorTempThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the colour temperature tooltip from the thumb's current margin, then shows
            // it.
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            gridColorTempTooltip.Visibility = Visibility.Visible;
        }

        private void sliderColorTempThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            gridColorTempTooltip.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Starts a colour temperature drag: capture, record the press point and thumb margin, and
        /// write a log line.
        /// </summary>
        private void sliderColorTempThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderColorTempThumb.CaptureMouse();

            sliderColorTempThumbDown = true;

            Point p = e.GetPosition(this);
            ImageX = this.sliderColorTempThumb.Margin.Left;
            ImageY = this.sliderColorTempThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderColorTempThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);

        }

        /// <summary>
        /// Drag update: the value is the step minus 20 and is sent only through SetColorTemp. The
        /// thumb stays at the dragged spot.
        /// </summary>
        private void sliderColorTempThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderColorTempThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX); //设置到滑动范围内

                m_nColorTemp = ImageLocationToColorTemp(ChangeImageX);
                m_nColorTemp = RoundColorTemp(m_nColorTemp);

                this.sliderColorTempThumb.Margin = new Thickness(ChangeImageX, this.sliderColorTempThumb.Margin.Top, 0, 0);
                gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                    gridColorTempTooltip.Margin.Top, 0, 0);
                txtColorTempNum.Text = m_nColorTemp.ToString();
                SetColorTemp(m_nColorTemp);

            }
        }

        private void sliderColorTempThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag without snapping the thumb.
            sliderColorTempThumb.ReleaseMouseCapture();
            sliderColorTempThumbDown = false;
        }

        /// <summary>
        /// Track click: converts the click position, subtracts 20, snaps the thumb to the value's
        /// own position, then applies the value.
        /// </summary>
        private void sliderColorTempTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);

            m_nColorTemp = ImageLocationToColorTemp(InputExtensions.LimitToRange(p.X, sliderColorTempThumb_MinX, sliderColorTempThumb_MaxX));
            m_nColorTemp = RoundColorTemp(m_nColorTemp);

            this.sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }

        private void sliderColorTempSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minus stops at -20.
            if (m_nColorTemp <= -20)
                return;
            m_nColorTemp--;

            this.sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }

        private void sliderColorTempAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Plus stops at 40, so colour temperature is the only slider whose range is not
            // centred on 0.
            if (m_nColorTemp >= 40)
                return;
            m_nColorTemp++;

            this.sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), this.sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();
            SetColorTemp(m_nColorTemp);
        }

        private int RoundRed(int value)
        {
            // Turns a red step 0..60 into -30..30. Green and blue use the same offset.
            return value - 30;
        }

        /// <summary>
        /// Maps a position to a red step. Positions left of 15 give 0; otherwise the pixels past 15
        /// are divided by 245 / 60 and truncated. Example: 200 gives 185 / 4.083 = 45.3, so step
        /// 45, which is red 15.
        /// </summary>
        private int ImageLocationToRed(double x)
        {
            if (x < sliderRedThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderRedThumb_MinX) / sliderRed_ratio);
        }

        private int RedToThumbLocation(int x)
        {
            // Adds 30 back, so red 0 maps to (int)(30 * 4.083 + 15) = 137, the middle of the
            // 15..260 travel.
            x += 30;

            return (int)(x * sliderRed_ratio + sliderRedThumb_MinX);
        }

        private void sliderRedThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the red tooltip from the thumb's current margin, then shows it.
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            gridRedTooltip.Visibility = Visibility.Visible;
        }

        private void sliderRedThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            gridRedTooltip.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Starts a red drag: capture, record the press point and thumb margin, and log.
        /// </summary>
        private void sliderRedThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderRedThumb.CaptureMouse();

            sliderRedThumbDown = true;

            Point p = e.GetPosition(this);
            ImageX = this.sliderRedThumb.Margin.Left;
            ImageY = this.sliderRedThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderRedThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        /// <summary>
        /// Drag update for red. The value goes only to SetDisplayRed; SetDisplayBright is not
        /// called, so the brightness call sees the new red only when it next runs.
        /// </summary>
        private void sliderRedThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderRedThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderRedThumb_MinX, sliderRedThumb_MaxX); //设置到滑动范围内

                m_nRed = ImageLocationToRed(ChangeImageX);
                m_nRed = RoundRed(m_nRed);

                this.sliderRedThumb.Margin = new Thickness(ChangeImageX, this.sliderRedThumb.Margin.Top, 0, 0);
                gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                    gridRedTooltip.Margin.Top, 0, 0);
                txtRedNum.Text = m_nRed.ToString();
                SetDisplayRed(m_nRed);
                
            }
        }

        private void sliderRedThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the red drag; the thumb is not snapped.
            sliderRedThumb.ReleaseMouseCapture();
            sliderRedThumbDown = false;
        }

        /// <summary>
        /// Red track click: converts the position relative to the track, subtracts 30 and snaps the
        /// thumb.
        /// </summary>
        private void sliderRedTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);
            m_nRed = ImageLocationToRed(InputExtensions.LimitToRange(p.X, sliderRedThumb_MinX, sliderRedThumb_MaxX));
            m_nRed = RoundRed(m_nRed);

            this.sliderRedThumb.Margin = new Thickness(RedToThumbLocation(m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = m_nRed.ToString();
            SetDisplayRed(m_nRed);
        }

        private void sliderRedSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minus stops at -30.
            if (m_nRed <= -30)
                return;
            m_nRed--;

            this.sliderRedThumb.Margin = new Thickness(RedToThumbLocation(m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = m_nRed.ToString();
            SetDisplayRed(m_nRed);
        }

        private void sliderRedAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Plus stops at 30.
            if (m_nRed >= 30)
                return;
            m_nRed++;

            this.sliderRedThumb.Margin = new Thickness(RedToThumbLocation(m_nRed), this.sliderRedThumb.Margin.Top, 0, 0);
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = m_nRed.ToString();
            SetDisplayRed(m_nRed);
        }
        //--------------------------------  RED  --------------------------------

        private int RoundGreen(int value)
        {
            // Turns a green step 0..60 into -30..30.
            return value - 30;
        }

        /// <summary>
        /// Same mapping as red. Example: a thumb at 75 gives 60 / 4.083 = 14.7, so step 14, which
        /// is green -16.
        /// </summary>
        private int ImageLocationToGreen(double x)
        {
            if (x < sliderGreenThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderGreenThumb_MinX) / sliderGreen_ratio);
        }

        private int GreenToThumbLocation(int x)
        {
            // Green 0 maps to 137, matching red and blue.
            x += 30;

            return (int)(x * sliderGreen_ratio + sliderGreenThumb_MinX);
        }

        private void sliderGreenThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the green tooltip from the thumb's current margin, then shows it.
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            gridGreenTooltip.Visibility = Visibility.Visible;
        }

        private void sliderGreenThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            gridGreenTooltip.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Starts a green drag, sharing the press fields with the other sliders.
        /// </summary>
        private void sliderGreenThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderGreenThumb.CaptureMouse();

            sliderGreenThumbDown = true;

            Point p = e.GetPosition(this);
            ImageX = this.sliderGreenThumb.Margin.Left;
            ImageY = this.sliderGreenThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderGreenThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);

        }

        /// <summary>
        /// Drag update for green; the value is sent only through SetDisplayGreen.
        /// </summary>
        private void sliderGreenThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderGreenThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderGreenThumb_MinX, sliderGreenThumb_MaxX); //设置到滑动范围内

                m_nGreen = ImageLocationToGreen(ChangeImageX);
                m_nGreen = RoundGreen(m_nGreen);

                this.sliderGreenThumb.Margin = new Thickness(ChangeImageX, this.sliderGreenThumb.Margin.Top, 0, 0);
                gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                    gridGreenTooltip.Margin.Top, 0, 0);
                txtGreenNum.Text = m_nGreen.ToString();
                SetDisplayGreen(m_nGreen);
            }
        }

        private void sliderGreenThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the green drag without snapping.
            sliderGreenThumb.ReleaseMouseCapture();
            sliderGreenThumbDown = false;
        }

        /// <summary>
        /// Green track click: converts the click, snaps the thumb, then applies the value.
        /// </summary>
        private void sliderGreenTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);
            m_nGreen = ImageLocationToGreen(InputExtensions.LimitToRange(p.X, sliderGreenThumb_MinX, sliderGreenThumb_MaxX));
            m_nGreen = RoundGreen(m_nGreen);

            this.sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = m_nGreen.ToString();
            SetDisplayGreen(m_nGreen);
        }

        private void sliderGreenSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minus stops at -30.
            if (m_nGreen <= -30)
                return;
            m_nGreen--;

            this.sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = m_nGreen.ToString();
            SetDisplayGreen(m_nGreen);
        }

        private void sliderGreenAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Plus stops at 30.
            if (m_nGreen >= 30)
                return;
            m_nGreen++;

            this.sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(m_nGreen), this.sliderGreenThumb.Margin.Top, 0, 0);
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = m_nGreen.ToString();
            SetDisplayGreen(m_nGreen);
        }
        //--------------------------------  GREEN  --------------------------------

        private int RoundBlue(int value)
        {
            // Turns a blue step 0..60 into -30..30.
            return value - 30;
        }

        /// <summary>
        /// Same mapping as red and green. Positions left of 15 give step 0, which is blue -30.
        /// </summary>
        private int ImageLocationToBlue(double x)
        {
            if (x < sliderBlueThumb_MinX)
            {
                return 0;
            }
            else
                return (int)((x - sliderBlueThumb_MinX) / sliderBlue_ratio);
        }

        private int BlueToThumbLocation(int x)
        {
            // Blue 30 maps to the step 60, at the right end of the travel.
            x += 30;

            return (int)(x * sliderBlue_ratio + sliderBlueThumb_MinX);
        }

        private void sliderBlueThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Re-places the blue tooltip from the thumb's current margin, then shows it.
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            gridBlueTooltip.Visibility = Visibility.Visible;
        }

        private void sliderBlueThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            gridBlueTooltip.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Starts a blue drag, sharing the press fields with the other sliders.
        /// </summary>
        private void sliderBlueThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            sliderBlueThumb.CaptureMouse();

            sliderBlueThumbDown = true;

            Point p = e.GetPosition(this);
            ImageX = this.sliderBlueThumb.Margin.Left;
            ImageY = this.sliderBlueThumb.Margin.Top;
            MouseX = p.X;
            MouseY = p.Y;
            Utility.Log("[sliderBlueThumb_MouseDown] ImageX=" + ImageX + ", MouseX=" + MouseX);
        }

        /// <summary>
        /// Drag update for blue; the value is sent only through SetDisplayBlue.
        /// </summary>
        private void sliderBlueThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (sliderBlueThumbDown)
            {
                Point p = e.GetPosition(this);
                ChangeImageX = ImageX + (p.X - MouseX);  //图片当前XY

                ChangeImageX = InputExtensions.LimitToRange(ChangeImageX, sliderBlueThumb_MinX, sliderBlueThumb_MaxX); //设置到滑动范围内

                m_nBlue = ImageLocationToBlue(ChangeImageX);
                m_nBlue = RoundBlue(m_nBlue);

                this.sliderBlueThumb.Margin = new Thickness(ChangeImageX, this.sliderBlueThumb.Margin.Top, 0, 0);
                gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                    gridBlueTooltip.Margin.Top, 0, 0);
                txtBlueNum.Text = m_nBlue.ToString();
                SetDisplayBlue(m_nBlue);
  
            }
        }

        private void sliderBlueThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the blue drag without snapping.
            sliderBlueThumb.ReleaseMouseCapture();
            sliderBlueThumbDown = false;
        }

        /// <summary>
        /// Blue track click: converts the click, snaps the thumb, then applies the value.
        /// </summary>
        private void sliderBlueTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image temp = (Image)sender;
            Point p = e.GetPosition(temp);
            m_nBlue = ImageLocationToBlue(InputExtensions.LimitToRange(p.X, sliderBlueThumb_MinX, sliderBlueThumb_MaxX));
            m_nBlue = RoundBlue(m_nBlue);

            this.sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = m_nBlue.ToString();
            SetDisplayBlue(m_nBlue);
        }

        private void sliderBlueSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Minus stops at -30.
            if (m_nBlue <= -30)
                return;
            m_nBlue--;

            this.sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = m_nBlue.ToString();
            SetDisplayBlue(m_nBlue);
        }

        private void sliderBlueAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Plus stops at 30.
            if (m_nBlue >= 30)
                return;
            m_nBlue++;

            this.sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), this.sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = m_nBlue.ToString();
            SetDisplayBlue(m_nBlue);
        }
        //--------------------------------  BLUE --------------------------------


        //--------------------------------  确定和回复  --------------------------------
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saves the six current values and hides the window. The display already shows these
            // values from the live slider updates, so nothing is applied here.
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;
            // The integers are written with RegistryValueKind.String, the same kind LoadSetting's
            // fallback writes, and under the names it reads.
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Contrast", m_nContrast, RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Red", m_nRed, RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Green", m_nGreen, RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Blue", m_nBlue, RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "ColorTemp", m_nColorTemp, RegistryValueKind.String);
            Utility.RegistrySoftwareKeyWrite(RegistryHive.LocalMachine, @"\OEM\GamingCenter\DisplayPerformance\CustomMode", "Brightness", m_nBrightness, RegistryValueKind.String);
            this.Visibility = Visibility.Hidden;
        }

        private void btnSave_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover swaps in the customised -h button image and text colour from MainWindow's
            // GmCustomize.
            this.imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_h, UriKind.Relative));
            this.Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_h));
        }

        private void btnSave_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the -n image and colour, the same pair InitCustomizedLayout sets at start.
            this.imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            this.Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
        }

        /// <summary>
        /// Resets all six values to their defaults, redraws every slider and applies the values to
        /// the display, but writes nothing. The reset lasts only if Save follows; the close image
        /// brings back the saved values.
        /// </summary>
        private void btnRecovery_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_nBrightness = 90;
            m_nRed = 0;
            m_nGreen = 0;
            m_nBlue = 0;
            m_nColorTemp = 0;
            m_nContrast = 0;

            //红
            sliderRedThumb.Margin = new Thickness(RedToThumbLocation(m_nRed), sliderRedThumb.Margin.Top, 0, 0);
            gridRedTooltip.Margin = new Thickness(this.gridRed.Margin.Left + sliderRedThumb.Margin.Left + sliderRedThumbTooltipOffset,
                gridRedTooltip.Margin.Top, 0, 0);
            txtRedNum.Text = m_nRed.ToString();

            //绿
            sliderGreenThumb.Margin = new Thickness(GreenToThumbLocation(m_nGreen), sliderGreenThumb.Margin.Top, 0, 0);
            gridGreenTooltip.Margin = new Thickness(this.gridGreen.Margin.Left + sliderGreenThumb.Margin.Left + sliderGreenThumbTooltipOffset,
                gridGreenTooltip.Margin.Top, 0, 0);
            txtGreenNum.Text = m_nGreen.ToString();

            //蓝
            sliderBlueThumb.Margin = new Thickness(BlueToThumbLocation(m_nBlue), sliderBlueThumb.Margin.Top, 0, 0);
            gridBlueTooltip.Margin = new Thickness(this.gridBlue.Margin.Left + sliderBlueThumb.Margin.Left + sliderBlueThumbTooltipOffset,
                gridBlueTooltip.Margin.Top, 0, 0);
            txtBlueNum.Text = m_nBlue.ToString();

            //色温
            sliderColorTempThumb.Margin = new Thickness(ColorTempToThumbLocation(m_nColorTemp), sliderColorTempThumb.Margin.Top, 0, 0);
            gridColorTempTooltip.Margin = new Thickness(this.gridColorTemp.Margin.Left + sliderColorTempThumb.Margin.Left + sliderColorTempThumbTooltipOffset,
                gridColorTempTooltip.Margin.Top, 0, 0);
            txtColorTempNum.Text = m_nColorTemp.ToString();

            //亮度
            sliderBrightThumb.Margin = new Thickness(RGBToThumbLocation(m_nBrightness), sliderBrightThumb.Margin.Top, 0, 0);
            gridBrightTooltip.Margin = new Thickness(this.gridBright.Margin.Left + sliderBrightThumb.Margin.Left + sliderBrightThumbTooltipOffset,
                gridBrightTooltip.Margin.Top, 0, 0);
            txtBrightNum.Text = m_nBrightness.ToString();

            //对比度
            sliderContrastThumb.Margin = new Thickness(ContrastToThumbLocation(m_nContrast), sliderContrastThumb.Margin.Top, 0, 0);
            gridContrastTooltip.Margin = new Thickness(this.gridContrast.Margin.Left + sliderContrastThumb.Margin.Left + sliderContrastThumbTooltipOffset,
                gridContrastTooltip.Margin.Top, 0, 0);
            txtContrastNum.Text = m_nContrast.ToString();

            // Applies contrast, then brightness with the reset colour values, in one call.
            InitDisplay(m_nBrightness, m_nRed, m_nGreen, m_nBlue, m_nColorTemp, m_nContrast);
        }

        /// <summary>
        /// Cancelling the close keeps this window instance alive so it can be shown again. Unlike
        /// the close image, this path does not reload the saved settings.
        /// </summary>
        private void window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.instance.RecMaskBG.Visibility = Visibility.Hidden;
            e.Cancel = true;
            this.Visibility = Visibility.Hidden;

        }
        //--------------------------------  END 确定和回复  --------------------------------

        private int ImageLocationTORange60(double x)
        {
            // Measures a position from 140 in units of 4.666666 px, truncated. Example: 280 gives
            // 140 / 4.666666 = 30.
            x -= 140;

            return (int)(x / 4.666666);
        }
        /// <summary>
        /// Reverse direction: 0 gives 140, and each unit adds 4.666666 px before truncation.
        /// </summary>
        private int Range60TOImageLocation(double x)
        {
            x *= 4.666666;
            return (int)(x + 140);
        }

        // Slider控件左、右按钮的鼠标事件（进入、离开）效果代码，用于产生不同的图片显示效果
        private void sliderSub_MouseEnter(object sender, MouseEventArgs e)
        {            
            // Shared by all twelve minus and plus images. The sender's name picks the hover
            // picture: brightness and contrast use the decline and add pictures, and the colour
            // sliders use the L and R pictures.
            Image img = (Image)sender;

            if (img.Name == "sliderBrightSub" || img.Name == "sliderContrastSub")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-decline-h.png", UriKind.Relative));
            }               
            else if (img.Name == "sliderBrightAdd" || img.Name == "sliderContrastAdd")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-add-h.png", UriKind.Relative));
            }
            else if (img.Name == "sliderColorTempSub" || img.Name == "sliderRedSub" || img.Name == "sliderGreenSub" || img.Name == "sliderBlueSub")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-L-h.png", UriKind.Relative));
            }
            else if (img.Name == "sliderColorTempAdd" || img.Name == "sliderRedAdd" || img.Name == "sliderGreenAdd" || img.Name == "sliderBlueAdd")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-R-h.png", UriKind.Relative));
            }
        }

        private void sliderSub_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the -n picture chosen by the same name rules. An image with any other name
            // is left unchanged.
            Image img = (Image)sender;
            if (img.Name == "sliderBrightSub" || img.Name == "sliderContrastSub")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-decline-n.png", UriKind.Relative));
            }
            else if (img.Name == "sliderBrightAdd" || img.Name == "sliderContrastAdd")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-add-n.png", UriKind.Relative));
            }
            else if (img.Name == "sliderColorTempSub" || img.Name == "sliderRedSub" || img.Name == "sliderGreenSub" || img.Name == "sliderBlueSub")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-L-n.png", UriKind.Relative));
            }
            else if (img.Name == "sliderColorTempAdd" || img.Name == "sliderRedAdd" || img.Name == "sliderGreenAdd" || img.Name == "sliderBlueAdd")
            {
                img.Source = new BitmapImage(new Uri(@"..\Image\GM_DisplaySetting\btn-pbar-R-n.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Sets the title background from the path and file name held by MainWindow's GmCustomize.
        /// Any failure is swallowed, leaving the title image empty.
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
        /// Gives the save button its normal image and text colour from GmCustomize. There is no try
        /// block, so a failure here propagates out of the constructor.
        /// </summary>
        private void InitCustomizedLayout()
        {
            this.imgSave.Source = BitmapFrame.Create(new Uri(MainWindow.instance.GmCustomize.path + "\\logo\\" + MainWindow.instance.GmCustomize.ImgBtn_n, UriKind.Relative));
            this.Text_Save.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(MainWindow.instance.GmCustomize.text_display_save_color_n));
        }
    }
}
