/*
 * One-way WPF converter from a DeviceType to a ComponentKind. Matching names map directly, and
 * everything else becomes Other.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GarteVio.Models.SysInfo;

namespace HardwareReport {
    [ValueConversion(typeof(DeviceType), typeof(ComponentKind))]
    public sealed class DeviceTypeToCategoryConverter : IValueConverter {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture) {
            // A null binding value yields Other instead of failing the unboxing cast below.
            if (value == null) {
                return ComponentKind.Other;
            }

            switch ((DeviceType) value) {
                case DeviceType.Cpu:
                    return ComponentKind.Cpu;
                case DeviceType.Gpu:
                    return ComponentKind.Gpu;
                case DeviceType.Motherboard:
                    return ComponentKind.Motherboard;
                case DeviceType.Storage:
                    return ComponentKind.Storage;
                case DeviceType.Memory:
                    return ComponentKind.Memory;
                case DeviceType.Other:
                    return ComponentKind.Other;
                // System has no kind of its own, so it joins Other, as does any unlisted value
                // through the default case.
                case DeviceType.System:
                    return ComponentKind.Other;
                default:
                    return ComponentKind.Other;
            }
        }

        public object ConvertBack(object value, Type targetType, Object parameter,
            CultureInfo culture) {
            // Only one direction exists; a binding that writes back reaches this exception.
            throw new NotSupportedException();
        }
    }
}
