/*
 * The enums and small data types of the keyboard views. The LayoutEffect and LayoutDirection
 * numbers are the item indexes of the effect and direction drop-downs and the numbers in the
 * registry key names (Effect12 is UserMode), so their order follows the XAML items.
 */
namespace RGBKeyboardView
{
    public enum LayoutEffect
    {
        Single,
        Multiple,
        Breathing,
        Wave,
        Reactive,
        Rainbow,
        Ripple,
        Raindrop,
        Marquee,
        Aurora,
        Spark,
        Music,
        UserMode,
        GamingMode,
        Flash,
        Mix,
        Neon,
        Stack,
        Impact,
        RippleO,
    }

    public enum LayoutDirection
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
        Auto,
        OnkeyPressed,
        Sync,
        Null,
    }

    public enum LayoutMode
    {
        Lighting,
        Welcome,
    }

    public enum LayoutPower
    {
        off,
        on,
    }

    public enum LightingStatus
    {
        on,
        off,
    }

    /// <summary>
    /// WaitTrigger is 0, so a new Layout starts idle.
    /// </summary>
    public enum LayoutTrigger
    {
        WaitTrigger,
        Init,
        LightUpdate,
        GmaingModeButton,
        Profile,
        Mode,
        Effect,
    }

    /// <summary>
    /// The single-zone effects in the order of their radio images; the number is the registry
    /// value SingleZone\EC\Effect.
    /// </summary>
    public enum RGB_EFFECT
    {
        Mono,
        Rainbow,
        Mix,
    }

    /// <summary>
    /// A palette swatch: its number (the swatch Uid), its colour and the 0..9 levels of that
    /// colour.
    /// </summary>
    public class COLOR_CELL
    {
        public uint Index;
        public byte R;
        public byte G;
        public byte B;
        public byte RLevel;
        public byte GLevel;
        public byte BLevel;

        public COLOR_CELL(uint index, byte r, byte g, byte b, byte rLevel, byte gLevel, byte bLevel)
        {
            Index = index;
            R = r;
            G = g;
            B = b;
            RLevel = rLevel;
            GLevel = gLevel;
            BLevel = bLevel;
        }
    }

    /// <summary>
    /// State of the single-zone page. Colour indexes are swatch numbers 1..32 and mix_rec_index is
    /// the active mix slot 1..6.
    /// </summary>
    class SingleRGBLayoutData
    {
        internal RGB_EFFECT effect = RGB_EFFECT.Mono;
        internal uint mono_colorindex = 1;
        internal byte[] mix_colorindex = new byte[] { 1, 2, 3, 4, 5, 6 };
        internal uint mix_speed;
        internal uint mix_rec_index = 1;
    }
}
