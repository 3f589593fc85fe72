/*
 * Negates bool values in both directions for WPF bindings and returns any other value, including
 * null, unchanged.
 */
namespace App.Ui
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public sealed class InverseBoolConverter : IValueConverter
    {
        public InverseBoolConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool) value;
            }
            return value;
        }

        /// <summary>
        /// Applying the same negation back makes a two-way binding round-trip: true shows as false
        /// and is stored as true again.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool) value;
            }
            return value;
        }
    }
}
