/*
 * A one-way WPF converter that maps a DeviceType to the icon kind shown for a hardware component,
 * with anything it does not map falling back to Other.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LANDARA.Models.SysInfo;

namespace App.Ui
{
    [ValueConversion(typeof(DeviceType), typeof(ComponentIconKind))]
    public sealed class DeviceTypeConverter : IValueConverter
    {
        public DeviceTypeConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null input yields Other instead of reaching the cast below, where unboxing null
            // would throw.
            if (value == null)
            {
                return ComponentIconKind.Other;
            }
            switch ((DeviceType)value)
            {
                case DeviceType.Cpu:
                    return ComponentIconKind.Cpu;
                case DeviceType.Gpu:
                    return ComponentIconKind.Gpu;
                case DeviceType.Motherboard:
                    return ComponentIconKind.Motherboard;
                case DeviceType.Storage:
                    return ComponentIconKind.Storage;
                case DeviceType.Memory:
                    return ComponentIconKind.Memory;
                case DeviceType.Other:
                    return ComponentIconKind.Other;
                // System has no icon of its own and shares Other, as does any value outside the
                // listed cases.
                case DeviceType.System:
                    return ComponentIconKind.Other;
                default:
                    return ComponentIconKind.Other;
            }
        }

        /// <summary>
        /// Icon kinds cannot be mapped back, so a two-way binding that writes back throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
