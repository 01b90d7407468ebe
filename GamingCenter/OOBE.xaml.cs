/*
 * Hosts the welcome control in a window. The constructor records the window in a static field and,
 * if the control is enabled, merges a language resource dictionary and passes the language code to
 * the control. Closing through the image button or through any other route calls Close_OOBE and
 * clears GMCallOOBE.g_OOBEWndFlag, so the launcher can see that the window is gone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GamingCenter
{
    /// <summary>
    /// OOBE.xaml 的互動邏輯
    /// </summary>
    public partial class OOBE : Window
    {
        /// <summary>
        /// Holds the most recently constructed window. Each new OOBE replaces it.
        /// </summary>
        public static OOBE instance;
        public OOBE()
        {
            InitializeComponent();
            instance = this;
            if (control_OOBE.IsEnabled)
            {
                SetLanguageDictionary();
            }
        }

        public void SetLanguageDictionary()
        {
            string wUlanguage = "zh-CN"; //default is zh-CN
            // The stored Language; when it is absent the switch below takes the zh-CN case.
            int nLanguageMode = Convert.ToInt32(Utility.RegistrySoftwareKeyRead(Microsoft.Win32.RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 1));
            ResourceDictionary languageDictionary = new ResourceDictionary();

            switch (nLanguageMode)
            {
                case 0:
                    // MainWindow.instance is dereferenced here and again below, so the main window
                    // must exist before this window is built. Target 9 gets its own English
                    // resource file.
                    if (MainWindow.instance.CustomizeTarget == 9)
                        languageDictionary.Source = new Uri(@"..\Language\en-US-BRATEVEL.xaml", UriKind.Relative);
                    else
                        languageDictionary.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    wUlanguage = "en-US";
                    control_OOBE.SetLanguage(wUlanguage);
                    break;
                case 2:
                    languageDictionary.Source = new Uri(@"..\Language\tr-Tr.xaml", UriKind.Relative);
                    wUlanguage = "tr-TR";
                    control_OOBE.SetLanguage(wUlanguage);
                    break;
                case 1:
                    languageDictionary.Source = new Uri(@"..\Language\zh-CN.xaml", UriKind.Relative);
                    wUlanguage = "zh-CN";
                    control_OOBE.SetLanguage(wUlanguage);
                    break;
                default:
                    languageDictionary.Source = new Uri(@"..\Language\en-US.xaml", UriKind.Relative);
                    wUlanguage = "en-US";
                    control_OOBE.SetLanguage(wUlanguage);
                    break;
            }

            // For target 16, the dictionary is passed by ref along with the chosen code before
            // merging. Whatever that call leaves in the dictionary is what the window receives.
            if(MainWindow.instance.CustomizeTarget == 16)
            {
                Utility.LoadLanguageFromRegistry(wUlanguage, ref languageDictionary, "GamingCenter");
            }

            // The dictionary is merged into this window's own resources, so it affects only this
            // window's lookups.
            Resources.MergedDictionaries.Add(languageDictionary);
        }

        /// <summary>
        /// Close() raises Closing, whose handler repeats the same two steps while the control is
        /// enabled.
        /// </summary>
        private void Btn_close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (control_OOBE.IsEnabled)
            {
                control_OOBE.Close_OOBE();
                GMCallOOBE.g_OOBEWndFlag = false;
            }
            Close();
        }

        /// <summary>
        /// DragMove throws when the left button is not the one pressed (for example on a
        /// right-click). The empty catch ignores that case.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch { }
        }

        /// <summary>
        /// Also covers closes that do not go through the button, such as Alt+F4 or a Close call
        /// from code.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (control_OOBE.IsEnabled)
            {
                control_OOBE.Close_OOBE();
                GMCallOOBE.g_OOBEWndFlag = false;
            }
        }
    }
}
