namespace Foundation
{
    /// <summary>
    /// Where a selection change came from.
    /// </summary>
    public enum SelectionSourceType
    {
        UnknownSource
    }
}
