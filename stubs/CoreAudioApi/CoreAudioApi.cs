// Stand-in for the Core Audio API wrapper (MMDeviceEnumerator / MMDevice / AudioEndpointVolume over
// the Windows MMDevice COM interfaces), which is not available off Windows. There is one default render
// endpoint per process; it keeps the master volume (0.0-1.0) and the mute flag that the programs set.
namespace CoreAudioApi
{
    public enum EDataFlow { eRender, eCapture, eAll }

    public enum ERole { eConsole, eMultimedia, eCommunications }

    public class AudioEndpointVolume
    {
        private float masterVolumeLevelScalar = 0.5f;

        /// <summary>Master volume, clamped to 0.0-1.0 as the endpoint does.</summary>
        public float MasterVolumeLevelScalar
        {
            get { lock (this) return masterVolumeLevelScalar; }
            set { lock (this) masterVolumeLevelScalar = value < 0f ? 0f : value > 1f ? 1f : value; }
        }

        public bool Mute { get; set; }
    }

    public class MMDevice
    {
        internal MMDevice() { }

        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
    }

    public class MMDeviceEnumerator
    {
        private static readonly MMDevice defaultRender = new MMDevice();

        public MMDevice GetDefaultAudioEndpoint(EDataFlow dataFlow, ERole role)
        {
            return defaultRender;
        }
    }
}
