/*
 * Binding converter that shows an element only when the bound value equals the converter
 * parameter, and collapses it otherwise.
 */
namespace App.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <inheritdoc />
    /// <summary>
    /// <see cref="T:System.Windows.Visibility.Visible"/> if the value equals the parameter, otherwise <see cref="T:System.Windows.Visibility.Collapsed"/>.
    /// </summary>
    public sealed class EqualityToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // A null value is collapsed even when the parameter is also null.
                return Visibility.Collapsed;
            }

            // Equals runs on the value's own type. An enum value compared with a parameter given
            // as the string "Cpu" is therefore not equal, and the element collapses.
            return value.Equals(parameter) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
