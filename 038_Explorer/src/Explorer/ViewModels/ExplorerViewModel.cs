using System;
using Caliburn.Micro;
using Explorer.Tools;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// The explorer window: shows the venue and discovered trees held by the explorer store and
    /// finds items in them.
    /// </summary>
    public class ExplorerViewModel : Screen, IExplorer
    {
        private readonly ExplorerStore _store;

        /// <summary>The store is the shell's one ExplorerStore, bound as ITreeItemStore.</summary>
        public ExplorerViewModel(ITreeItemStore store)
        {
            _store = (ExplorerStore)store;
        }

        public IVenueExplorerItem FindVenueItemByKey(IVenueElementKey key)
        {
            return _store.FindVenueItemByKey(key);
        }

        public IVenueExplorerItem FindDiscoveredByKey(IVenueElementKey key)
        {
            return _store.FindDiscoveredByKey(key);
        }

        public IVenueExplorerItem FindDiscoveredByName(string name, Type itemType)
        {
            return _store.FindDiscoveredByName(name, itemType);
        }
    }
}
