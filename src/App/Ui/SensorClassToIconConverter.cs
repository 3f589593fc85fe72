/*
 * Maps a sensor class value to a Material Design icon kind for WPF bindings. Each of the eight
 * named classes gets its own icon through a switch, and any other value throws. ConvertBack is not
 * supported.
 */
using MaterialDesignThemes.Wpf;
using GarteVio.Models.SysInfo;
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
    [ValueConversion(typeof(SensorClass), typeof(PackIconKind))]
    public sealed class SensorClassToIconConverter : IValueConverter {
        
        public SensorClassToIconConverter() {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Unboxing makes a null value, or a value that is not a SensorClass, throw here;
            // unlike the device type converter, there is no fallback.
            switch (((SensorClass)(value))) {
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
                // A number outside the eight named members, such as SensorClass cast from 99, ends
                // here and throws with the value attached.
                default:
                    throw new ArgumentOutOfRangeException(StringResolver.ResolveString(-406647981), value, null);
            }
        }

        /// <summary>
        /// One-way only; writing back throws NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
