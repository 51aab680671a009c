using System;
using System.Collections.ObjectModel;
using System.Linq;
using Foundation.Interfaces;

namespace Explorer.Tools
{
    /// <summary>
    /// Holds the two explorer trees, planned venue items and items discovered on the network, and
    /// finds items in them by key or name.
    /// </summary>
    public class ExplorerStore : ITreeItemStore, INotifyOfVenueDeviceCount, INotifyOfDiscoveredDeviceCount
    {
        private readonly ObservableCollection<IVenueExplorerItem> _venueItems = new ObservableCollection<IVenueExplorerItem>();
        private readonly ObservableCollection<IVenueExplorerItem> _discoveredItems = new ObservableCollection<IVenueExplorerItem>();

        /// <summary>Root items of the venue tree.</summary>
        public ObservableCollection<IVenueExplorerItem> VenueItems { get { return _venueItems; } }

        /// <summary>Root items of the discovered tree.</summary>
        public ObservableCollection<IVenueExplorerItem> DiscoveredItems { get { return _discoveredItems; } }

        public IVenueExplorerItem FindVenueItemByKey(IVenueElementKey key)
        {
            return Find(_venueItems, item => Equals(item.ID, key));
        }

        public IVenueExplorerItem FindDiscoveredByKey(IVenueElementKey key)
        {
            return Find(_discoveredItems, item => Equals(item.ID, key));
        }

        public IVenueExplorerItem FindDiscoveredByName(string name, Type itemType)
        {
            return Find(_discoveredItems, item => itemType.IsInstanceOfType(item) && item.DisplayName == name);
        }

        /// <summary>Depth-first search of the given roots and their children.</summary>
        private static IVenueExplorerItem Find(System.Collections.Generic.IEnumerable<ITreeViewItem> items, Func<IVenueExplorerItem, bool> match)
        {
            foreach (IVenueExplorerItem item in items.OfType<IVenueExplorerItem>())
            {
                if (match(item))
                    return item;
                IVenueExplorerItem found = item.Children != null ? Find(item.Children, match) : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
