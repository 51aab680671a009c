namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds the explorer tree item that stands for a venue element.
    /// </summary>
    public interface ITreeItemStore
    {
        IVenueExplorerItem FindVenueItemByKey(IVenueElementKey key);
    }
}
