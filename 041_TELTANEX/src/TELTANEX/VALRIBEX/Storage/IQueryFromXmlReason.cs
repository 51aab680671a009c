namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Tells why the XML being read is loaded (a sync, a venue file, a read from the device), so a
    /// state variable can read its element accordingly.
    /// </summary>
    public interface IQueryFromXmlReason
    {
        SyncReasonType FromXmlReason { get; }

        FileLoadReasonSubtype FromXmlReasonSubtype { get; }
    }
}
