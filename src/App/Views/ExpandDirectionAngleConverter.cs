/*
 * Turns an ExpandDirection into an arrow rotation angle, scaled by an optional numeric converter
 * parameter; Left and Right rotate a quarter turn in opposite ways and any other direction stays
 * at zero.
 */
namespace App.Views;
using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Converts an expand direction to the rotation angle of an arrow.
/// </summary>
public sealed class ExpandDirectionAngleConverter : IValueConverter
{
    /// <inheritdoc/>
    public object Convert(object? item, Type targetType, object parameter, CultureInfo culture)
    {
        var arrowMultiplier = 1D;

        if (parameter is not null)
        {
            var arrowMultiplierBinding = parameter;

            // The parameter's text is parsed with the current culture; a failed parse leaves zero
            // in the out value, so it is reset to 1.
            if (double.TryParse(arrowMultiplierBinding.ToString(), out arrowMultiplier) is false)
            {
                arrowMultiplier = 1D;
            }
        }

        if (item is System.Windows.Controls.ExpandDirection direction)
        {
            switch (direction)
            {
                case System.Windows.Controls.ExpandDirection.Left:
                    // With parameter "2", Left gives 180 and Right gives -180.
                    return 90D * arrowMultiplier;
                case System.Windows.Controls.ExpandDirection.Right:
                    return -90D * arrowMultiplier;
                default:
                    break;
            }
        }

        // Up, Down and non-direction values return a boxed int 0, not a double.
        return 0;
    }

    /// <inheritdoc />
    public object ConvertBack(object? item, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
