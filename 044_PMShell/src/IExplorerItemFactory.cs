using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Makes the explorer item of a venue element by its key.
    /// </summary>
    public interface IExplorerItemFactory
    {
        IVenueExplorerItem CreateVenueExplorerItem(IVenueElementKey key);
    }
}
