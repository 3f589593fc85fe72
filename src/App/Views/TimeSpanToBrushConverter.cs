/*
 * Picks a brush for a TimeSpan through ElapsedTimeBrushes.FromElapsed. Any other value, including
 * null, yields an empty string instead of a brush. ConvertBack throws, so only one-way bindings
 * work.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace App.Views {
    [ValueConversion(typeof(TimeSpan), typeof(SolidColorBrush))]
    public sealed class TimeSpanToBrushConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is TimeSpan) {
                var ts = (TimeSpan)value;
                return ElapsedTimeBrushes.FromElapsed(ts);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
