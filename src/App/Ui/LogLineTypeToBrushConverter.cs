/*
 * Picks a brush for each test log line severity so that log entries are coloured by type;
 * conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using GarteVio.Data.Tests;

namespace App.Ui
{
    [ValueConversion(typeof(TestLogLineType), typeof(SolidColorBrush))]
    public sealed class LogLineTypeToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Built once per type from a colour string through BrushConverter and shared by every Info
        /// conversion.
        /// </summary>
        private static readonly SolidColorBrush InfoBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(StringResolver.ResolveString(-406649692));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a TestLogLineType; Warning and Error use the stock orange and red
            // brushes.
            switch ((TestLogLineType)value)
            {
                case TestLogLineType.Info:
                    return InfoBrush;
                case TestLogLineType.Warning:
                    return Brushes.Orange;
                case TestLogLineType.Error:
                    return Brushes.Red;
                default:
                    // A severity outside the three handled values raises an out-of-range error
                    // instead of getting a default colour.
                    throw new ArgumentOutOfRangeException(StringResolver.ResolveString(-406649674), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
