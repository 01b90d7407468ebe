/*
 * Maps a colour-channel name and a brightness level from 0 to 9 to a pulse width, using ten values
 * per channel that depend on a project ID. Init overwrites all thirty static fields with one of
 * three tables, and GetTable only reads them, so Init selects the model and must run before
 * lookups are meant to follow it. The fields are shared static state, so the last Init call
 * applies to every caller. Until Init runs, the field initialisers apply, and they match the
 * default branch.
 */
using System;

namespace GamingCenter
{
    internal static class RGBLightBarTable
    {
        /// <summary>
        /// Only IDs 6 and 7 have their own tables. Every other value, including 0 and negative
        /// numbers, falls to the default branch.
        /// </summary>
        public static void Init(int nProjectID)
        {
            switch (nProjectID)
            {
                case 6: // Battery Breath
                    _R_PWM_Lev0 = 0; _R_PWM_Lev1 = 4; _R_PWM_Lev2 = 8; _R_PWM_Lev3 = 12; _R_PWM_Lev4 = 16; _R_PWM_Lev5 = 20; _R_PWM_Lev6 = 24; _R_PWM_Lev7 = 28; _R_PWM_Lev8 = 32; _R_PWM_Lev9 = 36;
                    // Green here climbs by 4 up to level 7 and then by only 1, so levels 7, 8 and
                    // 9 give 28, 29 and 30.
                    _G_PWM_Lev0 = 0; _G_PWM_Lev1 = 4; _G_PWM_Lev2 = 8; _G_PWM_Lev3 = 12; _G_PWM_Lev4 = 16; _G_PWM_Lev5 = 20; _G_PWM_Lev6 = 24; _G_PWM_Lev7 = 28; _G_PWM_Lev8 = 29; _G_PWM_Lev9 = 30;
                    _B_PWM_Lev0 = 0; _B_PWM_Lev1 = 4; _B_PWM_Lev2 = 8; _B_PWM_Lev3 = 12; _B_PWM_Lev4 = 16; _B_PWM_Lev5 = 20; _B_PWM_Lev6 = 24; _B_PWM_Lev7 = 28; _B_PWM_Lev8 = 30; _B_PWM_Lev9 = 32;
                    break;
                case 7: // RGB Light Bar
                    // Red rises by 4 to level 1 and then by 2 per level, so level 9 gives 20
                    // instead of 36 in the other two tables.
                    _R_PWM_Lev0 = 0; _R_PWM_Lev1 = 4; _R_PWM_Lev2 = 6; _R_PWM_Lev3 = 8; _R_PWM_Lev4 = 10; _R_PWM_Lev5 = 12; _R_PWM_Lev6 = 14; _R_PWM_Lev7 = 16; _R_PWM_Lev8 = 18; _R_PWM_Lev9 = 20;
                    _G_PWM_Lev0 = 0; _G_PWM_Lev1 = 1; _G_PWM_Lev2 = 3; _G_PWM_Lev3 = 6; _G_PWM_Lev4 = 9; _G_PWM_Lev5 = 12; _G_PWM_Lev6 = 15; _G_PWM_Lev7 = 18; _G_PWM_Lev8 = 21; _G_PWM_Lev9 = 24;
                    _B_PWM_Lev0 = 0; _B_PWM_Lev1 = 1; _B_PWM_Lev2 = 2; _B_PWM_Lev3 = 4; _B_PWM_Lev4 = 6; _B_PWM_Lev5 = 8; _B_PWM_Lev6 = 10; _B_PWM_Lev7 = 12; _B_PWM_Lev8 = 14; _B_PWM_Lev9 = 15;
                    break;
                default: // RGB Keyboard
                    _R_PWM_Lev0 = 0; _R_PWM_Lev1 = 4; _R_PWM_Lev2 = 8; _R_PWM_Lev3 = 12; _R_PWM_Lev4 = 16; _R_PWM_Lev5 = 20; _R_PWM_Lev6 = 24; _R_PWM_Lev7 = 28; _R_PWM_Lev8 = 32; _R_PWM_Lev9 = 36;
                    _G_PWM_Lev0 = 0; _G_PWM_Lev1 = 4; _G_PWM_Lev2 = 6; _G_PWM_Lev3 = 8; _G_PWM_Lev4 = 10; _G_PWM_Lev5 = 12; _G_PWM_Lev6 = 14; _G_PWM_Lev7 = 16; _G_PWM_Lev8 = 18; _G_PWM_Lev9 = 20;
                    _B_PWM_Lev0 = 0; _B_PWM_Lev1 = 1; _B_PWM_Lev2 = 2; _B_PWM_Lev3 = 3; _B_PWM_Lev4 = 4; _B_PWM_Lev5 = 5; _B_PWM_Lev6 = 6; _B_PWM_Lev7 = 7; _B_PWM_Lev8 = 9; _B_PWM_Lev9 = 11;
                    break;
            }
        }
        /// <summary>
        /// Table is compared case-sensitively with ==. Any other string, such as "red" or null,
        /// returns 0, and so does a level above 9. Level 0 also yields 0, so a zero result cannot
        /// tell bad input from level 0. Example: after Init(7), GetTable("Green", 3) returns 6.
        /// </summary>
        public static UInt64 GetTable(string Table, UInt32 InputLevel)
        {
            // This stays the result when no channel or level branch matches.
            UInt64 PulseWidth = 0;
            if (Table == "Red")
            {
                switch (InputLevel)
                {
                    case 0: PulseWidth = _R_PWM_Lev0; break;
                    case 1: PulseWidth = _R_PWM_Lev1; break;
                    case 2: PulseWidth = _R_PWM_Lev2; break;
                    case 3: PulseWidth = _R_PWM_Lev3; break;
                    case 4: PulseWidth = _R_PWM_Lev4; break;
                    case 5: PulseWidth = _R_PWM_Lev5; break;
                    case 6: PulseWidth = _R_PWM_Lev6; break;
                    case 7: PulseWidth = _R_PWM_Lev7; break;
                    case 8: PulseWidth = _R_PWM_Lev8; break;
                    case 9: PulseWidth = _R_PWM_Lev9; break;
                    default: break;
                }
            }
            else if (Table == "Green")
            {
                switch (InputLevel)
                {
                    case 0: PulseWidth = _G_PWM_Lev0; break;
                    case 1: PulseWidth = _G_PWM_Lev1; break;
                    case 2: PulseWidth = _G_PWM_Lev2; break;
                    case 3: PulseWidth = _G_PWM_Lev3; break;
                    case 4: PulseWidth = _G_PWM_Lev4; break;
                    case 5: PulseWidth = _G_PWM_Lev5; break;
                    case 6: PulseWidth = _G_PWM_Lev6; break;
                    case 7: PulseWidth = _G_PWM_Lev7; break;
                    case 8: PulseWidth = _G_PWM_Lev8; break;
                    case 9: PulseWidth = _G_PWM_Lev9; break;
                    default: break;
                }
            }
            else if (Table == "Blue")
            {
                switch (InputLevel)
                {
                    case 0: PulseWidth = _B_PWM_Lev0; break;
                    case 1: PulseWidth = _B_PWM_Lev1; break;
                    case 2: PulseWidth = _B_PWM_Lev2; break;
                    case 3: PulseWidth = _B_PWM_Lev3; break;
                    case 4: PulseWidth = _B_PWM_Lev4; break;
                    case 5: PulseWidth = _B_PWM_Lev5; break;
                    case 6: PulseWidth = _B_PWM_Lev6; break;
                    case 7: PulseWidth = _B_PWM_Lev7; break;
                    case 8: PulseWidth = _B_PWM_Lev8; break;
                    case 9: PulseWidth = _B_PWM_Lev9; break;
                    default: break;
                }
            }
            return PulseWidth;
        }

