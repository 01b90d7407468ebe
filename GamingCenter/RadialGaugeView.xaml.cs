/*
 * Shows an integer Value as one of 24 gauge images. Value is a dependency property whose coercion
 * clamps it to 0..100. Its change callback raises the bubbling ValueChanged routed event and then
 * ApplyValue. ApplyValue converts the value to a tick from 1 to 24 and loads the image file for
 * that tick only when the tick differs from the last one shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GamingCenter
{
    /// <summary>
    /// RadialGaugeView.xaml 的互動邏輯
    /// </summary>
    public partial class RadialGaugeView : UserControl
    {
        /// <summary>
        /// Set to 0.24 in the constructor. Value 100 gives 24 after truncation, so coerced input
        /// yields ticks 1 to 24.
        /// </summary>
        private double ValueToTickRatio;

        private const int MinValue = 0;
        private const int MaxValue = 100;
        private const int MinTick = 1;
        private const int MaxTick = 24;

        /// <summary>
        /// Both start at -1, which no real tick equals, so the first ApplyValue always loads an
        /// image.
        /// </summary>
        private int oldTick = -1;
        private int curTick = -1;

        public RadialGaugeView()
        {
            InitializeComponent();
            ValueToTickRatio = 0.24;
        }

        public int Value
        {
            get
            {
                return (int)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Coerce the input value between min and max values.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object CoerceValue(DependencyObject element, object value)
        {
            // The value is cast to int and clamped: 150 becomes 100 and -5 becomes 0.
            int newValue = (int)value;
            RadialGaugeView slider = (RadialGaugeView)element;
            newValue = Math.Max(MinValue, Math.Min(MaxValue, newValue));
            return newValue;
        }

        /// <summary>
        /// Update the tick when value changed.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            RadialGaugeView radialGauge = (RadialGaugeView)obj;

            // The old and new property values are wrapped in routed-event arguments tagged with
            // ValueChangedEvent.
            var newArgs = new RoutedPropertyChangedEventArgs<int>((int)args.OldValue, (int)args.NewValue, RadialGaugeView.ValueChangedEvent);
            radialGauge.OnValueChanged(newArgs);
        }

        public event RoutedPropertyChangedEventHandler<int> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// The event is raised before ApplyValue, so handlers run before the image changes.
        /// </summary>
        protected virtual void OnValueChanged(RoutedPropertyChangedEventArgs<int> args)
        {
            RaiseEvent(args);
            ApplyValue();
        }


        /// <summary>
        /// Calc and update tick according to the current value.
        /// </summary>
        private void ApplyValue()
        {
            // Truncation toward zero: value 50 gives 12. Value 3 gives 0.72, which becomes 0 and
            // is raised to MinTick 1.
            int tick = (int)(this.Value * ValueToTickRatio);
            if (tick < MinTick)
            {
                tick = MinTick;
            }
            else if (tick > MaxTick)
            {
                tick = MaxTick;
            }
            curTick = tick;
            if (curTick != oldTick)
            {
                Uri m_url;
                // {0:00} pads to two digits, so tick 7 loads pbar-07.png through a path relative
                // to the application.
                m_url = new Uri(String.Format(@"..\Image\GM\pbar-{0:00}.png", tick), UriKind.Relative);
                imgGauage.Source = new BitmapImage(m_url);
            }
            oldTick = curTick;
        }


        /// <summary>
        /// The default is 0, and the change callback fires only on an actual change. The image
        /// stays empty until Value is first set to a value other than 0.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(int),
            typeof(RadialGaugeView),
            new FrameworkPropertyMetadata(0, OnValueChanged, CoerceValue));

        /// <summary>
        /// Bubbling lets ancestors of the gauge handle ValueChanged.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<int>),
            typeof(RadialGaugeView));
    }

}
