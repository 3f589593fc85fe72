/*
 * One-way binding converter that picks an icon kind for a device type. A null value and any type
 * without its own icon map to Other, so only a cast failure can make it throw.
 */
namespace App.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using GarteVio.Models.SysInfo;

    /// <inheritdoc />
    /// <summary>
    /// One of the <see cref="T:DeviceIconKind"/> values, depending on the <see cref="T:GarteVio.Models.SysInfo.DeviceType"/>.
    /// </summary>
    [ValueConversion(sourceType: typeof(DeviceType), targetType: typeof(DeviceIconKind))]
    public sealed class DeviceTypeToPackIconKindConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return DeviceIconKind.Other;
            }

            // The unboxing cast throws for a non-null value that is not a boxed DeviceType or its
            // underlying integer type.
            switch ((DeviceType)value)
            {
                case DeviceType.Cpu:
                    return DeviceIconKind.Cpu;

                case DeviceType.Gpu:
                    return DeviceIconKind.Gpu;

                case DeviceType.Motherboard:
                    return DeviceIconKind.Motherboard;

                case DeviceType.Storage:
                    return DeviceIconKind.Storage;

                case DeviceType.Memory:
                    return DeviceIconKind.Memory;

                case DeviceType.Other:
                    return DeviceIconKind.Other;

                // System has no icon of its own and shares the Other icon.
                case DeviceType.System:
                    return DeviceIconKind.Other;

                default:
                    // Catches numeric values that are not named members of the enum.
                    return DeviceIconKind.Other;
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
