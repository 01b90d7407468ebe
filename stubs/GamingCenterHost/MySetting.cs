// Stand-in for MySettingDLL, the vendor display library (panel contrast, gamma, colour brightness and
// display power). Here the panel is a set of values in this process: each call checks its range and
// stores it, DisplayOnOff(2) turns the panel off until DisplayOnOff(1).
using System;

namespace MySettingDLL
{
    public class MySetting
    {
        public static int Contrast = 2;
        public static int Gamma = 4;
        public static int Red, Green, Blue;
        public static bool DisplayOn = true;

        public void SetContrast(int level)
        {
            Contrast = Check(level, 0, 4);
        }

        public void SetGamma(int level)
        {
            Gamma = Check(level, 0, 8);
        }

        /// <summary>Per-channel brightness offsets, 0 = the panel's standard colour.</summary>
        public void SetBrightness(int red, int green, int blue)
        {
            Red = Check(red, -100, 100);
            Green = Check(green, -100, 100);
            Blue = Check(blue, -100, 100);
        }

        /// <summary>1 = on, 2 = off (monitor power down).</summary>
        public void DisplayOnOff(int mode)
        {
            DisplayOn = Check(mode, 1, 2) == 1;
        }

        private static int Check(int value, int min, int max)
        {
            if (value < min || value > max) throw new ArgumentOutOfRangeException(nameof(value), value, null);
            return value;
        }
    }
}
