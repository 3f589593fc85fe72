using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Converters
{
    /// <summary>
    /// Typed true and false values for places where the converters need a real bool. A text value
    /// would fail the Equals comparison.
    /// </summary>
    public static class BoolValues
    {
        public static bool FalseValue => false;
        public static bool TrueValue => true;
    }

    /// <summary>
    /// Class EqualityBoolConverter.
    /// Implements the <see cref="IValueConverter" />
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public sealed class EqualityBoolConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="x">The value produced by the binding source.</param>
        /// <param name="y">The <see cref="T:System.Type" /> of the binding target property.</param>
        /// <param name="as">The converter parameter to use.</param>
        /// <param name="by">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.
        /// A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.
        /// A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.</returns>
        public object Convert(object x, System.Type y, object @as, CultureInfo by)
        {
            // Equals on the bound value decides, so the parameter must be of the same type: a
            // boxed enum or bool never equals its text form, such as the string "True". A null
            // source yields null rather than false.
            object result = null != x ? x.Equals(@as) : (bool?)null;
            return result;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="x">The value that is produced by the binding target.</param>
        /// <param name="y">The type to convert to.</param>
        /// <param name="as">The converter parameter to use.</param>
        /// <param name="by">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.
        /// A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.
        /// A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.</returns>
        public object ConvertBack(object x, System.Type y, object @as, CultureInfo by)
        {
            // Only a true target (the option being selected) writes the parameter back. False
            // returns DoNothing, so deselecting one option never overwrites the value that another
            // option has just set.
            return x != null && x.Equals(true) ? @as : Binding.DoNothing;
        }
    }

    /// <summary>
    /// Class EqualityVisibilityConverter.
    /// Implements the <see cref="System.Windows.Data.IValueConverter" />
    /// </summary>
    /// <seealso cref="System.Windows.Data.IValueConverter" />
    public sealed class EqualityVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts a data object to a UI element visibility level.
        /// </summary>
        /// <param name="x">The value produced by the binding source.</param>
        /// <param name="y">The <see cref="T:System.Type" /> of the binding target property.</param>
        /// <param name="as">The converter parameter to use.</param>
        /// <param name="by">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.
        /// A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.
        /// A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.</returns>
        public object Convert(object x, System.Type y, object @as, CultureInfo by)
        {
            // A null source collapses the element. The bool converter instead returns null for a
            // null source.
            return x != null ? (x.Equals(@as) ? Visibility.Visible : Visibility.Collapsed) : Visibility.Collapsed;
        }

        /// <summary>
        /// Conversion back from a visibility level is not supported.
        /// </summary>
        /// <param name="x">The value that is produced by the binding target.</param>
        /// <param name="y">The type to convert to.</param>
        /// <param name="as">The converter parameter to use.</param>
        /// <param name="by">The culture to use in the converter.</param>
        /// <returns>Never returns.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object x, System.Type y, object @as, CultureInfo by)
        {
            // This converter works one way only. A binding that pushes a change from the target
            // back to the source throws here.
            throw new NotSupportedException();
        }
    }
}
