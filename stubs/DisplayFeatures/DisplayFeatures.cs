// Stand-in for the display colour host that GamingCenter's display-mode dialogs drive (brightness,
// contrast, colour temperature and red/green/blue gain of the panel, set on Windows through the
// display's gamma ramp), which is not available here. Each object keeps the last value of every
// setting, because the dialogs send one setting at a time, and on every call recomputes the whole
// 3 x 256 gamma ramp of the one display from all of them.
using System;

namespace GamingCenter
{
    public class DisplayFeatures
    {
        /// <summary>The ramp the display shows: red, green and blue, 256 entries each, 0..65535.</summary>
        private static readonly ushort[,] s_Ramp = new ushort[3, 256];

        private int m_nBrightness = 100;   // 0..100
        private int m_nContrast;           // -20..20
        private int m_nColorTemp;          // -20..40, higher is cooler (more blue, less red)
        private int m_nRed, m_nGreen, m_nBlue;  // -30..30, gain offset per channel in percent

        public void SetBrightness(int r, int g, int b, int brightness, int colorTemp)
        {
            m_nRed = r;
            m_nGreen = g;
            m_nBlue = b;
            m_nBrightness = brightness;
            m_nColorTemp = colorTemp;
            Apply();
        }

        public void SetContrast(int contrast)
        {
            m_nContrast = contrast;
            Apply();
        }

        public void SetDisplayColorTemp(int colorTemp)
        {
            m_nColorTemp = colorTemp;
            Apply();
        }

        public void SetDisplayRed(int r)
        {
            m_nRed = r;
            Apply();
        }

        public void SetDisplayGreen(int g)
        {
            m_nGreen = g;
            Apply();
        }

        public void SetDisplayBlue(int b)
        {
            m_nBlue = b;
            Apply();
        }

        /// <summary>
        /// Level i of channel c = ((i/255 - 0.5) * contrast slope + 0.5) * brightness * channel gain,
        /// clamped to 0..1 and scaled to 16 bits.
        /// </summary>
        private void Apply()
        {
            double slope = 1.0 + m_nContrast / 40.0;
            double level = m_nBrightness / 100.0;
            double[] gain =
            {
                (1.0 + m_nRed / 100.0) * (1.0 - m_nColorTemp / 200.0),
                1.0 + m_nGreen / 100.0,
                (1.0 + m_nBlue / 100.0) * (1.0 + m_nColorTemp / 200.0),
            };

            lock (s_Ramp)
            {
                for (int c = 0; c < 3; c++)
                {
                    for (int i = 0; i < 256; i++)
                    {
                        double v = ((i / 255.0 - 0.5) * slope + 0.5) * level * gain[c];
                        s_Ramp[c, i] = (ushort)Math.Round(Math.Max(0.0, Math.Min(1.0, v)) * 65535);
                    }
                }
            }
        }
    }
}
