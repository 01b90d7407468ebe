/*
 * Wraps a native display helper library to read and change display topology, display count,
 * per-display orientation and automatic rotation. getInstance lazily creates one shared instance,
 * and its private constructor initializes the library before any wrapper runs. The finalizer
 * uninitializes the library when that instance is finalized. Each public method forwards its
 * arguments to the matching imported function and returns that function's result. If the call
 * throws, the method returns false and logs the exception at debug level instead of passing it to
 * the caller.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DeviceControlCenter.ViewModel
{
    internal class DTScreenRotateManager
    {
        /// <summary>
        /// Holds the one instance handed out by getInstance; it stays null until the first call.
        /// </summary>
        private static DTScreenRotateManager mgr = null;

        /// <summary>
        /// Topology codes are passed as plain ints to GetDisplayTopology and SetDisplayTopology;
        /// after UNKNOWN at -1 the members count up from 0, so INTERNAL is 0, CLONE 1, EXTEND 2 and
        /// EXTERNAL 3.
        /// </summary>
        public enum DISPLAY_TOPOLOGY : int
        {
            DISPLAY_TOPOLOGY_UNKNOWN = -1,
            DISPLAY_TOPOLOGY_INTERNAL,
            DISPLAY_TOPOLOGY_CLONE,
            DISPLAY_TOPOLOGY_EXTEND,
            DISPLAY_TOPOLOGY_EXTERNAL
        }
        /// <summary>
        /// Each member's value equals the number in its name, so a caller casts
        /// DISPLAY_ORIENTATION_90 to the int 90 before passing it to SetDisplayOrientation.
        /// </summary>
        public enum DISPLAY_ORIENTATION : int
        {
            DISPLAY_ORIENTATION_UNKNOWN = -1,
            DISPLAY_ORIENTATION_0 = 0,
            DISPLAY_ORIENTATION_90 = 90,
            DISPLAY_ORIENTATION_180 = 180,
            DISPLAY_ORIENTATION_270 = 270
        }
        /// <summary>
        /// Pairs a display index with an orientation value, the same two ints the orientation
        /// wrappers take.
        /// </summary>
        public class DISPLAYORIENTATION
        {
            public int index;
            public int orientation;
        }

        //Initiallize dll
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_Initialize();

        //Uninitiallize
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_Uninitialize();

       

        //Set/reset auto display rotate
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_AutoDisplayRotate(bool activate);

        //Get topology
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_GetDisplayTopology(ref int topology);

        //Set topology
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_SetDisplayTopology(int topology);

        //Get display count
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_GetDisplayCount(ref int count, ref int pInternal);

        //Get display orientation
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_GetDisplayOrientation(int index, ref int orientation);

        //Set display orientation
        [System.Runtime.InteropServices.DllImport("MimeraScreenRotateHelperApi64.dll")]
        public static extern bool ScreenRotateHelper_SetDisplayOrientation(int index, int orientation);

        /// <summary>
        /// The first call creates the instance, which is also when the library's initialize
        /// function runs; later calls return the same object.
        /// </summary>
        public static DTScreenRotateManager getInstance()
        {
            if (mgr == null)
            {
                mgr = new DTScreenRotateManager();
            }
            return mgr;
        }

        private DTScreenRotateManager()
        {
            // The initialize function's bool result is discarded, and a failure to load the
            // library or find the entry point is only logged, so the instance is still created and
            // handed out.
            try
            {
                //Initiallize dll
                ScreenRotateHelper_Initialize();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the instance; the uninitialize result is
        /// ignored and any exception is logged rather than thrown.
        /// </summary>
        ~DTScreenRotateManager()
        {

            try
            {
                //Uninitiallize
                ScreenRotateHelper_Uninitialize();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
        }

        //Set/reset auto display rotate
        public bool AutoDisplayRotate(bool active)
        {
            // Starts at false so the method returns false when the imported call throws and ret is
            // never assigned.
            bool ret = false;
            try
            {
                ret = ScreenRotateHelper_AutoDisplayRotate(active);
            }
            catch (Exception ex)
            {
                // The logger is looked up by class name on each failure, and GetCurrentMethod puts
                // this method's signature in the message so the log shows which wrapper failed.
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }

        //Get topology
        public bool GetDisplayTopology(ref int topology)
        {
            bool ret = false;
            try
            {   
                // The native call writes through topology; if it throws, topology keeps the value
                // the caller passed in.
                ret = ScreenRotateHelper_GetDisplayTopology(ref topology);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }

        //Set topology
        public bool SetDisplayTopology(int topology)
        {
            bool ret = false;
            try
            {
                // topology is not checked against DISPLAY_TOPOLOGY here, so a value such as 7
                // reaches the native function unchanged.
                ret = ScreenRotateHelper_SetDisplayTopology(topology);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }

        //Get display count
        public bool GetDisplayCount(ref int count, ref int pInternal)
        {
            bool ret = false;
            try
            {
                // Both count and pInternal are passed by reference to the native call, which may
                // overwrite them; when it throws they keep the caller's values.
                ret = ScreenRotateHelper_GetDisplayCount(ref count, ref pInternal);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }

        //Get display orientation
        public bool GetDisplayOrientation(int index, ref int orientation)
        {
            bool ret = false;
            try
            {
                // index and the value written to orientation are the plain ints the native
                // function uses; the DISPLAY_ORIENTATION enum above gives names to the orientation
                // values 0, 90, 180 and 270.
                ret = ScreenRotateHelper_GetDisplayOrientation(index, ref orientation);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }

        //Set display orientation
        public bool SetDisplayOrientation(int index, int orientation)
        {
            bool ret = false;
            try
            {
                // orientation is passed as given, with no check that it is a DISPLAY_ORIENTATION
                // value, so the native function decides how other numbers are handled.
                ret = ScreenRotateHelper_SetDisplayOrientation(index, orientation);
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(GetType().Name);
                log.Debug(System.Reflection.MethodBase.GetCurrentMethod() + " exception : " + ex.ToString());
            }
            return ret;
        }
    }
}
