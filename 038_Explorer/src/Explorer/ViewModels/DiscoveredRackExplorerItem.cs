/*
 * Tree view model for a discovered rack. It wraps an IDiscoveredCollectionModel under a venue item
 * and builds its display strings from its child device items. Whether it appears under a filter is
 * decided through those children. Node removal and device-state messages are passed to the
 * discovery and node-collection managers. The constructor sets itself as the model's container.
 * Handle resolves a message key to an online node address before calling the base container
 * handler.
 */
using System;
using System.Drawing;
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using System.Windows;
using System.Linq;

namespace Explorer.ViewModels
{
    public class DiscoveredRackExplorerItem : DiscoveredExplorerItem<IDiscoveredCollectionModel, Image>,
        IPMDiscoveredRackExplorerItem, IHandle<ExplorerItemDeviceStateChangedMessage>
    {
        private readonly IPMNodeCollectionManager _pmNCM;
        private readonly IDiscoveryManager _discoveryManager;

        public DiscoveredRackExplorerItem(
            IDiscoveredCollectionModel model, 
            IVenueExplorerItem parent, 
            IEventAggregator eventAggregator,
            IPMNodeCollectionManager pmNCM,
            IDiscoveryManager dm) 
            : base(model, parent, eventAggregator)
        {
            // Both managers are dereferenced later by RemoveAllNodesFromContainer,
            // IsFirmwareUpdateReq and Handle, so they are confirmed here before being stored.
            GuardClause.Confirm("DiscoveredRack Explorer Item C'tor", pmNCM, dm);
            _pmNCM = pmNCM;
            _discoveryManager = dm;
            // Links the model back to this view item so the model can reach its tree container.
            model.Container = this;
        }

        public string Address
        {
            get
            {
                // Only the first child's venue data is consulted; with no children, a non-device
                // first child, or a container type other than Rack, the result is an empty string.
                if (Children.Count >= 1)
                {
                    var firstDevice = Children[0].Model as IDiscoveredDeviceModel;
                    if (firstDevice != null)
                    {
                        var type = firstDevice.VenueData.ContainerType;
                        if (type == DeviceContainerType.Rack)
                        {
                            // Examples: 3 children gives "Rack-Full", 2 gives "Rack-2 devices", 1
                            // gives "Rack-1 device".
                            return Children.Count == 3 ? $"{type}-Full" : $"{type}-{Children.Count}{(Children.Count > 1 ? " devices" : " device")}";
                        }
                    }
                }
                return string.Empty;
            }
        }

        public string SortableAddress
        {
            // The "R" prefix is always present, so an empty Address sorts as just "R".
            get { return "R" + Address; }
        }

        public string SortableName
        {
            // The "A" prefix is added to the model name for sorting.
            get { return "A" + _model.Name; }
        }

        public string ClassName
        {
            get { return _model.Name; }
        }

        public string ContainerInfo
        {
            get {
                // A container id of 0 is treated as absent, so only the model name is shown; an id
                // of 5 with name "X" gives "5 X".
                ushort containerId = 0;
                if (Children.Count >= 1)
                {
                    var firstDevice = Children[0].Model as IDiscoveredDeviceModel;
                    if (firstDevice != null)
                    {
                        containerId = firstDevice.VenueData.ContainerId;
                    }
                }
                return containerId == 0 ? _model.Name : $"{containerId} {_model.Name}";
            }
        }

        public override bool IsFiltered(ExplorerFilter filter)
        {
            // These three values depend on Children, so change notices are raised on every filter
            // pass to make bound views re-read them.
            NotifyOfPropertyChange(() => Address);
            NotifyOfPropertyChange(() => ClassName);
            NotifyOfPropertyChange(() => ContainerInfo);

            if (filter.HasFlag(ExplorerFilter.Expressions))
            {
                // Forget about individual connections to Amp, just say if any of them match
                if (!filter.HasFlag(ExplorerFilter.Containers))
                {
                    // Containers not allowed, so use base class behavior which prunes children
                    foreach (var child in Children)
                    {
                        // The first matching child ends the loop, and the answer is delegated to
                        // AnyChildrenFilteredContainer; with no match the rack is hidden.
                        if (child.IsFiltered(filter))
                        {
                            return AnyChildrenFilteredContainer(filter);
                        }
                    }
                    return false;
                }
                // Containers allowed, so children should not be filtered and don't need pruning
                return AnyChildrenFilteredContainer(filter);
            } // Non Expression-based filtering
            // Without the Expressions flag the rack is never filtered.
            return false;
        }

        public override int IconIndex
        {
            get
            {
                // Racks always use icon index 1.
                return 1;
            }
        }

        public override bool IsDragSource
        {
            // The rack can be dragged only while it can accept nodes.
            get { return CanAddNodes; }
        }

        public void RemoveAllNodesFromContainer()
        {
            try
            {

                // The loop variable's explicit type casts each child; a child of another type
                // throws, which the catch below logs, ending the loop.
                foreach (IDiscoveredDeviceExplorerItem c in Children)
                {
                    if (c != null)
                    {
                        var model = c.Model as IDiscoveredDeviceModel;

                        if (model != null)
                        {

                            // Remove the device from PM's NodeCollection
                            var detectedNode = _discoveryManager.GetOnlineNode(model.Address);

                            if (detectedNode != null)
                            {
                                _pmNCM.PMRemoveOnlineNodeFromContainer(detectedNode, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown, so children after the failing one are
                // left in the container.
                TeltaNexLog.Log((ushort)0,
                    logType.DEBUG_LOG,
                    logCategory.DEVLOG,
                    logPriority.HIGH,
                    DateTime.Now,
                    "RemoveAllNodesFromContainer",
                    exc.ToString());
            }
        }

        protected override Image GDIImageHook(System.Drawing.Image treeViewImage)
        {
            return treeViewImage;
        }

        /// <summary>
        /// Returns true if any child IDiscoveredDeviceModel devices indicate their Firmware is expected to be different than we found during discovery
        /// </summary>
        public bool IsFirmwareUpdateReq
        {
            get
            {
                // Unlike IsLocating, this uses Cast, so each child model visited must be an
                // IDiscoveredDeviceModel; Any stops at the first device the node-collection
                // manager reports.
                return Children.Select(child => child.Model).Cast<IDiscoveredDeviceModel>().Any(
                        device => _pmNCM.IsFirmwareUpdateRequired(device.Address));
            }
        }

        /// <summary>
        /// Returns true if any of our child devices is currently in Locate mode
        /// </summary>
        public bool IsLocating
        {
            get
            {
                // A missing or empty child list means nothing is locating.
                if ((Children == null) || (Children.Count == 0))
                {
                    return false;
                }

                foreach (var child in Children)
                {
                    var device = child.Model as IDiscoveredDeviceModel;
                    if ((device != null) &&
                        (device.IsLocating))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void Handle(ExplorerItemDeviceStateChangedMessage message)
        {
            // The first online node whose key matches the message key is used; messages for nodes
            // no longer online are ignored, as the array item does.
            var target = _discoveryManager.OnlineNodeList.Where(x => x.Key == message.Key).FirstOrDefault();
            if (target == null)
                return;
            // The state is applied by the base container logic using the node's address rather
            // than the message key.
            HandleDeviceStateChangedForContainer(target.NodeAddress, message.DeviceState);            
        }
    }
}
