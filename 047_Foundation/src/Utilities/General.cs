using System;
using System.Linq;

namespace Utilities
{
    public static class General
    {
        /// <summary>
        /// The attribute of type T on the enum member, or null when the member has none.
        /// </summary>
        public static T GetEnumAttribute<T>(Enum value) where T : Attribute
        {
            var member = value.GetType().GetField(value.ToString());

            return member == null ? null : member.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
