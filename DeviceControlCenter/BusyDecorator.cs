/*
 * The busy spinner a module shows while its device is being switched: a ring of dots drawn into the
 * module's canvas and turned by an endless animation. StartDecorator shows and turns it,
 * StopDecorator stops and hides it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace DeviceControlCenter
{
    public class BusyDecorator
    {
        private const int DOT_COUNT = 8;
        private readonly Canvas canvas;
        private readonly RotateTransform rotation = new RotateTransform();

        public BusyDecorator(Canvas canvas)
        {
            this.canvas = canvas;
            double size = double.IsNaN(canvas.Width) ? 24 : canvas.Width;
            double dot = size / 6;
            for (int i = 0; i < DOT_COUNT; i++)
            {
                double angle = 2 * Math.PI * i / DOT_COUNT;
                Ellipse ellipse = new Ellipse
                {
                    Width = dot,
                    Height = dot,
                    Fill = Brushes.SteelBlue,
                    Opacity = (i + 1.0) / DOT_COUNT
                };
                Canvas.SetLeft(ellipse, size / 2 + (size - dot) / 2 * Math.Cos(angle) - dot / 2);
                Canvas.SetTop(ellipse, size / 2 + (size - dot) / 2 * Math.Sin(angle) - dot / 2);
                canvas.Children.Add(ellipse);
            }
            rotation.CenterX = size / 2;
            rotation.CenterY = size / 2;
            canvas.RenderTransform = rotation;
        }

        public void StartDecorator()
        {
            canvas.Visibility = Visibility.Visible;
            DoubleAnimation turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1)))
            {
                RepeatBehavior = RepeatBehavior.Forever
            };
            rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
        }

        public void StopDecorator()
        {
            rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            canvas.Visibility = Visibility.Hidden;
        }
    }
}
