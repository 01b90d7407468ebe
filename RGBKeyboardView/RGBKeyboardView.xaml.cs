/*
 * Drives a keyboard backlight settings panel. It loads a tree of profiles, modes, effects, colours
 * and per-key buffers from the registry into m_Layout, shows the selected effect in the WPF
 * controls, and turns it into LightingModel calls through m_LM. Control enters through the
 * constructor, which starts the lighting model, reads customisation and saved state, then selects
 * the saved profile. After that, user handlers and system power events edit m_Layout and push
 * changes to the firmware. All handlers share m_Layout.trigger as a guard: whoever moves it away
 * from WaitTrigger owns the send, and nested control changes see a busy trigger and skip their own
 * sends.
 */
using LightingModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Utility;
using static Utility.Log;
using static Utility.URegistry;
using static GamingCenter.App;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Media;
using static System.Windows.Forms.LinkLabel;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Security.Policy;
using System.Text;
using RGBKeyboardView;

namespace RGBKeyboardView
{
    public partial class RGBKeyboard : UserControl
    {
        #region "RGB Model"

        /// <summary>
        /// The lighting model wrapper that every firmware write goes through: effects, single
        /// colours, power and brightness. Its m_KB_Solution and m_KB_Type values also pick the
        /// registry subtree, the effects offered and the number of colours sent, so it must be
        /// initialised before anything else runs.
        /// </summary>
        LM_Manager m_LM = new LM_Manager();

        /// <summary>
        /// The in-memory copy of the saved settings plus UI state: current profile, power and
        /// lighting status, custom code, last system power mode and the trigger guard.
        /// GetCurrentMode and GetCurrentEffect read through current_profile, so a profile list must
        /// be loaded before any handler that calls them runs.
        /// </summary>
        Layout m_Layout = new Layout();

        /// <summary>
        /// The effect drop-down's width as laid out in XAML, captured once. SetLanguage then widens
        /// it from this fixed base instead of compounding on each language switch; for example,
        /// German always gives original + 15 rather than adding another 15 each time.
        /// </summary>
        private double orgWidth_combobox_Effect;

        #endregion

        #region "Method  Framework"

        /// <summary>
        /// Builds the control in a fixed order. The lighting model comes first because its solution
        /// and keyboard type drive everything else; then the XAML tree, customisation, registry
        /// state and finally the view. If LM_Init fails, the control is disabled and returns before
        /// InitializeComponent, so no named element is created and no registry state is read.
        /// </summary>
        public RGBKeyboard()
        {
            //0.Init Variable

            //1.LightingModel Init
            if (m_LM.LM_Init(Event_LM) == false)
            {
                this.IsEnabled = false;

                return;
            }
            // After the detected type is logged, the trigger is moved to Init, but only if it is
            // idle. During loading, SetLayoutLight, SetLayoutSpeed and the selection handlers that
            // fire as controls are filled therefore see a busy trigger and do not send to the
            // firmware. The trigger is released again only after LoadKBView.
            Log.s(LOG_LEVEL.INIT, $"RGBKeyboardView|RGBKeyboard RGBKeyboard Type = {m_LM.m_KB_Type}");

            //update trigger
            if (m_Layout.trigger == LayoutTrigger.WaitTrigger) { m_Layout.trigger = LayoutTrigger.Init; }

            //2.InitializeComponent
            InitializeComponent();

            //KB UI size Change
            PreserveComponentGeometry();

            //ME will load kb layout by DLLs 
            if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.EC)
            {
                // EC keyboards use the single-zone layout control and hand it m_LM directly. ITE
                // keyboards go through the profile tree and LoadKBView instead.
                layout_singleRGB.SetMethodForLM(m_LM);
            }

            //3.Set Customize
            SetCustomize();

            //4. Read registry value and load init effect
            LoadStatusFromReg();

            //5.Init View, sync view and lm
            LoadKBView();

            //7. switch layout trigger switch
            if (m_Layout.trigger == LayoutTrigger.Init) { m_Layout.trigger = LayoutTrigger.WaitTrigger; }
        }

