namespace Foundation.Interfaces
{
    /// <summary>
    /// The axis along which items are aligned or spaced.
    /// </summary>
    public enum LayoutAxis
    {
        Horizontal,
        Vertical
    }
}
