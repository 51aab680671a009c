/*
 * Presents a distributed fill, a group of speaker stacks, on the venue surface and keeps its cells
 * and bound properties in step with the DistributedFill model. The constructor subscribes to the
 * model's add, remove, resize, move and property events and to the NodeCollectionManager and
 * MuteMediator singletons, and Dispose removes those subscriptions. Each handler rebuilds or
 * updates cells and then raises change notifications for the computed layout properties. Selection
 * is shared through an ISGFSelectionMediator. Drag and drop either adds new products
 * asynchronously through the venue view model or moves existing device view models through the
 * presenter, and the size properties are derived from the widths of the stack cells.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using Utilities;
using Utilities.ViewModels;

namespace PMComponents.ViewModels
{
    public class DistributedFillViewModel : SpeakerCollectionBaseViewModel, IDistributedFillViewModel
    {
        /// <summary>
        /// Label width reported by NameLabelWidth while the fill has no devices.
        /// </summary>
        private const double EMPTY_DISTRIBUTED_FILL_WIDTH = 600;
        /// <summary>
        /// Horizontal space added per stack in NameLabelWidth and per cell in SuggestedRackOffset.
        /// </summary>
        private const double PADDING_ON_BOTH_SIDES_OF_DEVICE = 60;
        private readonly ISGFSelectionMediator _mediator;
        private readonly VenueViewPresenter _presenter;
        public readonly DistributedFill DFModel;

        #region Constructors
        public DistributedFillViewModel(DistributedFill model, ObservableCollection<NodeAddressWrapper> nodeAddresses, VenueViewPresenter presenter, ISurface parent, IVenueModel venueModel, IPMVenueViewModelFactory viewModelFactory, IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory, IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, INodeEvents nodeEvents,
            ProductInfoCollection prodInfo, IDiscoveryManager dm, IAssociateAmpsUtility associateAmpsUtility, IArrayConfigViewModelFactory arrayConfigVMFactory, ISGFSelectionMediator mediator)
            : base(model, presenter, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm, associateAmpsUtility, arrayConfigVMFactory)
        {
            DFModel = model;
            _presenter = presenter;

            AmplifyCommand = new RelayCommand(o => OnAmplifyCommand(), o => CanAmplifyCommand());
            MutingCommand = new RelayCommand(o => OnMuteCommand(), o => CanMuteCommand());
            // These model subscriptions, and the singleton ones below, are removed again in
            // Dispose.
            this.DFModel.ItemAdded += new ItemAddedDelegate(DistributedFill_ItemAdded);
            this.DFModel.ItemRemoved += new ItemRemovedDelegate(DistributedFill_ItemRemoved);
            this.DFModel.ColumnResized += new ColumnResizedDelegate(_model_ColumnResized);
            this.DFModel.ItemMoved += new ItemMovedDelegate(_model_ItemMoved);
            this.DFModel.PropertyChanged += _model_PropertyChanged;
            NodeCollectionManager.Instance.NodeAddressChanged += Instance_NodeAddressChanged;
            MuteMediator.Instance.MutingChanged += Instance_MutingChanged;
            MuteMediator.Instance.SoloMultipleOrMuteProtectionChanged += Instance_SoloMultipleOrMuteProtectionChanged;

            NodeAddresses = nodeAddresses;
            // Builds the initial cells from the model's current contents; later rebuilds come from
            // the model event handlers and RepopulateCellsAndUpdateBindings.
            PopulateCells();
            _mediator = mediator;
        }
        #endregion

        #region Properties
        public Storage.Interfaces.ISGFIdentifier SGFIdentifier
        {
            get { return DFModel; }
        }

        public SGFCreationTemplate CreationTemplate
        {
            get { return SGFCreationTemplate.DistributedFill; }
        }

        public override bool IsSelected
        {
            get { return base.IsSelected; }
            set
            {
                // Every assignment through this setter is reported to the mediator, including one
                // that repeats the current value.
                base.IsSelected = value;
                _mediator.SetSelection(this, value);
            }
        }

        public void Handle(bool isSelected)
        {
            // Sets the base flag directly, skipping the mediator call in IsSelected, so a
            // selection pushed in from outside is not reported back to it.
            base.IsSelected = isSelected;
        }

        public ObservableCollection<NodeAddressWrapper> NodeAddresses { get; private set; }
        public static int BorderThickness { get { return 30; } }
        public int SpeakerPadding { get { return IsSideBySide ? TeltaNexApplication.SideBySidePadding : TeltaNexApplication.DistributedFillPadding; } }

        public bool ShowBottomFrame
        {
            // Without a group color the frame is never shown; with one, it is shown only while the
            // first stack contains no populated cell, for example a colored fill holding only
            // empty cells.
            get { return string.IsNullOrWhiteSpace(GroupColor) ? false : !FirstStack.Items.Any(i => i is PopulatedDistributedCellViewModel); }
        }

        Foundation.Enumerations.CircuitIndications _circuitIndication = CircuitIndications.Over;
        public Foundation.Enumerations.CircuitIndications CircuitIndication
        {
            get { return _circuitIndication; }
            set
            {
                if (_circuitIndication != value)
                {
                    _circuitIndication = value;
                    this.NotifyOfPropertyChange(() => CircuitIndication);
                }
            }
        }

        private Visibility _circuitVisibility;
        public Visibility CircuitVisibility
        {
            get { return _circuitVisibility; }
            set
            {
                if (_circuitVisibility != value)
                {
                    _circuitVisibility = value;
                    this.NotifyOfPropertyChange(() => CircuitVisibility);
                }
            }
        }
        #endregion

        #region Methods

        #region Overrides
        public override bool CanAdd(QuantityItem<IProductInfo> products)
        {
            // We can add array equalizers to the Distributed Fill
            if (products.Data.ContainerType == DeviceContainerType.ArrayingEqualizers)
            {
                return true;
            }
            return base.CanAdd(products);
        }

        internal bool CanAdd(IVenueItem item)
        {
            // Asks the model whether a single existing venue item fits; DragOver uses this for
            // devices dragged in from elsewhere.
            return _model.CanAdd(item);
        }

        internal bool CanAdd(IDataObject dataObject)
        {
            List<IProductInfo> products = VenueContainerModel.GetProductInfo(dataObject);
            // An empty product list is rejected. Otherwise every product must fit given the total
            // number being dropped, so one unacceptable product rejects the whole drop; for three
            // products, each is checked with a count of 3.
            if (products.Count == 0)
            {
                return false;
            }
            return products.TrueForAll(product => DFModel.CanAdd(product, products.Count));
        }

        public override void OnConfigureButtonClicked(object source, EventArgs e)
        {
            // The array configuration dialog is opened over the main window before the base
            // handling runs.
            ConfigureArray(Application.Current.MainWindow, this);
            base.OnConfigureButtonClicked(source, e);
        }

        public override void Dispose()
        {
            // The singleton publishers would otherwise keep a reference to this view model and
            // keep calling its handlers after disposal.
            NodeCollectionManager.Instance.NodeAddressChanged -= Instance_NodeAddressChanged;
            MuteMediator.Instance.MutingChanged -= Instance_MutingChanged;
            MuteMediator.Instance.SoloMultipleOrMuteProtectionChanged -= Instance_SoloMultipleOrMuteProtectionChanged;
            this.DFModel.ItemAdded -= new ItemAddedDelegate(DistributedFill_ItemAdded);
            this.DFModel.ItemRemoved -= new ItemRemovedDelegate(DistributedFill_ItemRemoved);
            this.DFModel.PropertyChanged -= _model_PropertyChanged;

            this.DFModel.ColumnResized -= _model_ColumnResized;
            this.DFModel.ItemMoved -= _model_ItemMoved;

            // Child device view models are disposed here; null entries are skipped.
            foreach (var item in ContainedDeviceVMs)
            {
                if (item != null) item.Dispose();
            }
            _mediator.UnRegister(this);
            base.Dispose();
        }
        #endregion

        #region Event Handling
        void _model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every model property change is re-raised under the same name, so bindings to
            // same-named properties update; CircuitingChanged also rebuilds cell circuiting and
            // refreshes the computed layout properties.
            this.NotifyOfPropertyChange(e.PropertyName);
            if (e.PropertyName.Equals("CircuitingChanged"))
            {
                UpdateCellCircuiting();
                RefreshBindingProperties();
            }
        }

        void Instance_GroupToolboxMuteButtonPressed(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange(() => MuteVisibility);
        }

        protected override void Instance_MutingChanged(object sender, EventArgs e)
        {
            base.Instance_MutingChanged(sender, e);
            // During batch processing the color update is queued as a Mute action to run later
            // rather than run now.
            if (BatchProcessingSuspendAction.IsSuspended())
            {
                BatchProcessingSuspendAction.AddMethod(UpdateCircuitColors, Foundation.SuspendAction.SuspendActionType.Mute);
            }
            else
            {
                UpdateCircuitColors();
            }
        }

        private void Instance_SoloMultipleOrMuteProtectionChanged(object sendeer, EventArgs e)
        {
            UpdateCellCircuiting();
            // Check if there are any arrayable speakers selected
            // if so, then mirror the circuit colors for other speakers
            TryUpdateMirroredCircuitColors();
            this.NotifyOfPropertyChange(() => MuteVisibility);
        }
        #endregion

        #region Resize Methods
        /// <summary>A stack of the fill grew or shrank: the cells are laid out again.</summary>
        private void _model_ColumnResized(int column, int rows)
        {
            // Cells are rebuilt and bindings refreshed before circuiting is updated, so circuiting
            // is applied to the new cells.
            RepopulateCellsAndUpdateBindings();
            UpdateCellCircuiting();
        }

        /// <summary>A box moved inside the fill: the cells are laid out again from the model.</summary>
        private void _model_ItemMoved(IVenueItem item, int column, int row)
        {
            RepopulateCellsAndUpdateBindings();
            UpdateCellCircuiting();
        }

        public void RepopulateCellsAndUpdateBindings()
        {
            // Public entry point that combines a cell rebuild from the model with the binding
            // refresh.
            PopulateCells();
            RefreshBindingProperties();
        }

        private void RefreshBindingProperties()
        {
            // Raises notifications for properties whose values depend on the cells;
            // ShowBottomFrame, NameLabelWidth and SpeakerPadding, for example, are computed on
            // each read and raise nothing themselves.
            this.NotifyOfPropertyChange(() => HasPoweredSpeakers);
            this.NotifyOfPropertyChange(() => IsEmpty);
            this.NotifyOfPropertyChange(() => IsGeneric);
            this.NotifyOfPropertyChange(() => ProductName);
            this.NotifyOfPropertyChange(() => ShowConfigureArray);
            this.NotifyOfPropertyChange(() => IsConfigurable);
            this.NotifyOfPropertyChange(() => ShowAmplifyArray);
            this.NotifyOfPropertyChange(() => Stacks);
            this.NotifyOfPropertyChange(() => FirstStack);
            this.NotifyOfPropertyChange(() => NameLabelVisibility);
            this.NotifyOfPropertyChange(() => NameLabelWidth);
            this.NotifyOfPropertyChange(() => SpeakerPadding);
            this.NotifyOfPropertyChange(() => SigGenVisibility);
            this.NotifyOfPropertyChange(() => ShowBottomFrame);
        }
        #endregion

        #region Node Address Methods

        /// <summary>
        /// When the node address changes, refreshing the view on this object isn't enough to cause
        /// all of the address labels on the contained items to be updated. So, when the node
        /// address changes for the distributed fill, notify all of the speaker cell view models
        /// that they should be refreshing the node address.
        /// </summary>
        private void Instance_NodeAddressChanged(IVenueElementKey nodeKey)
        {
            // The key argument is ignored: on any address change, every cell of every stack
            // re-reads its node address.
            foreach (var stack in Stacks)
            {
                foreach (var cell in stack.Items)
                {
                    cell.NotifyOfPropertyChange(() => cell.NodeAddress);
                }
            }
        }
        #endregion

        #region Adding/Removing Speaker
        /// <summary>
        /// Raised when an arrayable speaker, CM, or speaker system is added to the Distributed Fill
        /// </summary>
        /// <param name="item">Arrayable speaker, CM, or speaker system</param>
        private void DistributedFill_ItemAdded(IVenueItem item, int stack, int slot)
        {
            // The new view model goes at the end of the item list, whatever the stack and slot.
            var deviceVM = base.CheckCreateAndInsertViewModel(item, _items.Count);
            var device = deviceVM as IDeviceViewModel;
            if (device != null)
            {
                // Rotation and monitor flags are copied, and the image rebuilt, only when either
                // flag is set; in a plain fill the device keeps its default image.
                if (IsRotated || IsMonitor)
                {
                    device.HasRotatedImage = IsRotated;
                    device.IsMonitor = IsMonitor;
                    device.SetupImage();
                }
            }
            // Both variables refer to the same object here; it is placed into the requested slot
            // of the requested stack before the cells are rebuilt.
            deviceVM = device ?? deviceVM;
            Stacks[stack].AddItem(deviceVM, slot);
            PopulateCells();

            RefreshBindingProperties();
            UpdateCellCircuiting();
        }

        protected override bool ContainerTypeAllowed(IDeviceViewModel device)
        {
            // Only arrayable speakers, circuit monitoring boxes and amplifiers are accepted as
            // contained devices.
            return device.ContainerType == DeviceContainerType.ArrayableSpeaker
                || device.ContainerType == DeviceContainerType.CircuitMonitoringBox
                || device.ContainerType == DeviceContainerType.Amplifier;
        }

        /// <summary>
        /// Raised when an arrayable speaker, CM, or speaker system is removed from the Distributed Fill
        /// </summary>
        /// <param name="item">Arrayable speaker, CM, or speaker system</param>
        private void DistributedFill_ItemRemoved(IVenueItem item, int column, int row)
        {
            // The view model is found by key; if none matches, nothing is released, but the cell
            // is still replaced with an empty one.
            var device = _items.FirstOrDefault(o => o.Key.Equals(item.Key));
            if (device != null)
            {
                _viewModelFactory.Release(device);
                _items.Remove(device);
            }
            // Unlike the add path, the cells aren't rebuilt and circuiting isn't updated here.
            Stacks[column].ReplaceWithEmptyCell(row);
            RefreshBindingProperties();
        }
        #endregion

        #region IOrientationView
        public IEnumerable<string> GetOrientationOptions()
        {
            return new List<string> { SpeakerOrientation.Horizontal.ToString(), SpeakerOrientation.Vertical.ToString() };
        }

        public string Orientation
        {
            get
            {
                // A set rotation flag reads as Vertical, a cleared one as Horizontal.
                return CircuitGridModel.IsRotatated ? SpeakerOrientation.Vertical.ToString() : SpeakerOrientation.Horizontal.ToString();
            }
            set
            {
                SpeakerOrientation orientation;
                // Blank or unparseable text is ignored; Enum.TryParse without ignoreCase is
                // case-sensitive, so "Vertical" rotates the speakers while "vertical" changes
                // nothing.
                if (!string.IsNullOrWhiteSpace(value) && Enum.TryParse(value, out orientation))
                {
                    SetSpeakerOrientation(orientation);
                }
            }
        }

        private void SetSpeakerOrientation(SpeakerOrientation orientation)
        {
            var newIsRotated = orientation == SpeakerOrientation.Vertical;
            IsRotated = newIsRotated;

            // Once we've made it dirty once, don't change again
            if (CircuitGridModel.TuningData.Dirty == TuningDataStatus.Clean)
            {
                // A different earlier dirty reason is kept; only a clean tuning state becomes
                // NewSpeakerOrientation.
                CircuitGridModel.TuningData.Dirty = TuningDataStatus.NewSpeakerOrientation;
            }

            foreach (var item in ContainedDeviceVMs)
            {
                // Only passive devices get their image turned, and the storage is flagged dirty
                // only when a device's rotation differs from the new one, so re-selecting the
                // current orientation does not flag it here.
                if (item is IPassiveDeviceViewModel)
                {
                    // PM-5936
                    if (((IPassiveDeviceViewModel)item).HasRotatedImage != newIsRotated)
                    {
                        TeltaNexStorage.IsDirty = true;
                    }
                    var device = item as IPassiveDeviceViewModel;
                    device.HasRotatedImage = newIsRotated;
                    device.SetupImage();
                    // Raises the size, bounds and image properties so views bound to them pick up
                    // the rebuilt image.
                    device.NotifyOfPropertyChange("ImageHeight");
                    device.NotifyOfPropertyChange("ImageWidth");
                    device.NotifyOfPropertyChange("RectangleBounds");
                    device.NotifyOfPropertyChange("Image");
                }
            }
            // The fill itself is laid out again last, after every device image has its new size.
            RepopulateCellsAndUpdateBindings();
            UpdateCellCircuiting();
            RefreshView();
        }
        #endregion

        #region Overrides for VenueItemViewModel
        public override Rect RectangleBounds
        {
            get
            {
                // The width is the widest stack, with cell widths summed per stack, plus the frame
                // on both sides: stacks of 100+100 and 150 with a frame width of 20 give 200 + 40
                // = 240.
                double exactWidth = Stacks.Max(col => col.Items.Sum(cell => cell.Width)) + 2 * FrameSize.Width;
                return new Rect(Location, new Size(exactWidth, Height));
            }
        }
        #endregion

        #region Rack Methods
        public override Vector SuggestedRackOffset
        {
            get
            {
                // A stored model offset takes precedence over the computed one.
                if (DFModel.SuggestedRackOffset.HasValue) return DFModel.SuggestedRackOffset.Value;

                // Half the first stack's width, counting 60 of padding per cell, is centred
                // against the rack and shifted left by 40: two 100-wide cells and a 200-wide rack
                // give (160+160)/2 - 100 - 40 = 20, so the offset is (20, 400).
                double relativeLeft = Stacks.First().Items.Sum(cell => cell.Width + PADDING_ON_BOTH_SIDES_OF_DEVICE) / 2;
                double rackWidthHalved = SuggestedRackRegion.Width / 2;
                return new Vector(relativeLeft - rackWidthHalved - 40, 400);
            }
        }

        public override int Height
        {
            get 
            {
                // An empty first stack gives a fixed height of 200; otherwise the height is the
                // first cell's height plus 250, so a 120-high cell gives 370.
                if (Stacks[0].Items.Count == 0) return 200;
                return Stacks[0].Items[0].Height + 50 + 200;
            }
        }

        public override int Width
        {
            get
            {
                // The width is truncated to a whole number, so 240.7 becomes 240.
                return (int)ActualRectangleBounds.Width;
            }
        }
        #endregion

        #region Drag and Drop
        public void DragOver(PMComponents.Views.DistributedFillView view, DragEventArgs e)
        {
            // Move is the default effect; it is downgraded to None only when a dragged item can't
            // be added.
            e.Effects = DragDropEffects.Move;
            IList<IMovable> moveData = e.Data.GetData(typeof(List<IMovable>)) as IList<IMovable>;
            // Dragging the fill over itself returns at once, keeping Move and leaving the event
            // unhandled.
            if (moveData != null && moveData.Any(x => x == this))
            {
                return;
            }

            // When the base accepts the drag, Move is kept and no further checks run.
            if (!base.DragOver(view, e))
            {
                var wrapper = e.Data.GetData(typeof(DragDropWrapper).ToString()) as DragDropWrapper;
                if (wrapper != null)
                {
                    // Dragged device views are checked one by one, and the first that the model
                    // rejects sets None and stops the loop; sources that aren't device views are
                    // skipped.
                    foreach (var item in wrapper.Items)
                    {
                        var deviceView = item.SourceElement as IDeviceView;
                        if (deviceView != null)
                        {
                            if (!CanAdd(deviceView.DeviceViewModel.Model))
                            {
                                e.Effects = DragDropEffects.None;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a wrapper the drag carries product data, which CanAdd(IDataObject)
                    // checks as a whole.
                    if (!CanAdd(e.Data))
                    {
                        e.Effects = DragDropEffects.None;
                    }
                }
            }
            e.Handled = true;
        }

        public void DropItems(DragDropWrapper wrapper, DragEventArgs e)
        {
            IList<IMovable> moveData = e.Data.GetData(typeof(List<IMovable>)) as IList<IMovable>;
            if (moveData != null && moveData.Any(x => x == this))
            {
                return;
            }

            TelnetLog.Assert(e.OriginalSource is FrameworkElement, "Unrecognized drop target");

            // No wrapper means new products are being dropped; a wrapper means existing device
            // views are being moved here.
            if (wrapper == null)
            {
                if (!CanAdd(e.Data))
                {
                    e.Handled = true;
                    return;
                }

                // The add is deferred to Background priority on the dispatcher, so the drop
                // handler returns and the event is marked handled before the confirmation and the
                // add run.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                {
                    bool verifyAcceptance = true;

                    // PM-5291 
                    // Check if any circuits exists before executing verifyLAC command
                    // CTQA-1710 if the venue contains no circuits, then the deletion verifier should not be used
                    if (CircuitGridModel.Circuits.Any(x => x != null))
                    {
                        // A false answer cancels the add; when the grid has no circuits, nothing
                        // is asked and the add goes ahead.
                        verifyAcceptance = _groupingToolboxViewModel.VerifyLACandGroupEqDataDeletion(CircuitGridModel.GetLinkedArrays(true), 
                                                                                                     true, 
                                                                                                     false, 
                                                                                                     false);
                    }
                    if (verifyAcceptance)
                    {
                        // A fresh DistributedFillNextPosition given null returns (0, 0), so new
                        // products are placed at the first position.
                        IoC.Get<IPMVenueViewModel>().AddDroppedItem(e.Data, this.Key, new DistributedFillNextPosition().NextPosition(null));
                    }
                }));
                e.Handled = true;
            }
            else
            {
                var devices = new List<IDeviceViewModel>();
                // Moved devices get column 0 and consecutive rows, starting at the current stack
                // count, which is one past the last stack.
                Point position = new Point(0, (int)StackCount);
                foreach (var item in wrapper.Items)
                {
                    var deviceView = item.SourceElement as IDeviceView;
                    if (deviceView != null)
                    {
                        // Devices already in this fill are skipped and don't use up a row, but
                        // they still mark the event handled.
                        if (!this.ContainedDeviceVMs.Contains(deviceView.DeviceViewModel))
                        {
                            deviceView.DeviceViewModel.Model.LocationHint = position;
                            devices.Add(deviceView.DeviceViewModel);
                            position.Y += 1;
                        }
                        e.Handled = true;
                    }
                }

                // The presenter is asked to move anything only when at least one outside device
                // was collected.
                if (devices.Count > 0)
                {
                    _presenter.MoveElementsToCollection(devices, CircuitGridModel);
                }
            }
        }
        #endregion

        public double NameLabelWidth
        {
            get
            {
                // An empty fill reports 600. Otherwise the width is all cell widths across all
                // stacks plus 60 per stack, so two stacks each holding one 100-wide cell give 200
                // + 120 = 320.
                if (IsEmpty) return EMPTY_DISTRIBUTED_FILL_WIDTH;

                return Stacks.Sum(col => col.Items.Sum(cell => cell.Width)) + PADDING_ON_BOTH_SIDES_OF_DEVICE * Stacks.Count;
            }
        }
        #endregion

        /// <summary>
        /// Yields positions down column 0: each call returns the current point, then moves it one
        /// row down only when the argument is an IBasicDeviceInfo, so a null or other argument gets
        /// the same point again.
        /// </summary>
        public class DistributedFillNextPosition : IDeviceCollectionNextPosition
        {
            private Point _pnt;

            public DistributedFillNextPosition()
            {
                _pnt = new Point(0, 0);
            }
            public Point NextPosition(object deviceInfo)
            {
                Point pnt = _pnt;
                if (deviceInfo is IBasicDeviceInfo)
                {
                    // The next row is one past the current row truncated to a whole number.
                    _pnt.Y = (int)pnt.Y + 1;
                }
                return pnt;
            }
        }
    }
}
