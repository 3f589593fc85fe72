/*
 * Two-way converter between a source value and a bool that is true when the value equals the
 * parameter; only true writes the parameter back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Shell;

public sealed class NullableEqualsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return null;
        return value.Equals(parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // False or null returns Binding.DoNothing, so clearing the target leaves whatever value
        // the source already holds.
        if (value == null || !value.Equals(true)) return Binding.DoNothing;
        return parameter;
    }
}
