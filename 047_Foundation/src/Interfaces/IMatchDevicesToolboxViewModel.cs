using Caliburn.Micro;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Handles explorer discovery, removal, state and name messages so the match list tracks the
    /// network, and mode-left messages so it can react when a mode ends.
    /// </summary>
    public interface IMatchDevicesToolboxViewModel : IWindowViewModel, IHaveDockingPrecedence, IScreen, IViewAware, IHaveDisplayName, IActivate, IDeactivate, IGuardClose,
        IClose, INotifyPropertyChangedEx, IHandle<ExplorerItemDiscoveredMessage>, IHandle<ExplorerDiscoveredItemRemovedMessage>, IHandle<ExplorerItemDeviceStateChangedMessage>,
        IHandle<ExplorerDiscoveredItemNameChangedMessage>, IHandle<ExplorerDiscoveredItemRemovingMessage>, IHandleModeChanged<IModeLeftMessage>, IHandle<RefreshBindingOnTreeViewItemSelectionChange>
    {
        /// <summary>
        /// Clears the control explorer tree of any item selections, including associated context menus
        /// </summary>
        void ClearTreeSelection();

        /// <summary>
        /// Start location of selection is there are one and one only item in the tree is selected 
        /// If location is running, this method will stop location indication
        /// </summary>
        void LocateOrStopLocate();

        /// <summary>
        /// The tree item that is currently selected in the tree view
        /// </summary>
        ITreeViewItem SelectedTreeItem { get; set; }

        /// <summary>
        /// Check whether a user can change rack names for selected racks within the information panel
        /// 1. Returns true when the when a rack item is selected and device menu is available
        /// 2. Returns false when no item selected or multiple rack items selected
        /// </summary>
        bool CanChangeContainerName { get; }

        /// <summary>
        /// True when devices can be located; read before calling LocateOrStopLocate, which starts
        /// or stops locate on a single selected item.
        /// </summary>
        bool CanLocateDevices { get; }
        /// <summary>
        /// If more than 1 rack is found then there are grouped racks on the network
        /// </summary>
        bool CanClearRackGroups { get; }

        /// <summary>
        /// Raises PropertyChanged (one member for the two this interface inherits).
        /// </summary>
        new void NotifyOfPropertyChange(string propertyName = null);

    }
}
