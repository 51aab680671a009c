namespace PMShell
{
    /// <summary>
    /// A writer of one venue file, made by the file factory; PMVenueFileIO works with the
    /// PMVenueFileWriter it gets.
    /// </summary>
    public interface IVenueFileWriter
    {
    }
}
