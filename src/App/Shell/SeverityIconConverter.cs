/*
 * One-way converter from a LogSeverity to the Material Design icon shown for it: Info to
 * CheckCircle, Warning to AlertBox, Error to AlertDecagram.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;

namespace App.Shell;

[ValueConversion(typeof(LogSeverity), typeof(PackIconKind))]
public sealed class SeverityIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unboxing null throws NullReferenceException and another boxed type throws
        // InvalidCastException, before any case is tried.
        switch ((LogSeverity)value)
        {
            case LogSeverity.Info:
                return PackIconKind.CheckCircle;
            case LogSeverity.Warning:
                return PackIconKind.AlertBox;
            case LogSeverity.Error:
                return PackIconKind.AlertDecagram;
            // Any value outside the three named members, such as a cast integer, throws instead of
            // getting a fallback icon.
            default:
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(-2145933885), value, null);
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
