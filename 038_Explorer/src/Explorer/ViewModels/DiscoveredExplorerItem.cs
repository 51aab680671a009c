using System.Collections.ObjectModel;
using System.Linq;
using Caliburn.Micro;
using Explorer.Utilities.Helpers;
using Foundation;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Base for tree items of containers (racks, arrays) found on the network: their children are
    /// the discovered devices, and they refresh their locate state when one of those changes.
    /// </summary>
    public abstract class DiscoveredExplorerItem<TModel, TImage> : VenueExplorerItem<TModel, TImage>, ITreeViewItem
    {
        private readonly SortedObservableCollection<ITreeViewItem> _children = new SortedObservableCollection<ITreeViewItem>();
        protected readonly IEventAggregator _eventAggregator;

        protected DiscoveredExplorerItem(TModel model, IVenueExplorerItem parent, IEventAggregator eventAggregator)
            : base(model, parent)
        {
            _eventAggregator = eventAggregator;
            // Subscribed so the IHandle implementations of the derived items receive messages.
            _eventAggregator.Subscribe(this);
        }

        public new SortedObservableCollection<ITreeViewItem> Children { get { return _children; } }

        ObservableCollection<ITreeViewItem> ITreeViewItem.Children { get { return _children; } }

        /// <summary>A container can be dragged to the venue only when it holds devices to add.</summary>
        public bool CanAddNodes { get { return _children.Count > 0; } }

        public virtual bool IsDragSource { get { return true; } }

        /// <summary>True when any child device passes the filter.</summary>
        protected bool AnyChildrenFilteredContainer(ExplorerFilter filter)
        {
            return _children.Any(child => child != null && child.IsFiltered(filter));
        }

        /// <summary>
        /// Raises IsLocating when the device with that address is one of this container's
        /// children; address zero is no device.
        /// </summary>
        protected void HandleDeviceStateChangedForContainer(ushort nodeAddress, enDeviceState deviceState)
        {
            if (nodeAddress == 0)
                return;
            foreach (ITreeViewItem item in _children)
            {
                var device = item?.Model as IDiscoveredDeviceModel;
                if (device != null && device.Address == nodeAddress)
                {
                    NotifyOfPropertyChange("IsLocating");
                    return;
                }
            }
        }
    }
}
