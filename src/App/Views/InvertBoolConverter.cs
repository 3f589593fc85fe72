namespace App.Views;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Converts a <see cref="bool"/> value, optionally inverting it.
/// </summary>
public sealed class InvertBoolConverter : IValueConverter
{
    private bool isInverted;

    /// <summary>
    /// Gets or sets a value indicating whether the boolean value is swapped or not.
    /// </summary>
    public bool IsInverted
    {
        get
        {
            return this.isInverted;
        }

        set
        {
            this.isInverted = value;
        }
    }

    /// <inheritdoc/>
    public object Convert(object item, Type targetType, object parameter, CultureInfo culture)
    {
        // A non-bool item makes the cast throw.
        var isChecked = (bool)item;

        return this.IsInverted ? !isChecked : isChecked;
    }

    /// <inheritdoc/>
    public object ConvertBack(object item, Type targetType, object parameter, CultureInfo culture)
    {
        var isChecked = (bool)item;

        if (isChecked is false)
        {
            // Unchecking writes back null rather than a boolean.
            return null;
        }
        else
        {
            // Checking writes back true, or false when inverted.
            return !this.IsInverted;
        }
    }
}
