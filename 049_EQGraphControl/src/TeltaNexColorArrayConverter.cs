using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace EQGraphControl
{
	/// <summary>
	/// Shows a color array in the property grid as its colors separated by "; " ("Red; 0, 128, 255")
	/// and reads such text back; the array stays expandable item by item.
	/// </summary>
	public class TeltaNexColorArrayConverter : ArrayConverter
	{
		static readonly ColorConverter _colorConverter = new ColorConverter();

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			var colors = value as Color[];
			if (destinationType == typeof(string) && colors != null)
				return string.Join("; ", colors.Select(c => _colorConverter.ConvertToString(context, culture, c)));
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var text = value as string;
			if (text != null)
				return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(s => (Color)_colorConverter.ConvertFromString(context, culture, s.Trim())).ToArray();
			return base.ConvertFrom(context, culture, value);
		}
	}
}
