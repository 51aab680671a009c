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

        /// <summary>
        /// Reads an unsigned number from text: decimal, or hexadecimal (an optional 0x) when
        /// allowHex and the text is not all decimal digits; zero when it is neither, unless
        /// throwOnError.
        /// </summary>
        public static uint ToUInt32(string text, bool allowHex, bool throwOnError)
        {
            string s = (text ?? "").Trim();
            uint value;
            if (uint.TryParse(s, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out value))
                return value;
            if (allowHex)
            {
                string hex = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? s.Substring(2) : s;
                if (uint.TryParse(hex, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out value))
                    return value;
            }
            if (throwOnError)
                throw new FormatException("Not a number: " + text);
            return 0;
        }
    }
}
