/*
 * Negates a bool in both directions, so a two-way binding round-trips to the original value. Any
 * non-bool value, including null, passes through unchanged.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Views {
    public sealed class InvertBoolConverter2 : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is bool) {
                bool b = (bool)value;
                return !b;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is bool) {
                bool b = (bool)value;
                return !b;
            }
            return value;
        }
    }
}
