/*
 * Backs one custom rack on the venue surface. It wraps a rack model, forwards its property changes
 * to bindings, routes drag-and-drop, opens or reattaches a container control panel for the devices
 * it holds, and maps points and space indices onto rows of the view's rack grid. The constructor
 * subscribes to two state-machine modes before it stores the model and hooks the model's
 * PropertyChanged; Dispose unhooks it once. Display-option getters read through to the parent
 * surface, and each inserted device gets this object as its display-options proxy. The grid
 * helpers put the header in row 0, so a space index plus GridOffset gives its grid row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections;
using PMComponents.ViewModels;
using System.Windows.Controls;
using Foundation.Interfaces;
using Storage.Interfaces;
using Storage.RackBuilder;
using Storage.Models;
using Venue.Views;
using PMComponents.Views;
using Foundation;
using PMComponents.Interfaces;
using Utilities;
using Utilities.ViewModels;
using Caliburn.Micro;
using System.Drawing;
using ControlPanels;
using AccessControl;
using Foundation.Events;
using Storage;
using TELTANEX.VALRIBEX.Storage;
using Foundation.Interfaces.Controls;
using Point = System.Drawing.Point;

namespace Venue.ViewModels
{
    /// <summary>
    /// Acts as both the rack's surface view model and the display-options proxy for its devices.
    /// Most grid helpers reach the view through GetView on each call, so they need a loaded
    /// CustomRackView.
    /// </summary>
    public class CustomRackViewModel : RackViewModel, 
        IRackOrSpeakerCollectionViewModel,
        Foundation.Interfaces.ICustomRackViewModel, 
        IPMRackViewModel,
        IDoubleClickAction, 
        IVenueDisplayOptions, 
        IHandle<PMAmplifyEvent>, 
        IHandle<VenueDisplayOptionsMessage>
    {
        #region Constants

        /// <summary>
        /// Base rack width in pixels. Width adds DefaultDeviceLabelWidth when device names are
        /// shown, giving 828 + 480 = 1308.
        /// </summary>
        private const int DefaultRackWidth = 828;
        private const int DefaultDeviceLabelWidth = 480;
        /// <summary>
        /// Height is DefaultRackHeight plus RackSpaceHeight for each space after the first. For
        /// example, 4 spaces give 127 + 63 * 3 = 316.
        /// </summary>
        private const int DefaultRackHeight = 127;
        private const int DefaultSimpleRackHeight = 502;
        private const int RackSpaceHeight = 63; // height of each space
        /// <summary>
        /// Subtracted from RackView.Height each time RemoveSpaceFromGrid drops a row.
        /// </summary>
        private const double SpaceHeight = 0;
        private const int NameRowHeight = 45; // height of Name label row
        /// <summary>
        /// Grid row 0 holds the header, so space index i sits in grid row i + GridOffset. For
        /// example, space 0 is in row 1.
        /// </summary>
        private const int GridOffset = 1;
        private const double DeviceLabelWidth = 300;
        
        /// <summary>
        /// The numeric values are the rack grid's column indices. They are cast to int and compared
        /// with Grid.GetColumn, and SetColumnIndicesAtRow and RemoveSpaceFromGrid visit every
        /// value.
        /// </summary>
        private enum RackColumnType
        {
            LeftBorder = 0,
            Space,
            RightBorder,
            DeviceAddress,
            DeviceName
        }

        #endregion

        /// <summary>
        /// The name under which the container panel was opened. LaunchContainerPanel checks it with
        /// IsPanelActivated, and the Name setter and CollectionChanged rewrite it.
        /// </summary>
        private string _rackPanelName = string.Empty;
        private readonly IContainerPanelModel _containerPanelModel;
        private CustomRackView _view;
        public CircuitContainer Controls { get; set; }
        public StackPanel MainPanel { get; set; }
        public System.Windows.Controls.Border SelectionBorder { get; set; }
        public System.Windows.Controls.Grid RackGrid { get; set; }
        string NameLabelText2 { get; set; }
        /// <summary>
        /// These accessors resolve the view through GetView on every read. Each one throws if no
        /// CustomRackView is attached, because RackView is then null.
        /// </summary>
        CircuitContainer ViewControlCanvas { get { return RackView.ControlCanvas; } }
        Border ViewSelectionBorder { get { return RackView.SelectionBorder; } }
        Grid ViewRackGrid { get { return RackView.RackGrid; } }
        CustomRackView RackView { get { return this.GetView() as CustomRackView; } }
        /// <summary>
        /// A cast of the base _model. It is null when the model is not a PMRackModel, which
        /// GetCircuits checks for.
        /// </summary>
        PMRackModel _pmmodel { get { return _model as PMRackModel; } }

        PMVenueViewModel _surface;

        public CustomRackViewModel(INodeCollection model, ISurface parent, 
            IVenueModel venueModel, PMComponents.Interfaces.IPMVenueViewModelFactory viewModelFactory, 
            IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, 
            Foundation.Interfaces.IWpfDeviceScreenManager wpfDeviceScreenManager, 
            INetworkSynchronizationVmFactory stateMachineViewModelFactory,
            IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm)
            : base(model, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
            // Stays null when the parent is not a PMVenueViewModel. HandleDrop later calls
            // Surface.AutoZoomToFit through this field.
            _surface = _parent as PMVenueViewModel;
            TelnetLog.Assert(model is PMRackModel);
            // The rack is its own display-options proxy. Insert passes the same reference to each
            // device added.
            DisplayOptionsProxy = this;

            // The model also carries the stored ContainerPanelId that CollectionChanged and
            // LaunchContainerPanel read and write.
            _containerPanelModel = model as IContainerPanelModel;

            HiddenProperties.Add("PanelAssignment");

            // Setup the stachine subscription BEFORE setting _model,
            // because the setup mechanism sends a synthetic event.
            _stateMachine.Subscribe(this, PMDeviceMode.ModeName);
            _stateMachine.Subscribe(this, PMOnlineControl.ModeName);


            // This runs before _model is assigned. The override only reads _parent, so it does not
            // depend on the model yet.
            SetupContextMenu();

            // The handler is attached only after both subscriptions, so the synthetic mode event
            // does not reach it.
            _model = model as PMRackModel;
            _model.PropertyChanged += _storageRack_PropertyChanged;
            // ShowBandpasses depends on both the model's nodes and the current modes, so bindings
            // are told to re-read it once the model is in place.
            NotifyOfPropertyChange(() => ShowBandpasses);
        }

        bool _disposed = false;

        /// <summary>
        /// The _disposed flag makes repeated calls harmless. The handler is removed, and
        /// base.Dispose runs, only on the first call.
        /// </summary>
        public override void Dispose()
        {
            if (_disposed)
                return;
            _model.PropertyChanged -= _storageRack_PropertyChanged;
            _disposed = true;
            base.Dispose();
        }

        /// <summary>
        /// The view is cached so that Handle(PMAmplifyEvent) can refresh the control canvas later.
        /// Before the view loads, _view is null and that refresh does nothing.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            _view = view as CustomRackView;
            RefreshView(view as CustomRackView);
        }

        /// <summary>
        /// Records the loaded element's size as a Rect at origin (0,0). If the sender is not a
        /// FrameworkElement, the bounds stay unchanged and ContainerLoaded receives null.
        /// </summary>
        public void OnRackLoaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                ActualRectangleBounds = new Rect(new System.Windows.Size(element.ActualWidth, element.ActualHeight));
            }
            ContainerLoaded(sender as FrameworkElement, null);
        }

        /// <summary>
        /// The item must be a device view model, then the rack model must accept its model, then
        /// the base rules must pass. The first failing check returns false.
        /// </summary>
        public override bool CanAdd(IVenueObject item)
        {
            IDeviceViewModel device = item as IDeviceViewModel;
            if (device == null)
                return false;
            if (!_model.CanAdd(device.Model)) // the rack model (INodeCollection has no CanAdd)
                return false;
            if (!base.CanAdd(item))
                return false;
            return true;
        }

        /// <summary>
        /// Devices built for either a plain rack or a custom rack may enter this container.
        /// </summary>
        protected override bool ContainerTypeAllowed(IDeviceViewModel device)
        {
            return device.ContainerType == DeviceContainerType.Rack || device.ContainerType == DeviceContainerType.CustomRack;
        }

        /// <summary>
        /// The base handles the event first. A payload of several movable items is then also passed
        /// to the parent surface.
        /// </summary>
        public override void HandleDragOver(DragEventArgs e)
        {
            base.HandleDragOver(e);
            if (e.Data.GetData(typeof(List<IMovable>)) is List<IMovable>)
            {
                _parent.HandleDragOver(e);
            }
        }

        /// <summary>
        /// A drop of movable items is handed entirely to the parent. After this return, movables is
        /// null for the rest of the method, so movedItems below is null too.
        /// </summary>
        public override void HandleDrop(DragEventArgs e)
        {
            List<IMovable> movables = e.Data.GetData(typeof(List<IMovable>)) as List<IMovable>;
            if (movables != null)
            {
                _parent.HandleDrop(e);
                return;
            }

            if (e.OriginalSource is FrameworkElement && !e.Handled)
            {
                DeviceToolboxItem toolboxItem = e.Data.GetData(typeof(DeviceToolboxItem)) as DeviceToolboxItem;
                IEnumerable<IVenueObject> movedItems = movables != null ? movables.OfType<IVenueObject>() : null;
                Point position = new Point(0, 0);
                // New items are placed after the existing rows. Point here is
                // System.Drawing.Point, and Y stays 0.
                position.X = Rows.Count();
                TelnetLog.Assert(!e.Handled, "RackViewModel drop event was handled too early.");

                List<object> discoveredDevices = e.Data.GetData(typeof(List<object>)) as List<object>;
                // A list of discovered devices is handled only when the same drag carries no
                // toolbox item. The helper's return value becomes the Handled flag.
                if (discoveredDevices != null && toolboxItem == null && movables == null)
                {
                    e.Handled = HandleMultipleDiscoveredDevicesDropped(discoveredDevices, position, e);
                }

                // The toolbox path runs only if the discovered-device path did not handle the
                // drop. The toolbox item's product and quantity are wrapped into one QuantityItem.
                if (!e.Handled && toolboxItem != null)
                {
                    QuantityItem<IProductInfo> quantityItem = new QuantityItem<IProductInfo>(toolboxItem.ProductInfo) { Quantity = toolboxItem.ProductQuantity };
                    MoveOrInsertItems(e, quantityItem, movedItems, position);
                    if (e.Handled)
                    {
                        // The view zooms to fit only after an insert marked the event handled.
                        Surface.AutoZoomToFit();
                    }
                }
            }
        }

        /// <summary>
        /// Each model property change is re-raised under the same name. ShowBandpasses is raised
        /// every time because it reads the model's nodes.
        /// </summary>
        private void _storageRack_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(e.PropertyName);
            NotifyOfPropertyChange(() => ShowBandpasses);
        }

        /// <summary>
        /// Only "CircuitingChanged" is acted on, and only when a rack model exists. The wiring mode
        /// is derived from the bandpass labels of the sender's rack template.
        /// </summary>
        public void Rack_OutputWiringModeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CircuitingChanged" && Rack != null)
            {
                // This is a direct cast, so a sender of another type throws InvalidCastException
                // before the null check is reached.
                ICircuitableContainerViewModel vm = (ICircuitableContainerViewModel)sender;
                if (vm != null)
                {
                    Rack.OutputWiringMode = VRackTemplate.GetVRackOutputWiringMode(vm.CircuitGridModel.RackTemplate.BandpassLabels.ToArray());
                }
            }
        }

        public void MouseDoubleClick(MouseButtonEventArgs e)
        {
            // Only the left button counts. The handler then stops if any contained item is
            // selected.
            if (e.ChangedButton != MouseButton.Left)
                return;

            // don't double click into panel if we have acting devices inside
            if (ContainedDeviceVMs.Any(vm => vm.IsSelected))
                return;
          
            // check access control
            if (CheckPoint.IsAccessControlEnabled())
            {  
                CheckPoint.IsAllowedGuiFunction(GuiFunctionIndexes.DEVICE_ACCESS_METHOD_MENU);  
            }       
        }

        /// <summary>
        /// Returns NameRowHeight (45) while the name label is visible and 0 when it is collapsed.
        /// </summary>
        public int NameLabelRowHeight
        {
            get { return NameLabelVisibility == Visibility.Visible ? NameRowHeight : 0; }
        }

        /// <summary>
        /// Reads the application preference on every get. Handle(VenueDisplayOptionsMessage) raises
        /// the change notification that makes bindings re-read it.
        /// </summary>
        public Visibility NameLabelVisibility
        {
            get
            {
                return TeltaNexApplication.PMPreferences.ShowContainerNames
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }
        public string NameLabelText { get; set; }

        /// <summary>
        /// Keeps the stored panel name in step with the rack name. If the panel name is "Rack 1
        /// Panel" and the name changes from "Rack 1" to "Stage", it becomes "Stage Panel".
        /// </summary>
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // The replace is skipped while the old name is null or empty, because
                // string.Replace throws on an empty search string.
                if (!string.IsNullOrEmpty(base.Name))
                    _rackPanelName = _rackPanelName.Replace(base.Name, value);
                base.Name = value;
            }
        }

        /// <summary>
        /// Returns false whenever any node in the rack is in the SAP category. Otherwise it returns
        /// true only in device mode while online-control mode is off.
        /// </summary>
        public bool ShowBandpasses
        {
            get
            {
                if(this._pmmodel.AllNodes.FirstOrDefault(item =>
                item.Category == DeviceCategory.SAP) != null)
                {
                    return false;
                }

                return _stateMachine.IsInMode(PMDeviceMode.ModeName) &&
                    !_stateMachine.IsInMode(PMOnlineControl.ModeName);
            }
        }

        /// <summary>
        /// A null message is ignored. Only the Off amplification state refreshes the control
        /// canvas.
        /// </summary>
        public void Handle(PMAmplifyEvent message)
        {
            if (message != null)
            {
                if (message.State == AmplificationState.Off)
                    RefreshView(_view);
            }
        }

        /// <summary>
        /// ShowBandpasses reads the state machine, so it is re-raised on every mode change before
        /// the base handles the message.
        /// </summary>
        public override void Handle(IModeChangedMessage message)
        {
            NotifyOfPropertyChange(() => ShowBandpasses);
            base.Handle(message);
        }

        /// <summary>
        /// After the base inserts the item, a device item gets this rack as its display-options
        /// proxy, so its options are read through the rack.
        /// </summary>
        public override void Insert(IVenueObject item, int index)
        {
            base.Insert(item, index);
            ApplyDisplayOptionsProxy(item);
        }

        private void ApplyDisplayOptionsProxy(IVenueObject item)
        {
            IDeviceViewModel device = item as IDeviceViewModel;
            if (device != null)
            {
                device.DisplayOptionsProxy = this;
            }
        }

        #region IVenueDisplayOptions for IDevicesShowable proxy

        /// <summary>
        /// Null when the parent does not implement IVenueDisplayOptions. The getters below
        /// dereference it directly.
        /// </summary>
        [Browsable(false)]
        IVenueDisplayOptions ParentDisplayOptions { get { return _parent as IVenueDisplayOptions; } }

        /// <summary>
        /// With no session, device access counts as allowed. Otherwise the session's GUI-function
        /// check decides.
        /// </summary>
        [Browsable(false)]
        public bool IsDeviceAccessEnabled
        {
            get
            {
                return Session == null
                    ? true
                    : Session.IsAllowedGuiFunction(GuiFunctionIndexes.DEVICE_ACCESS_METHOD_MENU);

            }
        }

        /// <summary>
        /// The getter always returns the parent's value. The setter ignores its value and only
        /// raises a change, so bindings re-read the parent.
        /// </summary>
        [Browsable(false)]
        public bool IsShowingDeviceNames
        {
            get { return ParentDisplayOptions.IsShowingDeviceNames; }
            set { NotifyOfPropertyChange(() => this.IsShowingDeviceNames); }
        }

        [Browsable(false)]
        public bool IsShowingHiQnetAddresses
        {
            get { return ParentDisplayOptions.IsShowingHiQnetAddresses; }
            set { NotifyOfPropertyChange(() => this.IsShowingHiQnetAddresses); }
        }

        [Browsable(false)]
        public bool IsShowingIPAddresses
        {
            get { return ParentDisplayOptions.IsShowingIPAddresses; }
            set { NotifyOfPropertyChange(() => this.IsShowingIPAddresses); }
        }

        [Browsable(false)]
        public bool IsShowingContainerNames
        {
            get { return ParentDisplayOptions.IsShowingContainerNames; }
            set { NotifyOfPropertyChange(() => this.IsShowingContainerNames); }
        }

        [Browsable(false)]
        public bool IsShowingContainerIDs
        {
            get { return ParentDisplayOptions.IsShowingContainerIDs; }
            set { NotifyOfPropertyChange(() => this.IsShowingContainerIDs); }
        }

        #endregion

        #region IHandle(VenueDisplayOptionsMessage)

        /// <summary>
        /// Only the option named in the message is forwarded, and that assignment raises its change
        /// notification. Values not listed fall through without one.
        /// </summary>
        public void Handle(VenueDisplayOptionsMessage message)
        {
            switch (message.OptionChanged)
            {
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.CONTAINER_IDS: IsShowingContainerIDs = message.IsShowingContainerIDs; break;
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.CONTAINER_NAMES: IsShowingContainerNames = message.IsShowingContainerNames; break;
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.DEVICE_NAMES: IsShowingDeviceNames = message.IsShowingDeviceNames; break;
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.HIQNET: IsShowingHiQnetAddresses = message.IsShowingHiQnetAddresses; break;
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.IPADDRESS: IsShowingIPAddresses = message.IsShowingIPAddresses; break;
            }
            // These two properties read the application preference directly, so they are re-raised
            // for every message regardless of which option changed.
            NotifyOfPropertyChange(() => NameLabelVisibility);
            NotifyOfPropertyChange(() => NameLabelRowHeight);
        }

        #endregion

        /// <summary>
        /// Opens the rack's container panel for its child devices, gated by device access. Nothing
        /// happens when the rack has no device children.
        /// </summary>
        public void LaunchContainerPanel()
        {
            if (!IsDeviceAccessEnabled)
                return;

            List<INode> childModels = GetChildModels();

            // might have been all categorized as an EMPTY device
            if (childModels.Count == 0)
                return;

            // The panel form is chosen from the first child only; see GetProductFormName.
            string className = GetProductFormName(childModels);

            try
            {
                // A panel already active under the stored name is not opened again. Otherwise the
                // returned name is kept and its form id is stored on the model, so
                // CollectionChanged can reattach it later.
                if (!_masterPanelPresenter.IsPanelActivated(_rackPanelName))
                {
                    _rackPanelName = base.LaunchContainerPanel(base.Name, MasterPanelPresenter.Instance.GetTypeFromPanelClass(className ), childModels, false);
                    _containerPanelModel.ContainerPanelId = MasterPanelPresenter.Instance.GetFormId(_rackPanelName);
                }
            }
            catch (Exception e)
            {
                // Any failure is sent to the exception tracker and written to two logs. Indexing
                // childModels[0] cannot fail here because the count was checked above.
                ExceptionTracker.Send(e);
                TelnetLog.Fail(e.ToString());
                EventLog.TeltaNexLog.Log(childModels[0].Address, EventLog.logType.Fail, EventLog.logCategory.Error, EventLog.logPriority.High, DateTime.Now, "LaunchContainerPanel", e.ToString());
            }                        
        }

        #region IDoubleClickAction

        [Browsable(false)]
        public bool CanDoubleClickNonSelectable { get { return false; } }

        #endregion

        /// <summary>
        /// Match-devices mode is the state machine's PMOnlineControl.MatchUnitsMode.
        /// </summary>
        protected override bool IsMatchDevicesMode { get { return _stateMachine.IsInMode(PMOnlineControl.MatchUnitsMode); } }

        public void HandleDoubleClick(MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Events from a sender that is not a BindableCollection&lt;IVenueObject&gt;, or from an
        /// empty one, are dropped before the base sees them.
        /// </summary>
        protected override void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var sourceCollection = sender as BindableCollection<IVenueObject>;
            if (sourceCollection == null || sourceCollection.Count == 0)
                return;
            base.CollectionChanged(sender, e);

            // When the model already stores a panel id, that panel is reattached with the same id
            // and the stored panel name is refreshed from it.
            if (_containerPanelModel.ContainerPanelId != null)
            {
                AddPanel(_containerPanelModel.ContainerPanelId);
                _rackPanelName = MasterPanelPresenter.Instance.GetPanelName(_containerPanelModel.ContainerPanelId);
            }
        }

        /// <summary>
        /// All arguments are ignored. The rack always builds its panel from its current children
        /// with no form id.
        /// </summary>
        protected override void AddDevicePanel(string containerName, IMasterControlPanelType masterControlPanelType,
                                      List<IDeviceViewModel> containerDevices, FormId formId = null)
        {
            AddPanel();
        }

        /// <summary>
        /// The device-file items are added only when the parent is an IVenueViewModel. Each command
        /// calls the venue and takes its enabled state from the venue's Can property.
        /// </summary>
        protected override void SetupContextMenu()
        {
            base.SetupContextMenu();

            IVenueViewModel venue = _parent as IVenueViewModel;
            if( venue != null )
            {
                _contextMenuItems.Add(new SeparatorViewModel());
                MenuItemViewModel openDeviceFile = new MenuItemViewModel("Open Device File...") { Command = new RelayCommand(o => venue.OpenDeviceFile(), o => venue.CanOpenDeviceFile) };
                _contextMenuItems.Add(openDeviceFile);
                MenuItemViewModel saveDeviceFile = new MenuItemViewModel("Save Device File...") { Command = new RelayCommand(o => venue.SaveDeviceFile(), o => venue.CanSaveDeviceFile) };
                _contextMenuItems.Add(saveDeviceFile);
            }
        }

        /// <summary>
        /// For example, "Rack 1" becomes "[Auto]Rack 1".
        /// </summary>
        protected override string GetPartialAutoPanelName(string oldName)
        {
            return "[Auto]" + oldName;
        }

        /// <summary>
        /// Counts the items already held plus the new ones against PMRackModel.MaxSpaces. For
        /// example, 3 held plus 2 added needs MaxSpaces of at least 5.
        /// </summary>
        public override bool DoesContainerHaveSpace(int numberOfDevicesBeingAdded)
        {
            return Items.Count + numberOfDevicesBeingAdded <= PMRackModel.MaxSpaces;
        }

        /// <summary>
        /// Nothing is added when there are no child devices. The optional formId is passed to the
        /// base unchanged, so CollectionChanged can reuse a stored id.
        /// </summary>
        private void AddPanel(FormId formId = null)
        {
            List<INode> childModels = GetChildModels();
            if (childModels.Count == 0)
                return;

            var className = GetProductFormName(childModels);
            base.AddContainerPanel(base.Name, MasterPanelPresenter.Instance.GetTypeFromPanelClass(className), childModels, false, formId);
            
            // make sure the Rack Overview look right when a panel is created..
            var cvv = GetView() as CustomRackView;
            if (cvv != null)
            {
                RefreshView(cvv);
            }            
        }

        /// <summary>
        /// Only the first child's ClassID is compared with 140, and any other devices are not
        /// examined. The caller must pass a non-empty list.
        /// </summary>
        private string GetProductFormName(List<INode> childModels)
        {
            if( childModels[0].ClassID.Equals((ushort)140 /*VR4-M class id*/))
            {
                return "GarlaRa4.VR4ProductForm";
            }
            else
            {
                return "GarlaRa.VRProductForm";
            }
        }

        /// <summary>
        /// Takes each child that is an IDeviceViewModel and keeps its model as INode. A model that
        /// is not an INode becomes a null entry.
        /// </summary>
        private List<INode> GetChildModels()
        {
            return Children.OfType<IDeviceViewModel>().Select(child => child.Model as INode).ToList();
        }

        #region IGriddedNode

        public PMVenueViewModel Surface { get { return _surface; } }
        public bool HasAssociatedBandpass { get { return _pmmodel.HasAssociatedBandpass; } }
        public bool HasUnassociatedBandpass { get { return _pmmodel.HasUnassociatedBandpass; } }

        #endregion

        #region IDeviceContainable

        /// <summary>
        /// The setter discards the value. Address changes go through Readdress, which ChangeId
        /// calls.
        /// </summary>
        [PropertyOrder(200), Description("ID of rack"), DisallowsMultiSelectionEditing]
        public ushort ID
        {
            get { return _pmmodel.ID; }
            set { /* Do nothing here - implemented in Readdress method since we need to make other checks */ }
        }

        [Browsable(false)]
        public PMRackModel Rack { get { return _pmmodel; } }

        #region Space-related (IDeviceContainable & ISpaceAssignable & ICollisionDialogTarget)

        /// <summary>
        /// Reads the model's row count for the given column. Every caller in this class passes
        /// column 0.
        /// </summary>
        [Browsable(false)]
        public int GetNumSpaces(ushort column)
        {
            return _pmmodel.GetRowCount(column);
        }

        /// <summary>
        /// A new list of the rack's currently selected bandpasses is built on each read.
        /// </summary>
        [Browsable(false)]
        public IList<RackBandpass> SelectedBandpasses
        {
            get 
            {
                return this.Rack.GetBandpasses().Cast<RackBandpass>().Where(bp => bp.IsSelected).ToList();
            }
        }

        /// <summary>
        /// Returns 1308 when the rack holds devices and the device-name preference is on, and 828
        /// otherwise.
        /// </summary>
        public int Width
        {
            get { return _model.AllVenueDevices.Count != 0 && TeltaNexApplication.PMPreferences.ShowDeviceNames ? DefaultRackWidth + DefaultDeviceLabelWidth : DefaultRackWidth;  }
        }

        /// <summary>
        /// One space gives 127. Zero spaces give 127 - 63 = 64.
        /// </summary>
        public int Height
        {
            get { return DefaultRackHeight + RackSpaceHeight * (GetNumSpaces(0) - 1); }
        }

        /// <summary>
        /// Scans every child of the grid for one at the given row and column. It returns the first
        /// match, or null when there is none.
        /// </summary>
        UIElement GetElementFromGrid(int gridRow, RackColumnType columnType)
        {
            var found = (from UIElement child in ViewRackGrid.Children
                         where Grid.GetRow(child) == gridRow && Grid.GetColumn(child) == (int)columnType
                         select child);
            if (found.Count() == 0)
                return null;
            return found.First();
        }

        /// <summary>
        /// Each space cell is a Border in the Space column, and the device view sits in its Child.
        /// The result is null when there is no Border or the child is not an IDeviceView.
        /// </summary>
        public IDeviceView GetVenueDeviceFromSpace(int spaceIndex)
        {
            Border deviceContainer = GetElementFromGrid(spaceIndex + GridOffset, RackColumnType.Space) as Border;
            if (deviceContainer == null)
                return null;

            return deviceContainer.Child as IDeviceView;
        }

        protected Border GetBorderElementFromSpace(int spaceIndex)
        {
            return GetElementFromGrid(spaceIndex + GridOffset, RackColumnType.Space) as Border;
        }

        protected UIElement GetElementFromGridSpace(int spaceIndex)
        {
            return GetElementFromGrid(spaceIndex + GridOffset, RackColumnType.Space);
        }

        public void RemoveLabelCallbacks()
        {
            for (int i = 0; i < NumViewSpaces; i++)
            {
            }
        }

        /// <summary>
        /// Subtracts the header height, then divides by an equal share of the middle rows per view
        /// space. For example, a 400-high grid with a 45 top row, a 40 bottom row and 5 spaces
        /// gives 63 per space, and Y = 200 maps to (200 - 45) / 63 = 2.
        /// </summary>
        public int UnboundedSpaceIndexFromPoint(System.Windows.Point pt)
        {
            double topHeight = ViewRackGrid.RowDefinitions[0].ActualHeight;
            double bottomHeight = ViewRackGrid.RowDefinitions[ViewRackGrid.RowDefinitions.Count - 1].ActualHeight;
       
            if (pt.Y <= topHeight)
                return 0;
            double rackSpaceHeight = (ViewRackGrid.ActualHeight - (topHeight + bottomHeight)) / NumViewSpaces;
            // There is no lower clamp here, so a point in the bottom row can yield an index equal
            // to or past NumViewSpaces.
            return (int)((pt.Y - topHeight) / rackSpaceHeight);
        }

        private void UpdateCollisionDialog()
        {
        }

        /// <summary>
        /// Works like UnboundedSpaceIndexFromPoint but clamps to the model's spaces. A point at or
        /// above the header gives 0, and a point in the bottom row gives the last space index.
        /// </summary>
        public int SpaceIndexFromPoint(System.Windows.Point pt)
        {
            double topHeight = ViewRackGrid.RowDefinitions[0].ActualHeight;
            double bottomHeight = ViewRackGrid.RowDefinitions[ViewRackGrid.RowDefinitions.Count-1].ActualHeight;
            if (pt.Y <= topHeight)
                return 0;
            if (pt.Y >= ViewRackGrid.ActualHeight - bottomHeight)
                return GetNumSpaces(0) - 1;
            double rackSpaceHeight = (ViewRackGrid.ActualHeight - (topHeight + bottomHeight) ) / NumViewSpaces;
            return (int)((pt.Y - topHeight) / rackSpaceHeight);
        }

        public void AddVenueDeviceAtSpace(IDeviceView venueDevice, int spaceIndex)
        {
            Border deviceContainer = GetBorderElementFromSpace(spaceIndex);
            if (deviceContainer == null)
                return;
        }

        /// <summary>
        /// For example, 8 row definitions give 5 view spaces.
        /// </summary>
        protected int NumViewSpaces
        {
            get 
            { 
                // This will break if we allow the rackColumnType enum to have more values, or if there are other elements in rackGrid.
                return ViewRackGrid.RowDefinitions.Count - 3; 
            }
        }

        /// <summary>
        /// Appends rows at the end of the grid until the view has as many spaces as column 0 of the
        /// model.
        /// </summary>
        protected void AddMissingViewSpaces()
        {
            int numSpaces = NumViewSpaces;
            int rackSpaces = GetNumSpaces(0);
            for (int i = NumViewSpaces; i < GetNumSpaces(0); i++)
                InsertSpaceInGrid(NumViewSpaces);
        }

        /// <summary>
        /// Fills the three per-space columns, stretches the side borders over the new space count,
        /// and makes the selection border span all grid rows.
        /// </summary>
        protected void InitializeRowForSpace(int spaceIndex)
        {
            InitializeColumnElementAtSpace(spaceIndex, RackColumnType.Space);
            InitializeColumnElementAtSpace(spaceIndex, RackColumnType.DeviceAddress);
            InitializeColumnElementAtSpace(spaceIndex, RackColumnType.DeviceName);
            AdjustBorderElements();
            Grid.SetRowSpan(ViewSelectionBorder, ViewRackGrid.RowDefinitions.Count);
        }

        private void AdjustBorderElements()
        {
            StretchBorderElement(RackColumnType.LeftBorder);
            StretchBorderElement(RackColumnType.RightBorder);
        }

        /// <summary>
        /// Searches the given side-border column from grid row 1 downward. It moves the first
        /// element found to the first space row and spans it over all view spaces.
        /// </summary>
        private void StretchBorderElement(RackColumnType columnType)
        {
            switch (columnType)
            {
                case RackColumnType.LeftBorder:
                case RackColumnType.RightBorder:
                    int rackOffset = 1;
                    UIElement borderElement = GetElementFromGrid(rackOffset, columnType);
                    while (borderElement == null && rackOffset < ViewRackGrid.ColumnDefinitions.Count)
                        borderElement = GetElementFromGrid(rackOffset++, columnType);
                    if (borderElement != null)
                    {
                        Grid.SetRow(borderElement, GridOffset);
                        if (NumViewSpaces > 0)
                            Grid.SetRowSpan(borderElement, NumViewSpaces);
                    }
                    break;
            }
        }

        private void InitializeColumnElementAtSpace(int spaceIndex, RackColumnType columnType)
        {
             UIElement element = null;
            if (element != null)
            {
                ViewRackGrid.Children.Add(element);
                Grid.SetRow(element, spaceIndex + GridOffset);
                Grid.SetColumn(element, (int)columnType);
            }
        }

        /// <summary>
        /// Works from the bottom row up, so an element moved down a row is not found again and
        /// moved twice by the next iteration.
        /// </summary>
        protected void IncrementRowIndices(int gridRowIndex)
        {
            for (int idx = ViewRackGrid.RowDefinitions.Count - 1; idx >= gridRowIndex; idx--)
                SetColumnIndicesAtRow(idx, idx + 1);
        }

        /// <summary>
        /// Works top-down for the same reason: each element moves into a row that has already been
        /// emptied.
        /// </summary>
        protected void DecrementRowIndices(int gridRowIndex)
        {
            int numDefinitions = ViewRackGrid.RowDefinitions.Count;
            for (int idx = gridRowIndex; idx < numDefinitions; idx++)
                SetColumnIndicesAtRow(idx, idx - 1);
        }

        /// <summary>
        /// Does nothing for a negative space index. Otherwise it shrinks the space cell to one row,
        /// detaches its device view and resets its text.
        /// </summary>
        public void RemoveDevice(IDeviceViewModel device)
        {
            int spaceIndex = GetSpaceIndex(device);
            if (spaceIndex < 0)
                return;
            Border deviceContainer = GetBorderElementFromSpace(spaceIndex);
            if (deviceContainer != null)
            {
                AdjustRowSpanForSpace(spaceIndex, RackColumnType.Space, 1);
                deviceContainer.Child = null;
                ResetDeviceTextForSpace(spaceIndex);
            }
        }

        /// <summary>
        /// Takes every device out of its space, then trims view rows that the model no longer has
        /// before adding the ones it lacks. This makes the grid's space count match column 0 of the
        /// model.
        /// </summary>
        public void ReloadRack()
        {
            NameLabelText2 = base.Name;
            List<IDeviceViewModel> storedDevices = new List<IDeviceViewModel>();
            List<IDeviceViewModel> devices = GetDeviceVMs(Rack);

            foreach (var item in devices )
            {
                storedDevices.Add(item);
                RemoveDevice(item);
            }
            RemoveAllViewSpaces();
            AddMissingViewSpaces();
            // Walks the model's spaces in column 0 and looks up the device view model whose key
            // sits at each position.
            for (int i = 0; i < GetNumSpaces(0); i++)
            {
                Point cell = new Point(0, i + GridOffset);
                IVenueElementKey deviceKey = _pmmodel.GetKeyAtPosition(0, i);
                var device = devices.FirstOrDefault(x => x.Key == deviceKey);
            }
            UpdateCollisionDialog();
        }

        /// <summary>
        /// Looks up every venue device of the collection in the parent by key. Results that are not
        /// IDeviceViewModel, including failed lookups, are dropped.
        /// </summary>
        public List<IDeviceViewModel> GetDeviceVMs(NodeCollection nodeCollection)
        {
            var venueDevices = from node in nodeCollection.AllVenueDevices
                               select _parent.Find(node.Key);
            return (from view in venueDevices.OfType<IDeviceViewModel>()
                    select view).ToList();
        }

        #region collision dialog 
        
        /// <summary>
        /// A TextBlock inside a space's Border is what marks that space as showing a collision.
        /// </summary>
        public bool IsShowingCollision(int spaceIndex)
        {
            Border deviceContainer = GetBorderElementFromSpace(spaceIndex);
            if (deviceContainer != null && deviceContainer.Child is TextBlock)
                return true;
            return false;
        }

        /// <summary>
        /// Hiding clears the space Border's child. Nothing happens when the space has no Border.
        /// </summary>
        private void ShowCollisionAtSpace(bool isShown, int spaceIndex)
        {
            Border deviceContainer = GetBorderElementFromSpace(spaceIndex);
            if (deviceContainer == null)
                return;
            if (!isShown)
            {
                deviceContainer.Child = null;
                return;
            }
        }

        public void ShowCollisionDialog(int spaceIndex)
        {
        }

        #endregion

        protected int GetSpaceIndex(IDeviceViewModel deviceVM)
        {
            for (int i = 0; i < NumViewSpaces; i++)
            {
            }
            return -1;
        }

        /// <summary>
        /// Both arguments are grid row indices as passed by IncrementRowIndices and
        /// DecrementRowIndices. The element in each rack column is moved from the first row to the
        /// second.
        /// </summary>
        private void SetColumnIndicesAtRow(int spaceIndex, int newSpaceIndex)
        {
            foreach (RackColumnType column in Enum.GetValues(typeof(RackColumnType)))
            {
                UIElement element = GetElementFromGrid(spaceIndex, column);
                if (element != null)
                    Grid.SetRow(element, newSpaceIndex);
            }
        }

        /// <summary>
        /// Returns false when the cell is missing. When the span shrinks, the space cells it used
        /// to cover are re-initialized; for example, shrinking space 2 from 3 rows to 1
        /// re-initializes spaces 3 and 4.
        /// </summary>
        private bool AdjustRowSpanForSpace(int spaceIndex, RackColumnType columnType, int numRows)
        {
            UIElement element = GetElementFromGrid(spaceIndex + GridOffset, columnType);
            if (element == null)
                return false;
            int prevRowSpan = Grid.GetRowSpan(element);
            Grid.SetRowSpan(element, numRows);
            if (numRows < prevRowSpan)
            {
                for (int idx = spaceIndex + 1; idx < spaceIndex + prevRowSpan; idx++)
                    InitializeColumnElementAtSpace(idx, RackColumnType.Space);
            }
            return true;
        }

        /// <summary>
        /// Adds a grid row for the space, appending when the target row is past the end and
        /// inserting otherwise. Elements from that row down are then shifted one row lower before
        /// the new row's cells are filled. For example, space 4 goes to grid row 5.
        /// </summary>
        private void InsertSpaceInGrid(int spaceIndex)
        {
            RowDefinition rowDefinition = new RowDefinition();
            int index = spaceIndex + GridOffset;
            if (index > ViewRackGrid.RowDefinitions.Count)
            {
                ViewRackGrid.RowDefinitions.Add(rowDefinition);
            }
            else
            {
                ViewRackGrid.RowDefinitions.Insert(index, rowDefinition);
            }
            IncrementRowIndices(index);
            InitializeRowForSpace(spaceIndex);
        }

        /// <summary>
        /// Removes the view's last space, NumViewSpaces - 1.
        /// </summary>
        private void RemoveLastSpaceFromGrid()
        {
            RemoveSpaceFromGrid(NumViewSpaces - 1);
        }

        /// <summary>
        /// Nothing is removed when the space has no Border. RemoveAllViewSpaces detects this case
        /// because the view space count does not change.
        /// </summary>
        private void RemoveSpaceFromGrid(int spaceIndex)
        {
            Border deviceContainer = GetBorderElementFromSpace(spaceIndex);
            if (deviceContainer == null)
                return;
            // Removing space 0 would otherwise take the side borders with it, because they start
            // in the first space row.
            if (spaceIndex == 0) // actual top space has been removed --> move first (light blue) side border elements to second row
            {
                MoveSideBorderElementToNextRow(RackColumnType.LeftBorder);
                MoveSideBorderElementToNextRow(RackColumnType.RightBorder);
            }
            int gridRow = spaceIndex + GridOffset;
            foreach (RackColumnType column in Enum.GetValues(typeof(RackColumnType)))
            {
                UIElement element = GetElementFromGrid(gridRow, column);
                if (element != null)
                    ViewRackGrid.Children.Remove(element);
            }
            // The row definition is removed only after its elements are gone. Later rows are then
            // shifted up one and the side borders are restretched over the new count.
            ViewRackGrid.RowDefinitions.Remove(ViewRackGrid.RowDefinitions[gridRow]);
            DecrementRowIndices(gridRow);
            AdjustBorderElements();
            RackView.Height -= SpaceHeight;
        }

        private void MoveSideBorderElementToNextRow(RackColumnType columnType)
        {
            UIElement element = GetElementFromGrid(GridOffset, columnType);
            if (element != null)
                Grid.SetRow(element, GridOffset + 1);
        }

        public void ResetDeviceTextForSpace(int spaceIndex)
        {
        }

        protected void SetDeviceTextForSpace(int spaceIndex, IDeviceView venueDevice)
        {
        }
        #endregion 

        /// <summary>
        /// Parses the text as a number and readdresses only values from 1 to 65534. Other values
        /// and non-numeric text are ignored, so "12" calls Readdress(12) and "70000" does nothing.
        /// </summary>
        public virtual void ChangeId(string name)
        {
            long id = 0;
            if (long.TryParse(name, out id))
            {
                if (id > 0 && id < ushort.MaxValue)
                    Readdress((ushort)id);
            }
        }

        /// <summary>
        /// Removes the last view space until the view has no more spaces than the model. It stops
        /// early if a removal left the count unchanged, which prevents an endless loop.
        /// </summary>
        protected void RemoveAllViewSpaces()
        {
            while (NumViewSpaces > GetNumSpaces(0))
            {
                int currentSpaces = NumViewSpaces;
                RemoveLastSpaceFromGrid();
                if (currentSpaces == NumViewSpaces)
                    break;
            }
        }

        /// <summary>
        /// Copies only the background and the grid row and column into a new Border. The child and
        /// any other properties are not copied.
        /// </summary>
        internal static Border CopyRackSpaceElement(Border original)
        {
            Border copy = new Border();
            copy.Background = original.Background;
            Grid.SetRow(copy, Grid.GetRow(original));
            Grid.SetColumn(copy, Grid.GetColumn(original));
            return copy;
        }
        #endregion
        #region IDeviceContainable

        [Browsable(false)]
        public Foundation.Interfaces.PanelContainerType PanelContainerType
        {
            get { return Foundation.Interfaces.PanelContainerType.RackNode; }
        }
        #endregion

        #region Device infobox

        /// <summary>
        /// The visible state selection border spans 6 columns, and the collapsed state spans 4. The
        /// device-name cells of every space then get the matching visibility.
        /// </summary>
        bool _deviceNameIsVisible = false;
        public bool ShowDeviceNames
        {
            get { return _deviceNameIsVisible; }
            set
            {
                _deviceNameIsVisible = value;
                Visibility visibility;
                if (value)
                {
                    visibility = Visibility.Visible;
                    ViewSelectionBorder.SetValue(Grid.ColumnSpanProperty, 6);
                }
                else
                {
                    visibility = Visibility.Collapsed;
                    ViewSelectionBorder.SetValue(Grid.ColumnSpanProperty, 4);
                }
                UpdateDeviceNameVisibilities(visibility);
            }
        }

        /// <summary>
        /// Updates the visibility of the Device Name label of all rack spaces.
        /// </summary>
        private void UpdateDeviceNameVisibilities(Visibility visibility)
        {
            // With GridOffset 1, rows 1 to NumViewSpaces are exactly the space rows.
            for( int i = GridOffset; i <= NumViewSpaces; i++ )
            {
                UIElement element = GetElementFromGrid(i, RackColumnType.DeviceName);
                if( element != null )
                {
                    // This will toggle the visibility of the device name and addressing.
                    element.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Selects the rack when the mouse is over some element but not over the control canvas, or
        /// whenever the right button is down. Otherwise the selection state is left as is.
        /// </summary>
        public void Select()
        {
            bool WasClickedOnOtherControl = this.ViewControlCanvas.IsMouseOver;
            bool MouseOverAnyControl = Mouse.DirectlyOver != null;
            bool ShouldSelect = !WasClickedOnOtherControl && MouseOverAnyControl;

            // Clicking the right mouse button will select regardless.
            bool RightMouseButtonDown = Mouse.RightButton == MouseButtonState.Pressed;

            if (ShouldSelect || RightMouseButtonDown)
            {
                IsSelected = true;
                // Switch to selecion color.
                ViewSelectionBorder.Background = new SolidColorBrush(PMComponents.Utils.SelectedColor);
                // Freezing the new brush makes it read-only, so WPF does not track changes on it.
                ViewSelectionBorder.Background.Freeze();
            }
        }

        public void PreviewMouseLeftButtonDown()
        {
        }

        #endregion IDeviceContainable

        #region ObjectViewModel

        public bool Contains(IVenueItem item)
        {
            return _model.Contains(item);
        }

        #endregion ObjectViewModel

        #region IHardwareNode

        /// <summary>
        /// Keeping the current address succeeds without any change. Address 0 and 65535 are
        /// rejected, and so is an address already used by another rack. On success the model is
        /// updated and the property grid re-reads ID.
        /// </summary>
        public bool Readdress(ushort address)
        {
            // if no edit ... or invalid address
            if (address == ID)
                return true;
            if (address == 0 || address >= ushort.MaxValue)
                return false;

            // Check address availability
            if (!TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.IsRackIdAvailable(address))
                return false;

            ushort oldID = ID;
            _pmmodel.ID = address;
            TeltaNexApplication.PropertyGrid.RefreshProperty(this, "ID");
            return true;
        }

        public void ElementIdChanged(PMComponents.Interfaces.IViewModel viewModel, ushort oldAddress)
        {
            return;
        }

        /// <summary>
        /// Decided by the circuiting GUI-function permission.
        /// </summary>
        public bool IsAccessAllowedForCurrentUser()
        {
            return CheckPoint.IsAllowedGuiFunction(GuiFunctionIndexes.CIRCUITING);
        }
        public bool CircuitingChanged
        {
            get { return _pmmodel.CircuitingChanged; }
        }

        #endregion

        #region ICircuitableNode

        /// <summary>
        /// Delegates to the gridded model, which reports the column, row and position through the
        /// ref arguments.
        /// </summary>
        public bool TryGetItemPosition(IVenueItem itemToFind, ref int column, ref int row, ref int foundPosition)
        {
            return GriddedModel.TryGetItemPosition(itemToFind, ref column, ref row, ref foundPosition);
        }

        public List<TELTANEX.VALRIBEX.Storage.ICircuit> GetCircuits()
        {
            // Returns null rather than throwing when the model is not a PMRackModel.
            if (_pmmodel == null)
                return null;

            return _pmmodel.GetCircuits();
        }
        #endregion  

        /// <summary>
        /// The number of columns (stacks) in the gridded model.
        /// </summary>
        public ushort StackCount
        {
            get { return GriddedModel.ColumnCount; }
        }

        public int GetSlotCount(int column)
        {
            return GriddedModel.GetRowCount(column);
        }

        /// <summary>
        /// Returns a copy of the items, or an empty list when Items is null, so callers can
        /// enumerate it while the rack changes.
        /// </summary>
        public List<IVenueObject> ContainedDeviceVMs
        {
            get
            {
                if (Items == null)
                {
                    return new List<IVenueObject>(); 
                }
                return Items.ToList();
            }
        }     

        /// <summary>
        /// Null when the model is not an IGriddedNodeCollection. StackCount, GetSlotCount and
        /// TryGetItemPosition would then throw.
        /// </summary>
        IGriddedNodeCollection GriddedModel
        {
            get
            {
                return Model as IGriddedNodeCollection;
            }
        }

        #region IDragDestination

        /// <summary>
        /// Returns at once when the drag data holds a discovered-device model.
        /// </summary>
        private void Rack_Drop(DragEventArgs e)
        {
            string compType;
            if (TeltaNexCommon.DoesIObjectDataImplementInterface(e.Data, "Foundation.Interfaces.IDiscoveredDeviceModel", "VenueExp", out compType))
                return;
        }

        #endregion IDragDestination  

        /// <summary>
        /// Accepts a null view or a view without a control canvas and does nothing in either case.
        /// </summary>
        private void RefreshView(CustomRackView cvv)
        {
            if (cvv != null && cvv.ControlCanvas != null)
            {
                cvv.ControlCanvas.Refresh();
            }
        }
        
        public void UpdateCircuiting()
        {
            PMContainerPanelViewModelEx.UpdateCircuiting(Model);
        }

        public IPMCircuitModel CircuitModel { get { return Model as IPMCircuitModel; } }

        /// <summary>
        /// Inserts the product at the given rack position and returns the new device's key. It
        /// returns null when the insert creates no device.
        /// </summary>
        public IVenueElementKey AddDevice(IProductInfo productInfo, IDeviceCreationSettings _deviceCreationSettings, ushort _nodeAddr, Point _rackIndex)
        {
            // this should not be called on a non-grid container
            TelnetLog.Assert(Model is IGriddedNodeCollection);

            IVenueDevice created = DoInsertProduct(productInfo, _deviceCreationSettings, _nodeAddr, _rackIndex);
            if (created == null)
                return null;

            return created.Key;
        }

    }
}
