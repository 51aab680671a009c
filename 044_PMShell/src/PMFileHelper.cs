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
        /// contents that follows it.
        /// </summary>
        public static PMVenueFileHeader ReadVenueFileHeader(FileStream venueFile)
        {
            byte[] buffer = new byte[PMVenueFileHeader.Size];
            venueFile.Read(buffer, 0, buffer.Length);
            return PMVenueFileHeader.FromByteArray(buffer);
        }
    }
}
