/*
 * Picks the brush a WPF binding uses to color a log line from its TestLogLineType. Info gets one
 * brush, parsed from its hex string once and shared by every call, Warning gets orange and Error
 * gets red. Any other value throws ArgumentOutOfRangeException. The conversion works one way only:
 * ConvertBack always throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using GarteVio.Data.Tests;

namespace App.Views
{
    [ValueConversion(typeof (TestLogLineType), typeof (SolidColorBrush))]
    public sealed class LogLineTypeToBrushConverter : IValueConverter
    {
        private static readonly SolidColorBrush infoBrush =
            (SolidColorBrush) new BrushConverter().ConvertFrom("#FF0DA0AD");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if value is null or is not a TestLogLineType.
            switch ((TestLogLineType) value)
            {
                case TestLogLineType.Info:
                    return infoBrush;
                case TestLogLineType.Warning:
                    return Brushes.Orange;
                case TestLogLineType.Error:
                    return Brushes.Red;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
