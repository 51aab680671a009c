/*
 * Adds an abstract `IsLocating` to the modifiable explorer item, along with two helpers that
 * container items call from their event handlers. Each helper scans only the direct children and
 * raises one property-change notification when a child's model has the given address. The
 * container's own getter then recomputes the value.
 */
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    public abstract class PMModifyableExplorerItem<T> : ModifyableExplorerItem<T>
        where T : IHaveKey<IVenueElementKey>, INameable
    {
        #region Properties
        public abstract bool IsLocating { get; }
        #endregion // Properties

        #region Constructor
        public PMModifyableExplorerItem(T model, IVenueExplorerItem parent, object networkSynchronizationViewModel)
            : base(model, parent, networkSynchronizationViewModel)
        {

        }
        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Returns when there are no children or the message has no node. Children without an
        /// `INode` model are skipped, and the scan stops at the first address match after notifying
        /// `IsMatched`.
        /// </summary>
        protected void HandlesIsMatchedChangedForContainer(ExplorerItemIsMatchChangedMessage message)
        {
            if ((this.Children == null) || (message.Node == null))
            {
                return;
            }

            foreach (ITreeViewItem item in this.Children)
            {
                var node = item?.Model as INode;

                if (node == null)
                {
                    continue;
                }

                if (node.Address.Equals(message.Node.Address))
                {
                    NotifyOfPropertyChange(() => IsMatched);
                    return;
                }
            }
        }

        /// <summary>
        /// Address 0 is ignored. Child models must be `IAddressableDevice`, and the first match
        /// notifies `IsLocating` and stops the scan.
        /// </summary>
        protected void HandleDeviceStateChangedForContainer(ushort nodeAddress, enDeviceState deviceState)
        {
            if ((this.Children == null) || (nodeAddress == 0))
            {
                return;
            }

            foreach (ITreeViewItem item in this.Children)
            {
                var node = item?.Model as IAddressableDevice;

                if ((node != null) && (node.Address == nodeAddress))
                {
                    NotifyOfPropertyChange(() => IsLocating);
                    return;
                }
            }
        }

        #endregion // Methods

    }
}
