using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Components.Converters
{
	/// <summary>A colour (or a brush) as a brush; anything else gives no brush.</summary>
	public class ColorToBrushConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is Color)
			{
				return new SolidColorBrush((Color)value);
			}
			return value as Brush;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
