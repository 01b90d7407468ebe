/*
 * Holds the application's current mode in one lazily created, process-wide instance. Callers get
 * the instance through getInstance, then read or replace the mode with GetAppMode and SetAppMode.
 */
namespace DeviceControlCenter.ViewModel
{
    class AppModeManager
    {
        private static AppModeManager appModeMgr = null;
        private static object appModeLock = new object();
        /// <summary>
        /// Starts as Normal, the enum's zero value, until SetAppMode is first called.
        /// </summary>
        private AppMode eMode;
        public enum AppMode
        {
            Normal = 0,
            Killer = 1,
            Apply = 2,
            Minimum =3
        }
        private AppModeManager()
        {
        }

        public static AppModeManager getInstance()
        {
            // The lock stops concurrent first calls from each creating their own instance.
            lock (appModeLock)
            {
                if (appModeMgr == null)
                {
                    appModeMgr = new AppModeManager();
                }
                return appModeMgr;
            }
        }

        public void SetAppMode(AppMode mode)
        {
            eMode = mode;
        }

        public AppMode GetAppMode()
        {
            return eMode;
        }
    }
}
