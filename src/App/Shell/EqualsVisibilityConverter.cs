/*
 * One-way converter that shows an element only when the bound value equals the converter
 * parameter, and collapses it otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Shell;

public sealed class EqualsVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return System.Windows.Visibility.Collapsed;
        // Equals runs on the bound value, so types must match: a boxed int 1 against a XAML string
        // "1" gives Collapsed.
        return value.Equals(parameter) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
