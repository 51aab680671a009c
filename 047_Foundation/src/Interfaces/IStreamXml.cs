namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks an object written to and read from the venue file.
    /// </summary>
    public interface IStreamXml
    {
    }
}
