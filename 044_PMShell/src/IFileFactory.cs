using Caliburn.Micro;

namespace PMShell
{
    /// <summary>
    /// Makes the reader or writer for one venue file and releases it when the file is done.
    /// </summary>
    public interface IFileFactory
    {
        IVenueFileReader CreateFileReader(string venueFileName, IScreen venueView);

        IVenueFileWriter CreateFileWriter(string venueFileName, int numEntries);

        void Release(IVenueFileReader instance);

        void Release(IVenueFileWriter instance);
    }
}
