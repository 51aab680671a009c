namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// What kind of file load is under way: a new venue, a paste of all string values, or a
    /// real-time transfer.
    /// </summary>
    public enum FileLoadReasonSubtype
    {
        New,
        PasteAllStringValues,
        RTRTRNSFER
    }
}
