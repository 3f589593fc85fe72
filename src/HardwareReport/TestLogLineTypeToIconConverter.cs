/*
 * Maps a log line type to a Material Design pack icon: check circle for info, alert box for
 * warnings and alert decagram for errors. Other values throw, and converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests;

namespace HardwareReport {
    [ValueConversion(typeof(TestLogLineType), typeof (PackIconKind))]
    public sealed class TestLogLineTypeToIconConverter : IValueConverter {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture) {
            switch (((TestLogLineType) value)) {
                case TestLogLineType.Info:
                    return PackIconKind.CheckCircle;
                case TestLogLineType.Warning:
                    return PackIconKind.AlertBox;
                case TestLogLineType.Error:
                    return PackIconKind.AlertDecagram;
                default:
                    // Unlike the device-type converter, there is no fallback here: a value outside
                    // the three cases raises ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(StringTable.yx(1689072418), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, Object parameter,
            CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
