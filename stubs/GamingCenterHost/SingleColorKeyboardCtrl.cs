// Stand-in for SingleColorKeyboardCtrl, the single-colour keyboard backlight driver. Here the keyboard
// is present (IsSupport 1) and keeps its power state.
using System;

namespace GamingCenter
{
    public static class SingleColorKeyboardCtrl
    {
        public static int Power = 1;

        public static int IsSupport()
        {
            return 1;
        }

        /// <summary>1 = on, 0 = off.</summary>
        public static void SetPower(int power)
        {
            if (power != 0 && power != 1) throw new ArgumentOutOfRangeException(nameof(power));
            Power = power;
        }
    }
}
