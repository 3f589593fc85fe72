/*
 * Maps a device type value to an icon kind for WPF bindings. Convert unboxes the value and picks
 * the matching icon through a switch. Null, the System type and any unlisted value all fall back
 * to the Other icon. ConvertBack is not supported.
 */
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Icons;
using System;
using System.Globalization;
using System.Security.Policy;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace App.Ui {
    [ValueConversion(typeof(DeviceType), typeof(LandaraPackIconKind))]
    public sealed class DeviceTypeToIconKindConverter : IValueConverter {
        
        public DeviceTypeToIconKindConverter() {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null value yields the Other icon instead of reaching the cast below.
            if (value == null) {
                return LandaraPackIconKind.Other;
            }
            // A non-null value that is not a boxed DeviceType makes this cast throw.
            switch (((DeviceType)(value))) {
                case DeviceType.Cpu:
                    return LandaraPackIconKind.Cpu;
                case DeviceType.Gpu:
                    return LandaraPackIconKind.Gpu;
                case DeviceType.Motherboard:
                    return LandaraPackIconKind.Motherboard;
                case DeviceType.Storage:
                    return LandaraPackIconKind.Storage;
                case DeviceType.Memory:
                    return LandaraPackIconKind.Memory;
                case DeviceType.Other:
                    return LandaraPackIconKind.Other;
                // System has no icon of its own and shares Other with unknown values, such as an
                // undefined number cast to DeviceType.
                case DeviceType.System:
                    return LandaraPackIconKind.Other;
                default:
                    return LandaraPackIconKind.Other;
            }
        }

        /// <summary>
        /// Conversion is one-way, so any binding that writes back gets a NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
