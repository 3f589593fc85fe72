/*
 * A one-way binding converter that shows an element only when the bound value equals the converter
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AppUi
{
    public sealed class EqualsToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value collapses the element whatever the parameter is.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            // Uses the value's own Equals, so the types must match: a Hardware enum value compared
            // with the string "Hardware" gives Collapsed.
            return value.Equals(parameter) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported.
            throw new NotSupportedException();
        }
    }
}
