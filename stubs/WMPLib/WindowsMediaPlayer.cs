/*
 * Stand-in for WMPLib.WindowsMediaPlayer, the Windows Media Player COM control, which is not on
 * this machine. It keeps the player's state: the URL, the settings modes ("loop"...) and whether
 * it plays. play() starts only when the URL names an existing file; stop() stops.
 */
using System.Collections.Generic;
using System.IO;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
    }

    public class WindowsMediaPlayer
    {
        public string URL = "";
        public WMPPlayState playState = WMPPlayState.wmppsUndefined;
        public readonly IWMPSettings settings = new IWMPSettings();
        public readonly IWMPControls controls;

        public WindowsMediaPlayer()
        {
            controls = new IWMPControls(this);
        }
    }

    public class IWMPSettings
    {
        public readonly Dictionary<string, bool> modes = new Dictionary<string, bool>();

        public void setMode(string mode, bool value)
        {
            modes[mode] = value;
        }
    }

    public class IWMPControls
    {
        readonly WindowsMediaPlayer player;

        internal IWMPControls(WindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            player.playState = File.Exists(player.URL) ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsStopped;
        }

        public void stop()
        {
            player.playState = WMPPlayState.wmppsStopped;
        }
    }
}
