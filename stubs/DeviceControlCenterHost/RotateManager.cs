// Stand-in for DeviceControlCenter's rotation layer (the G-sensor library, Windows auto-rotation and
// the WMI event that reports its changes). It keeps the state where Windows does: the DWORD values
// Enable and SensorPresent under HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\AutoRotation. A change
// made through it is reported to the bound handler (there is no WMI event object to pass here).
using System;
using System.Management;
using Microsoft.Win32;

namespace DeviceControlCenter.ViewModel
{
    public class RotateManager
    {
        /// <summary>The same numbering as the saved RotateMode.</summary>
        public enum OrientationMode
        {
            Auto = 0,
            Landscape = 1,
            Portrait = 2,
            LandscapeFlipped = 3,
            PortraitFlipped = 4
        }

        private const string AUTO_ROTATION_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\AutoRotation";
        private static RotateManager rotateMgr = null;
        private static readonly object rotateLock = new object();
        private EventArrivedEventHandler autoRotateHandler;
        private OrientationMode displayMode = OrientationMode.Landscape;

        public static RotateManager getInstance()
        {
            lock (rotateLock)
            {
                if (rotateMgr == null)
                {
                    rotateMgr = new RotateManager();
                }
                return rotateMgr;
            }
        }

        private static int ReadDword(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(AUTO_ROTATION_KEY))
            {
                object value = key?.GetValue(name);
                return value is int ? (int)value : 0;
            }
        }

        public bool IsGSensorExist()
        {
            return ReadDword("SensorPresent") == 1;
        }

        public bool IsSystemAutoRotationEnable()
        {
            return ReadDword("Enable") == 1;
        }

        public bool SetSystemAutoRotation(bool bEnable)
        {
            try
            {
                bool bChanged = IsSystemAutoRotationEnable() != bEnable;
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AUTO_ROTATION_KEY))
                {
                    key.SetValue("Enable", bEnable ? 1 : 0, RegistryValueKind.DWord);
                }
                if (bChanged)
                {
                    autoRotateHandler?.Invoke(this, null);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SetAutoRotateEnable(bool bEnable)
        {
            SetSystemAutoRotation(bEnable);
        }

        /// <summary>Keeps the orientation asked for; there is no display to turn here.</summary>
        public void SetDisplay(OrientationMode mode)
        {
            displayMode = mode;
        }

        public void BindAutoRotateNotifyEvent(EventArrivedEventHandler handler)
        {
            autoRotateHandler += handler;
        }

        public void ReleaseSensorLib()
        {
            autoRotateHandler = null;
        }
    }
}
