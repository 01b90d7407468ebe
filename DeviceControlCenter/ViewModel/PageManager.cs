/*
 * Keeps one fixed pack URI per XAML page and hands it out through static getters, so all
 * navigation code shares the same Uri instance for each page.
 */
using System;

namespace DeviceControlCenter.ViewModel
{
    class PageManager
    {
        /// <summary>
        /// Pack URIs with the application authority resolve to XAML compiled into this
        /// application's own assembly, here under the View folder.
        /// </summary>
        static Uri mainPageUri = new Uri("pack://application:,,,/View/MainPage.xaml");

        static Uri brightnessModePageUri = new Uri("pack://application:,,,/View/PageBrightnessMode.xaml");

        static Uri scannerConfigPageUri = new Uri("pack://application:,,,/View/PageScannerConfig.xaml");

        static Uri orientationPageUri = new Uri("pack://application:,,,/View/PageDisplayOrientation.xaml");

        static Uri batteryConfigPageUri = new Uri("pack://application:,,,/View/PageBatteryConfig.xaml");

        public static Uri GetMainModePageUri()
        {
            return mainPageUri;
        }

        public static Uri GetBrightnessModePageUri()
        {
            return brightnessModePageUri;
        }

        public static Uri GetScannerConifgPageUri()
        {
            return scannerConfigPageUri;
        }

        public static Uri GetOrientationPageUri()
        {
            return orientationPageUri;
        }

        public static Uri GetBatteryConfigPageUri()
        {
            return batteryConfigPageUri;
        }
    }
}
