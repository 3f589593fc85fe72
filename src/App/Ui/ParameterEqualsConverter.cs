/*
 * Binds a value against a fixed ConverterParameter in both directions. Forward it yields whether
 * the two are equal; backward it writes the parameter only for true.
 */
namespace App.Ui
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converts a value to true when it equals the converter parameter
    /// </summary>
    public sealed class ParameterEqualsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null for a null value, otherwise object.Equals, so a boxed 1 and the string
            // "1" compare unequal.
            return value?.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !value.Equals(true))
            {
                // False or null leaves the source untouched, so unchecking one control never
                // clears a value set by another.
                return Binding.DoNothing;
            }

            return parameter;
        }
    }
}
