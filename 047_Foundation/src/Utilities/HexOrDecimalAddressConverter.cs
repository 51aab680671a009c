namespace Utilities
{
    /// <summary>
    /// Text of HiQnet address parts (node address, virtual device index, object address, state
    /// variable ID) in hexadecimal ("0x001F") while UseHex is set, else in decimal ("31");
    /// bracketed puts the text in square brackets, for showing it after a name.
    /// </summary>
    public static class HexOrDecimalAddressConverter
    {
        public static bool UseHex { get; set; }

        public static string ConvertNodeAddress(uint address, bool bracketed)
        {
            return Format(address, 4, bracketed);
        }

        public static string ConvertVDIndex(byte index, bool bracketed)
        {
            return Format(index, 2, bracketed);
        }

        public static string ConvertObjectAddress(IQNetAddress address, bool bracketed)
        {
            return Format(address.obj, 6, bracketed);
        }

        public static string ConvertSVID(ushort id, bool bracketed)
        {
            return Format(id, 4, bracketed);
        }

        private static string Format(uint value, int hexDigits, bool bracketed)
        {
            string text = UseHex ? "0x" + value.ToString("X" + hexDigits) : value.ToString();
            return bracketed ? "[" + text + "]" : text;
        }
    }
}
