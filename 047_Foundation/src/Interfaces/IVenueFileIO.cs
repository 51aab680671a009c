namespace Foundation.Interfaces
{
    /// <summary>
    /// Reads and writes the venue file's data.
    /// </summary>
    public interface IVenueFileIO
    {
        void ClearAllData(bool restoreDefaults = true);
    }
}
