/*
 * Negates bool values in both binding directions, so a two-way binding round-trips the original
 * value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace App.Ui
{
	public sealed class InvertBoolConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool boolValue)
			{
				return !boolValue;
			}

			// Anything that is not a bool, null included, passes through unchanged.
			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool boolValue)
			{
				return !boolValue;
			}

			return value;
		}
	}
}
