namespace Foundation.Interfaces
{
    /// <summary>
    /// An explorer tree item that stands for a venue element.
    /// </summary>
    public interface IVenueExplorerItem : ITreeViewItem
    {
        IVenueElementKey ID { get; }
    }
}
