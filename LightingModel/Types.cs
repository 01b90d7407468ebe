/*
 * The data the keyboard views hand to the lighting model: one key or colour slot (RGB_S), a key of
 * the on-screen keyboard (KB), a colour buffer (RGBKB_Color), a firmware event (RGBKB_Event_Data)
 * and the enums of the LM_Manager calls.
 */
namespace LightingModel
{
    public enum RGBKB_Solution
    {
        EC,
        ITE,
    }

    public enum RGBKB_PowerStatus
    {
        On,
        Off,
        Lighting_on,
        Lighting_off,
    }

    public enum RGBKB_Mode
    {
        NA,
        Lighting,
        Welcome,
    }

    public enum RGBKB_Effect
    {
        Single,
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
        Flash,
        Mix,
        Neon,
        Stack,
        Impact,
        RippleO,
    }

    public enum RGBKB_Direction
    {
        None,
        LeftRight,
        RightLeft,
        UpDown,
        DownUp,
        OnKeyPressed,
        Sync,
    }

    public enum RGBKB_NV_SAVE
    {
        NOT_SAVE,
    }

    public enum RGBKB_EventID
    {
        Brightness_update,
    }

    /// <summary>
    /// One colour with the key position or colour slot it belongs to. A struct, so an array of
    /// them can be filled in place.
    /// </summary>
    public struct RGB_S
    {
        public uint ID;
        public byte R;
        public byte G;
        public byte B;

        public RGB_S(uint id, byte r, byte g, byte b)
        {
            ID = id;
            R = r;
            G = g;
            B = b;
        }
    }

    /// <summary>
    /// A key of the on-screen keyboard: its picture name, whether it is selected and its colour,
    /// whose ID is the key's LED position.
    /// </summary>
    public class KB
    {
        public string img_name;
        public bool selected;
        public RGB_S rgb;

        public KB(string img_name, bool selected, RGB_S rgb)
        {
            this.img_name = img_name;
            this.selected = selected;
            this.rgb = rgb;
        }
    }

    /// <summary>
    /// A buffer of count colours, entry i starting with ID i. effect_color is true for the colour
    /// list of an effect and false for a buffer addressed by key or slot ID.
    /// </summary>
    public class RGBKB_Color
    {
        public bool effect_color;
        public RGB_S[] ColorBuffer;

        public RGBKB_Color(bool effect_color, int count)
        {
            this.effect_color = effect_color;
            ColorBuffer = new RGB_S[count];
            for (int i = 0; i < count; i++)
            {
                ColorBuffer[i].ID = (uint)i;
            }
        }
    }

    /// <summary>
    /// A firmware event: for Brightness_update, event_data[0] is the new brightness level.
    /// </summary>
    public class RGBKB_Event_Data
    {
        public RGBKB_EventID event_id;
        public uint[] event_data;
    }
}