        /// <summary>
        /// Does anything only for ITE keyboards. It hides the single-zone grid and subscribes to
        /// AC/battery and suspend/resume notifications. It then selects the saved profile, which
        /// runs combobox_Profile_SelectionChanged and rebuilds the mode, effect list and effect
        /// controls. Finally it applies the saved power state as a system-triggered call, so the
        /// stored Power value is not written back.
        /// </summary>
        private void LoadKBView()
        {
            if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.ITE)
            {
                //2021.09.26 call the one after RGBkeyboard power on is completed to load UserMode registry data
                grid_Single.Visibility = Visibility.Collapsed;

                PowerLineStatus power_line_status = SystemParameters.PowerLineStatus;
                // Both are static events, so the handlers are called for the life of the process's
                // subscription regardless of where this control sits in the visual tree. The
                // handlers read m_Layout.system_power_mode, which the second subscription keeps up
                // to date.
                SystemParameters.StaticPropertyChanged += new PropertyChangedEventHandler(SystemParameters_StaticPropertyChanged);
                Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

                //Load Profile
                combobox_Profile.SelectedIndex = m_Layout.current_profile;
                //Load Power
                if (m_Layout.power_status == LayoutPower.on)
                {
                    // With bUserTrigger false, PowerOn changes only lighting_status and the
                    // hardware state. power_status keeps the value loaded from the registry, and
                    // nothing is saved.
                    PowerOn(true, false);
                }
                else
                {
                    PowerOn(false, false);
                }
            }
        }

        #endregion

        #region "Method LM Interface 3"

        //RGB WMIEvent
        public void Event_LM(LightingModel.RGBKB_Event_Data event_data)
        {
            // Called by the lighting model with firmware events. Only Brightness_update is
            // handled, and its first data element is taken as the new brightness level; any other
            // event id is ignored.
            switch (event_data.event_id)
            {
                case LightingModel.RGBKB_EventID.Brightness_update:
                    uint bright = event_data.event_data[0];
                    // Dispatcher.Invoke runs the update synchronously on the UI thread, because
                    // SetLayoutLight replaces an Image source and writes m_Layout. The trigger is
                    // held at LightUpdate during the call, so the level is stored and the bar
                    // redrawn without sending the effect back to the firmware that reported it.
                    // Afterwards the trigger is set to WaitTrigger whatever it held before.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        m_Layout.trigger = LayoutTrigger.LightUpdate;
                        SetLayoutLight(bright);
                        m_Layout.trigger = LayoutTrigger.WaitTrigger;
                    }));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A read-modify-write of the EC byte at 0x0741: the current value is read, bit 0 is set
        /// and the result written back, so the other seven bits keep their value. temp_data starts
        /// at 0, so if READ leaves it untouched, only bit 0 ends up set.
        /// </summary>
        public void Set_APExistToEC()
        {
            byte temp_data = 0;
            IOdrvEC.READ(0x0741, ref temp_data);
            byte kb_bits = Convert.ToByte(temp_data);
            //Set KBBit
            kb_bits |= 0x01;
            IOdrvEC.WRITE(0x0741, kb_bits);
        }

        #endregion

        #region "Method Read/Save function 5"

        /// <summary>
        /// Must run after InitializeComponent, since it reads the width assigned by the XAML.
        /// SetLanguage relies on this stored value for every culture.
        /// </summary>
        private void PreserveComponentGeometry()
        {
            orgWidth_combobox_Effect = combobox_Effect.Width;
        }

        /// <summary>
        /// Loads the UserMode per-key colour buffer from the KBColorBuffer value under the given
        /// key and hands it to layout_kb. If the read yields null, the keyboard view keeps the
        /// colours it already had.
        /// </summary>
        private void LoadKBColorFromReg(string key_KBColor)
        {
            byte[] color_buffer = (byte[])RegistryValueRead(key_KBColor, "KBColorBuffer", 0);

            if (color_buffer != null)
            {
                layout_kb.SetKBColorBuffer(color_buffer);
            }
        }

        /// <summary>
        /// Builds one Effect from a key such as RGBKeyboardView\ME\Profile0\Mode0\Effect3. Missing
        /// numeric values default to 0, except Direction, which defaults to -1. SetLayoutDirection
        /// treats -1 as "leave the direction drop-down as it is".
        /// </summary>
        private Effect LoadEffectFromReg(string key_effect)
        {
            Effect effect = new Effect();
            effect.effect = (LayoutEffect)Convert.ToInt32(RegistryValueRead(key_effect, "Effect", 0));
            effect.light = (uint)Convert.ToInt32(RegistryValueRead(key_effect, "Light", 0));
            effect.light_DC = (uint)Convert.ToInt32(RegistryValueRead(key_effect, "Light_DC", 0));
            effect.speed = (uint)Convert.ToInt32(RegistryValueRead(key_effect, "Speed", 0));
            effect.direction = (LayoutDirection)Convert.ToInt32(RegistryValueRead(key_effect, "Direction", -1));
            effect.color_block = (uint)Convert.ToInt32(RegistryValueRead(key_effect, "ColorBlock", 0));
            // ColorBuffer holds consecutive R, G, B bytes, one triple per colour block. ColorBlock
            // = 7 therefore needs 21 bytes: colour 0 is bytes 0–2, colour 1 is bytes 3–5, and
            // colour 6 is bytes 18–20. When ColorBlock is above 0, the value must exist and hold
            // at least 3 × ColorBlock bytes. When ColorBlock is 0, color stays null, which
            // SetLayoutColor treats as nothing to paint.
            if (effect.color_block > 0)
            {
                byte[] t = (byte[])RegistryValueRead(key_effect, "ColorBuffer", 0);
                uint bcount = 0;
                // Each colour's ID is its position in the array. SendColorToLM later passes this
                // ID to the firmware to say which colour slot changed.
                effect.color = new LightingModel.RGB_S[effect.color_block];
                for (uint i = 0; i < effect.color_block; i++)
                {
                    effect.color[i].ID = i;
                    effect.color[i].R = t[bcount++];
                    effect.color[i].G = t[bcount++];
                    effect.color[i].B = t[bcount++];
                }
            }
            return effect;
        }

        /// <summary>
        /// Reads one mode's number and current effect, then every subkey under the mode as an
        /// effect. Effects are appended in the order RegistryKeyRead returns their names. When it
        /// returns null, list_effect is not assigned here.
        /// </summary>
        private Mode LoadModeFromReg(string key_mode)
        {
            Mode mode = new Mode();
            mode.mode = (LayoutMode)Convert.ToInt32(RegistryValueRead(key_mode, "Mode", 0));
            mode.current_effect = (LayoutEffect)Convert.ToInt32(RegistryValueRead(key_mode, "CurrentEffect", 0));

            //Efffect
            string[] key_efffect = RegistryKeyRead(key_mode);
            if (key_efffect != null)
            {
                mode.list_effect = new List<Effect>();
                for (int j = 0; j < key_efffect.Count(); j++)
                {
                    // The subkey name is appended to the mode path, so an Effect5 subkey under
                    // Mode1 is read from ...\Mode1\Effect5. Its number comes from the Effect value
                    // inside the key, not from the name.
                    mode.list_effect.Add(LoadEffectFromReg($@"{key_mode}\{key_efffect[j]}"));
                }
            }
            return mode;
        }

        /// <summary>
        /// Reads one profile's number, display name (default "profile") and current mode, then each
        /// mode subkey through LoadModeFromReg. The result is a three-level tree, profile → mode →
        /// effect, whose list order follows registry subkey enumeration at every level.
        /// </summary>
        private Profile LoadProfileFromReg(string key_profile)
        {
            Profile profile = new Profile();
            profile.proflie = Convert.ToInt32(RegistryValueRead(key_profile, "Profile", 0));
            profile.profileName = Convert.ToString(RegistryValueRead(key_profile, "ProfileName", "profile"));
            profile.current_mode = (LayoutMode)Convert.ToInt32(RegistryValueRead(key_profile, "CurrentMode", 0));

            //Mode
            string[] key_mode = RegistryKeyRead(key_profile);
            if (key_mode != null)
            {
                profile.list_mode = new List<Mode>();
                for (int j = 0; j < key_mode.Count(); j++)
                {
                    // Each mode subkey is loaded with its full path, so a profile key
                    // RGBKeyboardView\ME\Profile0 with a subkey Mode1 reads
                    // RGBKeyboardView\ME\Profile0\Mode1.
                    profile.list_mode.Add(LoadModeFromReg($@"{key_profile}\{key_mode[j]}"));
                }
            }
            return profile;
        }

        //LoadStatusFromReg()
        private void LoadStatusFromReg()
        {
            // Power defaults to 1 and CurrentProfile to 0 when absent. These two top-level values
            // are read for every solution before the solution-specific branches.
            m_Layout.power_status = (LayoutPower)Convert.ToInt32(RegistryValueRead(@"RGBKeyboardView", "Power", 1));
            m_Layout.current_profile = Convert.ToInt32(RegistryValueRead(@"RGBKeyboardView", "CurrentProfile", 0));

            if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.EC)
            {
                if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.SingleZone)
                {
                    // EC single-zone settings are a flat set of values under one key and go
                    // straight into layout_singleRGB; no profile tree is built for EC. The
                    // (uint)(int) casts need the numeric values to come back as boxed ints, and
                    // the mixed colour indices as a byte array.
                    string key_single_rgb = $@"RGBKeyboardView\SingleZone\EC\";
                    uint effect = (uint)(int)RegistryValueRead(key_single_rgb, "Effect", 0);
                    uint mono_color_index = (uint)(int)RegistryValueRead(key_single_rgb, "MonoColorIndex", 0);
                    byte[] mixed_color_buffer = (byte[])RegistryValueRead(key_single_rgb, "MixColorIndex", 0);
                    uint mix_speed = (uint)(int)RegistryValueRead(key_single_rgb, "MixSpeed", 0);
                    layout_singleRGB.LoadFromReg(effect, mono_color_index, mixed_color_buffer, mix_speed);

                }
            }
            else if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.ITE)
            {
                //Profile
                string key_zone = "";
                // The four ME variants share the "ME" subtree, and any keyboard type not listed
                // here also falls back to it. SaveProfileToReg picks its root with the same rule,
                // so reads and writes stay in the same subtree.
                if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
                {
                    key_zone = "ME";
                }
                else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
                {
                    key_zone = "FourZone";
                }
                else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.SingleZone)
                {
                    key_zone = "SingleZone";
                }
                else
                {
                    key_zone = "ME";
                }

                // Every subkey of the zone key is read as one profile, in enumeration order,
                // replacing any list loaded earlier. When the zone key has no subkeys readable,
                // list_profile keeps its previous value, which matters when LoadDefault calls this
                // again.
                string[] key_profile = RegistryKeyRead($@"RGBKeyboardView\{key_zone}");
                if (key_profile != null)
                {
                    m_Layout.list_profile = new List<Profile>();
                    for (int i = 0; i < key_profile.Count(); i++)
                    {
                        m_Layout.list_profile.Add(LoadProfileFromReg($@"RGBKeyboardView\{key_zone}\{key_profile[i]}"));
                    }
                }

                //KBColor
                if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                    m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel )
                {
                    // Per-key colours are read from the UserMode effect of mode 0 of the current
                    // profile. For current_profile 1 on the 102 variant, the path is
                    // RGBKeyboardView\ME\Profile1\Mode0\Effect12\KB1. Effect12 matches UserMode's
                    // position in the effect drop-down (index 12), which is also its LayoutEffect
                    // value because SelectedIndex is cast directly to LayoutEffect.
                    string profile = "Profile" + m_Layout.current_profile.ToString();
                    string mode = "Mode0";//UserMode only in Prolife0 and Mode0
                    string effect = "Effect12"; //UserMode only in Prolife0, Mode0, neffect
                    // The 102 variant keeps its per-key buffer under KB1 and every other ME type
                    // under KB0. SaveProfileToReg and SetLayoutKeyboard use the same rule.
                    string key_KB = (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102) ? "KB1" : "KB0";
                    string key_KBColor = $@"RGBKeyboardView\ME\{profile}\{mode}\{effect}\{key_KB}";
                    LoadKBColorFromReg(key_KBColor);
                }
            }
        }

        /// <summary>
        /// Writes only the current profile back. CurrentProfile goes at the root; then, under the
        /// zone subtree, the profile's CurrentMode, each mode's CurrentEffect, and for each effect
        /// its Speed, Light, Light_DC, Direction and colour buffer. Key names come from the enum
        /// values, not list positions, so effect 3 in mode 0 of profile 2 lands in
        /// ...\Profile2\Mode0\Effect3.
        /// </summary>
        private void SaveProfileToReg()
        {
            string key_root = @"RGBKeyboardView";
            int current_profile = m_Layout.current_profile;
            // 1. Save Proflie
            RegistryValueWrite(key_root, "CurrentProfile", current_profile, Microsoft.Win32.RegistryValueKind.DWord);

            if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
            {
                key_root = @"RGBKeyboardView\ME";
            }
            else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
            {
                key_root = @"RGBKeyboardView\FourZone";
            }
            else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.SingleZone)
            {
                key_root = @"RGBKeyboardView\SingleZone";
            }
            else
            {
                key_root = @"RGBKeyboardView\ME";
            }

            //2. Save Mode
            Profile profile = m_Layout.GetCurrentPorfile();
            StringBuilder sb_key_profile = new StringBuilder(key_root).Append(@"\").Append("Profile").Append(current_profile).Append(@"\");
            // sb_key_profile already ends with a backslash, so appending "Mode0" gives
            // RGBKeyboardView\ME\Profile0\Mode0 with one separator.
            RegistryValueWrite(sb_key_profile.ToString(), "CurrentMode", profile.current_mode, Microsoft.Win32.RegistryValueKind.DWord);

            foreach (Mode mode in profile.list_mode)
            {
                //3. Save Efffect
                string key_mode = sb_key_profile + "Mode" + Convert.ToString(Convert.ToInt32(mode.mode));
                // The enum is stored as a plain DWORD, the same number LoadModeFromReg casts back
                // to LayoutEffect.
                int current_effect = Convert.ToInt32(mode.current_effect);
                RegistryValueWrite(key_mode, "CurrentEffect", current_effect, Microsoft.Win32.RegistryValueKind.DWord);

                foreach (Effect effect in mode.list_effect)
                {
                    string key_effect = key_mode + @"\Effect" + Convert.ToString(Convert.ToInt32(effect.effect));
                    // Light is the AC brightness and Light_DC the battery brightness. Both are
                    // written every time, whichever one was edited.
                    RegistryValueWrite(key_effect, "Speed", effect.speed, Microsoft.Win32.RegistryValueKind.DWord);
                    RegistryValueWrite(key_effect, "Light", effect.light, Microsoft.Win32.RegistryValueKind.DWord);
                    RegistryValueWrite(key_effect, "Light_DC", effect.light_DC, Microsoft.Win32.RegistryValueKind.DWord);
                    RegistryValueWrite(key_effect, "Direction", (int)effect.direction, Microsoft.Win32.RegistryValueKind.DWord);

                    //Color
                    if (effect.color != null)
                    {
                        // The colour array is packed into the same R, G, B triple layout
                        // LoadEffectFromReg reads, so seven colours give 21 bytes. The array
                        // length, not ColorBlock, sets the buffer size, and ColorBlock itself is
                        // not written here. Effects with a null colour array keep whatever
                        // ColorBuffer the registry already holds.
                        int color_count = effect.color.Count();
                        byte[] color_buffer = new byte[color_count * 3];
                        int bcount = 0;
                        for (int i = 0; i < color_count; i++)
                        {
                            color_buffer[bcount++] = effect.color[i].R;
                            color_buffer[bcount++] = effect.color[i].G;
                            color_buffer[bcount++] = effect.color[i].B;
                        }
                        RegistryValueWrite(key_effect, "ColorBuffer", color_buffer, Microsoft.Win32.RegistryValueKind.Binary);
                    }

                    //KBColor
                    if (effect.effect == LayoutEffect.UserMode)
                    {
                        // For the UserMode effect, the keyboard view's per-key buffer is stored
                        // one level deeper, under KB0 or KB1. This is the key that
                        // LoadKBColorFromReg reads at start-up and SetLayoutKeyboard reads on mode
                        // changes.
                        byte[] kb_color_buffer = layout_kb.GetKBColorBuffer();
                        string key_KB = (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102) ? "KB1" : "KB0";
                        RegistryValueWrite(key_effect + @"\" + key_KB, "KBColorBuffer", kb_color_buffer, Microsoft.Win32.RegistryValueKind.Binary);
                    }
                }
            }
        }

        /// <summary>
        /// Stores only power_status, as a DWORD under the root key. lighting_status, which
        /// system-triggered power changes use, is not written by this control.
        /// </summary>
        private void SavePowerToReg()
        {
            int power = (int)m_Layout.power_status;
            RegistryValueWrite(@"RGBKeyboardView", "Power", power, Microsoft.Win32.RegistryValueKind.DWord);
        }

        /// <summary>
        /// Acts only for ITE keyboards of the ME types; for any other keyboard it returns false and
        /// changes nothing. It forces Lighting mode, then selects GamingMode or, when disabling,
        /// the effect number saved as DefaultEffect. The trigger is claimed as GmaingModeButton, so
        /// the nested SetLayoutMode and drop-down handlers do not send. One SendEffectToLM follows,
        /// and only if this call made the claim.
        /// </summary>
        public bool EnableGamingMode(bool bEnable)
        {
            if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.ITE &&
            (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
            m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
            m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
            m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel))
            {
                if (m_Layout.trigger == LayoutTrigger.WaitTrigger) { m_Layout.trigger = LayoutTrigger.GmaingModeButton; }

                //Layout
                SetLayoutMode(LayoutMode.Lighting);
                //Dropdown Effect switch to UserMode
                if (bEnable == true)
                {
                    // The drop-down index equals the LayoutEffect value, so this selects the
                    // GamingMode item and runs combobox_Effect_SelectionChanged, which stores it
                    // as the current effect and refreshes the controls without sending.
                    combobox_Effect.SelectedIndex = (int)LayoutEffect.GamingMode;
                }
                else
                {
                    int iDefault = 5; //Rainbow
                    try
                    {
                        // A missing DefaultEffect value yields 5, Rainbow's drop-down index. Any
                        // exception while reading, converting or applying the index lands in the
                        // catch, which falls back to 5 as well.
                        int iSaved = Convert.ToInt32(RegistryValueRead(@"RGBKeyboardView\ME", "DefaultEffect", iDefault));
                        combobox_Effect.SelectedIndex = iSaved;
                    }
                    catch
                    {
                        combobox_Effect.SelectedIndex = iDefault;
                    }
                }

                // The send happens only if the trigger is still this call's claim. The nested
                // handlers check for WaitTrigger, so they never release someone else's claim.
                if (m_Layout.trigger == LayoutTrigger.GmaingModeButton)
                {
                    SendEffectToLM(LayoutMode.Lighting);
                    m_Layout.trigger = LayoutTrigger.WaitTrigger;
                }
                //register
                {
                    //Lighting Save Profile
                    int current_profile = m_Layout.current_profile;
                    // 1. Save Proflie
                    RegistryValueWrite(@"RGBKeyboardView", "CurrentProfile", Convert.ToInt32(current_profile));
                    //2. Save Mode
                    Profile profile = m_Layout.GetCurrentPorfile();
                    // Writes CurrentProfile, the profile's CurrentMode and the current mode's
                    // CurrentEffect with RegistryValueWrite's default value kind, always under the
                    // ME subtree (the only types that reach here). The choice therefore survives a
                    // restart without the full SaveProfileToReg.
                    StringBuilder sb_key_profile = new StringBuilder(@"RGBKeyboardView\ME\").Append("Profile").Append(current_profile).Append(@"\");
                    RegistryValueWrite(sb_key_profile.ToString(), "CurrentMode", (int)profile.current_mode);
                    //3. Save Efffect
                    Mode mode = m_Layout.GetCurrentMode();
                    string key_mode = sb_key_profile + @"\Mode" + Convert.ToString(Convert.ToInt32(mode.mode));
                    int effect = Convert.ToInt32(mode.current_effect);
                    RegistryValueWrite(key_mode, "CurrentEffect", effect);
                }
                return true;
            }
            return false;
        }

        #endregion

        #region "Method ExportPowerStave/A&G"

        /// <summary>
        /// Has two paths. A user trigger changes the persistent power_status along with
        /// lighting_status and saves power. A system trigger (load, power events) changes only
        /// lighting_status, so the user's saved choice is kept. Always returns true.
        /// </summary>
        public bool PowerOn(bool bPowerOnOff, bool bUserTrigger)
        {
            Log.s(LOG_LEVEL.TRACE, $"RGBKeyboardView|PowerOn powerOnOff = {bPowerOnOff} userTrigger = {bUserTrigger}");

            //UserTrigger
            if (bUserTrigger)
            {
                if (bPowerOnOff)
                {
                    // Powering on first writes the brightness for the current power source through
                    // SyncACDCLightToLM, then asks the firmware to power on. If LM_SetPower
                    // returns false, the whole Lighting effect is sent instead. SetLayoutPower
                    // then refreshes the bar and removes the mask.
                    m_Layout.power_status = LayoutPower.on;
                    m_Layout.lighting_status = LightingStatus.on;
                    SyncACDCLightToLM();
                    if (m_LM.LM_SetPower(RGBKB_PowerStatus.On) == false)
                    {
                        Log.s(LOG_LEVEL.TRACE, $"RGBKeyboardView|PowerOn Because FW not support keep power on status during 1st boot, so UI power on again");

                        SendEffectToLM(LayoutMode.Lighting);
                    }
                    SetLayoutPower(LayoutPower.on);
                }
                else
                {
                    m_Layout.power_status = LayoutPower.off;
                    m_Layout.lighting_status = LightingStatus.off;
                    // Powering off does not wait on or check the result of LM_SetPower. The view
                    // is masked and the Off state saved in any case.
                    m_LM.LM_SetPower(RGBKB_PowerStatus.Off);
                    SetLayoutPower(LayoutPower.off);
                }
                SavePowerToReg();
            }
            //SystemTrigger
            else
            {
                if (bPowerOnOff == true)
                {
                    m_Layout.lighting_status = LightingStatus.on;
                    SyncACDCLightToLM();
                    // The system path uses the Lighting_on and Lighting_off power states instead
                    // of On and Off. The same fallback applies: a false result resends the full
                    // Lighting effect.
                    if (m_LM.LM_SetPower(RGBKB_PowerStatus.Lighting_on) == false)
                    {
                        SendEffectToLM(LayoutMode.Lighting);
                    }
                    SetLayoutPower(LayoutPower.on);
                }
                else
                {
                    m_Layout.lighting_status = LightingStatus.off;
                    m_LM.LM_SetPower(RGBKB_PowerStatus.Lighting_off);
                    SetLayoutPower(LayoutPower.off);
                }
            }

            return true;
        }

        public bool UpdateLayoutPower(bool bPowerOnOff)
        {
            if (bPowerOnOff)
            {
                // Updates both status fields and the registry only. It neither calls the lighting
                // model nor changes the view, so the mask and brightness bar keep their current
                // state.
                m_Layout.power_status = LayoutPower.on;
                m_Layout.lighting_status = LightingStatus.on;
            }
            else
            {
                m_Layout.power_status = LayoutPower.off;
                m_Layout.lighting_status = LightingStatus.off;
            }

            SavePowerToReg();

            return true;
        }

        /// <summary>
        /// Does nothing for EC keyboards or while power_status is off. Otherwise it writes the
        /// current profile to the registry and sends that profile's Welcome effect to the firmware.
        /// </summary>
        public void Save()
        {
            if (m_LM.m_KB_Solution != LightingModel.RGBKB_Solution.EC)
            {
                //s_1 Can't set effect to LM
                if (m_Layout.power_status == LayoutPower.off) { return; }

                SaveProfileToReg();

                // Only the Welcome effect is sent here. Lighting edits have already been sent as
                // they were made, while Welcome edits are not sent by the selection handlers.
                SendEffectToLM(LayoutMode.Welcome);
            }
        }

        /// <summary>
        /// Restores defaults by importing a bundled .reg file from the executing assembly's folder
        /// with regedit, waiting for it to exit, and reloading. Custom code picks the file first;
        /// for the remaining codes, keyboard type and the EC byte at 0x0740 decide. For example, a
        /// FourZone keyboard reading 0x06 with no matching custom code gets
        /// RGBKeyboardView_XSeries.reg, and everything else gets RGBKeyboardView.reg.
        /// </summary>
        public void LoadDefault()
        {
            byte temp_data = 0;
            IOdrvEC.READ(0x0740, ref temp_data);
            byte kb_bits = Convert.ToByte(temp_data);
            // Location is the full path of this assembly's file, so the .reg files must sit beside
            // it. Each branch builds "/s" followed by the quoted path, so a folder with spaces
            // stays one argument.
            string appDir = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            string filePath = null;

            if (m_Layout.custom_code == CustomCode.WelvolinComl)
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_Coml.reg\"";
            }
            else if (m_Layout.custom_code == CustomCode.Lormemex)
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_MK.reg\"";
            }
            else if (m_Layout.custom_code == CustomCode.DaldeRen)
            {
                // Within this custom code, the EC byte chooses among three files. 0x06 on a
                // FourZone keyboard gives one file, 0x07 on any type another, and every other
                // case, including 0x06 on a non-FourZone type, the third.
                if ((m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone) && (kb_bits == 0x06))
                {
                    filePath = $"/s \"" + appDir + "\\RGBKeyboardView_XSeries.reg\"";
                }
                else if (kb_bits == 0x07)
                {
                    filePath = $"/s \"" + appDir + "\\RGBKeyboardView_LM_SSeries.reg\"";
                }
                else
                {
                    filePath = $"/s \"" + appDir + "\\RGBKeyboardView_LM.reg\"";
                }
            }

            else if (m_Layout.custom_code == CustomCode.ZenviLor)
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_OPC.reg\"";
            }
            else if (m_Layout.custom_code == CustomCode.SOLRELOR)
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_SOLRELOR.reg\"";
            }
            else if (m_Layout.custom_code == CustomCode.BRATEVEL)
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_BRATEVEL.reg\"";
            }

            else if ((m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone) && (kb_bits == 0x06))
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView_XSeries.reg\"";
            }
            else
            {
                filePath = $"/s \"" + appDir + "\\RGBKeyboardView.reg\"";
            }
            // WaitForExit blocks the UI thread until regedit finishes. LoadStatusFromReg must only
            // read after the import has written its values.
            Process.Start(@"regedit.exe", filePath).WaitForExit();

            LoadStatusFromReg();

            //2.Load UI & Send KB effect
            if (m_LM.m_KB_Solution != LightingModel.RGBKB_Solution.EC)
            {
                // Setting both drop-downs to -1 first makes the next assignment raise
                // SelectionChanged even when the index is unchanged; the handlers return early on
                // -1. The profile selection then rebuilds mode, effect list and controls from the
                // reloaded tree.
                combobox_Profile.SelectedIndex = -1;
                combobox_Effect.SelectedIndex = -1;

                combobox_Profile.SelectedIndex = m_Layout.current_profile;
                //8.Send Effect to LightingModel
                SendEffectToLM(LayoutMode.Welcome);

                // Removes the power-off overlay so the reloaded settings can be edited right away.
                grid_Mask.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Loads the string dictionary for culture_name and adjusts font sizes, margins and widths
        /// that differ per language. An unlisted culture leaves dict without a Source, so an empty
        /// dictionary is merged and the strings already in place stay in use. Each call appends
        /// another merged dictionary, and WPF searches merged dictionaries from the last added, so
        /// the newest language wins.
        /// </summary>
        public void SetLanguage(string culture_name)
        {
            ResourceDictionary dict = new ResourceDictionary();
            switch (culture_name)
            {
                case "en-US":
                    // English keeps the XAML width of the effect drop-down. The tips text gets a
                    // 165-wide, 30-high box at (530, 132), which allows two lines at size 12.
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\en-US.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 16;
                    text_WelcomeMode.FontSize = 16;
                    text_clear.FontSize = 12;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 12;
                    text_kb_tips.Margin = new Thickness(530, 132, 0, 0);
                    text_kb_tips.Width = 165;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "zh-CN":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\zh-CN.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 16;
                    text_WelcomeMode.FontSize = 16;
                    text_clear.FontSize = 14;
                    combobox_Effect.FontSize = 14;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 14;
                    text_kb_tips.FontSize = 14;
                    text_kb_tips.Margin = new Thickness(510, 142, 0, 0);
                    text_kb_tips.Width = 185;
                    text_kb_tips.Height = 18;
                    text_question_tips.FontSize = 12;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "tr-TR":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\tr-Tr.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 12;
                    text_WelcomeMode.FontSize = 12;
                    text_clear.FontSize = 12;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(510, 132, 0, 0);
                    text_kb_tips.Width = 195;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "zh-TW":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\zh-TW.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 16;
                    text_WelcomeMode.FontSize = 16;
                    text_clear.FontSize = 14;
                    combobox_Effect.FontSize = 14;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 14;
                    text_kb_tips.FontSize = 14;
                    text_kb_tips.Margin = new Thickness(510, 142, 0, 0);
                    text_kb_tips.Width = 185;
                    text_kb_tips.Height = 18;
                    text_question_tips.FontSize = 12;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "de-DE":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\de-DE.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 16;
                    text_WelcomeMode.FontSize = 16;
                    text_clear.FontSize = 10;
                    combobox_Effect.FontSize = 12;
                    // Languages with longer effect names widen the effect drop-down from the
                    // stored original; with an original width of 150, German gives 165.
                    combobox_Effect.Width = orgWidth_combobox_Effect + 15;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(490, 142, 0, 0);
                    text_kb_tips.Width = 210;
                    text_kb_tips.Height = 18;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "hu-HU":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\hu-HU.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 12;
                    text_WelcomeMode.FontSize = 12;
                    text_clear.FontSize = 12;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect + 15;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(510, 132, 0, 0);
                    text_kb_tips.Width = 195;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 5, 0, 0);
                    combobox_direction.Width = 195;
                    break;
                case "ko-KR":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\ko-KR.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 16;
                    text_WelcomeMode.FontSize = 16;
                    text_clear.FontSize = 12;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(565, 132, 0, 0);
                    text_kb_tips.Width = 130;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 5, 0, 0);
                    combobox_direction.Width = 172;
                    break;
                case "ru-RU":
                    // Russian has two string sets chosen by custom code. The effect drop-down
                    // widens by 75 for one code and by 45 otherwise, so an original width of 150
                    // becomes 225 or 195.
                    if (m_Layout.custom_code == CustomCode.DNS)
                    {
                        dict.Source = new Uri(@"..\RGBKeyboardView\Language\ru-RU-DNS.xaml", UriKind.Relative);
                    }
                    else
                    {
                        dict.Source = new Uri(@"..\RGBKeyboardView\Language\ru-RU.xaml", UriKind.Relative);
                    }
                    text_LightingMode.FontSize = 13;
                    text_WelcomeMode.FontSize = 13;
                    text_clear.FontSize = 10;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect + ((m_Layout.custom_code == CustomCode.DNS) ? 75 : 45);
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(510, 132, 0, 0);
                    text_kb_tips.Width = 195;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 5, 0, 0);
                    combobox_direction.Width = 182;
                    break;
                case "ja-JP":
                    dict.Source = new Uri(@"..\RGBKeyboardView\Language\ja-JP.xaml", UriKind.Relative);
                    text_LightingMode.FontSize = 12;
                    text_WelcomeMode.FontSize = 12;
                    text_clear.FontSize = 12;
                    combobox_Effect.FontSize = 12;
                    combobox_Effect.Width = orgWidth_combobox_Effect;
                    text_cancelSelected.FontSize = 10;
                    text_kb_tips.FontSize = 10;
                    text_kb_tips.Margin = new Thickness(510, 142, 0, 0);
                    text_kb_tips.Width = 195;
                    text_kb_tips.Height = 30;
                    text_question_tips.FontSize = 10;
                    text_question_tips.Margin = new Thickness(12, 13, 0, 0);
                    combobox_direction.Width = 172;
                    break;
            }

            // For one custom code, strings are overlaid from the registry into the same dictionary
            // before it is merged. The overlay therefore works even when the culture matched no
            // case and dict has no Source.
            if (m_Layout.custom_code == CustomCode.Intel)
            {
                GamingCenter.Utility.LoadLanguageFromRegistry(culture_name, ref dict, "RGBKeyboard");
            }

            // Added to this control's own resources, so the strings apply only inside this view.
            this.Resources.MergedDictionaries.Add(dict);
        }

        /// <summary>
        /// Returns a new Thickness with each side shifted by its offset. For example, (10, 20, 0,
        /// 0) with left 5 and top -3 gives (15, 17, 0, 0). Thickness is a struct, so the caller's
        /// OriginMargin is unchanged.
        /// </summary>
        public static Thickness MarginOffset(Thickness OriginMargin, double left = 0, double top = 0, double right = 0, double bottom = 0)
        {
            return new Thickness(OriginMargin.Left + left, OriginMargin.Top + top, OriginMargin.Right + right, OriginMargin.Bottom + bottom);
        }
        #endregion

        #region "Method Layout/Power Status"

        private void SetLayoutPower(LayoutPower power)
        {
            if (power == LayoutPower.on)
            {
                // Only in Lighting mode does turning power on redraw the brightness bar, using the
                // Lighting effect's AC or DC level. The trigger is held at LightUpdate during the
                // call because the callers have already talked to the firmware. Afterwards the
                // trigger is set to WaitTrigger whatever it held before.
                if (m_Layout.GetCurrentMode().mode == LayoutMode.Lighting)
                {
                    Effect effect = m_Layout.GetCurrentLightingEffect();
                    m_Layout.trigger = LayoutTrigger.LightUpdate;
                    // Any PowerLineStatus other than Online, including Unknown, picks light_DC
                    // here.
                    uint light = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? effect.light : effect.light_DC;
                    SetLayoutLight(light);
                    m_Layout.trigger = LayoutTrigger.WaitTrigger;
                }
                // grid_Mask is declared after grid_Four_ME and the colour box, so it is drawn
                // above them. Collapsing it exposes the settings; making it Visible covers them
                // while power is off.
                grid_Mask.Visibility = Visibility.Collapsed;
            }
            else if (power == LayoutPower.off)
            {
                grid_Mask.Visibility = Visibility.Visible;
            }
        }

        //new way
        //1.LayoutTrigger.Profile, control profile dropdown
        private void SetLayoutMode(LayoutMode mode)
        {
            //Set mode in current profile
            m_Layout.GetCurrentPorfile().current_mode = mode;

            //1.lightingImage change color
            if (mode == LayoutMode.Lighting)
            {
                //Color Light mode
                text_LightingMode.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                // The mode is first stored in the current profile, because SetLayoutKeyboard and
                // SetLayoutEffectList read it back through GetCurrentMode. Each icon URI is built
                // from that icon's current source by cutting its 5-character suffix "n.png" or
                // "h.png" and appending the other. Both suffixes are the same length, so the cut
                // works whichever state the image is in.
                string string_uri_sun = img_LightingMode.Source.ToString();
                string string_uri_sun_head = string_uri_sun.Substring(0, string_uri_sun.Length - "n.png".Length);
                Uri uri_new_sun = new Uri(string_uri_sun_head + "h.png");
                BitmapImage bitmapimage_sun_LM = new BitmapImage(uri_new_sun);
                img_LightingMode.Source = bitmapimage_sun_LM;

                //Grey Welcome mode
                text_WelcomeMode.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                string string_uri_moon = img_WelcomeMode.Source.ToString();
                Uri uri_new_moon = new Uri(string_uri_moon.Substring(0, string_uri_moon.Length - "h.png".Length) + "n.png");
                BitmapImage bitmapimage_sun_WM = new BitmapImage(uri_new_moon);
                img_WelcomeMode.Source = bitmapimage_sun_WM;
            }
            else
            {
                //Grey light mode
                text_LightingMode.Foreground = new SolidColorBrush(Color.FromRgb(7, 63, 76));
                string string_uri_sun = img_LightingMode.Source.ToString();
                string string_uri_sun_head = string_uri_sun.Substring(0, string_uri_sun.Length - "h.png".Length);
                Uri uri_new_sun = new Uri(string_uri_sun_head + "n.png");
                BitmapImage bitmapimage_sun_LM = new BitmapImage(uri_new_sun);
                img_LightingMode.Source = bitmapimage_sun_LM;

                //Color welcome mode
                text_WelcomeMode.Foreground = new SolidColorBrush(Color.FromRgb(255, 184, 59));
                // The active mode's label gets the colour (255, 184, 59) and the inactive one (7,
                // 63, 76); the two branches are mirror images.
                string string_uri_moon = img_WelcomeMode.Source.ToString();
                Uri uri_new_moon = new Uri(string_uri_moon.Substring(0, string_uri_moon.Length - "n.png".Length) + "h.png");
                BitmapImage bitmapimage_sun_WM = new BitmapImage(uri_new_moon);
                img_WelcomeMode.Source = bitmapimage_sun_WM;
            }

            //2.keyboard effect
            SetLayoutKeyboard();

            //3. Combobox_effect
            SetLayoutEffectList(mode);
        }

        //LayoutTrigger Profile check m_layout current_profile
        private void SetLayoutEffectList(LayoutMode mode)
        {
            //1.Hidden Combbox item
            foreach (ComboBoxItem item in combobox_Effect.Items)
            {
                // All 20 items are collapsed first, then only those supported by this solution,
                // keyboard type, mode and custom code are shown again. The selection handlers
                // treat a collapsed item as not selectable and step past it.
                item.Visibility = Visibility.Collapsed;
            }

            //2. unhidden effect mode
            if (mode == LayoutMode.Lighting)
            {
                // ME keyboards offer thirteen Lighting effects; FourZone offers six, including
                // Flash and Mix, which ME does not.
                if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.ITE)
                {
                    if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
                    {
                        comboBoxItem_Single.Visibility = Visibility.Visible;
                        comboBoxItem_Breathing.Visibility = Visibility.Visible;
                        comboBoxItem_Wave.Visibility = Visibility.Visible;
                        comboBoxItem_Reactive.Visibility = Visibility.Visible;
                        comboBoxItem_Rainbow.Visibility = Visibility.Visible;
                        comboBoxItem_Ripple.Visibility = Visibility.Visible;
                        comboBoxItem_Raindrop.Visibility = Visibility.Visible;
                        comboBoxItem_Marquee.Visibility = Visibility.Visible;
                        comboBoxItem_Aurora.Visibility = Visibility.Visible;
                        comboBoxItem_Spark.Visibility = Visibility.Visible;
                        comboBoxItem_Music.Visibility = Visibility.Visible;
                        comboBoxItem_UserMode.Visibility = Visibility.Visible;
                        comboBoxItem_GamingMode.Visibility = Visibility.Visible;
                        // Three extra Lighting effects are offered only for one custom code.
                        // SetLayoutEffectVision and SendEffectToLM handle them like the rest, with
                        // 7 colours for Neon and 3 for Stack and Impact.
                        if (m_Layout.custom_code == CustomCode.Briratix)
                        {
                            comboBoxItem_Neon.Visibility = Visibility.Visible;
                            comboBoxItem_Stack.Visibility = Visibility.Visible;
                            comboBoxItem_Impact.Visibility = Visibility.Visible;
                        }
                    }
                    else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
                    {
                        comboBoxItem_Single.Visibility = Visibility.Visible;
                        comboBoxItem_Breathing.Visibility = Visibility.Visible;
                        comboBoxItem_Wave.Visibility = Visibility.Visible;
                        comboBoxItem_Rainbow.Visibility = Visibility.Visible;
                        comboBoxItem_Flash.Visibility = Visibility.Visible;
                        comboBoxItem_Mix.Visibility = Visibility.Visible;
                    }
                }
                else if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.EC)
                {
                    // EC keyboards offer only Single, Multiple and Rainbow in Lighting mode and
                    // nothing in Welcome mode, so every Welcome item stays collapsed for them.
                    comboBoxItem_Single.Visibility = Visibility.Visible;
                    comboBoxItem_Multiple.Visibility = Visibility.Visible;
                    comboBoxItem_Rainbow.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // ME keyboards have a shorter Welcome list without Single; FourZone offers the
                // same six effects in both modes.
                if (m_LM.m_KB_Solution == LightingModel.RGBKB_Solution.ITE)
                {
                    if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
                    {
                        comboBoxItem_Breathing.Visibility = Visibility.Visible;
                        comboBoxItem_Wave.Visibility = Visibility.Visible;
                        comboBoxItem_Rainbow.Visibility = Visibility.Visible;
                        comboBoxItem_Raindrop.Visibility = Visibility.Visible;
                        comboBoxItem_Marquee.Visibility = Visibility.Visible;
                        // One custom code also gets RippleO in Welcome mode only.
                        if (m_Layout.custom_code == CustomCode.ZenviLor)
                        {
                            comboBoxItem_RippleO.Visibility = Visibility.Visible;
                        }
                    }
                    else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
                    {
                        comboBoxItem_Single.Visibility = Visibility.Visible;
                        comboBoxItem_Breathing.Visibility = Visibility.Visible;
                        comboBoxItem_Wave.Visibility = Visibility.Visible;
                        comboBoxItem_Rainbow.Visibility = Visibility.Visible;
                        comboBoxItem_Flash.Visibility = Visibility.Visible;
                        comboBoxItem_Mix.Visibility = Visibility.Visible;
                    }
                }
            }

            //3. Set Current effect
            Mode profile_mode = m_Layout.GetCurrentMode();
            // Setting -1 first forces a SelectionChanged even when the new index equals the old
            // one, so SetLayoutEffectVision always runs for the new mode or profile. The index is
            // the LayoutEffect value, so the item order in XAML must follow the enum order.
            combobox_Effect.SelectedIndex = -1;
            combobox_Effect.SelectedIndex = (int)profile_mode.current_effect;
        }

        //LayoutTrigger Effect => check m_Layout combobox_Effect.SelectedIndex
        private void SetLayoutEffectVision()
        {
            // Shows the controls each effect uses. Swatches rec_color_0..6 appear in the same
            // counts SendEffectToLM sends: 1 or 4 for Single, 7 for most animated effects, 3 for
            // Stack and Impact, none for Rainbow, Music or UserMode. Per-key editing and tips
            // appear only for UserMode, and the direction drop-down is enabled only for the Wave
            // group. The current effect's values then go to the bar, speed, direction, swatch and
            // colour-pad helpers, which send to the firmware only when the trigger is idle.
            LayoutEffect effect = (LayoutEffect)(combobox_Effect.SelectedIndex);
            switch (effect)
            {
                case LayoutEffect.Single:
                    //color
                    rec_color_0.Visibility = Visibility.Visible;
                    // Single shows four swatches on FourZone, one per zone, and one swatch on
                    // every other keyboard type.
                    if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
                    {
                        rec_color_1.Visibility = Visibility.Visible;
                        rec_color_2.Visibility = Visibility.Visible;
                        rec_color_3.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        rec_color_1.Visibility = Visibility.Hidden;
                        rec_color_2.Visibility = Visibility.Hidden;
                        rec_color_3.Visibility = Visibility.Hidden;
                    }
                    rec_color_4.Visibility = Visibility.Hidden;
                    rec_color_5.Visibility = Visibility.Hidden;
                    rec_color_6.Visibility = Visibility.Hidden;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;

                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
                //New for GamingMode in combobox_effect
                case LayoutEffect.GamingMode:
                    //color
                    rec_color_0.Visibility = Visibility.Visible;
                    rec_color_1.Visibility = Visibility.Hidden;
                    rec_color_2.Visibility = Visibility.Hidden;
                    rec_color_3.Visibility = Visibility.Hidden;
                    rec_color_4.Visibility = Visibility.Hidden;
                    rec_color_5.Visibility = Visibility.Hidden;
                    rec_color_6.Visibility = Visibility.Hidden;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;
                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
                // Multiple changes no swatch visibility, so the swatches shown for the previous
                // effect remain. Only keyboard editing, tips, direction and the edit controls are
                // switched off.
                case LayoutEffect.Multiple:
                    layout_kb.IsEnabled = false;

                    img_tips.Visibility = Visibility.Hidden;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    combobox_direction.IsEnabled = false;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;
                    break;
                case LayoutEffect.Breathing:
                case LayoutEffect.Raindrop:
                case LayoutEffect.Marquee:
                case LayoutEffect.Mix:
                case LayoutEffect.Neon:
                // This group shows all seven swatches and leaves direction disabled. The next
                // group differs only in enabling the direction drop-down.
                case LayoutEffect.RippleO:
                    //color
                    rec_color_0.Visibility = Visibility.Visible;
                    rec_color_1.Visibility = Visibility.Visible;
                    rec_color_2.Visibility = Visibility.Visible;
                    rec_color_3.Visibility = Visibility.Visible;
                    rec_color_4.Visibility = Visibility.Visible;
                    rec_color_5.Visibility = Visibility.Visible;
                    rec_color_6.Visibility = Visibility.Visible;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;

                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
                // Effects in this group are the ones SetLayoutDirection gives direction items to:
                // left/right (and top/bottom on ME) for Wave, left/right and Sync for Flash, and
                // Auto/OnKeyPressed for the rest.
                case LayoutEffect.Wave:
                case LayoutEffect.Reactive:
                case LayoutEffect.Ripple:
                case LayoutEffect.Aurora:
                case LayoutEffect.Spark:
                case LayoutEffect.Flash:
                    //color
                    rec_color_0.Visibility = Visibility.Visible;
                    rec_color_1.Visibility = Visibility.Visible;
                    rec_color_2.Visibility = Visibility.Visible;
                    rec_color_3.Visibility = Visibility.Visible;
                    rec_color_4.Visibility = Visibility.Visible;
                    rec_color_5.Visibility = Visibility.Visible;
                    rec_color_6.Visibility = Visibility.Visible;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;

                    //direction
                    combobox_direction.IsEnabled = true;
                    break;
                // Stack and Impact use three swatches, matching the three colours SendEffectToLM
                // copies for them.
                case LayoutEffect.Stack:
                case LayoutEffect.Impact:
                    rec_color_0.Visibility = Visibility.Visible;
                    rec_color_1.Visibility = Visibility.Visible;
                    rec_color_2.Visibility = Visibility.Visible;
                    rec_color_3.Visibility = Visibility.Hidden;
                    rec_color_4.Visibility = Visibility.Hidden;
                    rec_color_5.Visibility = Visibility.Hidden;
                    rec_color_6.Visibility = Visibility.Hidden;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;

                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
                // Rainbow and Music hide every swatch; SendEffectToLM sends no colours for them.
                case LayoutEffect.Rainbow:
                case LayoutEffect.Music:
                    //color
                    rec_color_0.Visibility = Visibility.Hidden;
                    rec_color_1.Visibility = Visibility.Hidden;
                    rec_color_2.Visibility = Visibility.Hidden;
                    rec_color_3.Visibility = Visibility.Hidden;
                    rec_color_4.Visibility = Visibility.Hidden;
                    rec_color_5.Visibility = Visibility.Hidden;
                    rec_color_6.Visibility = Visibility.Hidden;
                    img_edit_color.Visibility = Visibility.Hidden;
                    text_cancelSelected.Visibility = Visibility.Hidden;

                    //keyboard
                    layout_kb.IsEnabled = false;
                    text_kb_tips.Visibility = Visibility.Hidden;
                    img_tips.Visibility = Visibility.Hidden;

                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
                // UserMode is the only effect that enables the keyboard view for per-key
                // selection, with its edit-colour button, cancel text and tips.
                case LayoutEffect.UserMode:
                    rec_color_0.Visibility = Visibility.Hidden;
                    rec_color_1.Visibility = Visibility.Hidden;
                    rec_color_2.Visibility = Visibility.Hidden;
                    rec_color_3.Visibility = Visibility.Hidden;
                    rec_color_4.Visibility = Visibility.Hidden;
                    rec_color_5.Visibility = Visibility.Hidden;
                    rec_color_6.Visibility = Visibility.Hidden;
                    img_edit_color.Visibility = Visibility.Visible;
                    text_cancelSelected.Visibility = Visibility.Visible;

                    //keyboard
                    layout_kb.IsEnabled = true;
                    text_kb_tips.Visibility = Visibility.Visible;
                    img_tips.Visibility = Visibility.Visible;

                    //direction
                    combobox_direction.IsEnabled = false;
                    break;
            }

            //1. Set keyboard effect
            Mode mode = m_Layout.GetCurrentMode();
            // The current effect is read after the switch. The caller has already stored the newly
            // selected effect in the mode, so these values belong to the effect just chosen.
            Effect current_effect = m_Layout.GetCurrentEffect();
            if (mode.mode == LayoutMode.Lighting && SystemParameters.PowerLineStatus == PowerLineStatus.Offline)
            {
                SetLayoutLight(current_effect.light_DC);
            }
            else
            {
                SetLayoutLight(current_effect.light);
            }
            // Speed has a single value for AC and battery. Direction, swatch colours and the
            // colour pad image are then updated from the same effect.
            SetLayoutSpeed(current_effect.speed);
            SetLayoutDirection(current_effect);
            SetLayoutColor(current_effect);
            SetLayoutColorPad(current_effect);
        }

        //LayoutTrigger Light
        private void SetLayoutLight(uint level)
        {
            Mode mode = m_Layout.GetCurrentMode();
            //1.UI
            string string_uri = img_brightness_bar.Source.ToString();
            // The bar image is chosen by replacing the 6-character suffix of its current source;
            // for level 1, "…03.png" becomes "…01.png". A level above 4 matches no case, so the
            // image stays as it was, but the level is still stored below.
            string string_uri_head = string_uri.Substring(0, string_uri.Length - "00.png".Length);

            switch (level)
            {
                case 0:
                    Uri uri_brightness0 = new Uri(string_uri_head + "00.png");
                    BitmapImage bitmap_brightness0 = new BitmapImage(uri_brightness0);
                    img_brightness_bar.Source = bitmap_brightness0;
                    break;
                case 1:
                    Uri uri_brightness1 = new Uri(string_uri_head + "01.png");
                    BitmapImage bitmap_brightness1 = new BitmapImage(uri_brightness1);
                    img_brightness_bar.Source = bitmap_brightness1;
                    break;
                case 2:
                    Uri uri_brightness2 = new Uri(string_uri_head + "02.png");
                    BitmapImage bitmap_brightness2 = new BitmapImage(uri_brightness2);
                    img_brightness_bar.Source = bitmap_brightness2;
                    break;
                case 3:
                    Uri uri_brightness3 = new Uri(string_uri_head + "03.png");
                    BitmapImage bitmap_brightness3 = new BitmapImage(uri_brightness3);
                    img_brightness_bar.Source = bitmap_brightness3;
                    break;
                case 4:
                    Uri uri_brightness4 = new Uri(string_uri_head + "04.png");
                    BitmapImage bitmap_brightness4 = new BitmapImage(uri_brightness4);
                    img_brightness_bar.Source = bitmap_brightness4;
                    break;
            }

            //2.Set Layout Value to special effect member
            Effect effect = m_Layout.GetCurrentEffect();
            if (mode.mode == LayoutMode.Lighting && SystemParameters.PowerLineStatus == PowerLineStatus.Offline)
            {
                // The level goes into light_DC only in Lighting mode with PowerLineStatus Offline;
                // in Welcome mode, or on AC, it goes into light.
                effect.light_DC = level;
            }
            else
            {
                effect.light = level;
            }

            //3.Send to WMI Event with current profile, current mode, current effect
            if (mode.mode == LayoutMode.Lighting)
            {
                // The effect is sent only in Lighting mode and only while no other handler holds
                // the trigger. During profile, mode or effect changes, the brightness is stored
                // and shown but left for the owning handler to send.
                if (m_Layout.trigger == LayoutTrigger.WaitTrigger)
                {
                    SendEffectToLM(LayoutMode.Lighting);
                }
            }
        }

        //LayoutTrigger Speed
        private void SetLayoutSpeed(uint level)
        {
            // Works like SetLayoutLight with one value for both power sources. The bar image
            // suffix is "00.png" through "04.png", and any level above 3 shows the "04.png" image.
            Mode mode = m_Layout.GetCurrentMode();
            //1.UI
            string string_uri = img_speed_bar.Source.ToString();
            string string_uri_head = string_uri.Substring(0, string_uri.Length - "00.png".Length);

            switch (level)
            {
                case 0:
                    Uri uri_speed0 = new Uri(string_uri_head + "00.png");
                    BitmapImage bitmap_speed0 = new BitmapImage(uri_speed0);
                    img_speed_bar.Source = bitmap_speed0;
                    break;
                case 1:
                    Uri uri_speed1 = new Uri(string_uri_head + "01.png");
                    BitmapImage bitmap_speed1 = new BitmapImage(uri_speed1);
                    img_speed_bar.Source = bitmap_speed1;
                    break;
                case 2:
                    Uri uri_speed2 = new Uri(string_uri_head + "02.png");
                    BitmapImage bitmap_speed2 = new BitmapImage(uri_speed2);
                    img_speed_bar.Source = bitmap_speed2;
                    break;
                case 3:
                    Uri uri_speed3 = new Uri(string_uri_head + "03.png");
                    BitmapImage bitmap_speed3 = new BitmapImage(uri_speed3);
                    img_speed_bar.Source = bitmap_speed3;
                    break;
                case 4:
                default:
                    Uri uri_speed4 = new Uri(string_uri_head + "04.png");
                    BitmapImage bitmap_speed4 = new BitmapImage(uri_speed4);
                    img_speed_bar.Source = bitmap_speed4;
                    break;
            }

            //2.Set Layout Value to special effect member
            Effect current_effect = m_Layout.GetCurrentEffect();
            // The level is stored unclamped; the buttons keep it within 0–4, and clicks on the bar
            // yield only 0–4.
            current_effect.speed = level;

            //3.Send to WMI Event with current profile, current mode, current effect
            if (mode.mode == LayoutMode.Lighting)
            {
                // Like brightness, the speed is sent only in Lighting mode and only when the
                // trigger is idle.
                if (m_Layout.trigger == LayoutTrigger.WaitTrigger)
                {
                    SendEffectToLM(LayoutMode.Lighting);
                }
            }
        }

        //LayoutTrigger Direction
        private void SetLayoutDirection(Effect effect)
        {
            // Shows only the direction items valid for this effect and then selects the stored
            // direction. With every item collapsed, as for most effects, the drop-down still shows
            // whatever index it already had.
            switch (effect.effect)
            {
                case LayoutEffect.Wave:
                    //speed
                    comboBoxItem_LR.Visibility = Visibility.Visible;
                    comboBoxItem_RL.Visibility = Visibility.Visible;
                    // Top/bottom directions for Wave are offered only on ME keyboards; FourZone
                    // gets left/right only.
                    if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
                    {
                        comboBoxItem_BT.Visibility = Visibility.Visible;
                        comboBoxItem_TB.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        comboBoxItem_BT.Visibility = Visibility.Collapsed;
                        comboBoxItem_TB.Visibility = Visibility.Collapsed;
                    }
                    comboBoxItem_OnKeyPressed.Visibility = Visibility.Collapsed;
                    comboBoxItem_Auto.Visibility = Visibility.Collapsed;
                    comboBoxItem_Sync.Visibility = Visibility.Collapsed;
                    break;

                // Flash offers left/right plus Sync, and never top/bottom.
                case LayoutEffect.Flash:
                    //speed
                    comboBoxItem_LR.Visibility = Visibility.Visible;
                    comboBoxItem_RL.Visibility = Visibility.Visible;
                    comboBoxItem_BT.Visibility = Visibility.Collapsed;
                    comboBoxItem_TB.Visibility = Visibility.Collapsed;
                    comboBoxItem_OnKeyPressed.Visibility = Visibility.Collapsed;
                    comboBoxItem_Auto.Visibility = Visibility.Collapsed;

                    //Flash in Single other zone Skip Other Zone
                    comboBoxItem_Sync.Visibility = Visibility.Visible;
                    break;
                // These reactive effects use Auto or OnKeyPressed instead of a spatial direction.
                case LayoutEffect.Reactive:
                case LayoutEffect.Ripple:
                case LayoutEffect.Aurora:
                case LayoutEffect.Spark:
                    //speed
                    comboBoxItem_LR.Visibility = Visibility.Collapsed;
                    comboBoxItem_RL.Visibility = Visibility.Collapsed;
                    comboBoxItem_BT.Visibility = Visibility.Collapsed;
                    comboBoxItem_TB.Visibility = Visibility.Collapsed;
                    comboBoxItem_OnKeyPressed.Visibility = Visibility.Visible;
                    comboBoxItem_Auto.Visibility = Visibility.Visible;
                    comboBoxItem_Sync.Visibility = Visibility.Collapsed;
                    break;
                default:
                    //speed
                    comboBoxItem_LR.Visibility = Visibility.Collapsed;
                    comboBoxItem_RL.Visibility = Visibility.Collapsed;
                    comboBoxItem_BT.Visibility = Visibility.Collapsed;
                    comboBoxItem_TB.Visibility = Visibility.Collapsed;
                    comboBoxItem_OnKeyPressed.Visibility = Visibility.Collapsed;
                    comboBoxItem_Auto.Visibility = Visibility.Collapsed;
                    comboBoxItem_Sync.Visibility = Visibility.Collapsed;
                    break;
            }

            // The index equals the LayoutDirection value, so the XAML item order must follow that
            // enum. Setting it fires combobox_direction_SelectionChanged, which writes the same
            // value back and sends only when the trigger is idle. The -1 load default leaves the
            // selection untouched.
            int direction = (int)effect.direction;
            if (direction != -1) { combobox_direction.SelectedIndex = direction; }

            return;
        }

        //LayoutTrigger Color
        private void SetLayoutColor(Effect effect)
        {
            // Paints rec_color_0 through rec_color_{color_block - 1} from the effect's colours,
            // finding each rectangle by name. With color_block 3, swatches 0, 1 and 2 are painted
            // and 3–6 keep their previous fill. It requires color_block ≤ 7 and at least
            // color_block entries in color.
            if (effect.color == null)
            {
                return;
            }
            for (int i = 0; i < (int)effect.color_block; i++)
            {
                (this.FindName($"rec_color_{i}") as Rectangle).Fill = new SolidColorBrush(Color.FromRgb(effect.color[i].R, effect.color[i].G, effect.color[i].B));// rec_color0
            }
        }

        private void SetLayoutColorPad(Effect effect)
        {
            if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
            {
                string string_uri = img_color_plate.Source.ToString();
                // Only the second-generation ME types switch the colour pad image. The last 5
                // characters (one digit plus ".png") are replaced with "3.png" for Single and
                // UserMode and with "1.png" for every other effect.
                string string_uri_head = string_uri.Substring(0, string_uri.Length - "0.png".Length);

                switch (effect.effect)
                {
                    case LayoutEffect.Single:
                    case LayoutEffect.UserMode:
                        Uri uri_colorplate3 = new Uri(string_uri_head + "3.png");
                        BitmapImage bitmap_colorplate3 = new BitmapImage(uri_colorplate3);
                        img_color_plate.Source = bitmap_colorplate3;
                        break;
                    default:
                        Uri uri_colorplate1 = new Uri(string_uri_head + "1.png");
                        BitmapImage bitmap_colorplate1 = new BitmapImage(uri_colorplate1);
                        img_color_plate.Source = bitmap_colorplate1;
                        break;
                }
            }
        }

        //LayoutTrigger Keyboard
        private void SetLayoutKeyboard()
        {
            // Reloads the per-key colours of the current profile's UserMode effect into the
            // keyboard view, for ME keyboards in Lighting mode only. The key is built with
            // lower-case "profile", "mode" and "effect". Windows registry key names are
            // case-insensitive, so it reaches the key SaveProfileToReg writes as
            // Profile/Mode/Effect.
            if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
            {
                string profile = "profile" + m_Layout.current_profile.ToString();
                LayoutMode mode = m_Layout.GetCurrentMode().mode; //Control KB Customize by Lighting Mode
                // In Welcome mode the keyboard view keeps the colours it last loaded.
                if (mode != LayoutMode.Lighting) { return; }
                string key_mode = $"mode{(int)mode}";
                string key_effect = $"effect{(int)(LayoutEffect.UserMode)}";
                string key_KB = (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102) ? "KB1" : "KB0";
                //Set Keyboard UI
                {
                    string key_KBColor = $@"RGBKeyboardView\ME\{profile}\{key_mode}\{key_effect}\{key_KB}";
                    // The effect part uses LayoutEffect.UserMode's value, so the path ends in
                    // effect12\KB0 or effect12\KB1, as in LoadStatusFromReg.
                    LoadKBColorFromReg(key_KBColor);
                }
            }
        }

        //LayoutTrigger Customize
        private void SetCustomize()
        {
            // Reads the registry version (default "0.00"), the target name from the root key and
            // the custom code (default 0). The constructor calls this before LoadStatusFromReg and
            // LoadKBView, because the effect lists, language layout and default file all branch on
            // custom_code.
            m_Layout.reg_version = Convert.ToString(RegistryValueRead(@"RGBKeyboardView", "Version", "0.00"));
            m_Layout.custom_name = Convert.ToString(RegistryValueRead(@"", "Target", ""));
            // layout_kb receives both the custom code and the keyboard type, so it can lay out the
            // keys before any per-key colour buffer is loaded into it.
            m_Layout.custom_code = (CustomCode)Convert.ToInt32(RegistryValueRead(@"Customize", "CustomizeTarget", 0));
            //KBType
            layout_kb.SetKBType(m_Layout.custom_code, m_LM.m_KB_Type);
        }

        /// <summary>
        /// Applies rec_color_cover's colour to whatever ShowColorBox targeted, identified by
        /// grid_color_box.Uid. The edit-colour image's name means the keyboard's selected keys:
        /// they get the colour, and SendColorToLM(0) resends the keyboard. Any other Uid is a
        /// swatch name; its Tag gives the colour index that is written into the current effect and
        /// sent as one colour.
        /// </summary>
        private void ApplyColorPad()
        {
            //keyboard
            if (grid_color_box.Uid == img_edit_color.Name)//keyboard
            {
                SolidColorBrush solidcolorbrush_color_cover = (SolidColorBrush)(rec_color_cover.Fill);
                LightingModel.RGB_S buffer_RGB = new LightingModel.RGB_S() { ID = 0, R = solidcolorbrush_color_cover.Color.R, G = solidcolorbrush_color_cover.Color.G, B = solidcolorbrush_color_cover.Color.B };
                layout_kb.SetSelectedColor(buffer_RGB);
                // In UserMode, SendColorToLM ignores the index and sends the whole per-key buffer,
                // which now contains the colour just set.
                SendColorToLM(0);
            }
            //color
            else
            {
                //1.Select Effect color
                Rectangle rec_color_X = (this.FindName(grid_color_box.Uid) as Rectangle);
                // The cover's brush must be a SolidColorBrush; every path in this file that sets
                // rec_color_cover.Fill assigns one.
                SolidColorBrush solidcolorbrush_color_cover = (SolidColorBrush)(rec_color_cover.Fill);
                rec_color_X.Fill = solidcolorbrush_color_cover;
                // Tag holds "0" to "6" from the XAML; rec_color_4 has Tag 4, so color[4] is
                // changed. The swatch shares the cover's brush instance.
                int color_index = Convert.ToInt32(rec_color_X.Tag);

                //2.Set to Layout Current effect
                Effect current_effect = m_Layout.GetCurrentEffect();
                // Writes into the current effect of the current mode, so the change reaches the
                // registry only when Save calls SaveProfileToReg.
                current_effect.color[color_index].R = solidcolorbrush_color_cover.Color.R;
                current_effect.color[color_index].G = solidcolorbrush_color_cover.Color.G;
                current_effect.color[color_index].B = solidcolorbrush_color_cover.Color.B;

                //3.Send color to LM
                SendColorToLM(color_index);

                //4. Set next nonhidden rec_color[x]
                color_index++;
                // The index wraps after the last swatch: 5 becomes 6, and 6 becomes 7 and then 0.
                color_index = (color_index > 6) ? 0 : color_index;
                if ((this.FindName($"rec_color_{color_index}") as Rectangle).Visibility == Visibility.Hidden)
                {
                    Rectangle rec_color_0 = this.FindName($"rec_color_{0}") as Rectangle;
                }
            }
        }

        /// <summary>
        /// Writes the Lighting effect's brightness for the current power source to the lighting
        /// model: light on AC, light_DC for any other PowerLineStatus. PowerOn calls this before
        /// switching the lights on.
        /// </summary>
        private void SyncACDCLightToLM()
        {
            //ToLM
            Effect effect = m_Layout.GetCurrentLightingEffect();
            uint light = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? effect.light : effect.light_DC;
            m_LM.LM_SaveLightingLevel(light);
        }

        //LayoutMode Lighting or Welcome => SendUItoWMI
        private void SendEffectToLM(LayoutMode layout_mode)
        {
            //1.Receive parameter form layout by get current effect
            Effect effect = null;
            // Builds one complete effect command from the current Lighting or Welcome effect and
            // sends it with NOT_SAVE. The colour count depends on the effect: Rainbow and Music
            // send the empty default, Stack and Impact 3, Single 1 on ME or 4 on FourZone,
            // UserMode the keyboard view's per-key buffer, GamingMode a 126-entry buffer, and the
            // rest 7. Each copy requires effect.color to hold at least that many entries.
            RGBKB_Mode lm_mode = RGBKB_Mode.NA;
            if (layout_mode == LayoutMode.Lighting)
            {
                effect = m_Layout.GetCurrentLightingEffect();
                lm_mode = RGBKB_Mode.Lighting;
            }
            else
            {
                effect = m_Layout.GetCurrentWelcomeEffect();
                lm_mode = RGBKB_Mode.Welcome;
            }
            // These defaults are sent as they are for effects that set no colour, and for Single
            // on a keyboard that is neither ME nor FourZone: effect Single, empty colour set,
            // level 0, speed 0, no direction.
            RGBKB_Effect lm_effect = RGBKB_Effect.Single;
            RGBKB_Color lm_color = new RGBKB_Color(false, 0);
            uint lm_light = 0;
            uint lm_speed = 0;
            RGBKB_Direction lm_direction = RGBKB_Direction.None;

            //2. Set effect to lmef color
            LayoutEffect layoutEffect = effect.effect;
            switch (layoutEffect)
            {
                case LayoutEffect.Single:
                    lm_effect = RGBKB_Effect.Single;
                    if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_1st ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_101 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_102 ||
                        m_LM.m_KB_Type == LightingModel.RGBKB_Type.MEZone_2nd_Intel)
                    {
                        lm_color = new RGBKB_Color(false, 1);
                        lm_color.ColorBuffer[0].R = effect.color[0].R;
                        lm_color.ColorBuffer[0].G = effect.color[0].G;
                        lm_color.ColorBuffer[0].B = effect.color[0].B;
                    }
                    else if (m_LM.m_KB_Type == LightingModel.RGBKB_Type.FourZone)
                    {
                        lm_color = new RGBKB_Color(true, 4);
                        for (int j = 0; j < 4; j++)
                        {
                            lm_color.ColorBuffer[j].R = effect.color[j].R;
                            lm_color.ColorBuffer[j].G = effect.color[j].G;
                            lm_color.ColorBuffer[j].B = effect.color[j].B;
                        }
                    }
                    break;
                case LayoutEffect.Breathing:
                    lm_effect = RGBKB_Effect.Breathing;
                    // Seven colours are copied by position; colour j of the layout becomes buffer
                    // entry j.
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Wave:
                    lm_effect = RGBKB_Effect.Wave;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Reactive:
                    lm_effect = RGBKB_Effect.Reactive;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                // Rainbow and Music leave lm_color at the empty default created above.
                case LayoutEffect.Rainbow:
                    lm_effect = RGBKB_Effect.Rainbow;
                    break;
                case LayoutEffect.Ripple:
                    lm_effect = RGBKB_Effect.Ripple;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Raindrop:
                    lm_effect = RGBKB_Effect.Raindrop;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Marquee:
                    lm_effect = RGBKB_Effect.Marquee;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Aurora:
                    lm_effect = RGBKB_Effect.Aurora;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Spark:
                    lm_effect = RGBKB_Effect.Spark;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Music:
                    lm_effect = RGBKB_Effect.Music;
                    break;
                case LayoutEffect.UserMode:
                    lm_effect = RGBKB_Effect.UserMode;
                    // UserMode takes the per-key buffer straight from the keyboard view, so
                    // unsaved per-key edits are included.
                    lm_color = layout_kb.GetKBColorRGBBuffer();
                    break;
                case LayoutEffect.GamingMode:
                    // GamingMode is sent to the firmware as a UserMode effect with 126 per-key
                    // entries. Only indices 45, 65–67, 98 and 118–120 get the effect's first
                    // colour; every other entry keeps the buffer's initial value.
                    lm_effect = RGBKB_Effect.UserMode;
                    lm_color = new RGBKB_Color(false, 126);
                    lm_color.ColorBuffer[45].R = effect.color[0].R;// Esc
                    lm_color.ColorBuffer[45].G = effect.color[0].G;
                    lm_color.ColorBuffer[45].B = effect.color[0].B;
                    lm_color.ColorBuffer[65].R = effect.color[0].R;// W
                    lm_color.ColorBuffer[65].G = effect.color[0].G;
                    lm_color.ColorBuffer[65].B = effect.color[0].B;
                    lm_color.ColorBuffer[66].R = effect.color[0].R;// S
                    lm_color.ColorBuffer[66].G = effect.color[0].G;
                    lm_color.ColorBuffer[66].B = effect.color[0].B;
                    lm_color.ColorBuffer[67].R = effect.color[0].R;// D
                    lm_color.ColorBuffer[67].G = effect.color[0].G;
                    lm_color.ColorBuffer[67].B = effect.color[0].B;
                    lm_color.ColorBuffer[98].R = effect.color[0].R;// Tab
                    lm_color.ColorBuffer[98].G = effect.color[0].G;
                    lm_color.ColorBuffer[98].B = effect.color[0].B;
                    lm_color.ColorBuffer[118].R = effect.color[0].R;// A
                    lm_color.ColorBuffer[118].G = effect.color[0].G;
                    lm_color.ColorBuffer[118].B = effect.color[0].B;
                    lm_color.ColorBuffer[119].R = effect.color[0].R;// S
                    lm_color.ColorBuffer[119].G = effect.color[0].G;
                    lm_color.ColorBuffer[119].B = effect.color[0].B;
                    lm_color.ColorBuffer[120].R = effect.color[0].R;// D
                    lm_color.ColorBuffer[120].G = effect.color[0].G;
                    lm_color.ColorBuffer[120].B = effect.color[0].B;
                    break;
                case LayoutEffect.Flash:
                    lm_effect = RGBKB_Effect.Flash;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Mix:
                    lm_effect = RGBKB_Effect.Mix;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Neon:
                    lm_effect = RGBKB_Effect.Neon;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Stack:
                    lm_effect = RGBKB_Effect.Stack;
                    lm_color = new RGBKB_Color(true, 3);
                    for (int j = 0; j < 3; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.Impact:
                    lm_effect = RGBKB_Effect.Impact;
                    lm_color = new RGBKB_Color(true, 3);
                    for (int j = 0; j < 3; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
                case LayoutEffect.RippleO:
                    lm_effect = RGBKB_Effect.RippleO;
                    lm_color = new RGBKB_Color(true, 7);
                    for (int j = 0; j < 7; j++)
                    {
                        lm_color.ColorBuffer[j].R = effect.color[j].R;
                        lm_color.ColorBuffer[j].G = effect.color[j].G;
                        lm_color.ColorBuffer[j].B = effect.color[j].B;
                    }
                    break;
            }

            // The DC level is used only for Lighting mode with PowerLineStatus Offline; Welcome
            // mode and every other power state use light. Speed is passed on unchanged.
            if (lm_mode == RGBKB_Mode.Lighting && SystemParameters.PowerLineStatus == PowerLineStatus.Offline)
            {
                lm_light = effect.light_DC;
            }
            else
            {
                lm_light = effect.light;
            }
            lm_speed = effect.speed;
            //Direction

            switch (effect.direction)
            {
                // Auto, Null and any unrecognised value, such as the -1 load default, all map to
                // None.
                case LayoutDirection.LeftToRight:
                    lm_direction = RGBKB_Direction.LeftRight;
                    break;
                case LayoutDirection.RightToLeft:
                    lm_direction = RGBKB_Direction.RightLeft;
                    break;
                case LayoutDirection.TopToBottom:
                    lm_direction = RGBKB_Direction.UpDown;
                    break;
                case LayoutDirection.BottomToTop:
                    lm_direction = RGBKB_Direction.DownUp;
                    break;
                case LayoutDirection.Auto:
                    lm_direction = RGBKB_Direction.None;
                    break;
                case LayoutDirection.OnkeyPressed:
                    lm_direction = RGBKB_Direction.OnKeyPressed;
                    break;
                case LayoutDirection.Sync:
                    lm_direction = RGBKB_Direction.Sync;
                    break;
                case LayoutDirection.Null:
                default:
                    lm_direction = RGBKB_Direction.None;
                    break;
            }

            // One call carries mode, effect, level, speed, direction and colours, so the firmware
            // gets a consistent state even when only one of them changed.
            m_LM.LM_SetEffectALL(lm_mode, lm_effect, lm_light, lm_speed, lm_direction, lm_color, RGBKB_NV_SAVE.NOT_SAVE);
        }

        /// <summary>
        /// Sends a single colour change, in Lighting mode only; Welcome edits are not sent here.
        /// For most effects it sends a one-entry buffer with the changed colour and its ID.
        /// UserMode and GamingMode instead resend the whole effect through LM_SetEffectALL, with
        /// the Lighting effect's AC/DC level and speed, because their colours are per key. Rainbow
        /// and Music send nothing.
        /// </summary>
        private void SendColorToLM(int colorIndex)
        {
            Mode mode = m_Layout.GetCurrentMode();
            Effect effect = m_Layout.GetCurrentEffect();

            if (mode.mode == LayoutMode.Lighting)
            {
                LayoutEffect layoutEffect = effect.effect;
                switch (layoutEffect)
                {
                    case LayoutEffect.Single:
                        {
                            // The ID tells the firmware which colour slot changed: for a change to
                            // swatch 4, entry 0 carries ID 4 and colour[4]'s RGB.
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Single, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Breathing:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Breathing, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Wave:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Wave, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Reactive:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Reactive, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Ripple:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Ripple, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Raindrop:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Raindrop, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Marquee:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Marquee, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Aurora:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Aurora, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Spark:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, RGBKB_Effect.Spark, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.UserMode:
                        {
                            // Any PowerLineStatus other than Online selects light_DC here, and
                            // direction is always None for per-key effects.
                            LightingModel.RGBKB_Color userModeColors = layout_kb.GetKBColorRGBBuffer();
                            Effect userModeEffect = m_Layout.GetCurrentLightingEffect();
                            uint li = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? userModeEffect.light : userModeEffect.light_DC;
                            m_LM.LM_SetEffectALL(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.UserMode, li, userModeEffect.speed, RGBKB_Direction.None, userModeColors, RGBKB_NV_SAVE.NOT_SAVE);
                        }
                        break;
                    case LayoutEffect.GamingMode:
                        {
                            // Rebuilds the same eight-key buffer as SendEffectToLM, so a colour
                            // change in GamingMode repaints those keys and leaves the rest at the
                            // buffer's initial values.
                            LightingModel.RGBKB_Color gamingMode = new RGBKB_Color(false, 126);
                            gamingMode.ColorBuffer[45].R = effect.color[0].R;// Esc
                            gamingMode.ColorBuffer[45].G = effect.color[0].G;
                            gamingMode.ColorBuffer[45].B = effect.color[0].B;

                            gamingMode.ColorBuffer[65].R = effect.color[0].R; // W
                            gamingMode.ColorBuffer[65].G = effect.color[0].G;
                            gamingMode.ColorBuffer[65].B = effect.color[0].B;
                            gamingMode.ColorBuffer[66].R = effect.color[0].R; // S
                            gamingMode.ColorBuffer[66].G = effect.color[0].G;
                            gamingMode.ColorBuffer[66].B = effect.color[0].B;
                            gamingMode.ColorBuffer[67].R = effect.color[0].R; // D
                            gamingMode.ColorBuffer[67].G = effect.color[0].G;
                            gamingMode.ColorBuffer[67].B = effect.color[0].B;

                            gamingMode.ColorBuffer[98].R = effect.color[0].R; // Tab
                            gamingMode.ColorBuffer[98].G = effect.color[0].G;
                            gamingMode.ColorBuffer[98].B = effect.color[0].B;
                            gamingMode.ColorBuffer[118].R = effect.color[0].R; // A
                            gamingMode.ColorBuffer[118].G = effect.color[0].G;
                            gamingMode.ColorBuffer[118].B = effect.color[0].B;
                            gamingMode.ColorBuffer[119].R = effect.color[0].R; // S
                            gamingMode.ColorBuffer[119].G = effect.color[0].G;
                            gamingMode.ColorBuffer[119].B = effect.color[0].B;
                            gamingMode.ColorBuffer[120].R = effect.color[0].R; // D
                            gamingMode.ColorBuffer[120].G = effect.color[0].G;
                            gamingMode.ColorBuffer[120].B = effect.color[0].B;

                            Effect gamingModeEffect = m_Layout.GetCurrentLightingEffect();
                            uint li = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? gamingModeEffect.light : gamingModeEffect.light_DC;
                            m_LM.LM_SetEffectALL(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.UserMode, li, gamingModeEffect.speed, RGBKB_Direction.None, gamingMode, RGBKB_NV_SAVE.NOT_SAVE);
                        }
                        break;
                    case LayoutEffect.Flash:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.Flash, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Mix:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.Mix, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Neon:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.Neon, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Stack:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.Stack, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.Impact:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.Impact, buffer_RGB);
                        }
                        break;
                    case LayoutEffect.RippleO:
                        {
                            LightingModel.RGBKB_Color buffer_RGB = new LightingModel.RGBKB_Color(false, 1);
                            buffer_RGB.ColorBuffer[0].ID = effect.color[colorIndex].ID;
                            buffer_RGB.ColorBuffer[0].R = effect.color[colorIndex].R;
                            buffer_RGB.ColorBuffer[0].G = effect.color[colorIndex].G;
                            buffer_RGB.ColorBuffer[0].B = effect.color[colorIndex].B;
                            m_LM.LM_SetColor(RGBKB_Mode.Lighting, LightingModel.RGBKB_Effect.RippleO, buffer_RGB);
                        }
                        break;
                }
            }
        }
        #endregion

        #region "Event"

        //ColorBox
        private void ShowColorBox(object objRect)
        {
            //1.select rec_color_X or kb
            Rectangle rec_color_X = (Rectangle)(objRect);

            //2.grid_color_box
            Point p = rec_color_X.TransformToAncestor((Visual)grid_Main).Transform(new Point(-97, 23));
            // The box's top-left is the swatch's point (-97, 23) converted into grid_Main
            // coordinates, i.e. 97 left of and 23 below the swatch's top-left. A swatch whose
            // top-left sits at (600, 300) in grid_Main puts the box at (503, 323).
            grid_color_box.Margin = new Thickness(p.X, p.Y, 0, 0);

            //3.ColorBar 
            img_color_picker.Visibility = Visibility.Hidden;

            //4.remeber select object for rec_color_x or kb
            // Uid carries the swatch's name to ApplyColorPad, which uses it to find the rectangle
            // and its Tag index. A click on the cover keeps the target it covers.
            if (rec_color_X != rec_color_cover) { grid_color_box.Uid = rec_color_X.Name; }
            grid_color_box.Visibility = Visibility.Visible;

            //5.Color Preview
            rec_color_cover.Margin = new Thickness(rec_color_X.Margin.Left, rec_color_X.Margin.Top, rec_color_X.Margin.Right, rec_color_X.Margin.Bottom);
            // The cover rectangle sits exactly on the swatch and starts with its colour. Its Fill
            // is the live preview that the plate handlers change and ApplyColorPad reads. It
            // shares the swatch click handler, so clicking it reopens the box.
            rec_color_cover.Fill = (SolidColorBrush)rec_color_X.Fill;
            rec_color_cover.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The variant used for per-key editing. It positions the box relative to rec_color_0 and
        /// marks the target with img_edit_color's name. The cover stays hidden until a colour is
        /// picked, because no swatch is being previewed.
        /// </summary>
        private void ShowColorBox()
        {
            //1.grid_color_box
            Point p = rec_color_0.TransformToAncestor((Visual)grid_Main).Transform(new Point(-97, 23));
            grid_color_box.Margin = new Thickness(p.X, p.Y, 0, 0);

            //2.ColorBar 
            img_color_picker.Visibility = Visibility.Hidden;

            //3.remeber select object for rec_color_x or kb
            grid_color_box.Uid = img_edit_color.Name;
            grid_color_box.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Acts only when the box is visible. It also hides the picker marker and the cover and
        /// moves the cover back onto rec_color_0, the position ShowColorBox() relies on for per-key
        /// editing.
        /// </summary>
        public void HiddenColorBox()
        {
            //1. grid_color_box
            if (grid_color_box.Visibility == Visibility.Visible)
            {
                grid_color_box.Visibility = Visibility.Hidden;
                img_color_picker.Visibility = Visibility.Hidden;
                //4. rec_color_cover
                rec_color_cover.Visibility = Visibility.Hidden;
                rec_color_cover.Margin = new Thickness(rec_color_0.Margin.Left, rec_color_0.Margin.Top, rec_color_0.Margin.Right, rec_color_0.Margin.Bottom);
            }
        }

        //2.Text change
        //2.1 Text Mode

        private void combobox_Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a change made while the trigger is idle, i.e. a user pick, claims the Profile
            // trigger and updates current_profile. During load or reload the index already equals
            // current_profile. In both cases the mode, effect list and controls are rebuilt from
            // the profile's own current mode, but only the claiming call sends the Lighting effect
            // and releases the trigger.
            if (combobox_Profile.SelectedIndex == -1) { return; }//Not Select Item, Return

            if (m_Layout.trigger == LayoutTrigger.WaitTrigger)
            {
                m_Layout.trigger = LayoutTrigger.Profile;

                m_Layout.current_profile = combobox_Profile.SelectedIndex;
            }

            // The mode comes from the newly selected profile, so switching profiles also restores
            // that profile's Lighting or Welcome choice.
            LayoutMode mode = m_Layout.GetCurrentMode().mode;
            SetLayoutMode(mode);


            //Because of defect 37916 fixed
            if (m_Layout.trigger == LayoutTrigger.Profile)
            {
                SendEffectToLM(LayoutMode.Lighting);
                m_Layout.trigger = LayoutTrigger.WaitTrigger;
            }
        }

        /// <summary>
        /// Shared by the icon and label of both modes; the sender's Name decides which mode was
        /// clicked. Switching to Lighting rebuilds the view and sends the Lighting effect.
        /// Switching to Welcome only rebuilds the view, and clicking the mode already active
        /// changes nothing.
        /// </summary>
        private void Mode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Mode mode = m_Layout.GetCurrentMode();
            FrameworkElement element = (FrameworkElement)(sender);

            // Claiming the Mode trigger stops the effect selection inside SetLayoutMode from
            // sending on its own, so Lighting is sent once below. The claim is released at the end
            // only if this handler made it.
            if (m_Layout.trigger == LayoutTrigger.WaitTrigger) { m_Layout.trigger = LayoutTrigger.Mode; }
            //Can set effect effect to WM_Lighting
            if (element.Name == "border_LightingMode" || element.Name == "img_LightingMode")
            {
                if (mode.mode != LayoutMode.Lighting)
                {
                    SetLayoutMode(LayoutMode.Lighting);
                    SendEffectToLM(LayoutMode.Lighting);
                }
            }
            else if (element.Name == "border_WelcomeMode" || element.Name == "img_WelcomeMode")
            {
                if (mode.mode != LayoutMode.Welcome)
                {
                    SetLayoutMode(LayoutMode.Welcome);
                }
                //s_1 Can't set effect to LM
            }

            if (m_Layout.trigger == LayoutTrigger.Mode) { m_Layout.trigger = LayoutTrigger.WaitTrigger; }
        }

        //2.2 Effect
        private void combobox_Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A visible pick becomes the mode's current effect and, in Lighting mode, is sent. A
            // pick on a collapsed item is replaced by stepping one item further, away from the
            // mode's current effect; each replacement re-enters this handler until a visible item
            // or the current effect is reached. For example, in Welcome on ME with Wave (3)
            // current, choosing Reactive (4, collapsed) moves to Rainbow (5), which is visible.
            // Running off either end returns to the current effect.
            if (combobox_Effect.SelectedIndex == -1) { return; }//Not Select Item, Return

            //Check combobox's item is hidden 2021/10/04 about welcome mode won't have single effect.
            Mode mode = m_Layout.GetCurrentMode();

            int illegal_select_replace = 0;
            if (mode.mode == LayoutMode.Lighting)
            {
                illegal_select_replace = (int)m_Layout.GetCurrentLightingEffect().effect;
            }
            else //Welcome mode
            {
                illegal_select_replace = (int)m_Layout.GetCurrentWelcomeEffect().effect;
            }

            if ((combobox_Effect.SelectedItem as ComboBoxItem).Visibility == Visibility.Collapsed)
            {
                if (combobox_Effect.SelectedIndex > illegal_select_replace)
                {
                    combobox_Effect.SelectedIndex = ((combobox_Effect.SelectedIndex + 1) == (combobox_Effect.Items.Count)) ? illegal_select_replace : combobox_Effect.SelectedIndex + 1;
                }
                else
                {
                    combobox_Effect.SelectedIndex = (combobox_Effect.SelectedIndex == 0) ? illegal_select_replace : combobox_Effect.SelectedIndex - 1;
                }

                return;

            }

            //Can be set effect
            m_Layout.GetCurrentMode().current_effect = (LayoutEffect)(combobox_Effect.SelectedIndex);

            // The new effect has already been stored, so SetLayoutEffectVision and its helpers
            // read it through GetCurrentEffect. Only an idle selection claims the Effect trigger;
            // the helpers then skip their own sends, and one Lighting send follows.
            if (m_Layout.trigger == LayoutTrigger.WaitTrigger) { m_Layout.trigger = LayoutTrigger.Effect; }


            SetLayoutEffectVision();


            // Welcome selections are only stored here; Save sends the Welcome effect later.
            if (mode.mode == LayoutMode.Lighting && m_Layout.trigger == LayoutTrigger.Effect)
            {
                SendEffectToLM(LayoutMode.Lighting);
            }

            if (m_Layout.trigger == LayoutTrigger.Effect) { m_Layout.trigger = LayoutTrigger.WaitTrigger; }
        }

        /// <summary>
        /// Opening any drop-down first closes an open colour box, so the box never stays over a
        /// changed effect.
        /// </summary>
        private void combobox_Profile_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            HiddenColorBox();
        }

        private void combobox_Effect_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            HiddenColorBox();
        }

        //3.Mouse Event
        private void rec_color_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the click handled stops it from bubbling to grid_Main, whose handler would
            // hide the box that was just opened.
            ShowColorBox(sender);
            e.Handled = true;//Prevent evnnt bubble to grid.Mian
        }

        private void grid_Main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HiddenColorBox();
        }

        private void grid_color_box_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks inside the colour box are marked handled, so grid_Main's handler does not
            // close the box while a colour is being chosen.
            e.Handled = true;
        }

        private void img_brightness_bar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests the click along the bar in the image's own coordinates: x < 15 gives 0, <
            // 50 gives 1, < 88 gives 2, < 126 gives 3, and anything else 4. A click at x = 60 sets
            // level 2.
            Point p = e.GetPosition(img_brightness_bar);
            if (p.X < 15)
            {
                SetLayoutLight(0);
            }
            else if (p.X < 50)
            {
                SetLayoutLight(1);
            }
            else if (p.X < 88)
            {
                SetLayoutLight(2);
            }
            else if (p.X < 126)
            {
                SetLayoutLight(3);
            }
            else
            {
                SetLayoutLight(4);
            }
        }

        private void btn_add_brighntess_Click(object sender, RoutedEventArgs e)
        {
            // Steps up one level from the stored value for the current power source: light on AC,
            // light_DC for any other PowerLineStatus. At 4 nothing happens, so the level never
            // leaves the bar's 0–4 range.
            Effect effect = m_Layout.GetCurrentEffect();
            uint light = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? effect.light : effect.light_DC;
            if (light < 4)
            {
                SetLayoutLight(light + 1);
            }
        }

        private void btn_decline_brighntess_Click(object sender, RoutedEventArgs e)
        {
            // The uint is decremented only when above 0, so the subtraction cannot wrap around; at
            // 0 the click is ignored.
            Effect effect = m_Layout.GetCurrentEffect();
            uint light = (SystemParameters.PowerLineStatus == PowerLineStatus.Online) ? effect.light : effect.light_DC;
            if (light > 0)
            {
                SetLayoutLight(light - 1);
            }
        }

        private void img_speed_bar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Uses the same x boundaries as the brightness bar, so both bars map a click at x =
            // 120 to level 3.
            Point p = e.GetPosition(img_speed_bar);
            if (p.X < 15)
            {
                SetLayoutSpeed(0);
            }
            else if (p.X < 50)
            {
                SetLayoutSpeed(1);
            }
            else if (p.X < 88)
            {
                SetLayoutSpeed(2);
            }
            else if (p.X < 126)
            {
                SetLayoutSpeed(3);
            }
            else
            {
                SetLayoutSpeed(4);
            }
        }

        private void btn_add_speed_Click(object sender, RoutedEventArgs e)
        {
            // Speed has one value for AC and battery; the buttons keep it within 0–4.
            uint speed = m_Layout.GetCurrentEffect().speed;
            if (speed < 4)
            {
                SetLayoutSpeed(speed + 1);
            }
        }

        private void btn_decline_speed_Click(object sender, RoutedEventArgs e)
        {
            uint speed = m_Layout.GetCurrentEffect().speed;
            if (speed > 0)
            {
                SetLayoutSpeed(speed - 1);
            }
        }

        private void rec_color_plate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The preset's brush becomes the preview fill and is applied at once. For per-key
            // editing the cover is made visible here, because ShowColorBox() left it hidden.
            Rectangle rec = (Rectangle)(sender);

            //1. Set bg_cover fill  to rec color and show color box cover
            rec_color_cover.Fill = rec.Fill;
            if (grid_color_box.Uid == img_edit_color.Name)//from kb
            {
                rec_color_cover.Visibility = Visibility.Visible;
            }

            //2. Apply to rec_color_X
            ApplyColorPad();
        }

        private void img_color_plate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //1.ColorPanel Mouse Position
            Point p = e.GetPosition(img_color_plate);
            // Clicks outside 0–205 by 0–143, or inside the band 24 ≤ y ≤ 26, neither move the
            // picker nor change the preview. ApplyColorPad still runs afterwards with the preview
            // colour already in place.
            if (!((p.X < 0) || (p.X > 205) || (p.Y < 0) || (p.Y > 143)) &&
                !((24 <= p.Y) && (p.Y <= 26))) //Visual unfriend range
            {
                //2.Color Picker Amger
                double setMargin_left = img_color_plate.Margin.Left + p.X - img_color_picker.Width / 2;
                // The marker is centred on the click by subtracting half its size from the plate's
                // margin plus the click position. A 10×10 marker clicked at (50, 40) on a plate at
                // margin (20, 30) lands at (65, 65).
                double setMargin_top = img_color_plate.Margin.Top + p.Y - img_color_picker.Height / 2;
                img_color_picker.Margin = new Thickness(setMargin_left, setMargin_top, 0, 0);
                img_color_picker.Visibility = Visibility.Visible;

                ////3.ReGet the new Color and set color to bg_cover fill
                BitmapSource bitmapSource = img_color_plate.Source as BitmapSource;
                byte[] pixels = new byte[4];
                // Maps the click from layout units to pixel coordinates by proportion and clamps
                // it to the last pixel. With a 205-wide image of 410 pixels, x = 102.5 reads
                // column 205, while x = 205 would give 410 and is clamped to 409.
                int nAreaX = (int)((p.X / img_color_plate.ActualWidth) * bitmapSource.PixelWidth);
                int nAreaY = (int)((p.Y / img_color_plate.ActualHeight) * bitmapSource.PixelHeight);
                if (nAreaX >= bitmapSource.PixelWidth)
                    nAreaX = bitmapSource.PixelWidth - 1;
                if (nAreaY >= bitmapSource.PixelHeight)
                    nAreaY = bitmapSource.PixelHeight - 1;
                var n1 = new CroppedBitmap(bitmapSource, new Int32Rect(nAreaX, nAreaY, 1, 1));
                // Copies one pixel into a 4-byte buffer with a stride of 4, which assumes a source
                // with 4 bytes per pixel.
                n1.CopyPixels(pixels, 4, 0);

                //Watchout!! Here is BGR not RGB
                rec_color_cover.Fill = new SolidColorBrush(Color.FromRgb(pixels[2], pixels[1], pixels[0]));

                if (grid_color_box.Uid == img_edit_color.Name)//from kb
                {
                    rec_color_cover.Visibility = Visibility.Visible;
                }
            }

            //4.Call ApplyColorPad()
            ApplyColorPad();
        }

        private void text_clear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            img_color_picker.Visibility = Visibility.Hidden;
            // Clearing writes black (0, 0, 0) to the target swatch or to the selected keys through
            // the same path as a picked colour.
            rec_color_cover.Fill = new SolidColorBrush(Color.FromRgb(0, 0, 0));
            rec_color_cover.Visibility = Visibility.Visible;
            ApplyColorPad();
        }

        private void btn_color_close_Click(object sender, RoutedEventArgs e)
        {
            HiddenColorBox();
        }

        private void combobox_direction_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            HiddenColorBox();
        }

        private void combobox_direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Collapsed items are handled as in the effect drop-down, falling back to the current
            // effect's stored direction, and each replacement re-enters the handler. With the -1
            // load default, a collapsed pick always steps forward; past the last item it becomes
            // -1, which the early return ignores.
            if (combobox_direction.SelectedIndex == -1) { return; } //Not Select Item, Return

            //Check combobox's item is hidden 2021/10/04 about welcome mode won't have single effect.
            if ((combobox_direction.SelectedItem as ComboBoxItem).Visibility == Visibility.Collapsed)
            {
                LayoutDirection illegal_select_replace = m_Layout.GetCurrentEffect().direction;

                if (combobox_direction.SelectedIndex > (int)illegal_select_replace)
                {
                    combobox_direction.SelectedIndex = ((combobox_direction.SelectedIndex + 1) == (combobox_direction.Items.Count)) ? (int)illegal_select_replace : combobox_direction.SelectedIndex + 1;
                }
                else
                {
                    combobox_direction.SelectedIndex = (combobox_direction.SelectedIndex == 0) ? (int)illegal_select_replace : combobox_direction.SelectedIndex - 1;
                }

                return;
            }

            //Can be set effect
            Effect effect = m_Layout.GetCurrentEffect();
            // The index is stored as the LayoutDirection value. It is sent only when no other
            // handler holds the trigger, so a selection made by SetLayoutDirection during an
            // effect change is not sent twice.
            effect.direction = (LayoutDirection)(combobox_direction.SelectedIndex);
            if (m_Layout.trigger == LayoutTrigger.WaitTrigger) { SendEffectToLM(LayoutMode.Lighting); }
        }

        private void img_edit_color_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowColorBox();
            e.Handled = true;//Prevent evnnt bubble to grid.Mian
        }

        private void text_cancelSelected_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clears the key selection in the keyboard view. The XAML also wires the tips text to
            // this handler.
            layout_kb.SetClearSelected();
        }

        private void img_tips_MouseEnter(object sender, MouseEventArgs e)
        {
            // The icon and the tip panel share the enter and leave handlers, so moving the pointer
            // from the icon onto the panel shows it again right after the icon's leave.
            grid_tips.Visibility = Visibility.Visible;
        }

        private void img_tips_MouseLeave(object sender, MouseEventArgs e)
        {
            grid_tips.Visibility = Visibility.Hidden;
        }

        //3.System Event
        private void SystemParameters_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On an AC/battery switch, acts only when the user power and the lighting are both on
            // and the last recorded power mode is not Suspend. In Lighting mode it reapplies the
            // level stored for the new source through SetLayoutLight, which also sends the effect
            // when the trigger is idle. In Welcome mode it sends the Lighting effect directly.
            if (e.PropertyName == "PowerLineStatus")
            {
                if (m_Layout.power_status == LayoutPower.on && m_Layout.lighting_status == LightingStatus.on && m_Layout.system_power_mode != Microsoft.Win32.PowerModes.Suspend)
                {
                    Mode mode = m_Layout.GetCurrentMode();
                    Effect effect = m_Layout.GetCurrentEffect();
                    if (mode.mode == LayoutMode.Lighting)
                    {
                        if (SystemParameters.PowerLineStatus == PowerLineStatus.Offline)
                        {
                            SetLayoutLight(effect.light_DC);
                        }
                        else
                        {
                            SetLayoutLight(effect.light);
                        }
                    }
                    else if (mode.mode == LayoutMode.Welcome)
                    {
                        SendEffectToLM(LayoutMode.Lighting);
                    }
                }
            }
            return;
        }

        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            // Records the latest power mode for the Suspend check in
            // SystemParameters_StaticPropertyChanged. No other handler in this file reads it.
            m_Layout.system_power_mode = e.Mode;
        }
        #endregion
    }
}
