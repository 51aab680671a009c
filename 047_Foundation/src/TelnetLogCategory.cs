namespace Foundation
{
    /// <summary>
    /// The category of a diagnostic (telnet) log line.
    /// </summary>
    public enum TelnetLogCategory
    {
        Misc,
        SoftwareError
    }
}
