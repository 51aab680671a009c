namespace Foundation.Interfaces
{
    /// <summary>
    /// Where a docked pane or document goes among the others, first to last.
    /// </summary>
    public enum DocumentOrderOptions
    {
        FIRST,
        First = FIRST,
        Primary,
        Standard,
        Normal1,
        Left,
        BasedOnParent,
        FlightRecord,
        DoesNotMatter,
        NoOrder,
        NotApplicable
    }
}
