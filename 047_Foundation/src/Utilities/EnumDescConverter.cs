/*
 * Turns enum values into display text and back for type converter callers. ConvertTo finds the
 * member by name and returns its Description, ConvertFrom scans every member for a matching
 * Description, and both fall back to EnumConverter when nothing matches.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Utilities
{
    /// <summary>
    /// Converts enum values to and from the text of their Description attributes; a member
    /// without one converts by its name.
    /// </summary>
    public class EnumDescConverter : EnumConverter
    {
        private readonly Type _enumType;

        public EnumDescConverter(Type type) : base(type)
        {
            _enumType = type;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                // Enum.GetName gives null for a value that matches no single member, such as
                // combined flags; the empty name then finds no field, so the base conversion
                // handles that value.
                FieldInfo field = _enumType.GetField(Enum.GetName(_enumType, value) ?? string.Empty);
                var description = field == null ? null
                    : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (description != null)
                    return description.Description;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // An enum type's public static fields are exactly its members. The text must match
                // exactly, case included, and the first member carrying that description wins.
                foreach (FieldInfo field in _enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                    if (description != null && description.Description == text)
                        return field.GetValue(null);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
