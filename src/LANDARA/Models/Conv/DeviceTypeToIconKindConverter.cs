/*
 * Turns a boxed DeviceType into a DeviceTypes category for a one-way WPF binding. Null, System and
 * any unlisted value all map to Other, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LANDARA.Models.SysInfo;

namespace LANDARA.Models.Conv
{
    [ValueConversion(typeof(DeviceType), typeof(DeviceTypes))]
    public sealed class DeviceTypeToIconKindConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without this check, the unboxing cast below would throw on null.
            if (value == null)
                return DeviceTypes.Other;

            switch ((DeviceType)value)
            {
                case DeviceType.Cpu:
                    return DeviceTypes.Cpu;
                case DeviceType.Gpu:
                    return DeviceTypes.Gpu;
                case DeviceType.Motherboard:
                    return DeviceTypes.Motherboard;
                case DeviceType.Storage:
                    return DeviceTypes.Storage;
                case DeviceType.Memory:
                    return DeviceTypes.Memory;
                case DeviceType.Other:
                    return DeviceTypes.Other;
                // DeviceTypes has no System member, so this case shares the Other category.
                case DeviceType.System:
                    return DeviceTypes.Other; //result in a other icon
                default:
                    return DeviceTypes.Other;
            }
        }

        /// <summary>
        /// A binding that writes back to its source will hit this exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
