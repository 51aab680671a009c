namespace Foundation.Interfaces
{
    /// <summary>
    /// The open venue file: its name and path, and loading and saving it.
    /// </summary>
    public interface IVenueFile
    {
        IVenueFileIO FileIO { get; }

        string FileName { get; }

        string FilePath { get; set; }

        /// <summary>
        /// Loads the venue; with silent set a failure is not reported to the user.
        /// </summary>
        bool Load(string filePath, bool silent = false);

        bool Save();

        /// <summary>
        /// Saves under a new name; with no name the user is asked for one.
        /// </summary>
        bool SaveAs(string filePath);
    }
}
