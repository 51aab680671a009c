/*
 * Maps a house orientation to a WPF rotation for one-way bindings; converting back returns
 * Binding.DoNothing, so the bound source is never written.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.ViewModels
{
	[ValueConversion(typeof (HouseOrientation), typeof (Transform))]
	public class HouseOrientationToAngleConverter : IValueConverter
	{
		public object Convert(
			object value,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			// Equals compares boxed values, so null or any orientation other than
			// HorizandalBottomRight takes the 90-degree branch.
			return !Equals(value, HouseOrientation.HorizandalBottomRight) ? new RotateTransform(90.0) : new RotateTransform(-90.0);
		}

		public object ConvertBack(
			object value,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			return Binding.DoNothing;
		}
	}
}
