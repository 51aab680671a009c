using System;
using System.ComponentModel;
using System.Globalization;

namespace EQGraphControl
{
	/// <summary>
	/// Shows a filter type in the property grid by its catalogue label ("Parametric 2") and reads
	/// the label back.
	/// </summary>
	public class FilterTypeConverter : EnumConverter
	{
		public FilterTypeConverter() : base(typeof(FilterType)) { }

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is FilterType)
				return FilterMath.GetFilterSpec((FilterType)value)._label;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var text = value as string;
			if (text != null)
				foreach (FilterType ft in Enum.GetValues(typeof(FilterType)))
					if (FilterMath.GetFilterSpec(ft)._label == text)
						return ft;
			return base.ConvertFrom(context, culture, value);
		}
	}
}
