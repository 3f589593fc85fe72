/*
 * Formats a TimeSpan binding value as duration text through ValueFormatter for display; conversion
 * back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace App.Ui
{
    [ValueConversion(typeof(TimeSpan), typeof(SolidColorBrush))]
    public sealed class TimeSpanToDurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan duration)
            {
                return ValueFormatter.FormatDuration(duration);
            }

            // Anything that is not a TimeSpan, including null, shows as empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
