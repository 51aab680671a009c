/*
 * Converts between a bool and a WPF Visibility in inverted form, in both directions, for bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Components.Converters
{
	/// <summary>True hides (Collapsed), false shows.</summary>
	public class InverseBoolToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or non-bool value counts as false, so the element stays visible.
			return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Hidden and Collapsed both read back as true, and a non-Visibility value gives false.
			return value is Visibility && (Visibility)value != Visibility.Visible;
		}
	}
}
