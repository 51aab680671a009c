using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Xml;

namespace PMShell
{
    /// <summary>
    /// Reads and writes the entries of a venue file: a PMVenueFileHeader, the table of contents
    /// (one VenueFileEntry each) and then the entries' bytes, each an XML document, deflated or
    /// not.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// An XML writer over the stream an entry is built in (UTF-8, no byte order mark).
        /// </summary>
        public static XmlTextWriter CreateXMLWriter(MemoryStream memoryStream)
        {
            return new XmlTextWriter(memoryStream, new UTF8Encoding(false));
        }

        /// <summary>
        /// Appends what the stream holds to the venue file at its current position as one entry of
        /// the given type, adds that entry to the table of contents and empties the stream, so the
        /// stream and its writer can build the next entry.
        /// </summary>
        public static void CreateVenueFileEntry(EntryType type, MemoryStream memoryStream, bool compress, FileStream venueFile, List<VenueFileEntry> tableOfContents)
        {
            byte[] data = memoryStream.ToArray();
            byte[] stored = data;
            if (compress)
            {
                using (MemoryStream deflated = new MemoryStream())
                {
                    using (DeflateStream deflate = new DeflateStream(deflated, CompressionMode.Compress, true))
                    {
                        deflate.Write(data, 0, data.Length);
                    }
                    stored = deflated.ToArray();
                }
            }

            VenueFileEntry entry = new VenueFileEntry
            {
                Type = type,
                Compressed = compress,
                Offset = venueFile.Position,
                Length = stored.Length,
                UncompressedLength = data.Length,
                Index = tableOfContents.Count
            };
            venueFile.Write(stored, 0, stored.Length);
            tableOfContents.Add(entry);
            memoryStream.SetLength(0);
        }

        /// <summary>
        /// Writes the header and the table of contents collected so far at the start of the file
        /// and goes back to where writing was.
        /// </summary>
        public static void WriteVenueHeader(FileStream venueFile, List<VenueFileEntry> tableOfContents)
        {
            long position = venueFile.Position;
            venueFile.Seek(0, SeekOrigin.Begin);
            PMVenueFileHeader header = new PMVenueFileHeader(tableOfContents.Count, 6f, 0xDEADBEEF);
            venueFile.Write(header.ToByteArray(), 0, PMVenueFileHeader.Size);
            foreach (VenueFileEntry entry in tableOfContents)
            {
                venueFile.Write(entry.ToByteArray(), 0, VenueFileEntry.Size);
            }
            venueFile.Seek(position, SeekOrigin.Begin);
        }

        /// <summary>
        /// The entry's XML, inflated if it was stored deflated, in a stream at position 0. Several
        /// threads read entries from one file stream, so the seek and read are done under its lock.
        /// </summary>
        public static MemoryStream DecompressVenueFileEntry(VenueFileEntry entry, FileStream venueFile)
        {
            byte[] stored = new byte[entry.Length];
            lock (venueFile)
            {
                venueFile.Seek(entry.Offset, SeekOrigin.Begin);
                int read = 0;
                while (read < stored.Length)
                {
                    int n = venueFile.Read(stored, read, stored.Length - read);
                    if (n == 0)
                        throw new EndOfStreamException("Venue file entry " + entry.Index + " ends early.");
                    read += n;
                }
            }

            if (!entry.Compressed)
                return new MemoryStream(stored);

            MemoryStream xml = new MemoryStream((int)entry.UncompressedLength);
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(stored), CompressionMode.Decompress))
            {
                inflate.CopyTo(xml);
            }
            xml.Position = 0;
            return xml;
        }

        /// <summary>
        /// The first entry of the given type, or null if the file has none.
        /// </summary>
        public static MemoryStream GetStreamFromEntry(EntryType type, FileStream venueFile, List<VenueFileEntry> tableOfContents)
        {
            VenueFileEntry entry = tableOfContents.Find(e => e.Type == type);
            return entry == null ? null : DecompressVenueFileEntry(entry, venueFile);
        }

        /// <summary>
        /// Every entry of the given type, in file order (an empty list if there are none).
        /// </summary>
        public static List<MemoryStream> GetStreamsFromEntry(EntryType type, FileStream venueFile, List<VenueFileEntry> tableOfContents)
        {
            List<MemoryStream> streams = new List<MemoryStream>();
            foreach (VenueFileEntry entry in tableOfContents.FindAll(e => e.Type == type))
            {
                streams.Add(DecompressVenueFileEntry(entry, venueFile));
            }
            return streams;
        }

        /// <summary>
        /// True if the file can be written: its folder exists and, if the file exists (told through
        /// fileExists), it is not read-only.
        /// </summary>
        /// <summary>
        /// Releases the open venue file for other programs when the venue is cleared. Nothing in
        /// the tree holds a lock on it (the reader and writer close their streams), so there is
        /// nothing to release.
        /// </summary>
        public static void UnlockVenueFile()
        {
        }

        public static bool CheckOutput(string fileName, ref bool fileExists)
        {
            fileExists = File.Exists(fileName);
            if (fileExists)
                return (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == 0;
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            return Directory.Exists(folder);
        }

        /// <summary>
        /// True if another program (or another stream of this one) has the file open.
        /// </summary>
        public static bool FileInUseElsewhere(string fileName)
        {
            try
            {
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces the original file with the temporary file the save was written to.
        /// </summary>
        public static void MoveTemporaryFileToOriginal(string temporaryFileName, string originalFileName)
        {
            if (File.Exists(originalFileName))
                File.Delete(originalFileName);
            File.Move(temporaryFileName, originalFileName);
        }

        /// <summary>
        /// Gives everyone full control of a folder (inherited by what it holds) or of a file, so
        /// every user of the machine can share the application's data. False when the rights
        /// cannot be set (no access, or a file system without Windows access lists).
        /// </summary>
        public static bool GrantFullAccess(string path, FileOrDirectory kind)
        {
            try
            {
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                if (kind == FileOrDirectory.Directory)
                {
                    DirectoryInfo directory = new DirectoryInfo(path);
                    DirectorySecurity security = directory.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                    directory.SetAccessControl(security);
                }
                else
                {
                    FileInfo file = new FileInfo(path);
                    FileSecurity security = file.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                    file.SetAccessControl(security);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a file an earlier version of the application left behind to where this version
        /// keeps it, and opens the copy to every user.
        /// </summary>
        public static void CopyFileFromPreviousVersion(string sourceFileName, string destFileName, bool overwrite)
        {
            File.Copy(sourceFileName, destFileName, overwrite);
            GrantFullAccess(destFileName, FileOrDirectory.File);
        }
    }
}
