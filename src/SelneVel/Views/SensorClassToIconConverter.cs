/*
 * Maps a SensorClass value to the Material Design icon shown for it in XAML bindings. Each of the
 * eight listed classes has a fixed icon, and converting back is not supported.
 */
namespace SelneVel.Views {
    using MaterialDesignThemes.Wpf;
    using GarteVio.Models.SysInfo;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    [ValueConversion(typeof(SensorClass), typeof(PackIconKind))]
    public sealed class SensorClassToIconConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The unboxing cast expects a boxed SensorClass, so a null value throws here before
            // any case is checked.
            switch ((SensorClass)value) {
                case SensorClass.Temperature:
                    return PackIconKind.CoolantTemperature;
                case SensorClass.Voltage:
                    return PackIconKind.BatteryCharging50;
                case SensorClass.Fan:
                    return PackIconKind.Fan;
                case SensorClass.Frequency:
                    return PackIconKind.Speedometer;
                case SensorClass.Power:
                    return PackIconKind.PowerPlug;
                case SensorClass.Current:
                    return PackIconKind.CurrentDc;
                case SensorClass.Usage:
                    return PackIconKind.GaugeFull;
                case SensorClass.Other:
                    return PackIconKind.DotsHorizontal;
                default:
                    // Reached by any value outside the listed members, such as a number cast to
                    // SensorClass. The exception carries the offending value.
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString(1375889950), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
