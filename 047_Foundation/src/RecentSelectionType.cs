namespace Foundation
{
    /// <summary>
    /// Whether the last selection in the measurement panel was a live channel or a captured trace.
    /// </summary>
    public enum RecentSelectionType
    {
        CHANNEL,
        Channel = CHANNEL,
        CAPTUREDTRACE,
        Trace = CAPTUREDTRACE
    }
}
