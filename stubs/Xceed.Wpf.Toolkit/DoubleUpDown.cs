// Stand-in for the Extended WPF Toolkit's DoubleUpDown (not served by any registry here):
// a text box holding a nullable double, stepped by Increment with the Up/Down keys and clamped to Minimum.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DoubleUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(DoubleUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DoubleUpDown));

        private bool updatingText;

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Minimum and Increment are plain properties in this stub, while the toolkit declares them
        /// as dependency properties, so bindings or styles on them have no effect here. The stub
        /// also has no Maximum, so the coercion only clamps values from below.
        /// </summary>
        public double Minimum { get; set; } = double.MinValue;

        public double Increment { get; set; } = 1;

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var v = (double?)value;
            var min = ((DoubleUpDown)d).Minimum;
            return v.HasValue && v.Value < min ? min : v;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DoubleUpDown)d;
            if (!box.updatingText)
            {
                box.updatingText = true;
                box.Text = box.Value.HasValue ? box.Value.Value.ToString(CultureInfo.CurrentCulture) : "";
                box.updatingText = false;
            }
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (updatingText) return;
            updatingText = true;
            double parsed;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed)) Value = parsed;
            updatingText = false;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            updatingText = true;
            Text = Value.HasValue ? Value.Value.ToString(CultureInfo.CurrentCulture) : "";
            updatingText = false;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Value = Value.GetValueOrDefault() + (e.Key == Key.Up ? Increment : -Increment);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
