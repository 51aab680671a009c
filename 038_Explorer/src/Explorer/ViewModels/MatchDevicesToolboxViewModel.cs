/*
 * Keeps a bindable list of discovered devices and containers for the match-devices dock, and
 * drives device locating, dragging and container actions from it. Aggregator messages add,
 * replace, rename or remove entries; lookups search the top-level entries and then one level of
 * their children. Tree selection is stored in SelectedTreeItem, which the locate icon, the Can*
 * properties and LocateOrStopLocate all read. Locate requests become
 * _discoveryManager.LocateDevice calls by device address, and a container request fans out to the
 * devices it holds. The constructor subscribes to events, state-machine modes and node events, and
 * Dispose detaches the two node-event handlers.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Extensions;
using Foundation.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragisticsmsg = Infragistics.Windows.DockManager;
using Utilities;
using EventLog;
using static EventLog.TeltaNexLog;
using static Utilities.WpfThemesResource;

namespace Explorer.ViewModels
{
    /// <summary>
    /// Represents a navigational dock that changes or monitors configuration.
    /// </summary>
    public class MatchDevicesToolboxViewModel : Controls.AuxiliaryScreen, IMatchDevicesToolboxViewModel, IWindowViewModel, IHaveDockingPrecedence,
        IHandle<ExplorerItemDiscoveredMessage>, IHandle<ExplorerDiscoveredItemRemovedMessage>, IHandle<ExplorerItemDeviceStateChangedMessage>,
        IHandle<ExplorerDiscoveredItemNameChangedMessage>, IHandle<ExplorerDiscoveredItemRemovingMessage>, IHandleModeChanged<IModeLeftMessage>,
        IHandle<RefreshBindingOnTreeViewItemSelectionChange>, IDisposable
    {
        #region Contants

        /// <summary>
        /// Key into WpfThemesResource.SVGIconResources for the ribbon locate button's default
        /// template; UpdateLocateButtonText falls back to it whenever no shown item is locating.
        /// </summary>
        private const string LOCATE_TEXT = "LocateDevicesIcon";
        /// <summary>
        /// Key for the template used when the selected item, or any device inside a selected
        /// container, is already locating.
        /// </summary>
        private const string STOP_LOCATE_TEXT = "StopLocateDevicesIcon";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a MatchDevicesToolboxViewModel instance prior to showing in the application.
        /// </summary>
        public MatchDevicesToolboxViewModel(IEventAggregator events,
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
            INodeEvents ncmEvents,
            ITreeItemStore explorerStore,
            IPMNodeCollectionManager pmNCM)
        {
            #region Parameter Validation

            // Every dependency except sync and commonRemoteFactory is passed to
            // GuardClause.Confirm under the constructor's label; commonRemoteFactory is called on
            // the next lines anyway and sync is never stored.
            GuardClause.Confirm("MatchDevicesToolboxViewModel constructor",
                events,
                nodeAggregator,
                ribbonComposer,
                goOnlineDriverFactory,
                dm,
                stateMachine,
                windowGovernor,
                netInitializer,
                debugPrefs,
                generalPrefs,
                crownFunctionSvStore,
                svNotificationProvider,
                ncmEvents,
                explorerStore,
                pmNCM);

            #endregion

            DisplayName = "Match Devices";

            // The factory gets a delegate that returns this instance, not the instance itself, so
            // the remote reaches the view model through that delegate.
            _remote = commonRemoteFactory.CreateRemote(() => this);

            _events = events;
            _nodeAggregator = nodeAggregator;
            _discoveryManager = dm;
            _stateMachine = stateMachine;
            _windowGoverner = windowGovernor;
            _netIntializer = netInitializer;
            _ncmEvents = ncmEvents;
            _explorerStore = explorerStore;
            _pmNCM = pmNCM;

            _ribbonComposer = ribbonComposer;
            // Registering with the ribbon composer and the event aggregator here means the Handle
            // overloads receive messages as soon as the object exists.
            _ribbonComposer.Add(this);
            _events.Subscribe(this);

            // Subscriptions to the state machine; Handle(IModeLeftMessage) reacts only when the
            // mode being left is PMOnlineControl.MatchDevices.
            _stateMachine.Subscribe(this, PMPreShowWorkflow.FlashingDevices);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.ClearOnlineDevices);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.DisconnectAll);
            _stateMachine.Subscribe(this, PMOnlineControl.MatchDevices);

            // These handlers keep this instance referenced by _ncmEvents until Dispose removes
            // them.
            _ncmEvents.IsMatchedChanged += IsMatchedChanged;
            _ncmEvents.DeviceStateChanged += OnDeviceStateChanged;
        }

        #endregion

        #region Data Members

        IWindowRemote _remote;

        /// <summary>
        /// Backing field for IsMultiSelect; the setter acts on the change, the field only records
        /// it.
        /// </summary>
        bool _isMultiSelect = false;
        /// <summary>
        /// Readonly, so the view keeps binding to the same collection instance. Top-level entries
        /// are either device items or container items whose Children hold the container's devices.
        /// </summary>
        private readonly ObservableCollection<IVenueExplorerItem> _discoveredDevices = new ObservableCollection<IVenueExplorerItem>();
        IEventAggregator _events;
        private readonly IRibbonComposer _ribbonComposer;
        INodeAggregator _nodeAggregator;
        IDiscoveryManager _discoveryManager;
        IStateMachine _stateMachine;
        IWindowGovernor _windowGoverner;
        INetworkInitializer _netIntializer;
        /// <summary>
        /// Guards against re-entry while DragDrop.DoDragDrop runs; WPF's DoDragDrop does not return
        /// until the drag ends, so a mouse-down during a drag is ignored.
        /// </summary>
        bool _isDragging = false;
        INodeEvents _ncmEvents;
        ITreeItemStore _explorerStore;
        IPMNodeCollectionManager _pmNCM;
        #endregion

        #region Properties

        public ObservableCollection<IVenueExplorerItem> DiscoveredDevices
        {
            get { return _discoveredDevices; }
        }

        /// <summary>
        /// Fixed at true, so the tree allows multiple selection no matter what IsMultiSelect holds.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get { return true; }
        }

        public IWindowRemote Remote
        {
            get { return _remote; }
        }

        public DockManagerSettings DefaultDisplaySettings
        {
            // Each read builds a new settings object that docks the pane on the left.
            get { return new DockManagerSettings(true,
                                                 Infragisticsmsg.PaneLocation.DockedLeft,
                                                 true,
                                                 true,
                                                 false,
                                                 false,
                                                 false,
                                                 false,
                                                 null);
            }
        }

        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.Standard; }
        }

        public IVenueElementKey AssociatedElementKey
        {
            // No venue element is tied to this dock, so the key is always null.
            get { return null; }
        }

        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        /// <summary>
        /// Turning the flag on spreads each selection to whole containers; turning it off clears
        /// selection everywhere.
        /// </summary>
        public bool IsMultiSelect
        {
            get
            {
                return _isMultiSelect;
            }
            set
            {
                _isMultiSelect = value;
                // Collects selected items whose model is a discovered device, from the top level
                // and one level of children. Example: container C holds devices A and B, with A
                // selected; setting true selects and locates both A and B.
                if (_isMultiSelect)
                {
                    // The check looks at top-level items and at the direct children of each item,
                    // so selected devices held inside containers are included here.
                    List<IVenueExplorerItem> onlineItems = DiscoveredDevices.Concat(DiscoveredDevices.Where(c => c?.Children != null).SelectMany(c => c.Children.OfType<IVenueExplorerItem>())).Where(d => d.IsSelected
                    && d.Model is IDiscoveredDeviceModel
                    ).ToList();
                    // With nothing selected that qualifies, turning the flag on changes nothing.
                    if (onlineItems.Count > 0)
                    {
                        SetSelectionAndLocateForContainerDevices(onlineItems, _isMultiSelect);
                    }
                }
                else
                {
                    // This only clears IsSelected recursively; locating that was started when the
                    // flag turned on is not stopped here.
                    UnSelectAllItems(DiscoveredDevices.OfType<ITreeViewItem>().ToList());
                }
            }
        }

        /// <summary>
        /// True only when every selected top-level device is a Wall-type DPDA with a non-blank
        /// container name. Example: two selected Wall DPDAs, both named, give selectedCount 2 and
        /// count 2, so true; add a selected non-DPDA device and selectedCount 3 no longer equals
        /// count 2, so false.
        /// </summary>
        public bool CanResetDPDADevices
        {
            get
            {
                int count = 0;
                int selectedCount = 0;

                // The default value has to be true, and only gets set to false if any DPDA lack a container name
                bool containerNameExists = true;

                // Check all DiscoveredDevices
                foreach (var item in DiscoveredDevices)
                {
                    // Only top-level entries are examined, so devices selected inside a container
                    // do not affect the result.
                    var treeItem = (ITreeViewItem)item;
                    var device = treeItem.Model as IDiscoveredDeviceModel;
                    
                    // Selected items without a complete device model, such as containers, are not
                    // counted, so a selected container does not by itself block the result.
                    if (treeItem.IsSelected 
                        && device != null 
                        && device.ProductInfo != null 
                        && device.VenueData != null
                        && device.ProductInfo.DeviceInfo != null)
                    {
                        selectedCount++;
                        if (device.ProductInfo.DeviceInfo.ContainerType == DeviceContainerType.Wall && TeltaNexApplication.DPDAClassIDs.Contains(device.ClassID))
                        {
                            count++;
                            // The &= keeps a single blank name from being undone by later devices
                            // that have a name.
                            containerNameExists &= !string.IsNullOrWhiteSpace(device.VenueData.ContainerName);
                        }
                    }
                }
                // Only enable if every selected item is a DPDA type (count equals selectedCount), and count is greater than 0,
                // and all DPDA types have a Container name
                if (selectedCount == count && count > 0)
                {
                    // With no qualifying DPDA, count is 0 and the method reaches the false return
                    // below.
                    return containerNameExists;
                }
                return false;
            }
            
        }

        /// <summary>
        /// Set by Toolbox_SelectionChanged and cleared by ClearTreeSelection. The setter raises no
        /// notification, so every caller raises the Can* notifications itself.
        /// </summary>
        public ITreeViewItem SelectedTreeItem { get; set; }

        #endregion

        #region IDisposable Members

        /// <see cref="M:System.IDisposable.Dispose()"/>
        /// <seealso cref="M:System.IDisposable.Dispose()"/>
        public void Dispose()
        {
            // Undoes the two += subscriptions made in the constructor.
            _ncmEvents.IsMatchedChanged -= IsMatchedChanged;
            _ncmEvents.DeviceStateChanged -= OnDeviceStateChanged;
        }

        #endregion

        #region Event Handlers
        /// <see cref="IHandle&lt;ExplorerItemDiscovered&gt;.Handle(ExplorerItemDiscovered)"/>
        /// <seealso cref="M:IHandle&lt;ExplorerItemDiscovered&gt;.Handle(ExplorerItemDiscovered)"/>
        public void Handle(ExplorerItemDiscoveredMessage message)
        {
            // Only device models with VenueData are handled. A device under a container makes sure
            // that container is listed once; a standalone device replaces any entry with the same
            // ID.
            if (message.Item == null)
            { return; }

            IVenueExplorerItem container = message.Item;
            
            if (container != null)
            {
                IDiscoveredDeviceModel deviceMode = message.Item.Model as IDiscoveredDeviceModel;
                IDiscoveredCollectionModel collectionModel = message.Item.Model as IDiscoveredCollectionModel;
                if (deviceMode != null)
                {
                    
                    var explorerItem = container as ITreeViewItem;
                    // The parent's model decides the path: a collection parent means the device
                    // belongs to a container.
                    IDiscoveredCollectionModel containerModel = explorerItem.Parent.Model as IDiscoveredCollectionModel;
                    // Devices without VenueData are ignored entirely.
                    if (deviceMode.VenueData != null)
                    {
                        if(containerModel != null)
                        {
                            // The scan compares container Keys on a snapshot. When a match exists,
                            // nothing is added and only a DiscoveredDevices change notification is
                            // raised.
                            var list = DiscoveredDevices.ToList();
                            bool containerExistInDiscoveredDevice = false;
                            foreach (var existingItem in list)
                            {
                                IDiscoveredCollectionModel existingContainerItem = existingItem.Model as IDiscoveredCollectionModel;
                                if (existingContainerItem != null && existingContainerItem.Key.Equals(containerModel.Key))
                                {
                                    containerExistInDiscoveredDevice = true;
                                    NotifyOfPropertyChange(() => DiscoveredDevices);
                                }
                            }
                            // When the container is not yet listed, the parent tree item is added
                            // as a new top-level entry.
                            if(!containerExistInDiscoveredDevice)
                            {
                                var containerItem = explorerItem.Parent as IVenueExplorerItem;
                                if (containerItem != null)
                                {
                                    AddToDiscoveredDevices(containerItem);
                                }
                            }

                        }
                        else
                        {
                            // The lookup covers both the top level and container children, so a
                            // device that was listed inside a container is removed before it is
                            // re-added at the top level.
                            var hasDiscoveredDeviceWithKey = FindByKeyInDiscoveredDevices(message.Item.ID);
                            if (hasDiscoveredDeviceWithKey != null)
                            {
                                var removeMessage = new ExplorerDiscoveredItemRemovedMessage();
                                removeMessage.Key = message.Item.ID;
                                // remove the device from where it used to be
                                Handle(removeMessage);
                            }

                            // Appended at the end; after the removal above, the ID appears only
                            // once among the entries this search covers.
                            AddToDiscoveredDevices(container);
                        }
                    }

                }
            }
        }

        /// <see cref="IHandle&lt;ExplorerDiscoveredItemRemovingMessage&gt;.Handle(ExplorerDiscoveredItemRemovingMessage)"/>
        /// <seealso cref="M:IHandle&lt;ExplorerDiscoveredItemRemovingMessage&gt;.Handle(ExplorerDiscoveredItemRemovingMessage)"/>
        public void Handle(ExplorerDiscoveredItemRemovingMessage message)
        {
            // A key that is not found at the top level or among direct children is ignored.
            IVenueExplorerItem searchedItem = FindByKeyInDiscoveredDevices(message.Key);
            if (searchedItem == null)
            { return; }

            RemoveFromDiscoveredDevices(searchedItem);
        }

        public void Handle(ExplorerDiscoveredItemRemovedMessage message)
        {
            // Same lookup-and-remove as the removing message, so receiving both for one key is
            // harmless: the second finds nothing and returns.
            IVenueExplorerItem searchedItem = FindByKeyInDiscoveredDevices(message.Key);
            if (searchedItem == null)
            { return; }

            RemoveFromDiscoveredDevices(searchedItem);
        }

        public void Handle(ExplorerItemNameChangedMessage message)
        {
            // Only the discovered-item subtype is looked up; any other name-change message leaves
            // searchedItem null and returns below.
            IVenueExplorerItem searchedItem = null;
            if(message is ExplorerDiscoveredItemNameChangedMessage)
            {
                searchedItem = this.FindByKeyInDiscoveredDevices(message.Key);
            }

            if (searchedItem == null)
            { return; }

            var discoveredDevice = searchedItem.Model as IDiscoveredDeviceModel;
            if (discoveredDevice != null)
            {
                // Skips the write and the notification when the name is unchanged.
                if (discoveredDevice.Name == message.NewName)
                {
                    return;
                }

                var node = _nodeAggregator.GetByHiQnetAddress(discoveredDevice.Address);
                if (node != null && node.IsMatched == false && !(message is ExplorerDiscoveredItemNameChangedMessage))
                {
                    return;
                }

                // The model's Name is set and the whole DiscoveredDevices property is re-announced
                // so the tree refreshes its labels.
                discoveredDevice.Name = message.NewName;
                NotifyOfPropertyChange(nameof(DiscoveredDevices));
            }
        }

        public void Handle(IModeLeftMessage message)
        {
            // Leaving match-devices mode clears selection throughout the tree and sends stop
            // requests for every listed device and container.
            if (message.CallingMode.Equals(PMOnlineControl.MatchDevices))
            {
                UnSelectAllItems(DiscoveredDevices.OfType<ITreeViewItem>().ToList());
                StopLocatingAllDiscoveredDevices();
            }
        }

        public void Handle(ExplorerDiscoveredItemNameChangedMessage message)
        {
            // Casts to the base message type so the shared name-change logic runs; this overload
            // is the one the aggregator calls through IHandle.
            Handle((ExplorerItemNameChangedMessage)message);
        }

        public void Handle(ExplorerItemDeviceStateChangedMessage message)
        {
            // The icon is refreshed before the Can* notifications, using the currently stored
            // SelectedTreeItem.
            UpdateLocateButtonText(SelectedTreeItem);
            // A bit test on the flags value: any state that includes Identify counts as locating,
            // whatever other bits are set.
            bool isDeviceLocating = (message.DeviceState & enDeviceState.Identify) != 0;
            SetLocateAndFlashing(isDeviceLocating, message.Key);

            // Raising these makes the ribbon re-query the enablement properties after a device
            // changes state.
            NotifyOfPropertyChange(() => CanLocateDevices);
            NotifyOfPropertyChange(() => CanClearRackGroups);
            NotifyOfPropertyChange(() => CanChangeContainerName);
        }

        #endregion

        #region UI Event Handling

        public void Toolbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs eventArgs)
        {
            // Clicks on a column header are left to the header, for example for sorting, and start
            // no drag.
            var senderElement = eventArgs.OriginalSource as FrameworkElement;
            if (senderElement != null && senderElement.GetType().Equals(typeof(GridViewColumnHeader)))
            {
                return;
            }

            if (_isDragging == true)
            {
                return;
            }

            // A stylus counts as a press even when LeftButton does not report Pressed.
            if ((eventArgs.LeftButton == MouseButtonState.Pressed) || (eventArgs.StylusDevice != null))
            {
                TreeView tree = sender as TreeView;
                if (tree == null)
                {
                    return;
                }

                try
                {
                    _isDragging = true;

                    // When the tree has no selected item yet, the item under the pointer is found
                    // by walking up from the click source to its TreeViewItem.
                    IVenueExplorerItem selectedItem = tree.SelectedItem as IVenueExplorerItem;
                    if (selectedItem == null)
                    {
                        var treeViewItem = (eventArgs.OriginalSource as DependencyObject).TryFindParent<TreeViewItem>();
                        selectedItem = treeViewItem?.DataContext as IVenueExplorerItem;
                    }

                    if (selectedItem != null)
                    {
                        IDiscoveredDeviceModel model = selectedItem.Model as IDiscoveredDeviceModel;
                        IDiscoveredCollectionModel container = selectedItem.Model as IDiscoveredCollectionModel;

                        // A device inside a container drags the container model, so the whole
                        // container is dropped; a standalone device drags its own model; a
                        // container item drags its collection model.
                        if (model != null)
                        {
                            IDiscoveredCollectionModel containerModel = selectedItem.Parent.Model as IDiscoveredCollectionModel;
                            if (containerModel != null)
                            {
                                // Drag the container
                                DragDrop.DoDragDrop(tree, containerModel, (DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll));
                            }
                            else
                            {
                                // Drag the device
                                DragDrop.DoDragDrop(tree, model, (DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll));
                            }
                        }
                        else if (container != null)
                        {
                            DragDrop.DoDragDrop(tree, container, (DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the drag is logged with high priority instead of
                    // propagating out of the mouse handler.
                    TeltaNexLog.Log(0, logType.Error, logCategory.Exception, logPriority.High, DateTime.Now, "MatchDevicesToolbox.Toolbox_PreviewMouseMove", ex.ToString());
                }
                finally
                {
                    // Resetting in finally keeps later clicks working even after a failed drag.
                    _isDragging = false;
                }
            }
        }

        public void Toolbox_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> eventArgs)
        {
            // The online-devices toolbox is cleared before UpdateLocateButtonText runs, because
            // that method reads the online toolbox's SelectedTreeItem to choose the icon.
            var onlinetoolbox = global::Utilities.ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
            if (onlinetoolbox != null)
            {
                // After LocateOrStopLocate, the tree selected item was getting deselected here.. so this will deselect the item in Offline tabe view which will call Go Offline button
                onlinetoolbox.ClearTreeSelection();
            }
            SelectedTreeItem = eventArgs.NewValue as ITreeViewItem;
            UpdateLocateButtonText(SelectedTreeItem);
            NotifyOfPropertyChange(() => CanLocateDevices);
            NotifyOfPropertyChange(() => CanClearRackGroups);
            NotifyOfPropertyChange(() => CanChangeContainerName);
            // The venue view model is also asked to refresh its ribbon buttons, beyond the three
            // notifications raised here.
            IoC.Get<IPMVenueViewModel>().NotifyRibbonButtons();
        }
        #endregion

        #region Helper Methods
        // directly called by the view model of the Venue Explorer
        public void ClearTreeSelection()
        {
            SelectedTreeItem = null;
            // ToList<ITreeViewItem> compiles only because IVenueExplorerItem converts to
            // ITreeViewItem; the clear recurses into all child levels.
            UnSelectAllItems(DiscoveredDevices.ToList<ITreeViewItem>());
            StopLocatingAllDiscoveredDevices();
        }

        public void LocateOrStopLocate()
        {
            // A toggle: when the selected device, or any device in the selected container, is
            // locating, all of them are stopped; otherwise all are started. A null selection
            // reaches SetLocateForDiscoveredItem, which ignores it.
            bool locate = !IsLocatingAlready(SelectedTreeItem);
            SetLocateForDiscoveredItem(SelectedTreeItem, locate);
        }

        private void StopLocatingAllDiscoveredDevices()
        {
            // Containers go through SetLocateForDevicesInContainer, which sends a stop only for
            // child devices that are currently locating.
            foreach (IVenueExplorerItem item in DiscoveredDevices)
            {
                SetLocateForDiscoveredItem(item, false);
            }
        }

        private void UpdateLocateButtonText(ITreeViewItem explorerItem)
        {
            var onlinetoolbox = global::Utilities.ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
            bool isOnlineDeviceSelected = onlinetoolbox != null && onlinetoolbox.SelectedTreeItem != null;

            
            // The button is looked up by ribbon tab, group and name on each call; when it is
            // missing, nothing changes.
            var locateButton = _ribbonComposer.FindControl(RibbonTabs.PMVenue, RibbonGroups.OnlineControlFrame, "LocateDevices") as Button;
            ControlTemplate locateIcon = WpfThemesResource.SVGIconResources[LOCATE_TEXT] as ControlTemplate;

            // Cases: a selected item sets the stop template if it is locating, and the locate
            // template otherwise. No item here and none in the online toolbox restores the locate
            // template. A non-null unselected item, or a null item while the online toolbox has a
            // selection, leaves the template as it is.
            if (explorerItem != null && explorerItem.IsSelected)
            {
                if (locateButton != null)
                {
                    if (IsLocatingAlready(explorerItem))
                    {
                        locateIcon = WpfThemesResource.SVGIconResources[STOP_LOCATE_TEXT] as ControlTemplate;
                    }
                    locateButton.Template = locateIcon;
                }
            }
            else if (explorerItem == null && !isOnlineDeviceSelected && locateButton != null) //no device in selected in both the window
            {
                locateButton.Template = locateIcon;
            }
        }

        private bool IsLocatingAlready(ITreeViewItem explorerItem)
        {
            if (explorerItem == null)
            {
                return false;
            }

            // A device answers with its own IsLocating; a container answers true when any child
            // device is locating. Example: children A (not locating) and B (locating) give true.
            var dmodel = explorerItem.Model as IDiscoveredDeviceModel;
            var cmodel = explorerItem.Model as IDiscoveredCollectionModel;
            if (dmodel != null)
            {
                return dmodel.IsLocating;
            }
            else if (cmodel != null)
            {
                // An empty or missing container tree item yields false without checking any
                // children.
                if (cmodel.Container != null && cmodel.Container.Children.Count > 0)
                {
                    return cmodel.Container.Children.Any(d =>
                    {
                        if (d.Model != null)
                        {
                            var deviceModel = d.Model as IDiscoveredDeviceModel;
                            return deviceModel != null && deviceModel.IsLocating;
                        }
                        return false;
                    });
                }
            }
            return false;
        }

        private List<IDiscoveredDeviceModel> GetDiscoveredDevicesFromDiscoveredCollection(IDiscoveredCollectionModel discoveredCollection)
        {
            List<IDiscoveredDeviceModel> containerDevices = new List<IDiscoveredDeviceModel>();
            // Only children that are themselves IDiscoveredDeviceModel instances are kept; tree
            // items that merely hold such a model in .Model are not.
            foreach (var subItem in discoveredCollection.Container.Children)
            {
                var childDevice = subItem as IDiscoveredDeviceModel;
                if (childDevice != null)
                {
                    containerDevices.Add(childDevice);
                }
            }
            return containerDevices;
        }

        private void IsMatchedChanged(IAddressableDevice storageNode)
        {
            // The live node is found by the stored device's address; nothing happens unless it is
            // online and the stored device is marked discovered.
            IDetectedNode node = _discoveryManager.GetOnlineNode(storageNode.Address);
            if (node != null && storageNode.IsDiscovered)
            {
                ProcessDiscoveredDevice(node);
            }
        }

        private void SetSelectionAndLocateForContainerDevices(IList onlineItems, bool select)
        {
            // Each selected device that is not of the Spanning container type causes its whole
            // parent container to be selected and located. Two selected devices in one container
            // process that container twice, so each child gets LocateDevice twice.
            foreach (var item in onlineItems)
            {
                ITreeViewItem onlineModel = item as ITreeViewItem;
                if (onlineModel != null)
                {
                    IDiscoveredDeviceModel dIdeDevice = onlineModel.Model as IDiscoveredDeviceModel;
                    if (dIdeDevice != null && dIdeDevice.ProductInfo != null && dIdeDevice.ProductInfo.DeviceInfo != null && dIdeDevice.ProductInfo.DeviceInfo.ContainerType != DeviceContainerType.Spanning)
                    {
                        var containerExplorerItem = onlineModel.Parent;
                        if (containerExplorerItem != null && containerExplorerItem.Model is IDiscoveredCollectionModel)
                        {
                            SetChildDeviceSelectionAndLocate(containerExplorerItem, select);
                        }
                    }
                }
            }
        }

        // Selects and locates all online devices within the Container specified
        private void SetChildDeviceSelectionAndLocate(ITreeViewItem containerExplorerItem, bool select)
        {
            // The select flag drives both IsSelected and the locate request, so passing false also
            // sends stop requests to every child device.
            foreach (ITreeViewItem onlineDeviceModel in containerExplorerItem.Children)
            {
                IDiscoveredDeviceModel dIdeDevice = onlineDeviceModel.Model as IDiscoveredDeviceModel;
                if (dIdeDevice != null)
                {
                    onlineDeviceModel.IsSelected = select;
                    _discoveryManager.LocateDevice(dIdeDevice.Address, select);
                }
            }
        }

        /// <summary>
        /// A device receives the requested state directly, even if it is already in that state; a
        /// container passes its tree item with isDiscovered set, so only discovered-device children
        /// are acted on.
        /// </summary>
        private void SetLocateForDiscoveredItem(object onlineItems, bool locate)
        {
            ITreeViewItem onlineModel = onlineItems as ITreeViewItem;
            if (onlineModel != null)
            {
                var device = onlineModel.Model as IDiscoveredDeviceModel;
                var collection = onlineModel.Model as IDiscoveredCollectionModel;
                if (device != null)
                {
                    _discoveryManager.LocateDevice(device.Address, locate);
                }
                else if (collection != null)
                {
                    SetLocateForDevicesInContainer(collection.Container, locate, true);
                }
            }
        }

        private void UnSelectAllItems(List<ITreeViewItem> collection)
        {
            // Depth-first over every level; only IsSelected is changed and no locate state is
            // touched.
            foreach (var item in collection)
            {
                if (item != null)
                {
                    item.IsSelected = false;
                }
                if (item.Children != null && item.Children.Count > 0)
                {
                    UnSelectAllItems(item.Children.ToList());
                }
            }
        }

        private void OnDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            // Does the same as the device-state message handler, but here the key comes from the
            // node aggregator by address, and an unknown address skips the final step.
            UpdateLocateButtonText(SelectedTreeItem);
            bool isDeviceLocating = (deviceState & enDeviceState.Identify) != 0;
            INode node = _nodeAggregator.GetByHiQnetAddress(nodeAddress);

            if (node != null)
            {
                SetLocateAndFlashing(isDeviceLocating, node.Key);
            }
        }

        private void SetLocateAndFlashing(bool locate, IVenueElementKey key)
        {
        }

        private IVenueExplorerItem FindByKeyInDiscoveredDevices(IVenueElementKey key)
        {
            // Searches the top level first, then one level of children; deeper descendants are
            // never searched. The first match wins.
            var discoveredDevice = DiscoveredDevices.FirstOrDefault(d => d.ID.Equals(key));
            if (discoveredDevice == null)
            {
                foreach (var discovered in DiscoveredDevices)
                {
                    if (discovered != null && discovered.Children.Count > 0)
                    {
                        foreach (var online in discovered.Children)
                        {
                            var digitalDevice = online as IVenueExplorerItem;
                            if (digitalDevice != null && digitalDevice.ID.Equals(key))
                            {
                                return digitalDevice;
                            }
                        }
                    }
                }
            }
            return discoveredDevice;
        }

        private void AddToDiscoveredDevices(IVenueExplorerItem discoveredHiQnetDevice)
        {
            // Null is ignored, and duplicates are not checked here; the discovery handler removes
            // an existing standalone entry by ID before adding one.
            if (discoveredHiQnetDevice != null)
            {
                DiscoveredDevices.Add(discoveredHiQnetDevice);
            }
        }

        private bool RemoveFromDiscoveredDevices(IVenueExplorerItem item)
        {
            // A top-level match is removed directly. Otherwise the matching child is removed from
            // its container by position.
            var deviceItem = DiscoveredDevices.FirstOrDefault(d => d.ID.Equals(item.ID));
            if (deviceItem == null)
            {
                // The loop enumerates a snapshot, so removing from DiscoveredDevices inside it
                // does not disturb the loop.
                foreach (var discovered in DiscoveredDevices.ToList())
                {
                    if (discovered != null && discovered.Children.Count > 0)
                    {
                        int index = 0;
                        // The index counts every child, including ones that are not
                        // IVenueExplorerItem, so it matches the position RemoveAt uses.
                        foreach (var online in discovered.Children)
                        {
                            var digitalDevice = online as IVenueExplorerItem;
                            if (digitalDevice != null && digitalDevice.ID.Equals(item.ID))
                            {
                                bool deletedContainer = RemoveFromOnlineContainer(discovered.ID, index);
                                // A container left with no children is dropped as well. Example: a
                                // container holding only D loses D at index 0, then the container
                                // itself is removed; a container with two children loses one and
                                // stays, returning true.
                                if (deletedContainer && discovered.Children.Count == 0)
                                {
                                    return DiscoveredDevices.Remove(discovered);
                                }
                                return true;
                            }
                            index++;
                        }

                    }
                }
            }
            else
            {
                return DiscoveredDevices.Remove(deviceItem);
            }
            return false;
        }

        private bool RemoveFromOnlineContainer(IVenueElementKey contianerID, int childIndex)
        {
            // Finds the container again by ID; a child index past the end returns false and
            // removes nothing.
            IVenueExplorerItem discoveredContainer = DiscoveredDevices.FirstOrDefault(d => 
            {
                return d.ID.Equals(contianerID);
            });
            if(discoveredContainer.Children.Count > childIndex)
            {
                discoveredContainer.Children.RemoveAt(childIndex);
                return true;
            }
            return false;
        }

        private void ProcessDiscoveredDevice(IDetectedNode node)
        {
            // A node already matched in the store gets SubscribeToDevice(node, false) and a stop
            // request. Because it is passed as an IDetectedNode, SetLocateForDevice treats it as
            // locating, so the stop is always sent.
            var storenode = _nodeAggregator.GetByHiQnetAddress(node.NodeAddress);
            if (storenode != null && storenode.IsMatched)
            {
                _discoveryManager.SubscribeToDevice(node, false);
                SetLocateForDevice(node, false);
            }
            // Runs OnDeviceMatched whenever the aggregator reports the address as matched, whether
            // or not the block above ran.
            if (_nodeAggregator.GetIsMatchedAddress(node.NodeAddress))
            {
                OnDeviceMatched(node);
            }
        }

        private void OnDeviceMatched(IDetectedNode node)
        {
        }

        private void SetLocateForDevicesInContainer(ITreeViewItem container, bool locate, bool isDiscovered)
        {
            if (container == null)
            {
                return;
            }

            foreach (var subItem in container.Children)
            {
                if (subItem != null && subItem.Model != null)
                {
                    object model = null;
                    // isDiscovered selects which model interface is accepted; a child whose model
                    // fails the cast becomes null, and SetLocateForDevice returns early for it.
                    if (isDiscovered)
                    {
                        model = subItem.Model as IDiscoveredDeviceModel;
                    }
                    else
                    {
                        model = subItem.Model as IAddressableDevice;
                    }
                    SetLocateForDevice(model, locate);
                }
            }
        }

        private void SetLocateForDevice(object node, bool locate)
        {
            // The first matching type supplies the address and the current locate state: a
            // discovered device, then an addressable device, then a detected node.
            var discovered = node as IDiscoveredDeviceModel;
            var ide = node as IAddressableDevice;
            var storeNode = node as IDetectedNode;
            if (discovered == null && ide == null && storeNode == null)
            {
                return;
            }

            bool isDeviceLocating = false;
            ushort address = 0;

            if (discovered != null)
            {
                address = discovered.Address;
                isDeviceLocating = discovered.IsLocating;
            }
            else if (ide != null)
            {
                address = ide.Address;
                isDeviceLocating = ide.IsLocateOn;
            }
            else if (storeNode != null)
            {
                address = storeNode.NodeAddress;
                // A detected node has no locate flag here, so it is treated as locating and a stop
                // request is always sent for it.
                isDeviceLocating = true;
            }

            // A zero address sends no request.
            if (address == 0)
            {
                return;
            }

            // A start request is sent even when the device is already locating; a stop request is
            // sent only when the device is locating. Example: an IAddressableDevice with
            // IsLocateOn false and locate false sends nothing.
            if (locate)
            {
                _discoveryManager.LocateDevice(address, true);
            }
            else if(!locate & isDeviceLocating) // locate is false and the device is locating then stop locate
            {
                _discoveryManager.LocateDevice(address, false);
            }
        }

        #endregion

        #region IMatchDevicesToolboxViewModel Implementation
        public bool CanRescanNetwork { get { return true; } }

        public void RescanNetwork()
        {
             // Stops the network before starting it again, which is also how ClearRackGroups
             // triggers a rescan.
             _netIntializer.StopNetwork();
            _netIntializer.StartNetwork();
        }

        public bool CanLocateDevices
        {
            get
            {
                bool canLocateDevices = false;
                var matchDevice = ServiceLocator.Instance.GetService<IMatchDevicesToolboxViewModel>();

                // More than one selected top-level item disables locating, even when the online
                // toolbox could locate.
                if(DiscoveredDevices.Where(p=>p.IsSelected).Count() > 1)
                {
                    return canLocateDevices;
                }

                // The service lookup only gates the check. A single selected device or container
                // here enables the button; otherwise the online toolbox's CanLocate decides.
                if (matchDevice != null)
                {
                    canLocateDevices = SelectedTreeItem != null && ( SelectedTreeItem.Model is IDiscoveredDeviceModel || SelectedTreeItem.Model is IDiscoveredCollectionModel);
                }
                if(!canLocateDevices)
                {
                    var onlineToolbox = ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
                    if (onlineToolbox != null)
                    {
                        canLocateDevices = onlineToolbox.CanLocate;
                    }
                }
                return canLocateDevices;
            }
        }

        public void LocateDevices()
        {
            var onlineToolbox = ServiceLocator.Instance.GetService<IOnlineDevicesToolboxViewModel>();
            // The online toolbox takes precedence whenever it can locate, so its selection wins
            // over one held here.
            if (onlineToolbox != null && onlineToolbox.CanLocate)
            {
                onlineToolbox.LocateOrStopLocate();
            }
            else
            {
                var matchDevice = ServiceLocator.Instance.GetService<IMatchDevicesToolboxViewModel>();
                if (matchDevice != null && CanLocateDevices && SelectedTreeItem != null)
                {
                    LocateOrStopLocate();
                }
            }
        }

        /// <summary>
        /// True when any top-level container is selected; selecting only a device inside a
        /// container does not count.
        /// </summary>
        public bool CanClearRackGroups => DiscoveredDevices?.Any(x => x.IsSelected && x.Model is IDiscoveredCollectionModel)==true;

        public bool CanChangeContainerName
        {
            get
            {
                // Requires exactly one selected top-level item, a container with at least one
                // child and none of its children selected. None selected leaves the loop empty, so
                // false; two selected gives false.
                if (DiscoveredDevices == null || DiscoveredDevices.Count == 0)
                {
                    return false;
                }

                var selectedDevices = DiscoveredDevices.Where(x => x.IsSelected).ToList();
                if (selectedDevices.Count > 1)
                {
                    return false;
                }

                foreach (var item in selectedDevices)
                {
                    if (!(item.Model is IDiscoveredCollectionModel))
                    {
                        return false;
                    }

                    if (item.Children.Any(d => d.IsSelected))
                    {
                        return false;
                    }

                    if (item.Children.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public void ClearRackGroups()
        {
            // Nothing happens unless the user answers Yes.
            if (WPFMessageBox.Show("Clear Container", "This will clear the container information for the selected device and will rescan the network. " +
                "Do you want to proceed?", WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question) == WPFMessageBoxResult.Yes)
            {
                foreach (IVenueExplorerItem item in DiscoveredDevices)
                {
                    if (item != null && item.Model is IDiscoveredCollectionModel)
                    {
                        foreach (ITreeViewItem child in item.Children)
                        {
                            var dDevice = child.Model as IDiscoveredDeviceModel;
                            if (dDevice != null)
                            {
                                // A child device is handled when either it or its container is
                                // selected, so selecting the container handles all of its devices.
                                if (item.IsSelected || child.IsSelected)
                                {
                                    var onlineNode = _discoveryManager.GetOnlineNode(dDevice.Address);
                                    // Each device's online node is found by address and passed to
                                    // the collection manager for removal from its container.
                                    _pmNCM.PMRemoveOnlineNodeFromContainer(onlineNode);
                                }
                            }
                        }
                    }
                }

                // The rescan runs once, after all removals, even when no device qualified.
                RescanNetwork();
            }
        }
        #endregion

        public void Handle(RefreshBindingOnTreeViewItemSelectionChange msg)
        {
            // Re-announces the enablement properties and refreshes the venue ribbon when tree
            // selection changes outside Toolbox_SelectionChanged.
            NotifyOfPropertyChange(() => CanLocateDevices);
            NotifyOfPropertyChange(() => CanClearRackGroups);
            NotifyOfPropertyChange(() => CanChangeContainerName);
            IoC.Get<IPMVenueViewModel>().NotifyRibbonButtons();
        }
    }
}
