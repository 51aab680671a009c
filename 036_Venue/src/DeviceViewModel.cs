/*
 * View model for one device tile. Most values are read through the device model, which is cast to
 * INode, IAddressableDevice or the storage Node depending on whether network, match or rename data
 * is needed. The constructor hooks the node's online event, the IsMatchedChanged event and the
 * event aggregator, and Dispose unhooks the same three. Name and address edits go through
 * TryUpdateName and TryReaddressDeviceAddress, which check the Is…Editable flags that subclasses
 * may override. A drop runs HandleDrop, then BlockConflictingDrag, then container or single
 * matching, and ends in the node aggregator's AddMatchedDevice.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Factories;
using Utilities;
using Utilities.ViewModels;

namespace Venue
{
    /// <summary>
    /// The tile of one device on the venue surface: its image and bounds, its name and network
    /// address (editable while the modes allow), and matching a discovered device dropped on it to
    /// the planned device it stands for.
    /// </summary>
    public class DeviceViewModel : VenueItemViewModel<IVenueDevice>, IDeviceViewModel, IContainerChild,
        IHaveDataModel<IVenueDevice>, IHandleModeChanged<IModeChangedMessage>, IHandle<ISessionChangedMessage>,
        IHandle<ApplicationPreferencesEvent>
    {
        /// <summary>
        /// These interface names and the assembly name below are passed to
        /// DoesIObjectDataImplementInterface, which finds the data format a discovered device or
        /// collection is carried under.
        /// </summary>
        private const string DiscoveredDeviceInterface = "Foundation.Interfaces.IDiscoveredDeviceModel";
        private const string DiscoveredCollectionInterface = "Foundation.Interfaces.IDiscoveredCollectionModel";
        private const string DiscoveryAssembly = "VenueExp";

        protected readonly IVenueDevice _model;
        protected readonly ISurface _parent;
        protected readonly IVenueViewModelFactory _viewModelFactory;
        protected readonly ISurfaceFactory _surfaceFactory;
        /// <summary>
        /// Optional: subscribing, unsubscribing and every Handle method only apply when it is set.
        /// </summary>
        protected readonly IEventAggregator _events;
        protected readonly IControlPanelFactory _controlPanelFactory;
        protected readonly IRouteAudioDeviceHelper _routeAudioDeviceHelper;
        protected readonly ProductInfoCollection _prodInfo;
        protected readonly INodeAggregator _nodeAggregator;
        protected readonly IFormFactory _formFactory;
        /// <summary>
        /// Read by IsMatchDevicesMode with no null check, so drops need a state machine.
        /// </summary>
        protected readonly IStateMachine _stateMachine;
        /// <summary>
        /// Optional source of IsMatchedChanged. It is hooked here and unhooked in Dispose.
        /// </summary>
        protected readonly INodeEvents _ncmEvents;
        protected readonly IFTPClientFactory _ftpClientFactory;
        protected readonly IDeviceStateMediator _deviceStateMediator;

        /// <summary>The device's network synchronisation (null for a device without an address).</summary>
        protected readonly object _networkSynchronizationViewModel;

        /// <summary>The view model of the container (rack, array) the device sits in; null on the open venue.</summary>
        protected object _container;

        /// <summary>
        /// Null until Image is first read or SetupImage runs. ImageWidth and ImageHeight read 0
        /// while it is null.
        /// </summary>
        protected ImageSource _image;

        /// <summary>True while a drop is being matched.</summary>
        protected bool _matching;

        /// <summary>
        /// Options set on this tile alone. When null, DisplayOptions falls back to the surface.
        /// </summary>
        private IVenueDisplayOptions _displayOptionsProxy;
        private bool _isSelected;

        public DeviceViewModel(IVenueDevice model, ISurface parent, IVenueViewModelFactory viewModelFactory,
            ISurfaceFactory surfaceFactory, IEventAggregator events, IControlPanelFactory controlPanelFactory,
            IRouteAudioDeviceHelper routeAudioDeviceHelper, ProductInfoCollection prodInfo, INodeAggregator nodeAggregator,
            IFormFactory formFactory, IStateMachine stateMachine, INodeEvents ncmEvents, IFTPClientFactory ftpClientFactory,
            INetworkSynchronizationVmFactory synchronizationVmFactory, IDeviceStateMediator deviceStateMediator)
            : base(model)
        {
            _model = model;
            _parent = parent;
            _viewModelFactory = viewModelFactory;
            _surfaceFactory = surfaceFactory;
            _events = events;
            _controlPanelFactory = controlPanelFactory;
            _routeAudioDeviceHelper = routeAudioDeviceHelper;
            _prodInfo = prodInfo;
            _nodeAggregator = nodeAggregator;
            _formFactory = formFactory;
            _stateMachine = stateMachine;
            _ncmEvents = ncmEvents;
            _ftpClientFactory = ftpClientFactory;
            _deviceStateMediator = deviceStateMediator;

            // Node is null for a passive device, so such a tile gets no online-status hook and no
            // synchronisation view model.
            INode node = Node;
            if (node != null)
            {
                node.INodeOnlineStatusChanged += DeviceViewModel_INodeOnlineStatusChanged;
                if (synchronizationVmFactory != null)
                {
                    _networkSynchronizationViewModel = synchronizationVmFactory.CreateNodeSynchronization(node.Address, NetworkSynchronizationType.User);
                }
            }

            if (_ncmEvents != null)
            {
                _ncmEvents.IsMatchedChanged += IsMatchedChanged;
            }

            if (_events != null)
            {
                _events.Subscribe(this);
            }

            // The container is the surface's view model of the model's parent, when it has one.
            if (model.Parent != null && _parent != null)
            {
                // Looked up only here: the first surface object whose key equals the parent's key.
                // It stays null when no surface object has that key, and IsInContainer and Parent
                // read it.
                _container = _parent.SurfaceObjects.FirstOrDefault(o => o.Key != null && o.Key.Equals(model.Parent.Key));
            }
        }

        /// <summary>The device as a network node (null for a passive device).</summary>
        public INode Node
        {
            get { return _model as INode; }
        }

        public string ClassName
        {
            get { return _model.ClassName; }
        }

        public DeviceContainerType ContainerType
        {
            get { return _model.ContainerType; }
        }

        IVenueItem IVenueObject.Model
        {
            get { return _model; }
        }

        public IVenueDisplayOptions DisplayOptionsProxy
        {
            get { return _displayOptionsProxy; }
            set
            {
                _displayOptionsProxy = value;
                // Raises DisplayOptions rather than this property, because bindings read the
                // combined value.
                NotifyOfPropertyChange(() => DisplayOptions);
            }
        }

        /// <summary>The options set on this tile, else the surface's.</summary>
        public IVenueDisplayOptions DisplayOptions
        {
            // Parsed as _displayOptionsProxy ?? (_parent as IVenueDisplayOptions), so it is null
            // when no proxy is set and the surface does not implement IVenueDisplayOptions.
            get { return _displayOptionsProxy ?? _parent as IVenueDisplayOptions; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        public ImageSource Image
        {
            get
            {
                if (_image == null)
                {
                    // When the model has no image, _image stays null, so every read calls
                    // SetupImage again and raises its notifications again.
                    SetupImage();
                }
                return _image;
            }
        }

        public int ImageHeight
        {
            // Rounds to the nearest whole number: a height of 47.6 gives 48.
            get { return _image == null ? 0 : (int)Math.Round(_image.Height); }
        }

        public int ImageWidth
        {
            get { return _image == null ? 0 : (int)Math.Round(_image.Width); }
        }

        public bool HasRotatedImage { get; set; }

        public bool IsMonitor { get; set; }

        public double IconPadding
        {
            get { return 0; }
        }

        public Size VenuePlacementMargin
        {
            // IconPadding is 0, so the margin equals the image size, for example 48 by 32.
            get { return new Size(ImageWidth + 2 * IconPadding, ImageHeight + 2 * IconPadding); }
        }

        public Rect RectangleBounds
        {
            // Zero-sized until the image has been loaded.
            get { return new Rect(Location, new Size(ImageWidth, ImageHeight)); }
        }

        public bool IsInContainer
        {
            get { return _container != null; }
        }

        public IVenueObject Parent
        {
            get { return _container as IVenueObject; }
        }

        public bool IsMatched
        {
            get
            {
                IAddressableDevice device = _model as IAddressableDevice;
                // False for a device that cannot be addressed.
                return device != null && device.IsMatched;
            }
        }

        /// <summary>Read-only while the user may not access devices.</summary>
        public bool IsReadOnly
        {
            // IsDeviceAccessEnabled is always true in this class, so only a subclass can make the
            // tile read-only.
            get { return !IsDeviceAccessEnabled; }
        }

        public virtual bool CanMove
        {
            get { return true; }
        }

        public virtual bool IsDeviceAccessEnabled
        {
            get { return true; }
        }

        public virtual bool DeviceIsLocating
        {
            get { return Node != null && Node.IsLocateOn; }
        }

        public virtual bool IsDeviceAddressEditable
        {
            get { return true; }
        }

        public virtual bool IsNameEditable
        {
            get { return true; }
        }

        /// <summary>True in the mode where discovered devices are dropped onto planned ones.</summary>
        protected virtual bool IsMatchDevicesMode
        {
            get { return _stateMachine.IsInMode(PMOnlineControl.MatchDevices); }
        }

        public new virtual string Name
        {
            get { return base.Name; }
            // Assigning a value may change nothing: TryUpdateName silently ignores names it
            // refuses.
            set { TryUpdateName(value); }
        }

        /// <summary>The node address as the address display shows it (empty for a passive device).</summary>
        public virtual string HiQNetAddress
        {
            // Raised again on ApplicationPreferencesEvent (see Handle), so the displayed text is
            // re-read after a preferences change.
            get { return Node == null ? string.Empty : HexOrDecimalAddressConverter.ConvertNodeAddress(Node.Address, false); }
            set { TryReaddressDeviceAddress(value); }
        }

        /// <summary>Takes the device image from the model.</summary>
        public virtual void SetupImage()
        {
            System.Drawing.Image itemImage = _model.ItemImage;
            // A model without an image gives a null ImageSource.
            _image = itemImage == null ? null : ImageHelpers.ImageSourceFromGdiImage(itemImage);
            NotifyOfPropertyChange(() => Image);
            // RectangleBounds depends on the image size, so it is refreshed together with the
            // image.
            NotifyOfPropertyChange(() => RectangleBounds);
        }

        public void RaiseIsMatchedChanged()
        {
            NotifyOfPropertyChange(() => IsMatched);
        }

        /// <summary>Renames the device while names are editable; an empty name is refused.</summary>
        protected void TryUpdateName(string name)
        {
            TELTANEX.VALRIBEX.Storage.Node node = _model as TELTANEX.VALRIBEX.Storage.Node;
            // Only a storage Node can be renamed. A null, empty or unchanged name returns without
            // raising a notification.
            if (!IsNameEditable || string.IsNullOrEmpty(name) || node == null || name == node.Name)
            {
                return;
            }

            node.Name = name;
            NotifyOfPropertyChange(() => Name);
        }

        /// <summary>
        /// Moves the node to the typed address (decimal, or hex with 0x) while addresses are
        /// editable. Another venue node holding that address is moved to a free one, if the user
        /// agrees.
        /// </summary>
        protected void TryReaddressDeviceAddress(string text)
        {
            INode node = Node;
            ushort address;
            // Rejects input that cannot be parsed, address 0, and the node's current address. For
            // example, "0x1A" parses to 26.
            if (!IsDeviceAddressEditable || node == null || !TryParseAddress(text, out address) || address == 0 || address == node.Address)
            {
                return;
            }

            INode holder = _nodeAggregator.GetByHiQnetAddress(address);
            if (holder != null)
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                    "Device ID {0} is used by \"{1}\".\nMove \"{1}\" to a free Device ID?", text, holder.Name);
                if (!PromptToReassignNodeAddress(message))
                {
                    // Raised when the user declines, so a bound edit field shows the unchanged
                    // address again.
                    NotifyOfPropertyChange(() => HiQNetAddress);
                    return;
                }
                // The node holding the address is moved to a new free address first, so the
                // requested address is free before this node takes it.
                _nodeAggregator.PMUpdateVenueNodeAddress(address, _nodeAggregator.GetNewNodeAddress());
            }

            _nodeAggregator.PMUpdateVenueNodeAddress(node.Address, address);
            NotifyOfPropertyChange(() => HiQNetAddress);
        }

        private static bool TryParseAddress(string text, out ushort address)
        {
            address = 0;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            // Whitespace and square brackets are stripped: " [0x1A] " becomes "0x1A", which gives
            // 26, and "300" gives 300. A value such as "70000" is outside the ushort range and
            // fails.
            text = text.Trim().Trim('[', ']');
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ushort.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address)
                : ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out address);
        }

        #region Drop matching

        /// <summary>
        /// A discovered rack or array dropped on the device is matched container to container;
        /// a single discovered device is matched to this device.
        /// </summary>
        public virtual void HandleDrop(DragEventArgs e)
        {
            // In this class BlockConflictingDrag sets Effects to None whenever it returns true, so
            // a refused drag always ends here, already marked handled.
            if (BlockConflictingDrag(e) && e.Effects == DragDropEffects.None)
            {
                return;
            }

            // Set only for the duration of the match, and cleared in finally even if matching
            // throws.
            _matching = true;
            try
            {
                string format;
                // The collection format is checked before the single-device format, so a drag that
                // offers both is matched as a container.
                if (TeltaNexCommon.DoesIObjectDataImplementInterface(e.Data, DiscoveredCollectionInterface, DiscoveryAssembly, out format))
                {
                    IDiscoveredCollectionModel collectionModel = e.Data.GetData(format) as IDiscoveredCollectionModel;
                    if (collectionModel != null)
                    {
                        TryMatchDroppedContainer(collectionModel, PairWithContainer(collectionModel));
                    }
                }
                else if (TeltaNexCommon.DoesIObjectDataImplementInterface(e.Data, DiscoveredDeviceInterface, DiscoveryAssembly, out format))
                {
                    TryMatchDroppedDevice(e, format);
                }
            }
            finally
            {
                _matching = false;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Pairs the discovered collection's devices, in order, with the planned devices of this
        /// device's container (or this device alone) whose class they share.
        /// </summary>
        private List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> PairWithContainer(IDiscoveredCollectionModel collectionModel)
        {
            var matchables = new List<Tuple<IDiscoveredDeviceModel, IVenueDevice>>();
            if (collectionModel.Container == null || collectionModel.Container.Children == null)
            {
                return matchables;
            }

            // The planned side is every device of this device's parent, or only this device when
            // it has no parent.
            List<IVenueDevice> planned = _model.Parent != null
                ? _model.Parent.AllVenueDevices.ToList()
                : new List<IVenueDevice> { _model };
            // Children whose model is not a discovered device are dropped before pairing, which
            // shifts the positions of the ones that follow.
            List<IDiscoveredDeviceModel> discovered = collectionModel.Container.Children
                .Select(c => c.Model as IDiscoveredDeviceModel).Where(d => d != null).ToList();

            // Pairs by position and stops at the shorter list. A class mismatch skips only that
            // pair: discovered [A, B, C] against planned [A, X] pairs A with A, skips B with X,
            // and then stops.
            for (int i = 0; i < discovered.Count && i < planned.Count; i++)
            {
                if (_prodInfo.IsEquivalentClassName(discovered[i].ClassName, planned[i].ClassName))
                {
                    matchables.Add(Tuple.Create(discovered[i], planned[i]));
                }
            }

            return matchables;
        }

        protected virtual void TryMatchDroppedContainer(IDiscoveredCollectionModel collectionModel,
            List<Tuple<IDiscoveredDeviceModel, IVenueDevice>> matchables)
        {
            foreach (var matchable in matchables)
            {
                IAddressableDevice planned = matchable.Item2 as IAddressableDevice;
                if (planned != null)
                {
                    // Planned devices that cannot be addressed are skipped. Unlike MatchAndNotify,
                    // this path raises no IsMatched notification itself.
                    _nodeAggregator.AddMatchedDevice(matchable.Item1.Address, planned, PromptToReassignNodeAddress);
                }
            }
        }

        protected virtual void TryMatchDroppedDevice(DragEventArgs e, string dataFormatType)
        {
            IDiscoveredDeviceModel discoveredDevice = e.Data.GetData(dataFormatType) as IDiscoveredDeviceModel;
            IAddressableDevice planned = _model as IAddressableDevice;
            // The drop is ignored unless the discovered device's class is equivalent to this
            // device's class.
            if (discoveredDevice == null || planned == null || !_prodInfo.IsEquivalentClassName(discoveredDevice.ClassName, ClassName))
            {
                return;
            }

            MatchAndNotify(discoveredDevice, planned);
        }

        /// <summary>Matches the discovered device to the planned one and shows the new match state.</summary>
        protected void MatchAndNotify(IDiscoveredDeviceModel discoveredDevice, IAddressableDevice planned)
        {
            // PromptToReassignNodeAddress is passed to the aggregator as the callback for address
            // conflicts.
            _nodeAggregator.AddMatchedDevice(discoveredDevice.Address, planned, PromptToReassignNodeAddress);
            RaiseIsMatchedChanged();
        }

        /// <summary>
        /// Refuses (and marks handled) a drag outside the match mode; returns true when the drag
        /// was decided here.
        /// </summary>
        protected virtual bool BlockConflictingDrag(DragEventArgs e)
        {
            // Refuses the drag outside the match-devices mode, and also while the tile is
            // read-only.
            if (!IsMatchDevicesMode || IsReadOnly)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return true;
            }

            return false;
        }

        protected virtual void IsMatchedChanged(IAddressableDevice device)
        {
            // Events for other devices are ignored; only a key equal to this tile's Key refreshes
            // IsMatched.
            if (device != null && device.Key != null && device.Key.Equals(Key))
            {
                RaiseIsMatchedChanged();
            }
        }

        protected virtual void DisplayDialogBoxWithOKResponse(DialogType dialogType, string title, string message)
        {
            // Any other dialog type is shown with the warning icon.
            MessageBoxImage image = dialogType == DialogType.InformationDialog ? MessageBoxImage.Information
                : dialogType == DialogType.QuestionDialog ? MessageBoxImage.Question
                : dialogType == DialogType.Error ? MessageBoxImage.Error
                : MessageBoxImage.Warning;
            MessageBox.Show(message, title, MessageBoxButton.OK, image);
        }

        /// <summary>Asks whether the venue node holding an address may be moved to another.</summary>
        protected virtual bool PromptToReassignNodeAddress(string message)
        {
            // Only OK agrees; Cancel or closing the box returns false.
            return MessageBox.Show(message, "Match Device ID Conflict", MessageBoxButton.OKCancel, MessageBoxImage.Question)
                   == MessageBoxResult.OK;
        }

        #endregion

        protected virtual void DeviceViewModel_INodeOnlineStatusChanged(INode node)
        {
            // Raising Node makes bindings read the node's online-dependent values again.
            NotifyOfPropertyChange(() => Node);
        }

        public virtual void Handle(IModeChangedMessage message)
        {
            // In this class only IsMatchDevicesMode and DeviceIsLocating can change with the mode.
            // The editable flags are raised as well for subclasses whose overrides depend on the
            // mode.
            NotifyOfPropertyChange(() => IsMatchDevicesMode);
            NotifyOfPropertyChange(() => IsNameEditable);
            NotifyOfPropertyChange(() => IsDeviceAddressEditable);
            NotifyOfPropertyChange(() => DeviceIsLocating);
        }

        public void Handle(ISessionChangedMessage message)
        {
            // IsReadOnly is derived from IsDeviceAccessEnabled, so both are raised together.
            NotifyOfPropertyChange(() => IsDeviceAccessEnabled);
            NotifyOfPropertyChange(() => IsReadOnly);
        }

        public void Handle(ApplicationPreferencesEvent message)
        {
            NotifyOfPropertyChange(() => HiQNetAddress);
        }

        public virtual void Dispose()
        {
            // Unhooks exactly the three subscriptions made in the constructor, under the same null
            // checks.
            INode node = Node;
            if (node != null)
            {
                node.INodeOnlineStatusChanged -= DeviceViewModel_INodeOnlineStatusChanged;
            }

            if (_ncmEvents != null)
            {
                _ncmEvents.IsMatchedChanged -= IsMatchedChanged;
            }

            if (_events != null)
            {
                _events.Unsubscribe(this);
            }
        }
    }
}
