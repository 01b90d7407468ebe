/*
 * Runs a one-zone keyboard lighting page made of a 32-swatch palette, three effect radio images,
 * one rectangle for the single colour and six rectangles for the mix slots. Saved values come in
 * through LoadFromReg, and radio clicks come in through img_Effect_MouseLeftButtonDown. Both paths
 * end in SetEffectLayout, which rebuilds swatch opacities, both masks and every rectangle fill
 * from m_LayoutData, then issues the controller command. Palette clicks and mix-slot clicks edit
 * m_LayoutData in place and redraw only what they touch; a palette click then sends the effect.
 * SetMethodForLM must run before the first
 * layout is applied, because SetEffectLayout always ends by calling the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using RGBKeyboardView;
using LightingModel;

namespace RGBKeyboardView
{
    public partial class SingleRGBLayout : UserControl
    {
        LM_Manager m_LM_Single;
        /// <summary>
        /// The one state object that every handler reads and writes. Colour indices in it are
        /// 1-based and must name an existing element, because lookups build names as "img_color" +
        /// index.
        /// </summary>
        SingleRGBLayoutData m_LayoutData = new SingleRGBLayoutData();
        /// <summary>
        /// Static palette shared by all instances. UpdateRecColor searches it by Index, and those
        /// Index values are compared with the swatch Uids 1 to 32.
        /// </summary>
        internal static List<RGBKeyboardView.COLOR_CELL> m_color_cell = new List<RGBKeyboardView.COLOR_CELL>
        {
            new COLOR_CELL(1, 217, 23, 1, 8, 1, 0),
            new COLOR_CELL(2, 239, 39, 44, 9, 2, 2),
            new COLOR_CELL(3, 254, 24, 106, 9, 1, 4),
            new COLOR_CELL(4, 255, 10, 157, 9, 1, 6),
            new COLOR_CELL(5, 249, 0, 198, 9, 1, 6),
            new COLOR_CELL(6, 226, 0, 236, 8, 0, 8),
            new COLOR_CELL(7, 198, 0, 248, 7, 0, 9),
            new COLOR_CELL(8, 149, 0, 210, 6, 0, 8),
            new COLOR_CELL(9, 108, 0, 196, 4, 0, 7),
            new COLOR_CELL(10, 70, 0, 200, 3, 0, 8),
            new COLOR_CELL(11, 53, 0, 239, 2, 0, 9),
            new COLOR_CELL(12, 29, 55, 238, 1, 2, 9),
            new COLOR_CELL(13, 16, 103, 247, 1, 4, 9),
            new COLOR_CELL(14, 1, 148, 232, 0, 5, 8),
            new COLOR_CELL(15, 36, 208, 235, 1, 7, 8),
            new COLOR_CELL(16, 64, 255, 223, 2, 8, 7),
            new COLOR_CELL(17, 52, 255, 189, 2, 9, 7),
            new COLOR_CELL(18, 34, 255, 95, 2, 9, 4),
            new COLOR_CELL(19, 17, 255, 0, 1, 9, 0),
            new COLOR_CELL(20, 0, 227, 0, 0, 8, 0),
            new COLOR_CELL(21, 0, 179, 0, 0, 7, 0),
            new COLOR_CELL(22, 14, 255, 9, 1, 9, 1),
            new COLOR_CELL(23, 159, 255, 124, 6, 9, 5),
            new COLOR_CELL(24, 250, 250, 250, 9, 9, 9),
            new COLOR_CELL(25, 245, 255, 144, 9, 9, 6),
            new COLOR_CELL(26, 250, 226, 52, 9, 8, 2),
            new COLOR_CELL(27, 255, 201, 48, 9, 7, 2),
            new COLOR_CELL(28, 255, 168, 56, 9, 5, 2),
            new COLOR_CELL(29, 255, 120, 26, 9, 4, 1),
            new COLOR_CELL(30, 231, 65, 54, 8, 2, 2),
            new COLOR_CELL(31, 230, 0, 51, 8, 0, 2),
            new COLOR_CELL(32, 182, 30, 44, 6, 2, 2),
        };

        /// <summary>
        /// Copies the saved values into m_LayoutData and then redraws through SetEffectLayout. A
        /// null mix_index keeps the mix colours already held. mix_speed is stored for the send.
        /// effect is cast without a range check, and a value matching no case gets only the
        /// dimming, rectangle fills and send.
        /// </summary>
        internal void LoadFromReg(UInt32 effect, UInt32 mono_index, byte[] mix_index, UInt32 mix_speed)
        {
            m_LayoutData.effect = (RGB_EFFECT)effect;
            m_LayoutData.mono_colorindex = mono_index;
            if (mix_index != null)
            {
                m_LayoutData.mix_colorindex = mix_index;
            }
            m_LayoutData.mix_speed = mix_speed;

            SetEffectLayout(m_LayoutData.effect);
        }
        internal void SetMethodForLM(LightingModel.LM_Manager lm)
        {
            m_LM_Single = lm;
        }
        public SingleRGBLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the page's effect: Mono as Single with the mono swatch's colour, Rainbow with no
        /// colour, Mix with the six slot colours at mix_speed. If SetMethodForLM has not run yet,
        /// m_LM_Single is null and this call throws.
        /// </summary>
        private void SendEffectToLM()
        {
            RGBKB_Effect lm_effect = (m_LayoutData.effect == RGB_EFFECT.Mix) ? RGBKB_Effect.Mix : (m_LayoutData.effect == RGB_EFFECT.Rainbow) ? RGBKB_Effect.Rainbow : RGBKB_Effect.Single;
            uint[] color_index = (m_LayoutData.effect == RGB_EFFECT.Mix) ? m_LayoutData.mix_colorindex.Select(x => (uint)x).ToArray() : (m_LayoutData.effect == RGB_EFFECT.Rainbow) ? new uint[0] : new uint[] { m_LayoutData.mono_colorindex };
            RGBKB_Color single = new RGBKB_Color(true, color_index.Length);
            for (int i = 0; i < color_index.Length; i++)
            {
                COLOR_CELL cell = m_color_cell.Find(x => x.Index == color_index[i]);
                single.ColorBuffer[i].R = cell.R;
                single.ColorBuffer[i].G = cell.G;
                single.ColorBuffer[i].B = cell.B;
            }
            m_LM_Single.LM_SetEffectALL(RGBKB_Mode.Lighting, lm_effect, 0, m_LayoutData.mix_speed, RGBKB_Direction.LeftRight, single, RGBKB_NV_SAVE.NOT_SAVE); //not save
        }

        /// <summary>
        /// Linear search, where the first entry with a matching Index wins. An index with no entry
        /// leaves the rectangle's previous fill in place. For example, index 24 paints the
        /// rectangle from the entry whose Index is 24.
        /// </summary>
        private void UpdateRecColor(Rectangle rect, UInt32 updated_index)
        {
            foreach (COLOR_CELL color in m_color_cell)
            {
                if (color.Index == updated_index)
                {
                    rect.Fill = new SolidColorBrush(Color.FromRgb(color.R, color.G, color.B));
                    break;
                }
            }
        }

        /// <summary>
        /// Redraws the whole page for one effect: dim every swatch, set the radios and highlights
        /// for the effect, repaint all seven rectangles, then send.
        /// </summary>
        private void SetEffectLayout(RGB_EFFECT effect)
        {
            // clear index
            for (int i = 1; i <= 32; i++)
            {
                string imgColorName = "img_color" + i.ToString();
                // FindName returns null for a name that does not exist, so this loop relies on
                // img_color1 to img_color32 all being declared.
                Image img = (Image)this.FindName(imgColorName);
                img.Opacity = 0.5;
            }

            switch (effect)
            {
                case RGB_EFFECT.Mono: // mono                               
                    img_effect_mono.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-selected.png", UriKind.Relative));
                    img_effect_rainbow.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));
                    img_effect_mix.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));

                    rec_mono.Opacity = 1;
                    rec_mix1.Opacity = 0.5;
                    rec_mix2.Opacity = 0.5;
                    rec_mix3.Opacity = 0.5;
                    rec_mix4.Opacity = 0.5;
                    rec_mix5.Opacity = 0.5;
                    rec_mix6.Opacity = 0.5;

                    rec_mix_mask.Visibility = Visibility.Hidden;

                    // If mono_colorindex is outside 1 to 32, FindName returns null and the next
                    // line throws.
                    string imgColorName = "img_color" + m_LayoutData.mono_colorindex.ToString();
                    Image imgColor = (Image)this.FindName(imgColorName);
                    imgColor.Opacity = 1;
                    // Copying Margin places the mask exactly over the swatch, because every swatch
                    // is a 32 by 32 top-left-aligned image in the same grid. color_MouseLeave
                    // depends on this margin equality.
                    img_color_mask.Margin = imgColor.Margin;
                    img_color_mask.Visibility = Visibility.Visible;
                    break;
                case RGB_EFFECT.Rainbow: // rainbow
                    img_effect_mono.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));
                    img_effect_rainbow.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-selected.png", UriKind.Relative));
                    img_effect_mix.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));

                    rec_mono.Opacity = 0.5;
                    rec_mix1.Opacity = 0.5;
                    rec_mix2.Opacity = 0.5;
                    rec_mix3.Opacity = 0.5;
                    rec_mix4.Opacity = 0.5;
                    rec_mix5.Opacity = 0.5;
                    rec_mix6.Opacity = 0.5;

                    rec_mix_mask.Visibility = Visibility.Hidden;

                    // The loop above has already dimmed this swatch. The lookup needs
                    // mix_rec_index to be at least 1.
                    string imgColorName2 = "img_color" + m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1].ToString();
                    Image img2 = (Image)this.FindName(imgColorName2);
                    img2.Opacity = 0.5;
                    img_color_mask.Visibility = Visibility.Hidden;
                    break;
                case RGB_EFFECT.Mix: // mix
                    img_effect_mono.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));
                    img_effect_rainbow.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-unselected.png", UriKind.Relative));
                    img_effect_mix.Source = new BitmapImage(new Uri(@"..\RGBKeyboardView\Image\SingleRGB\btn-radio-selected.png", UriKind.Relative));

                    rec_mono.Opacity = 0.5;
                    rec_mix1.Opacity = 1;
                    rec_mix2.Opacity = 1;
                    rec_mix3.Opacity = 1;
                    rec_mix4.Opacity = 1;
                    rec_mix5.Opacity = 1;
                    rec_mix6.Opacity = 1;

                    // Entering Mix always selects slot 1 and drops any earlier slot choice.
                    m_LayoutData.mix_rec_index = 1;
                    // The slot mask is 32 by 26 around a 30 by 24 rectangle, so it is shifted one
                    // pixel up and left. For example, rec_mix1 at 130,280 puts the mask at
                    // 129,279.
                    rec_mix_mask.Margin = new Thickness(rec_mix1.Margin.Left - 1, rec_mix1.Margin.Top - 1, 0, 0);
                    rec_mix_mask.Visibility = Visibility.Visible;

                    string imgColorName3 = "img_color" + m_LayoutData.mix_colorindex[0].ToString();
                    Image imgColor2 = (Image)this.FindName(imgColorName3);
                    imgColor2.Opacity = 1;
                    img_color_mask.Margin = imgColor2.Margin;
                    img_color_mask.Visibility = Visibility.Visible;
                    break;
            }

            // All seven rectangles are repainted in every effect, so mix_colorindex must hold at
            // least six entries even in Mono.
            UpdateRecColor(rec_mono, m_LayoutData.mono_colorindex);
            UpdateRecColor(rec_mix1, m_LayoutData.mix_colorindex[0]);
            UpdateRecColor(rec_mix2, m_LayoutData.mix_colorindex[1]);
            UpdateRecColor(rec_mix3, m_LayoutData.mix_colorindex[2]);
            UpdateRecColor(rec_mix4, m_LayoutData.mix_colorindex[3]);
            UpdateRecColor(rec_mix5, m_LayoutData.mix_colorindex[4]);
            UpdateRecColor(rec_mix6, m_LayoutData.mix_colorindex[5]);

            // Runs only after the page is fully redrawn.
            SendEffectToLM();
        }

        void color_MouseEnter(object sender, MouseEventArgs e)
        {
            // The as cast gives null for anything but an Image. In the markup, these handlers are
            // attached only to the palette images.
            var image = sender as Image;

            switch (m_LayoutData.effect)
            {
                case RGB_EFFECT.Mono: // mono
                case RGB_EFFECT.Mix: // mix
                    // Hover brightens a swatch only while a colour can be picked. In Rainbow the
                    // palette stays inert.
                    image.Opacity = 1;
                    break;
                case RGB_EFFECT.Rainbow: // rainbow   
                    break;
            }
        }

        void color_MouseLeave(object sender, MouseEventArgs e)
        {
            var image = sender as Image;

            switch (m_LayoutData.effect)
            {
                case RGB_EFFECT.Mono: // mono
                case RGB_EFFECT.Mix: // mix
                    // Margin equality identifies the selected swatch, since each swatch sits at a
                    // distinct 40-pixel grid position. The selected swatch therefore stays bright
                    // when the pointer leaves it.
                    if (image.Margin != img_color_mask.Margin)
                    {
                        image.Opacity = 0.5;
                    }
                    break;
                case RGB_EFFECT.Rainbow: // rainbow   
                    break;
            }
        }

        /// <summary>
        /// Applies a palette click to the current target: the single colour in Mono, or the active
        /// slot in Mix.
        /// </summary>
        void color_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var image = sender as Image;

            switch (m_LayoutData.effect)
            {
                case RGB_EFFECT.Mono:
                    string imgColorName = "img_color" + m_LayoutData.mono_colorindex.ToString();
                    Image oldImg = (Image)this.FindName(imgColorName);
                    // The old swatch is dimmed before the clicked one is brightened, so clicking
                    // the already selected swatch leaves it bright.
                    oldImg.Opacity = 0.5;

                    image.Opacity = 1;
                    img_color_mask.Visibility = Visibility.Visible;
                    img_color_mask.Margin = image.Margin;
                    // Each swatch's Uid holds the same 1 to 32 number as its name suffix, so the
                    // stored index can rebuild the name later.
                    m_LayoutData.mono_colorindex = Convert.ToUInt32(image.Uid);

                    UpdateRecColor(rec_mono, m_LayoutData.mono_colorindex);
                    break;
                case RGB_EFFECT.Mix:
                    string imgColorName2 = "img_color" + m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1].ToString();
                    Image oldImg2 = (Image)this.FindName(imgColorName2);
                    oldImg2.Opacity = 0.5;

                    image.Opacity = 1;
                    img_color_mask.Visibility = Visibility.Visible;
                    img_color_mask.Margin = image.Margin;
                    // Worked example: with slot 3 active, clicking img_color12 stores 12 in
                    // mix_colorindex[2] and repaints rec_mix3.
                    m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1] = Convert.ToByte(image.Uid);

                    string recName = "rec_mix" + m_LayoutData.mix_rec_index.ToString();
                    Rectangle rec = (Rectangle)this.FindName(recName);
                    UpdateRecColor(rec, m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1]);
                    break;
                case RGB_EFFECT.Rainbow: // rainbow   
                    break;
            }
            // The picked colour goes to the keyboard at once.
            SendEffectToLM();
        }

        /// <summary>
        /// Branches on the element name. The effect is stored before SetEffectLayout because the
        /// hover and click handlers read m_LayoutData.effect, not the argument. Clicking the
        /// current effect again redraws and resends, and in Mix it resets the slot to 1.
        /// </summary>
        private void img_Effect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var image = sender as Image;
            if (image.Name == "img_effect_mono")
            {
                m_LayoutData.effect = RGB_EFFECT.Mono;
                SetEffectLayout(RGB_EFFECT.Mono);
            }
            else if (image.Name == "img_effect_rainbow")
            {
                m_LayoutData.effect = RGB_EFFECT.Rainbow;
                SetEffectLayout(RGB_EFFECT.Rainbow);
            }
            else if (image.Name == "img_effect_mix")
            {
                m_LayoutData.effect = RGB_EFFECT.Mix;
                SetEffectLayout(RGB_EFFECT.Mix);
            }
        }

        private void rec_mix_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Slot rectangles ignore clicks unless Mix is active.
            if (m_LayoutData.effect != RGB_EFFECT.Mix)
                return;

            var rect = sender as Rectangle;
            // The Uid of each slot rectangle holds its slot number, 1 to 6.
            UInt32 index = Convert.ToUInt32(rect.Uid);
            // Clicking the active slot changes nothing.
            if (m_LayoutData.mix_rec_index != index)
            {
                // Dimming before brightening matters when two slots share a colour: the shared
                // swatch ends bright because the brighten step comes last.
                string imgColorName = "img_color" + m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1].ToString();
                Image oldImg = (Image)this.FindName(imgColorName);
                oldImg.Opacity = 0.5;

                m_LayoutData.mix_rec_index = index;

                imgColorName = "img_color" + m_LayoutData.mix_colorindex[m_LayoutData.mix_rec_index - 1].ToString();
                Image img = (Image)this.FindName(imgColorName);
                img.Opacity = 1;
                img_color_mask.Margin = img.Margin;

                // Worked example: rec_mix4 at 238,280 puts the slot mask at 237,279.
                rec_mix_mask.Margin = new Thickness(rect.Margin.Left - 1, rect.Margin.Top - 1, 0, 0);
            }
        }
    }
}
