/*
 * Turns an ExpandDirection into a rotation angle in degrees, scaled by an optional numeric
 * parameter; conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Ui
{
    public sealed class ExpandDirectionToAngleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The multiplier defaults to 1 and stays 1 when the parameter text does not parse in
            // the current culture, so "abc" acts like no parameter.
            double value1 = 1;

            if (parameter != null)
            {
                object parameterValue = parameter;
                if (!double.TryParse(parameterValue.ToString(), out value1))
                {
                    value1 = 1;
                }
            }

            if (value is ExpandDirection)
            {
                // Down gives 90 times the multiplier and Left gives -90 times it, so a parameter
                // of 0.5 turns Down into 45; Up, Right and values of other types fall through to
                // 0.
                switch ((ExpandDirection)value)
                {
                    case ExpandDirection.Down:
                        return 90 * value1;
                    case ExpandDirection.Left:
                        return -90 * value1;
                }
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
