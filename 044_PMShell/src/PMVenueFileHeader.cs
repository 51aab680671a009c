using System;

namespace PMShell
{
    /// <summary>
    /// The 12 bytes at the start of a venue file: the number of table-of-contents entries that
    /// follow it, the file format version and a magic number.
    /// </summary>
    public class PMVenueFileHeader
    {
        public const int Size = 12;

        /// <summary>
        /// The version of the file being loaded; 6 (the current format) when no file is loading.
        /// </summary>
        public static float loadingVersion = 6f;

        public PMVenueFileHeader(int numberOfEntries, float version, uint magicNumber)
        {
            NumberOfEntries = numberOfEntries;
            Version = version;
            MagicNumber = magicNumber;
        }

        public int NumberOfEntries { get; private set; }

        public float Version { get; private set; }

        public uint MagicNumber { get; private set; }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[Size];
            BitConverter.GetBytes(NumberOfEntries).CopyTo(bytes, 0);
            BitConverter.GetBytes(Version).CopyTo(bytes, 4);
            BitConverter.GetBytes(MagicNumber).CopyTo(bytes, 8);
            return bytes;
        }

        public static PMVenueFileHeader FromByteArray(byte[] bytes)
        {
            return new PMVenueFileHeader(BitConverter.ToInt32(bytes, 0), BitConverter.ToSingle(bytes, 4), BitConverter.ToUInt32(bytes, 8));
        }
    }
}
