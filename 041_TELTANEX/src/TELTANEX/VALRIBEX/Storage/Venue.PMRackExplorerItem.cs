/*
 * Provides the explorer item for a rack node collection, with the same child-derived `IsMatched`
 * and `IsLocating` as the array item and a different icon. Aggregator match messages and shared
 * device-state events are passed to the base helpers, which raise change notifications only when
 * one of the rack's direct children is involved. `Dispose` detaches the node-event handler and
 * clears the children.
 */
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage
{
    public class PMRackExplorerItem : PMModifyableExplorerItem<INodeCollection>, IHandle<ExplorerItemIsMatchChangedMessage>, IDisposable
    {
        #region Attributes
        private readonly IEventAggregator _eventAggregator;
        private readonly INodeEvents _nodeEvents;
        #endregion // Attributes

        #region Properties
        public override string DisplayName
        {
            get
            {
                // Prefixes the collection ID when the model has one, e.g. ID 2 and name "Stage"
                // gives "2 : Stage".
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
        /// Returns the base name without the ID prefix.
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

        /// <summary>
        /// True as soon as any direct child implementing `IPMHaveDeviceLocate` reports locating,
        /// and false for a null or empty child list.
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

        /// <summary>
        /// Derived from the children on every read. The setter only updates the base value and its
        /// notification.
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
        /// Fixed icon index for racks. The array item uses 3.
        /// </summary>
        public override int IconIndex
        {
            get
            {
                return 1;
            }
        }
        #endregion // Properties

        #region Constructor

        public PMRackExplorerItem(INodeCollection model, IVenueExplorerItem parent, object networkSynchronizationViewModel,
                                  IEventAggregator eventAggregator,
                                  INodeEvents nodeEvents)
            : base(model, parent, networkSynchronizationViewModel)
        {
            // Checks the aggregator with `GuardClause.Confirm` before it is stored and subscribed
            // to.
            GuardClause.Confirm("PMRack ExplorerItem C'tor", eventAggregator);

            _eventAggregator = eventAggregator;
            _nodeEvents = nodeEvents;
            _eventAggregator.Subscribe(this);
            _nodeEvents.DeviceStateChanged += _nodeEvents_DeviceStateChanged;
        }
        #endregion // Constructor

        /// <summary>
        /// Shown only when the filter includes the `Rack` flag.
        /// </summary>
        public override bool IsFiltered(ExplorerFilter filter)
        {
            return filter.HasFlag(ExplorerFilter.Rack);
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

        /// <summary>
        /// Detaches the device-state handler when node events exist, then clears the children
        /// without disposing them.
        /// </summary>
        public void Dispose()
        {
            if (_nodeEvents != null)
            {
                _nodeEvents.DeviceStateChanged -= _nodeEvents_DeviceStateChanged;
            }

            Children.Clear();
        }

        private void _nodeEvents_DeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            HandleDeviceStateChangedForContainer(nodeAddress, deviceState);
        }

        #endregion // Methods
    }
}
