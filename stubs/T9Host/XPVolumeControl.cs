// Stand-in for XPVolumeControl, the wrapper over the Windows XP waveOut mixer (winmm mixerGetControlDetails /
// mixerSetControlDetails on the master volume and mute controls), which is not there off Windows. The
// process keeps one master line: volume 0-65535 and mute 0/1. Like the mixer, it refuses a value outside
// the control's range and keeps the one it had.
public static class XPVolumeControl
{
    private static int volume = 32768;
    private static int mute;

    public static int GetVolume()
    {
        return volume;
    }

    public static void SetVolume(int value)
    {
        if (value >= 0 && value <= 65535)
            volume = value;
    }

    /// <summary>1 when muted, 0 when not.</summary>
    public static int GetMute()
    {
        return mute;
    }

    public static void SetMute(int value)
    {
        if (value == 0 || value == 1)
            mute = value;
    }
}
