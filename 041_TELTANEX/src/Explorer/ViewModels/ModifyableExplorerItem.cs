using System.Drawing;
using Foundation.Interfaces;

namespace Explorer.ViewModels
{
    /// <summary>
    /// An explorer item whose model the user can change (rename, re-address), kept with the
    /// network synchronization view model it reports changes through.
    /// </summary>
    public abstract class ModifyableExplorerItem<T> : VenueExplorerItem<T, Image>
        where T : IHaveKey<IVenueElementKey>, INameable
    {
        protected ModifyableExplorerItem(T model, IVenueExplorerItem parent, object networkSynchronizationViewModel)
            : base(model, parent)
        {
            NetworkSynchronizationViewModel = networkSynchronizationViewModel;
        }

        protected object NetworkSynchronizationViewModel { get; private set; }

        /// <summary>Set when the preference for how much device information to show changed.</summary>
        protected bool HasDeviceInfoVerbosityChanged { get; set; }

        /// <summary>Whether the entry shows device information (the preference last read).</summary>
        protected bool _isDisplayingDeviceInfo;
    }
}
