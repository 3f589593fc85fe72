/*
 * One-way binding converter that picks a MaterialDesign icon for each sensor class. Unlike the
 * device converter it has no fallback: both null values and unknown classes throw.
 */
namespace App.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using MaterialDesignThemes.Wpf;
    using GarteVio.Models.SysInfo;

    /// <inheritdoc />
    /// <summary>
    /// One of the <see cref="T:MaterialDesignThemes.Wpf.PackIconKind"/> values, depending on the <see cref="T:GarteVio.Models.SysInfo.SensorClass"/>.
    /// </summary>
    [ValueConversion(sourceType: typeof(SensorClass), targetType: typeof(PackIconKind))]
    public sealed class SensorClassToIconConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws during the unboxing cast. A value of another type that is not
            // the enum's underlying integer type throws here as well.
            switch ((SensorClass)value)
            {
                case SensorClass.Temperature:
                    return PackIconKind.CoolantTemperature;

                case SensorClass.Voltage:
                    // Voltage uses a half-charged battery icon.
                    return PackIconKind.BatteryCharging50;

                case SensorClass.Fan:
                    return PackIconKind.Fan;

                case SensorClass.Frequency:
                    return PackIconKind.Speedometer;

                case SensorClass.Power:
                    return PackIconKind.PowerPlug;

                case SensorClass.Current:
                    // Current uses the direct-current icon.
                    return PackIconKind.CurrentDc;

                case SensorClass.Usage:
                    return PackIconKind.GaugeFull;

                case SensorClass.Other:
                    return PackIconKind.DotsHorizontal;
                default:
                    // Numeric values that are not named members of the enum throw instead of
                    // getting a default icon.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is unsupported, so a two-way binding through this converter throws.
            throw new NotSupportedException();
        }
    }
}
