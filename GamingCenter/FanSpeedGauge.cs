/*
 * One point of the fan curve: a vertical slider over the fan levels 0..5 (whole steps). ValueChanged
 * reaches the fan pages' handlers; Begin and Stop start and stop the pulse that shows the curve is
 * the one in force.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GamingCenter
{
    public class FanSpeedGauge : Slider
    {
        public FanSpeedGauge()
        {
            Orientation = Orientation.Vertical;
            Minimum = 0;
            Maximum = 5;
            TickFrequency = 1;
            TickPlacement = System.Windows.Controls.Primitives.TickPlacement.BottomRight;
            IsSnapToTickEnabled = true;
            Height = 160;
            Width = 40;
        }

        public void Begin()
        {
            DoubleAnimation pulse = new DoubleAnimation(1.0, 0.6, new Duration(TimeSpan.FromSeconds(1)));
            pulse.AutoReverse = true;
            pulse.RepeatBehavior = RepeatBehavior.Forever;
            BeginAnimation(OpacityProperty, pulse);
        }

        public void Stop()
        {
            BeginAnimation(OpacityProperty, null);
            Opacity = 0.5;
        }
    }
}
