/*
 * Holds the shared static state and the data types of the MainPage partial class: a logger, mode
 * and notify flags, a cached hardware model name, a static page reference, and, per device
 * feature, a pair of private structs for a requested on/off switch and its outcome. Each callback
 * delegate takes Object, so a results struct is boxed when passed and must be unboxed to its exact
 * struct type by the receiver. Static fields are shared by every MainPage instance and are set
 * once, in declaration order, when the type is first used.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using System.Windows;
using DeviceControlCenter.ViewModel;
using System.Web;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Windows.Threading;


namespace DeviceControlCenter
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// One logger per class, named after the declaring type, found by reflection when the type
        /// is first used.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        private static bool bUserMode = true;
        /// <summary>
        /// Read once during type initialization; an exception thrown here surfaces as a
        /// TypeInitializationException on first use of MainPage.
        /// </summary>
        private static string strModelName = DeviceInfoManager.GetHwModelName(true);

        #region Password dialog settings
        private static string MD5_OF_EMPTY = "D41D8CD98F00B204E9800998ECF8427E";
        #endregion

        #region Brightness Settings
        private static uint iBrightSliderPerformanceIndex = 0;
        #endregion

        #region Notify Settings
        private static bool bAllowNotify = true;
        #endregion

        #region GetContext
        /// <summary>
        /// Static, so one page reference serves all instances; it stays null until something
        /// assigns it.
        /// </summary>
        private static MainPage mpContext = null;
        #endregion

        #region wifi operation

        private struct wifi_operation_args
        {
            public Boolean bSetOnOff;
        }
        /// <summary>
        /// Repeats the requested bSetOnOff beside bSuccess so a callback can tell which switch was
        /// attempted without the args.
        /// </summary>
        private struct wifi_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        /// <summary>
        /// Results arrive as Object; cast back to wifi_operation_results, since casting to a
        /// different struct type throws InvalidCastException.
        /// </summary>
        public delegate void WifiOperationCallBackDelegate(Object results);

        #endregion

        #region bluetooth operation

        private struct bt_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct bt_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void BtOperationCallBackDelegate(Object results);

        #endregion

        #region mobile operation

        private struct mobile_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct mobile_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void MobileOperationCallBackDelegate(Object results);

        #endregion

        #region scanner operation

        private struct scanner_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct scanner_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void ScannerOperationCallBackDelegate(Object results);

        #endregion

        #region smartcard operation

        private struct smartcard_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct smartcard_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void SmartCardOperationCallBackDelegate(Object results);

        #endregion

        #region gps operation

        private struct gps_operation_args
        {
            public Boolean bSetOnOff;
        }
        private struct gps_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void GpsOperationCallBackDelegate(Object results);

        #endregion

        #region camera operation

        /// <summary>
        /// Unlike the other features, nID selects which camera the on/off request targets.
        /// </summary>
        private struct cam_operation_args
        {
            public int nID;
            public Boolean bSetOnOff;
        }
        private struct cam_operation_results
        {
            /// <summary>
            /// nID is carried through so the callback knows which camera the outcome belongs to.
            /// </summary>
            public int nID;
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        public delegate void CameraOperationCallBackDelegate(Object results);

        #endregion

        #region touch operation

        private struct touch_operation_args
        {
            public Boolean bSetOnOff;
        }
        /// <summary>
        /// No callback delegate is declared for touch.
        /// </summary>
        private struct touch_operation_results
        {
            public Boolean bSetOnOff;
            public Boolean bSuccess;
        }

        #endregion
    }


}
