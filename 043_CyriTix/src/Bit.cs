namespace CyriTix
{
    /// <summary>Single-bit helpers for attribute words.</summary>
    public static class Bit
    {
        /// <summary>The value with bit number <paramref name="bit"/> (0-31) set or cleared.</summary>
        public static uint Set(uint value, byte bit, bool on)
        {
            uint mask = 1u << bit;
            return on ? value | mask : value & ~mask;
        }
    }
}
