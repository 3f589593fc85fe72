/*
 * Binds a group of radio buttons to one value. Each button's parameter holds its choice, Convert
 * checks the button whose parameter equals the value, and ConvertBack writes that parameter back
 * when the button becomes checked.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace App.Ui {
    /// <summary>
    /// Converter for extremely simple WPF controls grouping.
    /// </summary>
    public sealed class RadioGroupConverter : IValueConverter {
        
        public RadioGroupConverter() {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Null gives a null bool. Otherwise Equals decides, so an enum value matches its own
            // member but not a string holding its name.
            return value == null ? ((Nullable<bool>)(null)) : value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Unchecking returns Binding.DoNothing, so the source keeps the value set by the newly
            // checked button.
            if ((object.ReferenceEquals(value, null) || !(value.Equals(true)))) {
                return Binding.DoNothing;
            }
            return parameter;
        }
    }
}
