using System;

namespace TELTANEX.VELROVEL.Utils
{
    /// <summary>Reads typed fields out of a device's byte buffer (network byte order).</summary>
    public static class UtilsStructure
    {
        /// <summary>
        /// Reads a field of the named type ("UByte", "UWord") at offset; returns how many bytes it
        /// took, so callers add it to their offset.
        /// </summary>
        public static int GetObjectFromByteArr(string type, out object value, int offset, byte[] data)
        {
            switch (type)
            {
                case "UByte":
                    value = data[offset];
                    return 1;
                case "UWord":
                    value = (UInt16)((data[offset] << 8) | data[offset + 1]);
                    return 2;
                default:
                    throw new ArgumentException("Unknown type " + type, "type");
            }
        }
    }
}
