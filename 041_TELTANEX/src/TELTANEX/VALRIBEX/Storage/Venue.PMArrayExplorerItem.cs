/*
 * Provides the explorer item for an array-type node collection, whose `IsMatched` and `IsLocating`
 * values are computed from its direct children rather than stored. It subscribes to aggregator
 * match messages and shared device-state events, and passes both to the base helpers, which raise
 * the change notifications. `DisplayName` gains an ID prefix when the model carries one. `Dispose`
 * detaches both sources and clears the children.
 */
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage
{
    public class PMArrayExplorerItem : PMModifyableExplorerItem<INodeCollection>, IHandle<ExplorerItemIsMatchChangedMessage>, IDisposable
    {
        #region Attributes
        private readonly IEventAggregator _eventAggregator;
        private readonly INodeEvents _nodeEvents;
        #endregion // Attributes
        #region Constructors

        public PMArrayExplorerItem(INodeCollection model, IVenueExplorerItem parent, object networkSynchronizationViewModel,
                                   IEventAggregator eventAggregator,
                                   INodeEvents nodeEvents)
             : base(model, parent, networkSynchronizationViewModel)
        {
            // Checks the aggregator with `GuardClause.Confirm` before it is stored and subscribed
            // to.
            GuardClause.Confirm("PMArray ExplorerItem C'tor", eventAggregator);
            _eventAggregator = eventAggregator;
            _nodeEvents = nodeEvents;
            _eventAggregator.Subscribe(this);
            // This handler fires for every node's state change, and the base helper narrows it to
            // this array's children.
            _nodeEvents.DeviceStateChanged += _nodeEvents_DeviceStateChanged;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// True when any direct child implementing `IPMHaveDeviceLocate` is locating. An empty or
        /// null child list gives false, and deeper descendants are not checked.
        /// </summary>
        public override bool IsLocating
        {
            get
            {
                if ((Children == null) || (Children.Count == 0))
                {
                    return false;
                }

                foreach (var item in Children)
                {
                    if (item is IPMHaveDeviceLocate deviceLocateItem)
                    {
                        if (deviceLocateItem.IsLocating)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public override string DisplayName
        {
            get
            {
                // With ID 4 and name "Main" this returns "4 : Main". Models without an ID show the
                // plain name.
                if (_model is Interfaces.INodeCollectionId rack)
                {
                    return rack.ID.ToString() + " : " + base.DisplayName;
                }

                return base.DisplayName;
            }

            set
            {
                base.DisplayName = value;
            }
        }

        /// <summary>
        /// Returns the base name without the ID prefix that `DisplayName` adds.
        /// </summary>
        public string OnlineName
        {
            get
            {
                return base.DisplayName;
            }
            set
            {
                base.DisplayName = value;
            }
        }

        public override bool IsExpanded
        {
            get
            {
                return base.IsExpanded;
            }

            set
            {
                base.IsExpanded = value;
            }
        }

        public string ContainerInfo
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fixed icon index for arrays. The rack item uses 1.
        /// </summary>
        public override int IconIndex
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Shown only when the filter includes the `Rack` flag.
        /// </summary>
        public override bool IsFiltered(ExplorerFilter filter)
        {
            return filter.HasFlag(ExplorerFilter.Rack);
        }

        #endregion // Properties

        /// <summary>
        /// Matched when any direct child is matched, so an empty array is unmatched. The setter's
        /// stored value is not read by this getter.
        /// </summary>
        public override bool IsMatched
        {
            get
            {
                return Children.Any(x => x.IsMatched);
            }

            set
            {
                base.IsMatched = value;
            }
        }

        protected override System.Drawing.Image GDIImageHook(System.Drawing.Image treeViewImage)
        {
            return treeViewImage;
        }

        #region Methods
        public void Handle(ExplorerItemIsMatchChangedMessage message)
        {
            HandlesIsMatchedChangedForContainer(message);
        }

        private void _nodeEvents_DeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            HandleDeviceStateChangedForContainer(nodeAddress, deviceState);
        }

        /// <summary>
        /// Detaches the device-state handler when node events were supplied, unsubscribes from the
        /// aggregator, then clears the children without disposing them.
        /// </summary>
        public void Dispose()
        {
            if (_nodeEvents != null)
            {
                _nodeEvents.DeviceStateChanged -= _nodeEvents_DeviceStateChanged;
            }

            _eventAggregator.Unsubscribe(this);
            Children.Clear();
        }
        #endregion // Methods
    }
}
