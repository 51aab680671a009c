using System;
using System.ComponentModel;
using System.Reflection;

namespace Utilities
{
    public static class EnumHelpers
    {
        /// <summary>The text of the member's Description attribute; null when it has none.</summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null
                : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? null : description.Description;
        }
    }
}
