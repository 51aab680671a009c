namespace Utilities
{
    /// <summary>
    /// A 32-bit value seen whole (uval) or as its four bytes, b0 the lowest; setting either side
    /// changes the other, as in a union.
    /// </summary>
    public class FourByte
    {
        public uint uval { get; set; }

        public byte b0
        {
            get { return GetByte(0); }
            set { SetByte(0, value); }
        }

        public byte b1
        {
            get { return GetByte(1); }
            set { SetByte(1, value); }
        }

        public byte b2
        {
            get { return GetByte(2); }
            set { SetByte(2, value); }
        }

        public byte b3
        {
            get { return GetByte(3); }
            set { SetByte(3, value); }
        }

        private byte GetByte(int index)
        {
            return (byte)(uval >> (8 * index));
        }

        private void SetByte(int index, byte value)
        {
            int shift = 8 * index;
            uval = (uval & ~(0xFFu << shift)) | ((uint)value << shift);
        }
    }
}
