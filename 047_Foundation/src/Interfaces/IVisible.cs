namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that can be hidden, drawn at a depth (ZIndex).
    /// </summary>
    public interface IVisible
    {
        bool IsVisible { get; set; }

        int ZIndex { get; set; }
    }
}
