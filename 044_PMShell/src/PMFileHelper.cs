using System.IO;

namespace PMShell
{
    /// <summary>
    /// Venue file header access for the reader, which keeps its file stream open afterwards.
    /// </summary>
    public static class PMFileHelper
    {
        /// <summary>
        /// Reads the 12-byte header at the stream's position, leaving the stream at the table of
        /// contents that follows it. A file without the writer's magic number, or too short for
        /// the entries its header counts, is not a venue file: it is closed and refused.
        /// </summary>
        public static PMVenueFileHeader ReadVenueFileHeader(FileStream venueFile)
        {
            byte[] buffer = new byte[PMVenueFileHeader.Size];
            venueFile.Read(buffer, 0, buffer.Length);
            PMVenueFileHeader header = PMVenueFileHeader.FromByteArray(buffer);
            if (header.MagicNumber != 0xDEADBEEF || header.NumberOfEntries < 0
                || PMVenueFileHeader.Size + (long)header.NumberOfEntries * VenueFileEntry.Size > venueFile.Length)
            {
                venueFile.Close();
                throw new InvalidDataException("Not a venue file: " + venueFile.Name);
            }
            return header;
        }
    }
}
