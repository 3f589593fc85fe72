/*
 * Maps a SensorClass value to a Material Design pack icon for WPF data binding, with one fixed
 * icon for each listed sensor class. Conversion is one-way, since ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using GarteVio.Models.SysInfo;

namespace App.Sensors
{
    // ReSharper disable once UnusedMember.Global
    [ValueConversion(typeof(SensorClass), typeof(PackIconKind))]
    public sealed class SensorClassToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed SensorClass; a null value fails at this cast before
            // reaching the switch.
            switch ((SensorClass) value)
            {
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
                // A numeric value outside the listed members, e.g. (SensorClass)99, lands here and
                // throws rather than returning a fallback icon.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must not write back to the source, because any
            // write-back throws.
            throw new NotImplementedException();
        }
    }
}
