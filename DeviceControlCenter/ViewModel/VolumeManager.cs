/*
 * Provides one lazily created instance that reads and sets the master volume and mute state of the
 * default multimedia playback endpoint. It also forwards a callback registration to a native
 * volume helper. The constructor initializes that helper and resolves the audio endpoint only when
 * initialization succeeds, recording the outcome for VolumeIsValid. Get and set calls go through
 * the endpoint captured at construction and log any exception instead of throwing.
 */
using CoreAudioApi;
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace DeviceControlCenter.ViewModel
{
    class VolumeManager
    {

        /// <summary>
        /// Single shared instance, created by getInstance while holding volumeLock so that
        /// concurrent first calls build only one.
        /// </summary>
        private static VolumeManager volumeMgr = null;
        private static readonly object volumeLock = new object();
        private CoreAudioApi.MMDevice mmDevice;
        private CoreAudioApi.MMDeviceEnumerator DevEnum;
        bool bValid = false;

        public bool VolumeIsValid()
        {
            return bValid;
        }
        [DllImport("MimeraVolumeHelperApi64.dll")]
        public static extern bool VolumeHelper_Initialize();

        [DllImport("MimeraVolumeHelperApi64.dll")]
        public static extern bool VolumeHelper_Uninitialize();

        [DllImport("MimeraVolumeHelperApi64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool VolumeHelper_Notify(IntPtr hwnd, uint uMessageId, IntPtr hEvent, VolumeNotifyCallbackDelegate callback, uint lpContext);

        // Unit of volume is 1, Range is 0 to 100
        private VolumeManager()
        {
            // When initialization fails, mmDevice stays null. Every volume and mute call then
            // throws inside its try block, logs, and either returns its default (0 or false) or
            // does nothing.
            bValid = VolumeHelper_Initialize();
            if (bValid)
            {
                DevEnum = new MMDeviceEnumerator();
                // The endpoint is resolved once and mmDevice is never reassigned here, so a later
                // change of the default playback device is not followed.
                mmDevice = DevEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
            }
        }

        public static VolumeManager getInstance()
        {
            lock (volumeLock)
            {
                if (volumeMgr == null)
                {
                    volumeMgr = new VolumeManager();
                }
                return volumeMgr;
            }
        }
        public void SetSystemVolume(int arg)
        {
            try
            {
                // Maps 0–100 to a 0.0–1.0 scalar, e.g. 45 becomes 0.45f. arg is not clamped here.
                mmDevice.AudioEndpointVolume.MasterVolumeLevelScalar = ((float)arg / 100);
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
        }
        public int GetSystemVolume()
        {
            int result = 0;
            try
            {
                // Converts the scalar back to 0–100 using Math.Round's default round-to-even. For
                // example, 0.456 gives 45.6 and rounds to 46, while exactly 0.125 gives 12.5 and
                // rounds to 12.
                result = (int)Math.Round(100 * mmDevice.AudioEndpointVolume.MasterVolumeLevelScalar);
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
            return result;
        }
        public void SetSystemMute(bool bMute)
        {
            try
            {
                mmDevice.AudioEndpointVolume.Mute = bMute;
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
        }

        public bool GetSystemMuteStatus()
        {
            bool bMuteStauts = false;
            try
            {
                bMuteStauts = mmDevice.AudioEndpointVolume.Mute;
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(this.GetType().Name).Debug(MethodBase.GetCurrentMethod()?.ToString() + " exception : " + e.ToString());
            }
            return bMuteStauts;
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, matching the data the native side
        /// passes to the callback by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VOLUMENOTIFYDATA
        {
            public uint dwNotify;
            public IntPtr lpData;
            public uint dwSize;
        };
        public delegate void VolumeNotifyCallbackDelegate(ref VOLUMENOTIFYDATA pData, uint lpContext);

        public bool BindVolumeEvents(VolumeNotifyCallbackDelegate callback)
        {
            // Registers only a callback, with the window handle, message id, event handle and
            // context all zero. If the native side stores the callback for later notifications,
            // the caller must keep the delegate referenced, or the garbage collector may collect
            // it.
            return VolumeHelper_Notify(IntPtr.Zero, 0, IntPtr.Zero, callback, 0);
        }
    }
}
