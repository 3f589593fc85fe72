/*
 * Turns a TimeSpan from a XAML binding into display text through ValueFormatter.FormatDuration.
 * Any other value, including null, gives an empty string, and converting back is not supported.
 */
namespace SelneVel.Views {
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    [ValueConversion(typeof(TimeSpan), typeof(SolidColorBrush))]
    public sealed class DurationToTextConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is TimeSpan duration) {
                return ValueFormatter.FormatDuration(duration);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // One-way only: a binding that writes back throws here.
            throw new NotSupportedException();
        }
    }
}
