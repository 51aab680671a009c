/*
 * Presents a discovered device collection as a tree-view item whose children are device items,
 * registering itself as the model's container on construction. Its filter check and its
 * firmware-update and locate flags are all derived by walking the children. When a device-state
 * message arrives, it resolves the message key to an online node through the discovery manager. It
 * then hands that node's address and state to the base container handler.
 */
#region using

using Caliburn.Micro;
using Explorer.Utilities.Helpers;
using Foundation;
using Foundation.Interfaces;
using System.Drawing;
using System.Linq;

#endregion

namespace Explorer.ViewModels
{
    public class DiscoveredArrayExplorerItem : DiscoveredExplorerItem<IDiscoveredCollectionModel, Image>, IHandle<ExplorerItemDeviceStateChangedMessage>
    {
        #region Member Variables
        private readonly IPMNodeCollectionManager _pmNCM;
        private readonly IDiscoveryManager _discoveryManager;

        #endregion

        #region CTORs

        public DiscoveredArrayExplorerItem(IDiscoveredCollectionModel model, IVenueExplorerItem parent,
            IEventAggregator eventAggregator, IPMNodeCollectionManager pmNCM, IDiscoveryManager discoveryManager)
            : base(model, parent, eventAggregator)
        {
            // Gives the model a back-reference to this item before the injected services are
            // stored.
            model.Container = this;

            _pmNCM = pmNCM;
            _discoveryManager = discoveryManager;
        }

        #endregion

        #region Methods


        /// <summary>
        /// An inactive filter never hides the array. Without DisplayChildrenOnly, the container
        /// check runs only once some child is itself filtered. For example, three children with
        /// none filtered returns false without calling AnyChildrenFilteredContainer.
        /// </summary>
        public override bool IsFiltered(ExplorerFilter filter)
        {
            if (!filter.HasFlag(ExplorerFilter.Active))
            {
                return false;
            }

            if (!filter.HasFlag(ExplorerFilter.DisplayChildrenOnly))
            {
                SortedObservableCollection<ITreeViewItem> children = Children;
                foreach (ITreeViewItem child in children)
                {
                    if (child.IsFiltered(filter))
                    {
                        return AnyChildrenFilteredContainer(filter);
                    }
                }

                return false;
            }
            else
            {
                return AnyChildrenFilteredContainer(filter);
            }
        }

        #endregion

        #region Properties

        public override int IconIndex => 3;
        public override bool IsDragSource => CanAddNodes;

        #endregion

        #region Hooks

        /// <summary>
        /// The image is passed through unchanged, so the array adds no overlay of its own.
        /// </summary>
        protected override Image GDIImageHook(Image treeViewImage)
        {
            return treeViewImage;
        }

        #endregion

        public bool IsFirmwareUpdateReq
        {
            get
            {
                // Expects every child model to be an IDiscoveredDeviceModel, since the cast is
                // direct. The first child whose address needs an update returns true, and an empty
                // collection gives false.
                foreach (var child in Children)
                {
                    ushort address = ((IDiscoveredDeviceModel)child.Model).Address;
                    if (_pmNCM.IsFirmwareUpdateRequired(address))
                        return true;
                }

                return false;
            }
        }

        public bool IsLocating
        {
            get
            {
                if (Children == null || Children.Count == 0)
                    return false;

                // Uses as, so children whose model is not a device model are skipped rather than
                // failing.
                foreach (var item in Children)
                {
                    var discoveredModel = item.Model as IDiscoveredDeviceModel;
                    if (discoveredModel != null && discoveredModel.IsLocating)
                        return true;
                }

                return false;
            }
        }


        #region IHandle

        public void Handle(ExplorerItemDeviceStateChangedMessage message)
        {
            // Messages carry a key, not an address, so the key is translated through the online
            // node list. Keys with no online node are ignored.
            var node = _discoveryManager.OnlineNodeList.Where(x => x.Key == message.Key).FirstOrDefault();
            if (node == null)
                return;
            HandleDeviceStateChangedForContainer(node.NodeAddress, message.DeviceState);
        }

        #endregion


    }
}
