using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Venue tree item of a room; rooms sit at the tree root.
    /// </summary>
    public class RoomExplorerItem : ModifyableExplorerItem<INodeCollection>
    {
        public RoomExplorerItem(INodeCollection model, IVenueExplorerItem parent, ILayerConductor layerConductor,
            object networkSynchronizationViewModel, IStateMachine stateMachine)
            : base(model, parent, networkSynchronizationViewModel)
        {
        }
    }
}
