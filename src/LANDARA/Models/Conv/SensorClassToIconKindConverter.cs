/*
 * Picks a Material Design PackIconKind for a boxed SensorClass in a one-way WPF binding. Each
 * listed class maps to a fixed icon, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using LANDARA.Models.SysInfo;

namespace LANDARA.Models.Conv
{
    [ValueConversion(typeof(SensorClass), typeof(PackIconKind))]
    public sealed class SensorClassToIconKindConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the device converter, this one has no null check, so a null value fails at
            // this unboxing cast.
            switch ((SensorClass)value)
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
                default:
                    // A SensorClass value with no case here, such as a member later added to the
                    // enum, throws rather than falling back to DotsHorizontal.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
