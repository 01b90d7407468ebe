/*
 * Stand-in for LM_Manager, the lighting library that drives the keyboard's lighting controller
 * (through the vendor DLLs and the BIOS event) and that is not on this machine. It models one
 * controller in memory: LM_Init reports the modelled keyboard (DeviceSolution, DeviceType), and
 * the controller keeps the last power state, brightness level, and per mode the effect, level,
 * speed, direction and colours it was given. RaiseBrightnessHotkey plays the keyboard's
 * brightness hotkey: the level changes and the registered callback gets the Brightness_update
 * event, as the firmware event would deliver it.
 */
using System;
using System.Collections.Generic;

namespace LightingModel
{
    public class LM_Manager
    {
        /// <summary>The keyboard the stand-in models; LM_Init reports these.</summary>
        public static RGBKB_Solution DeviceSolution = RGBKB_Solution.ITE;
        public static RGBKB_Type DeviceType = RGBKB_Type.MEZone_2nd_101;

        public RGBKB_Solution m_KB_Solution;
        public RGBKB_Type m_KB_Type;

        public class EffectState
        {
            public RGBKB_Effect Effect;
            public uint Light;
            public uint Speed;
            public RGBKB_Direction Direction;
            public RGB_S[] Colors;
        }

        public RGBKB_PowerStatus Power = RGBKB_PowerStatus.Off;
        public uint Level;
        public Dictionary<RGBKB_Mode, EffectState> Effects = new Dictionary<RGBKB_Mode, EffectState>();

        Action<RGBKB_Event_Data> m_event;

        public bool LM_Init(Action<RGBKB_Event_Data> event_callback)
        {
            m_KB_Solution = DeviceSolution;
            m_KB_Type = DeviceType;
            m_event = event_callback;
            return true;
        }

        /// <summary>
        /// Returns false when the controller holds no Lighting effect to light up, as after a
        /// cold boot; the caller then sends the whole effect.
        /// </summary>
        public bool LM_SetPower(RGBKB_PowerStatus status)
        {
            Power = status;
            return Effects.ContainsKey(RGBKB_Mode.Lighting);
        }

        public void LM_SaveLightingLevel(uint level)
        {
            Level = level;
        }

        public bool LM_SetEffectALL(RGBKB_Mode mode, RGBKB_Effect effect, uint light, uint speed, RGBKB_Direction direction, RGBKB_Color color, RGBKB_NV_SAVE save)
        {
            Effects[mode] = new EffectState { Effect = effect, Light = light, Speed = speed, Direction = direction, Colors = (RGB_S[])color.ColorBuffer.Clone() };
            if (mode == RGBKB_Mode.Lighting)
            {
                Level = light;
            }
            return true;
        }

        /// <summary>
        /// Changes the colours whose IDs the buffer names in the effect running in that mode;
        /// false when that effect is not the one running.
        /// </summary>
        public bool LM_SetColor(RGBKB_Mode mode, RGBKB_Effect effect, RGBKB_Color color)
        {
            EffectState state;
            if (!Effects.TryGetValue(mode, out state) || state.Effect != effect)
            {
                return false;
            }
            foreach (RGB_S c in color.ColorBuffer)
            {
                if (c.ID < state.Colors.Length)
                {
                    state.Colors[c.ID] = c;
                }
            }
            return true;
        }

        public void RaiseBrightnessHotkey(uint level)
        {
            Level = level;
            m_event?.Invoke(new RGBKB_Event_Data { event_id = RGBKB_EventID.Brightness_update, event_data = new uint[] { level } });
        }
    }
}
