/*
 * Builds WPF storyboards that make a picture leave the screen, picked by an index from 0 to 11.
 * Every effect fades opacity to 0 and may also move, rotate, shrink or grow the image. doEffects
 * routes the index to one private builder. Each builder makes single-key-frame animations, adds
 * them to the shared storyboard and starts it on the image. All animations use FillBehavior.Stop,
 * so when the storyboard finishes the animated properties fall back to their base values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GamingCenter
{
    /// <summary>
    /// Holds one storyboard for all effects, so an instance carries state between calls. Each
    /// doEffects call clears sb.Children, appends its animations to sb and begins it again.
    /// </summary>
    class CAnimation
    {
        /// <summary>
        /// Public and reused by every effect. A caller can reach it to stop the storyboard or to
        /// hook Completed, and effect 9 attaches its own Completed handler here.
        /// </summary>
        public Storyboard sb = new Storyboard();
        /// <summary>
        /// Length in seconds of every animation except those in effect 9, which uses fixed 0.8 and
        /// 0.7 second values. Changing it changes both Duration and KeyTime in the other builders,
        /// which keeps the two equal.
        /// </summary>
        private double animationSeconds = 1.5;



        public CAnimation()
        {
        }

        /// <summary>
        /// Entry point for callers: idx selects the effect and img is both the animated element and
        /// the object the storyboard begins on.
        /// </summary>
        public void doEffects(Image img, int idx)
        {
            sb.Children.Clear();
            switch (idx)
            {
                case 0:
                    doEffects0(img);
                    break;
                case 1:
                    doEffects1(img);
                    break;
                case 2:
                    doEffects2(img);
                    break;
                case 3:
                    doEffects3(img);
                    break;
                case 4:
                    doEffects4(img);
                    break;
                case 5:
                    doEffects5(img);
                    break;
                case 6:
                    doEffects6(img);
                    break;
                case 7:
                    doEffects7(img);
                    break;
                case 8:
                    doEffects8(img);
                    break;
                case 9:
                    doEffects9(img);
                    break;
                case 10:
                    doEffects10(img);
                    break;
                case 11:
                    doEffects11(img);
                    break;
                // Any index outside 0 to 11, including negative ones, falls back to the plain fade
                // of effect 0, so a caller may pass a random number without a range check.
                default:
                    doEffects0(img);
                    break;
            }
        }

        /// <summary>
        /// Fades the image only: opacity goes linearly from its current value to 0 over animationSeconds
        /// seconds.
        /// </summary>
        private void doEffects0(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            // Duration equals the key frame's KeyTime, so the single frame lands exactly at the
            // end; a SplineDoubleKeyFrame with the default KeySpline interpolates linearly from
            // the property's current value.
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            // Stop means the opacity returns to its base value once the animation ends, so the
            // image appears again unless the caller hides or replaces it by then.
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            // Begin with img as the containing object applies every child animation that has no
            // explicit target to img itself.
            sb.Children.Add(opa);
            sb.Begin(img);
        }

        /// <summary>
        /// Fades while sliding left: Canvas.Left is animated, which only has an effect when the
        /// image's parent is a Canvas.
        /// </summary>
        private void doEffects1(Image img)
        {

            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            DoubleAnimationUsingKeyFrames mov = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov.KeyFrames.Add(sdkf1);
            mov.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // The value is an absolute Canvas.Left, not an offset. For an image at Left 50 with
            // Width 200, Left moves from 50 to -200, a shift of 250.
            sdkf1.Value = -img.Width;
            mov.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov, new PropertyPath(Canvas.LeftProperty));


            // Both animations run in parallel over the same animationSeconds seconds because they belong
            // to one storyboard.
            sb.Children.Add(opa);
            sb.Children.Add(mov);
            sb.Begin(img);
        }
        /// <summary>
        /// Fades while sliding right on the Canvas.
        /// </summary>
        private void doEffects2(Image img)
        {

            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            DoubleAnimationUsingKeyFrames mov = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov.KeyFrames.Add(sdkf1);
            mov.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // Absolute target again: an image at Left 50 with Width 200 moves to Left 200, a shift
            // of only 150, and one already at Left 300 moves left to 200.
            sdkf1.Value = img.Width;
            mov.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov, new PropertyPath(Canvas.LeftProperty));


            sb.Children.Add(opa);
            sb.Children.Add(mov);
            sb.Begin(img);
        }
        /// <summary>
        /// Fades while sliding upward by animating Canvas.Top.
        /// </summary>
        private void doEffects3(Image img)
        {

            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            DoubleAnimationUsingKeyFrames mov = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov.KeyFrames.Add(sdkf1);
            mov.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // Target Top is minus the rendered height, so an image at Top 0 and 120 pixels high
            // ends at Top -120, just above the canvas edge.
            sdkf1.Value = -img.ActualHeight;
            mov.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov, new PropertyPath(Canvas.TopProperty));


            sb.Children.Add(opa);
            sb.Children.Add(mov);
            sb.Begin(img);
        }
        /// <summary>
        /// Fades while sliding downward by animating Canvas.Top.
        /// </summary>
        private void doEffects4(Image img)
        {

            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));


            DoubleAnimationUsingKeyFrames mov = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov.KeyFrames.Add(sdkf1);
            mov.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // For an image at Top 0 that is 120 high, Top ends at 120, one image height lower.
            sdkf1.Value = img.ActualHeight;
            mov.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov, new PropertyPath(Canvas.TopProperty));

            sb.Children.Add(opa);
            sb.Children.Add(mov);
            sb.Begin(img);
        }

        /// <summary>
        /// Fades while moving diagonally toward the lower right: Top and Left are animated at the
        /// same time.
        /// </summary>
        private void doEffects5(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));


            DoubleAnimationUsingKeyFrames mov0 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov0.KeyFrames.Add(sdkf1);
            mov0.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // Top target is the rendered height and Left target is the rendered width, both
            // absolute Canvas values.
            sdkf1.Value = img.ActualHeight;
            mov0.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov0, new PropertyPath(Canvas.TopProperty));

            DoubleAnimationUsingKeyFrames mov1 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf2 = new SplineDoubleKeyFrame();
            mov1.KeyFrames.Add(sdkf2);
            mov1.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf2.Value = img.ActualWidth;
            mov1.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov1, new PropertyPath(Canvas.LeftProperty));

            // Three parallel animations; each one stops and reverts to its base value on its own
            // when the storyboard ends.
            sb.Children.Add(opa);
            sb.Children.Add(mov0);
            sb.Children.Add(mov1);
            sb.Begin(img);
        }

        /// <summary>
        /// Fades while moving diagonally toward the upper right: Top goes to minus the height, Left
        /// to plus the width.
        /// </summary>
        private void doEffects6(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));


            DoubleAnimationUsingKeyFrames mov0 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov0.KeyFrames.Add(sdkf1);
            mov0.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // With a 200 by 120 image at Top 0 and Left 0, the end point is Top -120, Left 200.
            sdkf1.Value = -img.ActualHeight;
            mov0.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov0, new PropertyPath(Canvas.TopProperty));

            DoubleAnimationUsingKeyFrames mov1 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf2 = new SplineDoubleKeyFrame();
            mov1.KeyFrames.Add(sdkf2);
            mov1.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf2.Value = img.ActualWidth;
            mov1.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov1, new PropertyPath(Canvas.LeftProperty));

            sb.Children.Add(opa);
            sb.Children.Add(mov0);
            sb.Children.Add(mov1);
            sb.Begin(img);
        }

        /// <summary>
        /// Fades while moving diagonally toward the lower left: Top goes to plus the height, Left
        /// to minus the width.
        /// </summary>
        private void doEffects7(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));


            DoubleAnimationUsingKeyFrames mov0 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov0.KeyFrames.Add(sdkf1);
            mov0.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf1.Value = img.ActualHeight;
            mov0.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov0, new PropertyPath(Canvas.TopProperty));

            DoubleAnimationUsingKeyFrames mov1 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf2 = new SplineDoubleKeyFrame();
            mov1.KeyFrames.Add(sdkf2);
            mov1.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf2.Value = -img.ActualWidth;
            mov1.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov1, new PropertyPath(Canvas.LeftProperty));

            sb.Children.Add(opa);
            sb.Children.Add(mov0);
            sb.Children.Add(mov1);
            sb.Begin(img);
        }

        /// <summary>
        /// Fades while moving diagonally toward the upper left: both Top and Left go to minus the
        /// image's size.
        /// </summary>
        private void doEffects8(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));


            DoubleAnimationUsingKeyFrames mov0 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf1 = new SplineDoubleKeyFrame();
            mov0.KeyFrames.Add(sdkf1);
            mov0.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf1.Value = -img.ActualHeight;
            mov0.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov0, new PropertyPath(Canvas.TopProperty));

            DoubleAnimationUsingKeyFrames mov1 = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf2 = new SplineDoubleKeyFrame();
            mov1.KeyFrames.Add(sdkf2);
            mov1.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf2.Value = -img.ActualWidth;
            mov1.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(mov1, new PropertyPath(Canvas.LeftProperty));

            sb.Children.Add(opa);
            sb.Children.Add(mov0);
            sb.Children.Add(mov1);
            sb.Begin(img);
        }






        /// <summary>
        /// Spins the image one full turn while fading, and clips it to its own bounds for the
        /// length of the storyboard.
        /// </summary>
        private void doEffects9(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            // Uses fixed times instead of animationSeconds, so the fade takes 0.8 seconds and ends 0.1
            // seconds after the 0.7 second spin.
            opa.Duration = TimeSpan.FromSeconds(0.8);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.8));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            // The pivot is the centre of the rendered size read now. For a 200 by 120 image the
            // centre is (100, 60).
            RotateTransform r = new RotateTransform();
            r.Angle = 0;
            r.CenterX = img.ActualWidth / 2;
            r.CenterY = img.ActualHeight / 2;
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(r);
            // Replaces whatever RenderTransform the image had. The property path below indexes
            // Children[0], so the rotation must stay the first child of this group.
            img.RenderTransform = tg;
            DoubleAnimationUsingKeyFrames rtg_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame transform_sk = new SplineDoubleKeyFrame();
            rtg_ani.KeyFrames.Add(transform_sk);
            rtg_ani.Duration = TimeSpan.FromSeconds(0.7);
            transform_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.7));
            // 360 degrees is one full turn, so the image ends upright just before the fade
            // finishes.
            transform_sk.Value = 360;
            rtg_ani.FillBehavior = FillBehavior.Stop;
            // Walks RenderTransform, then the group's first child, then its Angle. The animation
            // fails to resolve if the transform is not a TransformGroup whose first child is a
            // RotateTransform.
            Storyboard.SetTargetProperty(rtg_ani, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(RotateTransform.Angle)"));

            sb.Children.Add(opa);
            sb.Children.Add(rtg_ani);
            // Keeps a copy of the current clip so it can be put back later; a missing clip stays
            // null and is restored as null.
            Geometry origin_clip = img.Clip?.Clone();
            // Clipping to the image's own rectangle hides the corners that would swing outside its
            // box while it turns.
            img.Clip = new RectangleGeometry(new Rect(0, 0, img.ActualWidth, img.ActualHeight));
            // The lambda captures img and the saved clip so the handler can restore them; the
            // handler is added to the shared storyboard, not to a new one.
            EventHandler onCompleted = null;
            onCompleted = (s, e) =>
            {
                sb.Completed -= onCompleted;
                doEffects9_Completed(s, e, img, origin_clip);
            };
            sb.Completed += onCompleted;
            sb.Begin(img);
        }

        /// <summary>
        /// Runs when the storyboard completes and puts back the clip saved before the spin, or null
        /// if there was none.
        /// </summary>
        private void doEffects9_Completed(object sender, EventArgs e, Image img, Geometry clip)
        {
            img.Clip = clip;
        }


        /// <summary>
        /// Fades while spinning many times and shrinking to nothing, all over animationSeconds seconds.
        /// </summary>
        private void doEffects10(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            RotateTransform r = new RotateTransform();
            r.Angle = 0;
            // The pivot is fixed at the starting centre, even though Width and Height shrink
            // during the animation.
            r.CenterX = img.ActualWidth / 2;
            r.CenterY = img.ActualHeight / 2;
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(r);
            img.RenderTransform = tg;
            DoubleAnimationUsingKeyFrames rtg_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame transform_sk = new SplineDoubleKeyFrame();
            rtg_ani.KeyFrames.Add(transform_sk);
            rtg_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            transform_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // 1270 degrees is three full turns plus 190 degrees, about 847 degrees per second at
            // the 1.5 second default.
            transform_sk.Value = 1270;
            rtg_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(rtg_ani, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(RotateTransform.Angle)"));

            DoubleAnimationUsingKeyFrames w_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame w_sk = new SplineDoubleKeyFrame();
            w_ani.KeyFrames.Add(w_sk);
            w_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            w_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // Width and Height both go linearly to 0, so halfway through a 200 by 120 image is
            // drawn at 100 by 60.
            w_sk.Value = 0;
            w_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(w_ani, new PropertyPath(Image.WidthProperty));

            DoubleAnimationUsingKeyFrames h_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame h_sk = new SplineDoubleKeyFrame();
            h_ani.KeyFrames.Add(h_sk);
            h_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            h_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            h_sk.Value = 0;
            h_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(h_ani, new PropertyPath(Image.HeightProperty));


            // Four parallel animations in one storyboard; with FillBehavior.Stop the size, angle
            // and opacity all return to their base values at the end.
            sb.Children.Add(opa);
            sb.Children.Add(rtg_ani);
            sb.Children.Add(w_ani);
            sb.Children.Add(h_ani);
            sb.Begin(img);
        }
        /// <summary>
        /// Fades while spinning many times and growing, the opposite of effect 10: width and height
        /// rise to 2000 over animationSeconds seconds.
        /// </summary>
        private void doEffects11(Image img)
        {
            DoubleAnimationUsingKeyFrames opa = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame sdkf0 = new SplineDoubleKeyFrame();
            opa.KeyFrames.Add(sdkf0);
            opa.Duration = TimeSpan.FromSeconds(animationSeconds);
            sdkf0.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            sdkf0.Value = 0;
            opa.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(opa, new PropertyPath(Image.OpacityProperty));

            RotateTransform r = new RotateTransform();
            r.Angle = 0;
            r.CenterX = img.ActualWidth / 2;
            r.CenterY = img.ActualHeight / 2;
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(r);
            img.RenderTransform = tg;
            DoubleAnimationUsingKeyFrames rtg_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame transform_sk = new SplineDoubleKeyFrame();
            rtg_ani.KeyFrames.Add(transform_sk);
            rtg_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            transform_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            transform_sk.Value = 1270;
            rtg_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(rtg_ani, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(RotateTransform.Angle)"));

            DoubleAnimationUsingKeyFrames w_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame w_sk = new SplineDoubleKeyFrame();
            w_ani.KeyFrames.Add(w_sk);
            w_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            w_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            // 2000 is an absolute size, not a factor. A 200 by 120 image grows to 2000 by 2000, so
            // its aspect ratio changes unless the image's Stretch setting keeps it.
            w_sk.Value = 2000;
            w_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(w_ani, new PropertyPath(Image.WidthProperty));

            DoubleAnimationUsingKeyFrames h_ani = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame h_sk = new SplineDoubleKeyFrame();
            h_ani.KeyFrames.Add(h_sk);
            h_ani.Duration = TimeSpan.FromSeconds(animationSeconds);
            h_sk.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSeconds));
            h_sk.Value = 2000;
            h_ani.FillBehavior = FillBehavior.Stop;
            Storyboard.SetTargetProperty(h_ani, new PropertyPath(Image.HeightProperty));


            // Same set of animations as effect 10; only the size targets differ, and everything
            // reverts when the storyboard stops.
            sb.Children.Add(opa);
            sb.Children.Add(rtg_ani);
            sb.Children.Add(w_ani);
            sb.Children.Add(h_ani);
            sb.Begin(img);
        }
    }
}
