/*
 * Maps a bound value to Visible when it equals the converter parameter and to Collapsed otherwise,
 * for one-way bindings only.
 */
namespace App.Views;
using System;
using System.Windows;
using System.Windows.Data;

/// <summary>
/// Converts the value for the property Visibility.
/// </summary>
public sealed class EqualsToVisibilityConverter : System.Windows.Data.IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object item, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A null value is always Collapsed, even when the parameter is null too.
        if (item is null)
        {
            return System.Windows.Visibility.Collapsed;
        }

        // The value's own Equals decides, so an enum compared with a string parameter counts as
        // unequal.
        return item.Equals(parameter) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
    }

    /// <inheritdoc/>
    public object ConvertBack(object item, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
