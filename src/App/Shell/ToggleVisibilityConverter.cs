/*
 * One-way converter making an element Visible when the bound value equals the parameter, Collapsed
 * otherwise or for null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Shell;

public sealed class ToggleVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return System.Windows.Visibility.Collapsed;
        // The comparison uses the bound value's Equals, so a string parameter never matches a
        // bound number or enum.
        return value.Equals(parameter) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
