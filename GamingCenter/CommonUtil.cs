/*
 * The names under which the display-mode dialogs compare MainWindow.CustomizeTarget: TARGET's
 * numbers (DisplayReadModeSetting) and Customize's (DisplayCustomModeSetting). Both point at
 * Utility.em_CustomizeTarget, the one table of customize targets.
 */
namespace CommonUtil
{
    public static class TARGET
    {
        public const int CTLAG711 = (int)GamingCenter.Utility.em_CustomizeTarget.BRATEVEL;
        public const int CTLAG942 = (int)GamingCenter.Utility.em_CustomizeTarget.DNS;
        public const int CTLAG759 = (int)GamingCenter.Utility.em_CustomizeTarget.PARTNER;
    }
}

namespace GamingCenter
{
    public enum Customize
    {
        BRATEVEL = (int)Utility.em_CustomizeTarget.BRATEVEL,
        LANNERA = (int)Utility.em_CustomizeTarget.DNS,
        GMMouse = (int)Utility.em_CustomizeTarget.PARTNER,
    }
}
