using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Venue tree item of a rack outside Performance Manager.
    /// </summary>
    public class RackExplorerItem : ModifyableExplorerItem<INodeCollection>
    {
        public RackExplorerItem(INodeCollection model, IVenueExplorerItem parent, object networkSynchronizationViewModel)
            : base(model, parent, networkSynchronizationViewModel)
        {
        }
    }
}
