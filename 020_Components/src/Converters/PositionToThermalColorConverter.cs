using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Components.Converters
{
	/// <summary>
	/// A thermal meter's position as a fill running from green (cold, the minimum) to red (the
	/// maximum), by where the value lies in the meter's range (the plainest reading of the name).
	/// </summary>
	public class PositionToThermalColorConverter : IValueConverter
	{
		public QSubrangedViewModel ViewModel { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double position = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			double relative = ViewModel != null ? ViewModel.UnitPositionToRelativePosition(position) : position;
			relative = Math.Max(0, Math.Min(1, relative));
			var brush = new SolidColorBrush(Color.FromRgb((byte)(255 * relative), (byte)(255 * (1 - relative)), 0));
			brush.Freeze();
			return brush;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
