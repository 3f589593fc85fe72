/*
 * Turns a log line type into a brush. Info uses a brush parsed from a string-table value, warnings
 * are orange and errors red. Other values throw, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GarteVio.Data.Tests;

namespace HardwareReport {
    [ValueConversion(typeof(TestLogLineType), typeof (System.Windows.Media.SolidColorBrush))]
    public sealed class TestLogLineTypeToBrushConverter : IValueConverter {
        /// <summary>
        /// Parsed once and shared by every conversion, so the string is not converted on each
        /// binding update.
        /// </summary>
        private static readonly System.Windows.Media.SolidColorBrush infoBrush =
            (System.Windows.Media.SolidColorBrush) new System.Windows.Media.BrushConverter().ConvertFrom(StringTable.yx(1689072441));

        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture) {
            switch (((TestLogLineType) value)) {
                case TestLogLineType.Info:
                    return infoBrush;
                case TestLogLineType.Warning:
                    return System.Windows.Media.Brushes.Orange;
                case TestLogLineType.Error:
                    return System.Windows.Media.Brushes.Red;
                default:
                    // Values outside the three cases throw instead of falling back to a default
                    // brush.
                    throw new ArgumentOutOfRangeException(StringTable.yx(1689072395), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, Object parameter,
            CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
