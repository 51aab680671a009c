namespace Explorer.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Controls;
    using Caliburn.Micro;
    using Controls;
    using Foundation;
    using Foundation.Events;
    using Foundation.Interfaces;
    using global::Utilities;
    using Action = System.Action;
    using Button = System.Windows.Controls.Button;
    using ContextMenu = System.Windows.Controls.ContextMenu;
    using IModeLeftMessage = Foundation.Interfaces.IModeLeftMessage;

    public class OnlineDevicesToolboxViewModel : AuxiliaryScreen, IOnlineDevicesToolboxViewModel,
        IHandleModeChanged<IModeEnteringMessage>, IHandleModeChanged<IModeLeftMessage>,
        IHandle<FileNewEvent>, IHandle<FileClearEvent>, IHandle<PMNodeSyncCompletedEvent>, IDisposable
    {
        #region Fields/Constructors

        /// <summary>
        /// Resource key of the locate icon
        /// </summary>
        private const string LOCATE_TEXT = "LocateDevicesIcon";

        /// <summary>
        /// Resource key of the stop locate icon
        /// </summary>
        private const string STOP_LOCATE_TEXT = "StopLocateDevicesIcon";

        private readonly IWindowRemote _remote;

        private readonly IEventAggregator _events;

        private readonly INodeAggregator _nodeAggregator;

        private readonly IDiscoveryManager _discoveryManager;

        private readonly IStateMachine _stateMachine;

        private readonly IWindowGovernor _windowGoverner;

        private readonly INetworkInitializer _netIntializer;
        #region Class variables

        private readonly INodeEvents _ncmEvents;

        private readonly ITreeItemStore _explorerStore;

        private readonly IPMNodeCollectionManager _pmNCM;

        private readonly IActiveDocumentTracker _activeDocumentTracker;

        private readonly IRibbonComposer _ribbonComposer;

        #endregion

        //Collection of ExplorerItems
        private readonly ObservableCollection<ITreeViewItem> _onlineDevices = new ObservableCollection<ITreeViewItem>();

        public OnlineDevicesToolboxViewModel(
            IEventAggregator events,
            INodeAggregator nodeAggregator,
            IRibbonComposer ribbonComposer,
            IGoOnlineDriverFactory goOnlineDriverFactory,
            IDiscoveryManager dm,
            ISynchronizeInvoke sync,
            IStateMachine stateMachine,
            ICommonRemoteFactory commonRemoteFactory,
            IWindowGovernor windowGovernor,
            IDebugToolsPreferences debugPrefs,
            IGeneralSettingsPreferences generalPrefs,
            ICrownFunctionSVStore crownFunctionSvStore,
            INetworkInitializer netInitializer,
            ISVNotificationProvider svNotificationProvider,
            #region Class variables
            INodeEvents ncmEvents, 
            ITreeItemStore explorerStore, 
            IPMNodeCollectionManager pmNCM,
            IActiveDocumentTracker activeDocumentTracker)
            #endregion
        {
            // activeDocumentTracker and sync are not part of the guard, so either may be null
            // here.
            GuardClause.Confirm("OnlineDevicesToolboxViewModel constructor", events, nodeAggregator, ribbonComposer,
                goOnlineDriverFactory, dm, stateMachine, windowGovernor, debugPrefs,
                generalPrefs, crownFunctionSvStore, netInitializer, svNotificationProvider,
                ncmEvents, explorerStore, pmNCM);
            DisplayName = "Online Devices";

            // The remote's lambda reads this view model lazily when it is called, not when the
            // remote is created.
            _remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.Disable);
            _events = events;
            _nodeAggregator = nodeAggregator;
            _ribbonComposer = ribbonComposer;
            _discoveryManager = dm;
            _stateMachine = stateMachine;
            _windowGoverner = windowGovernor;
            _netIntializer = netInitializer;
            #region Class variables
            _ncmEvents = ncmEvents;
            _explorerStore = explorerStore;
            _pmNCM = pmNCM;
            _activeDocumentTracker = activeDocumentTracker;
            #endregion

            // The event aggregator delivers the FileNew, FileClear and sync-completed messages to
            // this object through the IHandle interfaces it implements.
            _events.Subscribe(this);

            //Subscribe to events raised by StateMachine
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Idle);
            // Idle, Connect and ActiveVenue all reach Handle(IModeEnteringMessage), which acts
            // only on switches between Connect and ActiveVenue.
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Connect);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.ActiveVenue);
            // Pause is subscribed so that Handle(IModeLeftMessage) can stop all locating when
            // Pause is left.
            _stateMachine.Subscribe(this, PMOnlineControl.Pause);
            
            _ncmEvents.DeviceStateChanged += OnDeviceStateChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Collection of online ExplorerItems from the Venue's explorer 
        /// node collection
        /// to bind to the Online Devices Toolbox's TreeView control.
        /// </summary>
        public ObservableCollection<ITreeViewItem> OnlineDevices
        {
            get { return _onlineDevices; }
        }

        /// <summary>
        /// Holds the Selected ExplorerItem from the tree
        /// </summary>
        public ITreeViewItem SelectedTreeItem { get; set; }

        #region Class Variables

        /// <summary>
        /// CanLocate property controls whether a user can Locate online devices
        /// or not.
        /// </summary>
        public bool CanLocate
        {
            get
            {
                // Locate is offered only for a single device or a device group; any other kind of
                // model, or no selection, disables it.
                return (SelectedTreeItem != null)
                    && (SelectedTreeItem.Model is IAddressableDevice
                        || SelectedTreeItem.Model is INodeCollection);
            }
        }

        #endregion

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Detaching from the device event stops the shared event source from keeping this view
            // model alive and calling into it after disposal.
            _ncmEvents.DeviceStateChanged -= OnDeviceStateChanged;
            ClearMatchedCollection();
        }

        #endregion

        #region IOnlineDevicesToolboxViewModel

        /// <summary>
        /// Provides access to the <see cref="IWindowRemote"/> associated with this 
        /// window.
        /// </summary>
        public IWindowRemote Remote
        {
            get { return _remote; }
        }

        /// <summary>
        /// Gets the default dock display settings
        /// </summary>
        public DockManagerSettings DefaultDisplaySettings
        {
            get
            {
                // The pane starts hidden and pinned at the top and cannot be closed, floated or
                // re-docked by the user.
                return new DockManagerSettings(isFloating: false,
                                                location: Infragistics.Windows.DockManager.PaneLocation.DockedTop,
                                                isHidden: true,
                                                isPinned: true,
                                                allowClosingViaUserInterface:false,
                                                allowDockingFloating:false,
                                                allowDocking:false,
                                                windowVisibilityLocked:false,
                                                floatingSize:null);
            }
        }

        /// <summary>
        /// Provides the IDocument enumeration indicating where the document should be placed in the dock manager.
        /// </summary>
        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.First; }
        }

        /// <summary>
        /// IVenueElementKey indicating which device element this document represents
        /// </summary>
        public IVenueElementKey AssociatedElementKey
        {
            // This pane is not tied to any one venue element, so no key is returned.
            get { return null; }
        }

        /// <summary>
        /// Determines whether newly added documents of the same type/order replace existing ones
        /// </summary>
        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        #endregion

        #region IHandle messages

        /// <summary>
        /// Handles the PMNodeSyncCompletedEvent event
        /// </summary>
        /// <param name="message"></param>
        public void Handle(PMNodeSyncCompletedEvent message)
        {
            IVenueExplorerItem explorerItem = _explorerStore.FindVenueItemByKey(message.OnlineNode.Key);

            if (explorerItem != null)
            {
                if (message.OnlineNode.Online)
                {
                    // The list holds the parent of the synced node, not the node itself, so
                    // several devices that come online under one parent add that parent only once.
                    // A node whose parent is null is never listed.
                    var devicesToBeOnlined = explorerItem.Parent;

                    if (devicesToBeOnlined != null && !OnlineDevices.Contains(devicesToBeOnlined))
                    {
                        OnlineDevices.Add(devicesToBeOnlined);
                    }
                }
            }

            // This is raised even when nothing was added, including when the key is not found in
            // the store.
            NotifyOfPropertyChange("OnlineDevices");
        }

        public void TreeView_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> eventArgs)
        {
            // Selecting here clears the selection in the matched-devices toolbox, so at most one
            // of the two trees holds a selection. ClearTreeSelection there also stops locating its
            // matched devices.
            IMatchDevicesToolboxViewModel matchDevices = ServiceLocator.Instance.GetService<IMatchDevicesToolboxViewModel>();

            if (matchDevices != null)
                matchDevices.ClearTreeSelection();
            
            SelectedTreeItem = eventArgs.NewValue as ITreeViewItem;
            // SelectedTreeItem must be set before the icon update and the CanLocate notification,
            // because both read it.
            UpdateLocateButtonText(SelectedTreeItem);
            NotifyOfPropertyChange(() => CanLocate);

            // The venue view re-queries its ribbon buttons after CanLocate has been raised, so
            // they see the new selection.
            var venueView = IoC.Get<IPMVenueViewModel>();
            venueView.NotifyRibbonButtons();

            if(matchDevices != null)
                matchDevices.NotifyOfPropertyChange("CanLocateDevices");

            if(matchDevices != null)
                matchDevices.NotifyOfPropertyChange("CanClearRackGroups");
        }

        #endregion

        #region Locate Devices

        /// <summary>
        /// Leverages location framework to identify device for locating.
        /// </summary>
        public void LocateOrStopLocate()
        {
            if (!CanLocate)
                return;

            // The action toggles: if the selected device is already locating, or, for a group, if
            // any of its direct child devices is, the call switches locate off; otherwise it
            // switches it on.
            bool locateOn = !IsLocatingAlready(SelectedTreeItem);
            SetLocateForMatchedItem(SelectedTreeItem, locateOn);
        }

        #endregion //Locate Platform Devices

        /// <summary>
        /// Handles the <see cref="PMOnlineControl.Pause"/> message
        /// </summary>
        /// <param name="message"></param>
        public void Handle(IModeLeftMessage message)
        {
            // Only leaving Pause triggers anything here: every selection in the tree is cleared
            // and every listed group's locate signal is switched off, so no device keeps
            // identifying after online control resumes.
            if (message.CallingMode.Equals(PMOnlineControl.Pause))
            {
                // The loop works on a copied list, so the collection can change during recursion
                // without invalidating the enumeration.
                UnSelectAllItems(OnlineDevices.ToList());
                StopLocatingAllMatchedDevices();
            }
        }

        /// <summary>
        /// Handles new venue message - clears the matched collection when the venue hub
        /// initiates a new venue during design
        /// </summary>
        /// <param name="message"></param>
        public void Handle(FileNewEvent message)
        {
            UnselectAndClearMatchedCollection();
        }

        /// <summary>
        /// clears the matched collection when the venue hub clears the venue during design
        /// </summary>
        /// <param name="message"></param>
        public void Handle(FileClearEvent message)
        {
            UnselectAndClearMatchedCollection();
        }

        /// <summary>
        /// Handles the <see cref="Foundation.PMPreShowWorkflow.Idle"/>,
        /// <see cref="Foundation.PMPreShowWorkflow.Connect"/> and
        /// <see cref="Foundation.PMPreShowWorkflow.ActiveVenue"/> messages
        /// </summary>
        /// <param name="message"></param>
        public void Handle(IModeEnteringMessage message)
        {
            // && binds tighter than ||, so this reads as (leaving Connect while entering
            // ActiveVenue) or (leaving ActiveVenue while entering Connect). Either switch of
            // connection mode empties the list; entering Idle, or any other transition, leaves it
            // as it is.
            if (message.ModesLeaving.Contains(PMPreShowWorkflow.Connect) &&
                message.CallingMode.Equals(PMPreShowWorkflow.ActiveVenue) ||
                message.ModesLeaving.Contains(PMPreShowWorkflow.ActiveVenue) &&
                message.CallingMode.Equals(PMPreShowWorkflow.Connect))
            {
                UnselectAndClearMatchedCollection();
            }
        }

        /// <summary>
        /// Clears tree selection
        /// </summary>
        public void ClearTreeSelection()
        {
            UnSelectAllItems(OnlineDevices.ToList());
            StopLocatingAllMatchedDevices();
            // Locating is stopped while the group items are still listed, then the selected
            // reference is dropped; the list itself is kept.
            SelectedTreeItem = null;
        }

        #region Locate OnLine Device

        /// <summary>
        /// Function to stop Locating all the matched Explorer Items
        /// </summary>
        private void StopLocatingAllMatchedDevices()
        {
            foreach (ITreeViewItem online in OnlineDevices)
            {
                SetLocateForMatchedItem(online, false);
            }
        }

        /// <summary>
        /// Function to determine if a particular ExplorerItem is locating or not
        /// </summary>
        /// <param name="explorerItem"></param>
        private bool IsLocatingAlready(ITreeViewItem explorerItem)
        {
            if (explorerItem == null)
                return false;

            IAddressableDevice device = explorerItem.Model as IAddressableDevice;
            INodeCollection nodeCollection = explorerItem.Model as INodeCollection;

            //if the explorerItem is associated with a device
            if (device != null)
            {
                return device.IsLocateOn;
            }
            //if explorerItem is associated with a NodeCollection
            if (nodeCollection != null && explorerItem.Children.Count > 0)
            {
                //Check if any of its devices are locating 
                return explorerItem.Children.Any(d =>
                {
                    if (d.Model != null)
                    {
                        IAddressableDevice addrDev = d.Model as IAddressableDevice;
                        if (addrDev != null)
                            return addrDev.IsLocateOn;
                    }
                    return false;
                });
            }

            return false;
        }

        /// <summary>
        /// Function to determine the Locate button text based on 
        /// whether an explorerItem is Locating or not
        /// </summary>
        /// <param name="explorerItem"></param>
        private void UpdateLocateButtonText(ITreeViewItem explorerItem)
        {
            // The ribbon icon follows only an item that is still selected. A null or unselected
            // item leaves the icon as it was, so after the selection is cleared the icon can keep
            // showing the stop state.
            if (explorerItem != null && explorerItem.IsSelected)
            {
                Button locateButton = _ribbonComposer.FindControl(RibbonTabs.Devices,
                    RibbonGroups.ExplorerTools, "LocateDevices") as Button;

                if (locateButton != null)
                {
                    bool locateOn = IsLocatingAlready(explorerItem);

                    //Get the "Locate" Icon
                    var locateIcon = WpfThemesResource.SVGIconResources[LOCATE_TEXT] as ControlTemplate;

                    // The icon shows the action the next press will take: the stop icon while the
                    // item is locating, the locate icon otherwise. If either resource key is
                    // missing, the cast yields null and the button is left with no template.
                    if (locateOn)
                    {
                        //Get the "StopLocate" Icon
                        locateIcon = WpfThemesResource.SVGIconResources[STOP_LOCATE_TEXT] as ControlTemplate;
                    }

                    locateButton.Template = locateIcon;
                }
            }
        }

        /// <summary>
        /// Function sets locate on the device associated with the matched item
        /// </summary>
        /// <param name="locate"></param>
        private void SetLocateForMatchedItem(object matchedItem, bool locate)
        {
            ITreeViewItem matchedExplorerItem = matchedItem as ITreeViewItem;

            if (matchedExplorerItem != null)
            {
                IAddressableDevice device = matchedExplorerItem.Model as IAddressableDevice;
                INodeCollection devContainer = matchedExplorerItem.Model as INodeCollection;

                //if the explorerItem is associated with a device
                if (device != null)
                {
                    SetLocateForDevice(device, locate);
                }
                else if (devContainer != null)
                {
                    //if container has been Discovered or not
                    SetLocateForDevicesInContainer(matchedExplorerItem, locate, isDiscovered: false);
                }
            }
        }

        /// <summary>
        /// Unselects all explorerItem and clears the linked ExplorerItems collection
        /// </summary>
        private void UnselectAndClearMatchedCollection()
        {
            // Selection is cleared before the list is emptied, because once emptied the items can
            // no longer be reached to unselect. Locate signals are not switched off on this path.
            UnSelectAllItems(OnlineDevices.ToList());
            ClearMatchedCollection();
        }

        /// <summary>
        /// Clears the online devices collection
        /// </summary>
        private void ClearMatchedCollection()
        {
            OnlineDevices.Clear();
        }

        /// <summary>
        /// Sets locate on the list of devices associated with a particular container
        /// </summary>
        /// <param name="container"></param>
        /// <param name="locate"></param>
        /// <param name="isDiscovered">bool indicating whether the ExplorerItem is discovered or not</param>
        private void SetLocateForDevicesInContainer(ITreeViewItem container, bool locate, bool isDiscovered)
        {
            if (container == null)
            {
                return;
            }

            var containerChildren = container.Children;

            foreach (ITreeViewItem explorerItem in containerChildren)
            {
                if (explorerItem != null)
                {
                    if (explorerItem.Model != null)
                    {
                        object node = null;
                        if (isDiscovered)
                            node = explorerItem.Model as IDiscoveredDeviceModel;
                        else
                        {
                            node = explorerItem.Model as IAddressableDevice;
                        }

                        SetLocateForDevice(node, locate);
                    }
                }
            }
        }

        /// <summary>
        /// Function to "locate" a device.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="locate"></param>
        private void SetLocateForDevice(object node, bool locate)
        {
            IDiscoveredDeviceModel discovered = node as IDiscoveredDeviceModel;
            IAddressableDevice addressable = node as IAddressableDevice;

            if (discovered == null && addressable == null)
            {
                return;
            }

            bool didIsLocatingProperty = false;
            ushort address = 0;

            if (discovered != null)
            {
                address = discovered.Address;
                didIsLocatingProperty = discovered.IsLocating;
            }
            else if (addressable != null)
            {
                address = addressable.Address;
                didIsLocatingProperty = addressable.IsLocateOn;
            }

            // A zero address means the device cannot be targeted, so no locate request is sent
            // either way.
            if (address == 0)
            {
                return;
            }

            // Switching on is always sent, even to a device that is already locating, while
            // switching off is sent only to a device that reports locating. Stopping all devices
            // therefore sends no off requests to idle ones.
            if (locate)
            {
                _discoveryManager.LocateDevice(address, true, false);
            }
            else if (!locate && didIsLocatingProperty)
            {
                _discoveryManager.LocateDevice(address, false, false);
            }
        }

        #endregion //Locate OnLine Device

        #region Unselect Tree

        /// <summary>
        /// Function to unselect the entire tree.
        /// </summary>
        /// <param name="collection"></param>
        private void UnSelectAllItems(List<ITreeViewItem> collection)
        {
            // This recurses through every level of children. Only IsSelected changes; the items
            // stay in the collection.
            foreach (ITreeViewItem explorerItem in collection)
            {
                if (explorerItem != null) explorerItem.IsSelected = false;
                // Children is checked for null before recursing, but a null entry in the list
                // itself would throw here.
                if (explorerItem.Children != null && explorerItem.Children.Count > 0)
                {
                    UnSelectAllItems(explorerItem.Children.ToList());
                }
            }
        }


        #endregion //Unselect Tree

        #region OnDeviceStateChanged Handler

        /// <summary>
        /// Any device state change, whatever its address, refreshes the icon for the current
        /// selection. This keeps the icon in step when the locate state changes from outside this
        /// toolbox.
        /// </summary>
        private void OnDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            UpdateLocateButtonText(SelectedTreeItem);
        }

        #endregion //OnDeviceStateChanged Handler

    }
}
