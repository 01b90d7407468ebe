// Stand-in for the WpfPageTransitions control (a content host that animates the change from one page
// to the next). ShowPage puts the new page in place and plays the chosen transition on it.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace WpfPageTransitions
{
    public enum PageTransitionType
    {
        Fade,
        Grow,
    }

    public class PageTransition : ContentControl
    {
        public PageTransitionType TransitionType { get; set; } = PageTransitionType.Fade;

        public void ShowPage(UserControl newPage)
        {
            Content = newPage;
            DoubleAnimation animation = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(0.3)));
            if (TransitionType == PageTransitionType.Grow)
            {
                ScaleTransform scale = new ScaleTransform(0, 0);
                newPage.RenderTransformOrigin = new Point(0.5, 0.5);
                newPage.RenderTransform = scale;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
            }
            else
            {
                newPage.BeginAnimation(OpacityProperty, animation);
            }
        }
    }
}
