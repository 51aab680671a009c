using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Conversions between stored settings values (hashtable entries, XML attribute text) and
    /// their types. A missing or unreadable value gives the default instead of throwing. Values
    /// are written and read in the invariant culture, so From* text reads back with To*.
    /// </summary>
    public static class Safe
    {
        private static T To<T>(object o, T defaultValue)
        {
            if (o is T value)
                return value;
            if (o == null)
                return defaultValue;
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(o.ToString());
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        private static string From<T>(T value) => TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);

        public static string ToString(object o) => o?.ToString() ?? string.Empty;

        public static bool ToBool(object o, bool defaultValue = false) => To(o, defaultValue);

        public static int ToInt(object o, int defaultValue = 0) => To(o, defaultValue);

        public static float ToFloat(object o, float defaultValue = 0) => To(o, defaultValue);

        public static double ToDouble(object o, double defaultValue = 0) => To(o, defaultValue);

        public static Color ToColor(object o, Color defaultValue = default(Color)) => To(o, defaultValue);

        public static Point ToPoint(object o, Point defaultValue) => To(o, defaultValue);

        public static Size ToSize(object o, Size defaultValue) => To(o, defaultValue);

        public static Font ToFont(object o, Font defaultValue = null) => To(o, defaultValue);

        public static Cursor ToCursor(object o, Cursor defaultValue) => To(o, defaultValue);

        /// <summary>
        /// Reads a member name (any case) or number of enumType; anything else gives the member
        /// with value 0.
        /// </summary>
        public static object ToEnum(Type enumType, object o)
        {
            try
            {
                return Enum.Parse(enumType, o.ToString(), true);
            }
            catch (Exception)
            {
                return Enum.ToObject(enumType, 0);
            }
        }

        public static string FromColor(Color color) => From(color);

        public static string FromPoint(Point point) => From(point);

        public static string FromSize(Size size) => From(size);

        public static string FromCursor(Cursor cursor) => From(cursor);
    }
}
