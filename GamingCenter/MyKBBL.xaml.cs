/*
 * The RGB keyboard page: it holds the keyboard control, which starts itself from the lighting
 * model and the registry, and hands it the culture of the stored language.
 */
using Microsoft.Win32;
using System.Windows.Controls;

namespace GamingCenter
{
    public partial class MyKBBL : UserControl
    {
        public static MyKBBL instance;

        /// <summary>
        /// Culture names in the order of the stored Language number (Utility.em_Languge).
        /// </summary>
        private static readonly string[] Cultures = { "en-US", "zh-CN", "tr-TR", "zh-TW", "de-DE", "hu-HU", "ko-KR", "ru-RU", "ja-JP" };

        public MyKBBL()
        {
            InitializeComponent();
            instance = this;
            // A control whose lighting model failed to start has no parts to translate.
            if (control_RGBKB.IsEnabled)
            {
                SetLanguageDictionary();
            }
        }

        public void SetLanguageDictionary()
        {
            int language = 0;
            try
            {
                language = (int)Utility.RegistrySoftwareKeyRead(RegistryHive.LocalMachine, @"\OEM\GamingCenter", "Language", 0);
            }
            catch { }
            control_RGBKB.SetLanguage((language >= 0 && language < Cultures.Length) ? Cultures[language] : "en-US");
        }
    }
}
