namespace Foundation.Interfaces
{
    /// <summary>
    /// The order in which items are laid out or numbered.
    /// </summary>
    public enum LayoutOrder
    {
        Normal,
        Inverse,
        Increasing,
        Decreasing,
        TopLeft
    }
}
