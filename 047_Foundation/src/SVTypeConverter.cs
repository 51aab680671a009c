using System;
using System.Globalization;

namespace Foundation
{
    /// <summary>
    /// Converts a stored value (usually its text) into the CLR type a state variable of the given
    /// data type holds. Numbers are read in the current thread's culture, which is the venue
    /// culture while a venue or preset is read (TeltaNexCulture.PushSerializationVenueCulture);
    /// block values are read from base 64, as state variables write them.
    /// </summary>
    public static class SVTypeConverter
    {
        public static object Cast(eSvValueTypes type, object value)
        {
            if (value == null) return null;
            CultureInfo culture = CultureInfo.CurrentCulture;
            switch (type)
            {
                case eSvValueTypes.S8: return Convert.ToSByte(value, culture);
                case eSvValueTypes.U8: return Convert.ToByte(value, culture);
                case eSvValueTypes.S16: return Convert.ToInt16(value, culture);
                case eSvValueTypes.U16: return Convert.ToUInt16(value, culture);
                case eSvValueTypes.S32: return Convert.ToInt32(value, culture);
                case eSvValueTypes.U32: return Convert.ToUInt32(value, culture);
                case eSvValueTypes.S64: return Convert.ToInt64(value, culture);
                case eSvValueTypes.U64: return Convert.ToUInt64(value, culture);
                case eSvValueTypes.F32: return Convert.ToSingle(value, culture);
                case eSvValueTypes.Float64: return Convert.ToDouble(value, culture);
                case eSvValueTypes.UTF8:
                case eSvValueTypes.ExtString:
                    return Convert.ToString(value, culture);
                default:
                    string text = value as string;
                    return text != null ? (object)Convert.FromBase64String(text) : value;
            }
        }
    }
}
