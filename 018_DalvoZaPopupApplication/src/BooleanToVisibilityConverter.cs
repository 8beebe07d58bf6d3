/*
 * A WPF converter that maps a bool to a Visibility. When the value equals TriggerValue, the
 * element is Hidden if IsHidden is set and Collapsed if not; otherwise it is Visible. Conversion
 * works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DalvoZa.Popup.Application
{
    public class ValueConverterBase : MarkupExtension
    {
        public ValueConverterBase()
        {
        }

        /// <summary>
        /// Returning itself lets the converter be used inline as a XAML markup extension without a
        /// resource entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class BooleanToVisibilityConverter : ValueConverterBase, IValueConverter
    {
        private bool triggerValue;
        private bool isHidden;

        public BooleanToVisibilityConverter()
        {
        }

        public bool TriggerValue
        {
            get { return triggerValue; }
            set { triggerValue = value; }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        private object GetVisibility(object value)
        {
            // A value that is not a bool yields UnsetValue, so the binding falls back to its
            // default.
            if (!(value is bool))
                return DependencyProperty.UnsetValue;
            bool boolValue = (bool)value;
            // Example: with TriggerValue false and IsHidden false, a value of false gives
            // Collapsed and a value of true gives Visible.
            if ((boolValue && TriggerValue && IsHidden) || (!boolValue && !TriggerValue && IsHidden))
            {
                return Visibility.Hidden;
            }
            if ((boolValue && TriggerValue && !IsHidden) || (!boolValue && !TriggerValue && !IsHidden))
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetVisibility(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
