/*
 * Provides the explorer tree item for a single venue device, mostly read from the model as a
 * `Node`. When the model is some other `IVenueDevice`, `_node` is null and node-backed members
 * fall back or do nothing. The constructor subscribes to the Caliburn.Micro event aggregator, the
 * shared node events and the node's online-status event, then calls `Populate`. `Populate` hooks
 * preset-recall and amp-mode events, builds child items from the node's virtual devices and waits
 * for discovery when the node is offline. Incoming messages are filtered by node address and
 * turned into property-change notifications for `IsLocating`, `IsSynced`, `DisplayName` or
 * `ContainerInfo`. `Dispose` detaches what was attached.
 */
using Caliburn.Micro;
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The `IHandle&lt;&gt;` interfaces listed here are how the `Subscribe(this)` call in the
    /// constructor routes aggregator messages to the matching `Handle` overloads below.
    /// </summary>
    public class PMDeviceExplorerItem : PMModifyableExplorerItem<IVenueDevice>, IDeviceExplorerItem, IDisposable,
                                        IHandle<ISessionChangedMessage>, IHaveSessionChangedEvent,
                                        IHandle<ApplicationPreferencesEvent>, IDoubleClickAction, IPMHaveDeviceLocate,
                                        IHandle<LocateStateChangedMessage>, IHandle<ExplorerItemIsMatchChangedMessage>,
                                        IHandle<ExplorerItemNameChangedMessage>
    {
        #region Attributes

        #region Injected

        protected readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds the model cast to `Node`, or null for any other `IVenueDevice`. Most members test
        /// it before use.
        /// </summary>
        protected readonly Node _node;
        protected readonly IVenueDevice _device; // We hope as Node
        protected readonly IExplorer _explorer;
        protected readonly IDeviceWindowHelper _deviceWindowHelper;
        protected readonly IStateMachine _stateMachine;
        protected readonly IWindowGovernor _windowGovernor;
        protected readonly IPreferences _preferences;
        protected readonly IDiscoveryManager _discoveryManager;
        protected readonly INodeAggregator _nodeAggregator;
        protected readonly INodeEvents _nodeEvents;

        #endregion // Injected

        #endregion // Attributes

        #region Properties

        /// <summary>
        /// When a `Node` backs the item, the node's own flag wins and the value stored by the
        /// setter is read only for non-Node models.
        /// </summary>
        public override bool IsMatched
        {
            get
            {
                if (_node != null)
                {
                    return _node.IsMatched;
                }

                return base.IsMatched;
            }

            set
            {
                base.IsMatched = value;
            }
        }

        /// <summary>
        /// Reads the node's live locate flag on every call. The view only sees a change when a
        /// handler below raises `NotifyOfPropertyChange` for this property.
        /// </summary>
        public override bool IsLocating
        {
            get
            {
                if (_node == null)
                {
                    return false;
                }

                return _node.IsLocateOn;
            }
        }

        /// <summary>
        /// Builds "container name : position" for devices placed in a container. It returns empty
        /// when there is no venue data, the container id is 0, or the device lacks
        /// `IBasicDeviceInfo`.
        /// </summary>
        public string ContainerInfo
        {
            get
            {
                var container = _node as IHaveVenueData;
                var deviceInfo = _device as IBasicDeviceInfo;

                if ((container?.VenueData == null) || (container.VenueData.ContainerId == 0) || (deviceInfo == null))
                {
                    return string.Empty;
                }

                // Getting past the check above means `container` came from a non-null `_node`, so
                // the later `_node` reads rely on that.
                var x = container.VenueData.ContainerPosition.X;
                var y = container.VenueData.ContainerPosition.Y;
                var offset = y;
                // Multiplication binds first. With X = 2 and 3 rack units this gives 2 * 3 + 1 =
                // 7.
                var columnPosition = x * deviceInfo.RackHeightUnits + 1; // POD Ranges (1, 2, 3 ...) internally they are (0, 1, 2 .... as count of builtin gaps, so we need to +1 here)
                var sbContainer = new System.Text.StringBuilder();
                sbContainer.Append(container.VenueData.ContainerName);

                // For these class IDs, a positive Y shows the gridded position. Otherwise it shows
                // `columnPosition + 1`, e.g. 8 for the example above.
                if (Utilities.TeltaNexApplication.DPDAClassIDs.Contains(_node.ClassID))
                {
                    sbContainer.Append(" : ");
                    sbContainer.Append(offset > 0 ? container.VenueData.GriddedNodePosition.ToString() : (columnPosition + 1).ToString());
                }
                else
                {
                    // Left and center alignment show `columnPosition` (7 in the example), and
                    // right, fill and distributed show one more (8). Any other container type
                    // leaves just the name.
                    switch (_node.ContainerType)
                    {
                        case DeviceContainerType.CenterAlign:
                        case DeviceContainerType.LeftAlign:
                            sbContainer.Append(" : ");
                            sbContainer.Append(columnPosition.ToString());
                            break;
                        case DeviceContainerType.RightAlign:
                        case DeviceContainerType.FillSpace:
                        case DeviceContainerType.Distributed:
                            sbContainer.Append(" : ");
                            sbContainer.Append((columnPosition + 1).ToString());
                            break;
                    }
                }

                return sbContainer.ToString();
            }
        }

        /// <summary>
        /// Exposes the unmodified base display name.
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

        public override bool AreChildrenSorted
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Shown only when the filter includes the `Input` flag.
        /// </summary>
        public override bool IsFiltered(ExplorerFilter filter)
        {
            return filter.HasFlag(ExplorerFilter.Input);
        }

        /// <summary>
        /// Blank devices are never selectable, whatever the base says.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                return base.IsSelectable && !(_device is IBlankDevice);
            }
        }

        public string Address
        {
            get
            {
                return _node.Address.ToString();
            }
        }

        /// <summary>
        /// Mirrors the node's `Online` flag. `_node_NodeOnlineStatusChanged` raises the change
        /// notification for it.
        /// </summary>
        public bool IsSynced
        {
            get
            {
                return _node.Online;
            }
        }

        #endregion // Properties

        private bool _isAmplifier;
        private IWpfDeviceScreenManager _wpfDeviceScreenManager;
        private IActiveDocumentTracker _activeDocumentTracker;

        #region Events

        /// <summary>
        /// Backing delegate for `SessionChanged`. `Handle(ISessionChangedMessage)` invokes it.
        /// </summary>
        private event SessionChangedEventHandler _sessionChanged;

        #endregion // Events

        #region Constructors
        public PMDeviceExplorerItem(IVenueDevice model, IVenueExplorerItem parent, object networkSyncronizationViewModel,
                                    IEventAggregator eventAggregator, IExplorer explorer,
                                    IDeviceWindowHelper deviceWindowHelper,
                                    IStateMachine stateMachine, IWindowGovernor windowGovernor,
                                    IPreferences preferences,
                                    IWpfDeviceScreenManager wpfDeviceScreenManager,
                                    IActiveDocumentTracker activeDocumentTracker,
                                    IDiscoveryManager discoveryManager,
                                    INodeAggregator nodeAggregator,
                                    INodeEvents nodeEvents)
            : base(model, parent, networkSyncronizationViewModel)
        {
            _node = _model as Node;
            _device = _model;
            _eventAggregator = eventAggregator;
            // From here on, aggregator messages reach the `Handle` overloads of this item.
            _eventAggregator.Subscribe(this);
            _explorer = explorer;
            _deviceWindowHelper = deviceWindowHelper;
            _stateMachine = stateMachine;
            _windowGovernor = windowGovernor;
            _preferences = preferences;
            _wpfDeviceScreenManager = wpfDeviceScreenManager;
            _activeDocumentTracker = activeDocumentTracker;
            _discoveryManager = discoveryManager;
            _nodeAggregator = nodeAggregator;
            _nodeEvents = nodeEvents;
            // False for non-Node models as well as for non-amplifier nodes.
            _isAmplifier = (_node != null) && (_node.Category == Foundation.DeviceCategory.Amplifier);

            if (_node != null)
            {
                // Child items and node-specific event hooks exist only for `Node` models.
                Populate(_node);
            }

            // Shared node events fire for every node, so the handler filters by address.
            _nodeEvents.DeviceStateChanged += _nodeEvents_DeviceStateChanged;
            // Attached only when the model is a Node.
            if (_node != null)
            {
                _node.NodeOnlineStatusChanged += _node_NodeOnlineStatusChanged;
            }
        }

        /// <summary>
        /// Undoes the subscriptions made by the constructor, `Populate` and `SubscribeToNode`.
        /// </summary>
        public void Dispose()
        {
            _discoveryManager.NodeOnline -= NodeJustCameOnline;
            _nodeEvents.DeviceStateChanged -= _nodeEvents_DeviceStateChanged;
            _eventAggregator.Unsubscribe(this);

            // Non-Node models never had node-level handlers attached, so nothing more is detached.
            if (_node == null)
            {
                return;
            }

            _node.NodePresetRecalled -= OnNodePresetRecalled;
            _node.NodeOnlineStatusChanged -= _node_NodeOnlineStatusChanged;

            // Same condition under which `PopulateOutputChannels` attached the amp-mode handler.
            if (_node.Category == Foundation.DeviceCategory.Amplifier)
            {
                if (_node is IHaveAmpMode ampNode)
                {
                    ampNode.AmpModeChangeEventHandler -= AmpModeChangeEvent;
                }
            }
        }

        #endregion // Constructor   
        #region Methods

        protected override System.Drawing.Image GDIImageHook(System.Drawing.Image treeViewImage)
        {
            return treeViewImage;
        }

        /// <summary>
        /// Drag data in the "Node" format holding a one-element list. The element is null when the
        /// model is not a `Node`.
        /// </summary>
        public override object ProvideDataObject()
        {
            var nodes = new List<Node> { _node };
            return new DataObject("Node", nodes);
        }

        public void PopulateLinkItems()
        { }

        /// <summary>
        /// Attaches the amp-mode and preset-recall handlers, creates items for non-null virtual
        /// devices (not in Performance Manager mode), then checks whether the node is online.
        /// </summary>
        private void Populate(Node node)
        {
            PopulateOutputChannels(node);
            node.NodePresetRecalled += OnNodePresetRecalled;

            if (!ApplicationState.IsPerformanceManager)
            {
                foreach (VirtualDevice virtualDevice in node.VirtualDevices)
                {
                    if (virtualDevice != null)
                    {
                        // This item is passed as the parent, and the returned value is discarded.
                        _ = virtualDevice.MakeExplorerItem(this, _explorer, NodeCollectionManager.Instance, _windowGovernor, _preferences, _stateMachine, _deviceWindowHelper);
                    }
                }
            }

            SubscribeToNode(node);
        }

        /// <summary>
        /// Disposable children are disposed before clearing, so their own subscriptions are
        /// released before the tree is rebuilt from the model.
        /// </summary>
        public void Repopulate()
        {
            foreach (var item in Children.OfType<IDisposable>().ToList())
            {
                item.Dispose();
            }

            Children.Clear();
            Populate(_model as Node);
        }

        /// <summary>
        /// Acts only for a recalled node at this item's address whose category is `Preset`. It then
        /// creates virtual device items without the Performance Manager check that `Populate`
        /// applies.
        /// </summary>
        private void OnNodePresetRecalled(Node node)
        {
            if (node.Address == _node.Address && node.Category == Foundation.DeviceCategory.Preset)
            {
                foreach (VirtualDevice virtualDevice in node.VirtualDevices)
                {
                    if (virtualDevice != null)
                    {
                        _ = virtualDevice.MakeExplorerItem(this, _explorer, NodeCollectionManager.Instance, _windowGovernor, _preferences, _stateMachine, _deviceWindowHelper);
                    }
                }
            }
        }

        /// <summary>
        /// When discovery does not report the node online, the item waits for `NodeOnline`.
        /// Removing before adding keeps at most one such handler per item. An online node needs
        /// nothing here.
        /// </summary>
        private void SubscribeToNode(Node node)
        {
            var onlineNode = _discoveryManager.GetOnlineNode(node.Address);

            if (onlineNode == null)
            {
                _discoveryManager.NodeOnline -= NodeJustCameOnline;
                _discoveryManager.NodeOnline += NodeJustCameOnline;
            }
        }

        /// <summary>
        /// `NodeOnline` fires for every discovered node, so only a key match with this model
        /// detaches the handler and re-runs the online check.
        /// </summary>
        private void NodeJustCameOnline(IDetectedNode node)
        {
            if (node.Key.Equals(_model.Key))
            {
                _discoveryManager.NodeOnline -= NodeJustCameOnline;
                SubscribeToNode((Node)_model);
            }
        }

        /// <summary>
        /// Only attaches the amp-mode handler, and only for amplifier nodes implementing
        /// `IHaveAmpMode`. Removing first means repeated `Populate` calls leave a single
        /// subscription.
        /// </summary>
        private void PopulateOutputChannels(Node node)
        {
            if (node != null)
            {
                if (node.Category == Foundation.DeviceCategory.Amplifier)
                {
                    if (node is IHaveAmpMode ampNode)
                    {
                        ampNode.AmpModeChangeEventHandler -= AmpModeChangeEvent;
                        ampNode.AmpModeChangeEventHandler += AmpModeChangeEvent;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds children after an amp-mode change, keeping the first function-state child. That
        /// child is re-added after `Populate`, so it ends up last in `Children`.
        /// </summary>
        private void AmpModeChangeEvent(object sender)
        {
            var functionStateExplorerItem = Children.FirstOrDefault(d => d is IFunctionStateVariableExplorerItem);

            if (Children.Any())
            {
                Children.Clear();
            }

            Populate(_node);

            if (functionStateExplorerItem != null)
            {
                Children.Add(functionStateExplorerItem);
            }
        }

        /// <summary>
        /// Opens the device view for the model, whether or not it is a `Node`.
        /// </summary>
        public void HandleDoubleClick(MouseButtonEventArgs e)
        {
            _deviceWindowHelper.ShowDeviceView(_model);
        }

        /// <summary>
        /// Copies the match flag only for a message about this node's address. The `IsMatched`
        /// getter still reads the node, so the setter mainly stores the value and raises
        /// notifications.
        /// </summary>
        public void Handle(ExplorerItemIsMatchChangedMessage message)
        {
            if (_node != null)
            {
                if (message.Node.Address == _node.Address)
                {
                    IsMatched = message.Node.IsMatched;
                }
            }
        }

        /// <summary>
        /// `Browsable(false)` hides this from property grids.
        /// </summary>
        [Browsable(false)]
        public bool CanDoubleClickNonSelectable
        {
            get
            {
                return false;
            }
        }

        public override bool IsSelected
        {
            get
            {
                return base.IsSelected ;
            }
            set
            {
                // Runs only on a real change. After `base.IsSelected`, `_isSelected` holds the new
                // value, which is passed on so a matched node starts or stops auto-locate with
                // selection.
                if (this._isSelected != value)
                {
                    base.IsSelected = value;

                    if (_node?.IsMatched == true)
                    {
                        _node.LocateIfAutoLocateIsOn(this._isSelected);
                    }

                    // Selection can change the locate state, so the locate button is refreshed.
                    NotifyOfPropertyChange(() => IsLocating);
                }
            }
        }

        /// <summary>
        /// An unmatched node always stores false, whatever value is assigned.
        /// </summary>
        public override bool IsFlashing
        {
            get => base.IsFlashing;

            set
            {
                if (_node.IsMatched)
                {
                    base.IsFlashing = value;
                }
                else
                {
                    base.IsFlashing = false;
                }
            }
        }

        /// <summary>
        /// Only a selected, matched node re-runs `Locate` with the new auto-locate state, and its
        /// result is discarded. Every item refreshes `IsLocating`.
        /// </summary>
        public void Handle(LocateStateChangedMessage message)
        {
            if (IsSelected && _node != null && _node.IsMatched)
            {
                _ = _node.Locate(message.IsAutoLocateOn);
            }

            NotifyOfPropertyChange(() => IsLocating);
        }

        /// <summary>
        /// Raised for all nodes through the shared node events, so only this node's address
        /// triggers a refresh.
        /// </summary>
        private void _nodeEvents_DeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            // Sync the location, sometimes when the location ends we don't have a good snapshot in the device view to refresh the locate button
            if (_node?.Address == nodeAddress)
            {
                NotifyOfPropertyChange(() => IsLocating);
            }
        }

        /// <summary>
        /// Refreshes `IsSynced` only when the changed node has this item's address.
        /// </summary>
        private void _node_NodeOnlineStatusChanged(Node node)
        {
            if (_node?.Address == node.Address)
            {
                NotifyOfPropertyChange(() => IsSynced);
            }
        }

        /// <summary>
        /// Copies the verbosity preference only when the base reports it changed. `DisplayName` is
        /// refreshed for every preferences message.
        /// </summary>
        public void Handle(ApplicationPreferencesEvent message)
        {
            if (HasDeviceInfoVerbosityChanged)
            {
                _isDisplayingDeviceInfo = _preferences.AllowDeviceExplorerVerbosity;
            }

            NotifyOfPropertyChange(() => DisplayName);
        }

        /// <summary>
        /// A rename of a gridded node collection changes the text `ContainerInfo` starts with. That
        /// text is refreshed when the new name equals this node's stored container name.
        /// </summary>
        public void Handle(ExplorerItemNameChangedMessage message)
        {
            IVenueExplorerItem explorerItem = null;

            if (message == null)
            {
                return;
            }

            explorerItem = _explorer.FindVenueItemByKey(message.Key);

            if (explorerItem != null)
            {
                var parent = explorerItem.Model as IGriddedNodeCollection;

                if (parent != null && parent.Name.Equals(message.NewName) && _node?.VenueData != null && _node.VenueData.ContainerName.Equals(parent.Name))
                {
                    NotifyOfPropertyChange(() => ContainerInfo);
                }
            }
        }

        #endregion // Methods

        #region Events

        /// <summary>
        /// Custom accessors over `_sessionChanged`. Removal is skipped while no handler is
        /// attached.
        /// </summary>
        public event SessionChangedEventHandler SessionChanged
        {
            add
            {
                _sessionChanged += value;
            }

            remove
            {
                if (_sessionChanged != null)
                {
                    _sessionChanged -= value;
                }
            }
        }

        /// <summary>
        /// Forwards each session-changed message to the `SessionChanged` subscribers, or does
        /// nothing when there are none.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
            if (_sessionChanged != null)
            {
                _sessionChanged(message);
            }
        }

        #endregion // Events
    }
}
