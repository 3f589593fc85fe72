/*
 * Passes a boolean binding value through unchanged or negated, depending on the Inverted flag set
 * on the converter instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Ui
{
    public sealed class BoolInverterConverter : IValueConverter
    {
        private bool _inverted;

        public bool Inverted
        {
            get => this._inverted;
            set => this._inverted = value;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast expects a bool, so null or any other type makes it throw.
            var valueBoolean = (bool)value;

            return this.Inverted ? !valueBoolean : valueBoolean;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueVisibility = (bool)value;

            // Back-conversion maps false to null and true to the negation of Inverted, so with
            // Inverted set, true comes back as false.
            if (!valueVisibility)
            {
                return null;
            }

            return !this.Inverted;
        }
    }
}