        /// <summary>
        /// These initial values equal the default branch of Init. A lookup before any Init call
        /// therefore behaves as if Init got an ID other than 6 or 7.
        /// </summary>
        static uint _R_PWM_Lev0 = 0, _R_PWM_Lev1 = 4, _R_PWM_Lev2 = 8, _R_PWM_Lev3 = 12, _R_PWM_Lev4 = 16, _R_PWM_Lev5 = 20, _R_PWM_Lev6 = 24, _R_PWM_Lev7 = 28, _R_PWM_Lev8 = 32, _R_PWM_Lev9 = 36;
        static uint _G_PWM_Lev0 = 0, _G_PWM_Lev1 = 4, _G_PWM_Lev2 = 6, _G_PWM_Lev3 = 8, _G_PWM_Lev4 = 10, _G_PWM_Lev5 = 12, _G_PWM_Lev6 = 14, _G_PWM_Lev7 = 16, _G_PWM_Lev8 = 18, _G_PWM_Lev9 = 20;
        static uint _B_PWM_Lev0 = 0, _B_PWM_Lev1 = 1, _B_PWM_Lev2 = 2, _B_PWM_Lev3 = 3, _B_PWM_Lev4 = 4, _B_PWM_Lev5 = 5, _B_PWM_Lev6 = 6, _B_PWM_Lev7 = 7, _B_PWM_Lev8 = 9, _B_PWM_Lev9 = 11;
    }
}
