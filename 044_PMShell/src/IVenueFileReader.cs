namespace PMShell
{
    /// <summary>
    /// A reader of one venue file, made by the file factory; PMVenueFileIO works with the
    /// PMVenueFileReader it gets.
    /// </summary>
    public interface IVenueFileReader
    {
    }
}
