/*
 * Models keyboard lighting as a tree: a Layout holds profiles, each profile holds modes, and each
 * mode holds effects. The lookups walk down this tree by matching the stored current selectors
 * (profile number, mode, effect) against list entries, so each step needs the step before it to
 * find a match.
 */
using System;
using System.Collections.Generic;

namespace RGBKeyboardView
{
    class Effect
    {
        internal LayoutEffect effect;
        internal uint color_block;
        internal LightingModel.RGB_S[] color;
        internal uint light;
        internal uint speed;
        internal LayoutDirection direction;
        internal uint light_DC;
    }

    class Mode
    {
        internal LayoutMode mode;
        internal LayoutEffect current_effect;
        internal List<Effect> list_effect;
    }

    class Profile
    {
        internal int proflie;
        internal String profileName;
        internal LayoutMode current_mode;
        internal List<Mode> list_mode;
    }

    class Layout
    {
        internal String reg_version;
        internal String custom_name;
        internal CustomCode custom_code;

        internal LayoutPower power_status;
        internal int current_profile;
        internal List<Profile> list_profile;
        internal LayoutTrigger trigger;

        /// <summary>
        /// Starts with the lighting on and the system power mode set to Resume.
        /// </summary>
        internal LightingStatus lighting_status = LightingStatus.on;
        internal Microsoft.Win32.PowerModes system_power_mode = Microsoft.Win32.PowerModes.Resume;

        internal Profile GetCurrentPorfile()
        {
            // current_profile must equal some profile's proflie, or Find returns null and every
            // method below throws when it dereferences that result.
            return list_profile.Find(x => x.proflie == current_profile);
        }

        internal Mode GetCurrentMode()
        {
            var layout_profile = GetCurrentPorfile();
            return layout_profile.list_mode.Find(x => x.mode == layout_profile.current_mode);
        }

        internal Effect GetCurrentEffect()
        {
            var layout_mode = GetCurrentMode();
            return layout_mode.list_effect.Find(x => x.effect == layout_mode.current_effect);
        }

        internal Effect GetCurrentLightingEffect()
        {
            // Ignores the profile's current_mode and always picks the Lighting mode, then that
            // mode's own current_effect.
            var layout_mode = GetCurrentPorfile().list_mode.Find(x => x.mode == LayoutMode.Lighting);
            return layout_mode.list_effect.Find(x => x.effect == layout_mode.current_effect);
        }

        internal Effect GetCurrentWelcomeEffect()
        {
            var layout_mode = GetCurrentPorfile().list_mode.Find(x => x.mode == LayoutMode.Welcome);
            return layout_mode.list_effect.Find(x => x.effect == layout_mode.current_effect);
        }
    }
}
