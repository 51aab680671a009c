namespace PMShell
{
    /// <summary>
    /// How a venue file new/open/save ended.
    /// </summary>
    public enum FileOperationResult
    {
        None,
        Success,
        Error,
        Canceled
    }
}
