namespace App.Views;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Converts a value to <see langword="true"/> when it equals the converter parameter,
/// and a checked <see cref="bool"/> back to the converter parameter.
/// </summary>
public sealed class EqualsToBoolConverter : IValueConverter
{
    /// <inheritdoc/>
    public object? Convert(object? item, Type targetType, object? parameter, CultureInfo culture)
    {
        // Returns null for a null item instead of false, which the binding treats as an absent
        // value.
        return item?.Equals(parameter);
    }

    /// <inheritdoc/>
    public object? ConvertBack(object? item, Type targetType, object? parameter, CultureInfo culture)
    {
        // An unchecked or null value must not write back, because otherwise the other radio
        // buttons sharing this property would overwrite the choice when they clear.
        if (item is null || item.Equals(true) is false)
        {
            return System.Windows.Data.Binding.DoNothing;
        }

        // A checked value writes back the parameter this control stands for.
        return parameter;
    }
}
