/*
 * Turns a list of system functions into a short count for the property grid; any other value or
 * target type goes to the base converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace TELTANEX.VALRIBEX.Controls.SystemControlFunctions
{
    /// <summary>Shows a control's system functions in the property grid as their count.</summary>
    public class SystemFunctionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            List<SystemFunction> list = value as List<SystemFunction>;
            if (destinationType == typeof(string) && list != null)
                return list.Count == 0 ? "(none)" : string.Format(culture, "({0} functions)", list.Count);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
