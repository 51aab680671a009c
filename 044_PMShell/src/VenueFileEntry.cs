using System;

namespace PMShell
{
    /// <summary>
    /// One record of a venue file's table of contents (33 bytes): what the entry holds, where its
    /// bytes are in the file, how many there are, whether they are deflated, and how long the
    /// entry is once inflated.
    /// </summary>
    public class VenueFileEntry
    {
        public const int Size = 33;

        public EntryType Type { get; set; }

        public bool Compressed { get; set; }

        public long Offset { get; set; }

        public long Length { get; set; }

        public long UncompressedLength { get; set; }

        /// <summary>
        /// The entry's place in the table of contents (the order it was written in).
        /// </summary>
        public int Index { get; set; }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[Size];
            BitConverter.GetBytes((int)Type).CopyTo(bytes, 0);
            bytes[4] = (byte)(Compressed ? 1 : 0);
            BitConverter.GetBytes(Offset).CopyTo(bytes, 5);
            BitConverter.GetBytes(Length).CopyTo(bytes, 13);
            BitConverter.GetBytes(UncompressedLength).CopyTo(bytes, 21);
            BitConverter.GetBytes(Index).CopyTo(bytes, 29);
            return bytes;
        }

        public static VenueFileEntry FromByteArray(byte[] bytes)
        {
            return new VenueFileEntry
            {
                Type = (EntryType)BitConverter.ToInt32(bytes, 0),
                Compressed = bytes[4] != 0,
                Offset = BitConverter.ToInt64(bytes, 5),
                Length = BitConverter.ToInt64(bytes, 13),
                UncompressedLength = BitConverter.ToInt64(bytes, 21),
                Index = BitConverter.ToInt32(bytes, 29)
            };
        }
    }
}
