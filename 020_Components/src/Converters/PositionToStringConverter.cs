using System;
using System.Globalization;
using System.Windows.Data;

namespace Components.Converters
{
	/// <summary>
	/// A meter's position as the value of its primary state variable, written with StringFormat
	/// (e.g. "{0:0}%"); without a state variable the position itself is written.
	/// </summary>
	public class PositionToStringConverter : IValueConverter
	{
		public QSubrangedViewModel ViewModel { get; set; }

		public string StringFormat { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double position = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			var sv = ViewModel != null && ViewModel.Primary != null ? ViewModel.Primary.SV : null;
			double shown = sv != null ? sv.UnitPosToVal(position) : position;
			return string.Format(culture, StringFormat ?? "{0}", shown);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
