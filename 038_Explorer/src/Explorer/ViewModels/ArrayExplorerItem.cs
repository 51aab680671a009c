using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Venue tree item of a array outside Performance Manager.
    /// </summary>
    public class ArrayExplorerItem : ModifyableExplorerItem<INodeCollection>
    {
        public ArrayExplorerItem(INodeCollection model, IVenueExplorerItem parent, object networkSynchronizationViewModel)
            : base(model, parent, networkSynchronizationViewModel)
        {
        }
    }
}
