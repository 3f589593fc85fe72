/*
 * Maps a bound value to Visible when it equals the converter parameter and to Collapsed otherwise,
 * for one-way bindings only.
 */
using System;

using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Ui
{
	/// <summary>
	/// EqualityToVisibilityConverter
	/// </summary>
	public sealed class EqualityToVisibilityConverter : System.Windows.Data.IValueConverter
	{
		public EqualityToVisibilityConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if ((value == null))
			{
				return System.Windows.Visibility.Collapsed;
			}
			// Equals runs on the bound value's type, so a boxed int 1 compared with a XAML string
			// parameter "1" is unequal and gives Collapsed.
			return (value.Equals(parameter) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
