/*
 * Maps a test log line type to a Material Design icon kind for one-way WPF bindings: info becomes
 * a check circle, warning an alert box, and error an alert decagram. Values outside these three
 * throw, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows;
using GongSolutions.Wpf.DragDrop;
using MaterialDesignThemes.Wpf;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using GarteVio.Data.Tests;

namespace App.Ui

{
    /// <summary>
    /// Converter for printing the correct icon for a log line type.
    /// </summary>
    [ValueConversion(typeof(TestLogLineType), typeof(PackIconKind))]
    public sealed class LogLineTypeToIconConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast expects a boxed TestLogLineType, so a null or differently typed
            // value fails here before any case is checked.
            switch ((TestLogLineType)value)
            {
                case TestLogLineType.Info:
                    return PackIconKind.CheckCircle;
                case TestLogLineType.Warning:
                    return PackIconKind.AlertBox;
                case TestLogLineType.Error:
                    return PackIconKind.AlertDecagram;
                // Any value without a case ends here and throws with the offending value attached,
                // including an undefined number cast to the enum.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Convert back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way conversion is supported, so a two-way binding that writes back through
            // this converter throws here.
            throw new NotSupportedException();
        }
}
}
