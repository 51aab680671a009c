using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using Foundation.Interfaces.PMComponents;
using PMComponents.Interfaces;
using Storage.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// The base of the speaker arrays and distributed fills on the venue surface: it lays the
    /// collection's grid out as stacks of cells and answers the cells' circuiting questions (which
    /// boxes share a circuit, where a bus runs, its mute and signal generator state).
    /// In custom circuit mode the user links a box to the next one of its stack, on the front
    /// (main) or the rear (alternate) side; those links are kept here per stack and slot.
    /// </summary>
    public partial class SpeakerCollectionBaseViewModel : ContainerPanelViewModel, ICollectionViewModel, ISelectable, IIsRotated,
                                                          IHandle<CollectionNameChangedEvent>
    {
        protected readonly CircuitableGriddedNodeCollection _model;
        protected readonly VenueViewPresenter _presenter;
        protected readonly IAssociateAmpsUtility _associateAmpsUtility;
        protected readonly IGroupingToolboxViewModel _groupingToolboxViewModel;
        // (stack, slot, alternate side): the box at slot is linked to the box at slot + 1.
        private readonly HashSet<Tuple<int, int, bool>> _customBusLinks = new HashSet<Tuple<int, int, bool>>();
        private bool _isVisible = true;

        public SpeakerCollectionBaseViewModel(INodeCollection model, VenueViewPresenter presenter, ISurface parent, IVenueModel venueModel, IPMVenueViewModelFactory viewModelFactory, IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory, IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm, IAssociateAmpsUtility associateAmpsUtility)
            : base(model, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
            TelnetLog.Assert(model is CircuitableGriddedNodeCollection);
            _model = model as CircuitableGriddedNodeCollection;
            _presenter = presenter;
            _associateAmpsUtility = associateAmpsUtility;
            _groupingToolboxViewModel = IoC.Get<IGroupingToolboxViewModel>();

            _events.Subscribe(this);
            _stateMachine.Subscribe(this, PMOfflineDesign.SpeakerPlacement);
            _stateMachine.Subscribe(this, PMOfflineDesign.Both);
            _stateMachine.Subscribe(this, PMModeFunctions.MuteMode);
            _stateMachine.Subscribe(this, PMModeFunctions.SignalGeneratorMode);
        }

        #region Model
        public CircuitableGriddedNodeCollection CircuitGridModel
        {
            get { return _model; }
        }

        public IPMCircuitModel CircuitModel
        {
            get { return Model as IPMCircuitModel; }
        }

        public IStateMachine StateMachine
        {
            get { return _stateMachine; }
        }

        public new string Name
        {
            get { return Model.Name; }
            set
            {
                if (_model.IsSystemGroupRenameSuccess(value))
                {
                    NotifyOfPropertyChange(() => Name);
                    NotifyOfPropertyChange(() => NameLabel);
                }
            }
        }

        public string NameLabel
        {
            get { return Name; }
        }

        public string ProductName
        {
            get { return _model.ProductName; }
        }

        /// <summary>The array is made of a generic speaker product.</summary>
        public bool IsGeneric
        {
            get { return ProductName != null && _prodInfo != null && _prodInfo.Collection.Any(p => p.ProductName == ProductName && p.IsGeneric); }
        }

        public bool IsEmpty
        {
            get { return _model.GetKeysSortedByPosition().All(k => k == null); }
        }

        public bool HasPoweredSpeakers
        {
            get { return _model.HasPoweredSpeakers; }
        }

        public bool ContainsPassiveDevices
        {
            get { return _model.AllNodes.Any(n => !new SpeakerModel(n.ProductName).IsPowered); }
        }

        public bool HasRearFiringSpeakers
        {
            get { return ContainedDeviceVMs.OfType<IPMDeviceBaseViewModel>().Any(d => d.IsRearFiring); }
        }

        public string GroupColor
        {
            get { return _model.GroupColor; }
        }

        public bool IsMirrored
        {
            get { return _model.IsMirrored; }
        }

        public bool IsRotated
        {
            get { return _model.IsRotatated; }
            set
            {
                _model.IsRotatated = value;
                NotifyOfPropertyChange(() => IsRotated);
            }
        }

        public bool IsSideBySide
        {
            get { return _model.IsSideBySide; }
        }

        public bool IsMonitor
        {
            get { return Model is ISendSpeakerTuning && ((ISendSpeakerTuning)Model).IsMonitor; }
        }

        public bool InvertYAxis
        {
            get { return _model.InvertYAxis; }
        }

        public BasicCircuitModes TopBoxCircuitMode
        {
            get { return _model.TopBoxCircuitMode; }
        }

        public HouseOrientation AssociatedRackOrientation
        {
            get { return _model.AssociatedRackOrientation; }
            set
            {
                _model.AssociatedRackOrientation = value;
                NotifyOfPropertyChange(() => AssociatedRackOrientation);
            }
        }

        /// <summary>
        /// An array stacked on the end of a line array is drawn turned a quarter; its boxes undo
        /// the turn with the inverse.
        /// </summary>
        public Transform StackedOnEndTransform
        {
            get { return _model.IsStackedOnEnd ? new RotateTransform(-90) : Transform.Identity; }
        }
        #endregion

        #region Grid
        public ushort StackCount
        {
            get { return (ushort)_model.ColumnCount; }
        }

        public int GetSlotCount(int stack)
        {
            return _model.GetRowCount(stack);
        }

        public List<IVenueObject> ContainedDeviceVMs
        {
            get { return _items.ToList(); }
        }

        IEnumerable<IVenueObject> ICollectionViewModel.Items
        {
            get { return Items; }
        }

        public bool TryGetItemPosition(IVenueItem itemToFind, ref int stack, ref int slot, ref int position)
        {
            return _model.TryGetItemPosition(itemToFind, ref stack, ref slot, ref position);
        }

        public IVenueItem GetItemAtPosition(int stack, int slot)
        {
            return _model.GetItemAtPosition(stack, slot);
        }

        /// <summary>
        /// The view model of a box of the collection: the one already made for it, or a new one
        /// inserted into the items at index. A device this collection may not hold gets none.
        /// </summary>
        public IVenueObject CheckCreateAndInsertViewModel(IVenueItem item, int index)
        {
            var existing = _items.FirstOrDefault(o => o.Key.Equals(item.Key));
            if (existing != null)
            {
                return existing;
            }

            var viewModel = _viewModelFactory.Create(item, _parent);
            var device = viewModel as IDeviceViewModel;
            if (device != null && !ContainerTypeAllowed(device))
            {
                _viewModelFactory.Release(viewModel);
                return null;
            }
            _items.Insert(Math.Min(index, _items.Count), viewModel);
            return viewModel;
        }

        protected virtual bool ContainerTypeAllowed(IDeviceViewModel device)
        {
            return device.ContainerType == DeviceContainerType.ArrayableSpeaker
                || device.ContainerType == DeviceContainerType.CircuitMonitoringBox;
        }

        public virtual bool CanAdd(QuantityItem<IProductInfo> products)
        {
            return products.Data.ContainerType == DeviceContainerType.ArrayableSpeaker
                || products.Data.ContainerType == DeviceContainerType.CircuitMonitoringBox;
        }

        public bool CanAdd(IProductInfo productInfo)
        {
            return CanAdd(new QuantityItem<IProductInfo>(productInfo));
        }

        /// <summary>A device view model may join when the collection holds its kind of device.</summary>
        public virtual bool CanAdd(IVenueObject item)
        {
            var device = item as IDeviceViewModel;
            return device != null && ContainerTypeAllowed(device);
        }

        /// <summary>
        /// Adds the item's quantity of boxes of its product to the collection, the first at location
        /// (column, row) and each next one a row further; the model's grid gives them their cells.
        /// </summary>
        public virtual bool AddProducts(QuantityItem<IProductInfo> item, bool isCopy, ref IDeviceCreationSettings creationSettings, System.Drawing.Point location, ParallelCreateDevices parallelCreateDevices = null)
        {
            if (!CanAdd(item))
            {
                return false;
            }
            for (int i = 0; i < item.Quantity; i++)
            {
                var position = new System.Drawing.Point(location.X, location.Y + i);
                if (_venueModel.CreateAndInsertDevice(item.Data, Model.Key, position, creationSettings: creationSettings, parallelCreateDevices: parallelCreateDevices) == null)
                {
                    return false;
                }
            }
            CellCircuitingChanged();
            return true;
        }
        #endregion

        #region Circuits
        /// <summary>The cells redraw their circuiting (the stacks and cells are the other part of the class).</summary>
        partial void CellCircuitingChanged();

        /// <summary>The cells give back their node addresses.</summary>
        partial void DisposeCells();

        public List<ICircuit> GetCircuits()
        {
            return _model.GetCircuits();
        }

        public IBandpassCollection GetBandpasses()
        {
            return new BandpassList(_model.AllBandpasses);
        }

        private class BandpassList : List<IBandpass>, IBandpassCollection
        {
            public BandpassList(IEnumerable<IBandpass> bandpasses) : base(bandpasses)
            {
            }
        }

        /// <summary>The circuit of the box at a place of the grid; null for an empty place or a box on no circuit.</summary>
        public ICircuit GetCircuitAtPosition(int stack, int slot)
        {
            var item = _model.GetItemAtPosition(stack, slot);
            if (item == null)
            {
                return null;
            }
            return _model.GetCircuits().FirstOrDefault(c => c.Bandpasses.Any(b => b.ParentContainer != null && item.Key.Equals(b.ParentContainer.Key)));
        }

        public bool AreInSameCircuit(int stack1, int slot1, int stack2, int slot2)
        {
            var circuit = GetCircuitAtPosition(stack1, slot1);
            return circuit != null && circuit == GetCircuitAtPosition(stack2, slot2);
        }

        /// <summary>The circuit of the box is wired on the rear (alternate) side when one of its boxes fires to the rear.</summary>
        private bool IsOnSide(ICircuit circuit, bool isAltSide)
        {
            return _model.IsCircuitRearFiring(circuit.Id) == isAltSide;
        }

        /// <summary>The box shares its circuit, on the given side, with another box of its stack.</summary>
        public bool HasSharedCircuit(int stack, int slot, bool isAltSide)
        {
            var circuit = GetCircuitAtPosition(stack, slot);
            if (circuit == null || !IsOnSide(circuit, isAltSide))
            {
                return false;
            }
            return Enumerable.Range(0, GetSlotCount(stack)).Any(s => s != slot && GetCircuitAtPosition(stack, s) == circuit);
        }

        public bool HasSharedCircuits(int stack, bool isAltSide)
        {
            return Enumerable.Range(0, GetSlotCount(stack)).Any(s => HasSharedCircuit(stack, s, isAltSide));
        }

        /// <summary>Every box of the stack is on a circuit of its own.</summary>
        public bool IsStackCircuitedIndividually(int stack)
        {
            return !HasSharedCircuits(stack, false) && !HasSharedCircuits(stack, true);
        }

        /// <summary>A user link joins the box at slot to the next box of the stack on that side.</summary>
        public bool CustomCircuitBusNeeded(int stack, int slot, bool isAltSide)
        {
            return _customBusLinks.Contains(Tuple.Create(stack, slot, isAltSide));
        }

        /// <summary>
        /// A bus runs from the box at slot to the next box: in custom mode where the user linked
        /// them, otherwise where both are on one circuit wired on that side.
        /// </summary>
        public bool CircuitBusNeeded(int stack, int slot, bool isAltSide)
        {
            if (TopBoxCircuitMode == BasicCircuitModes.Custom)
            {
                return CustomCircuitBusNeeded(stack, slot, isAltSide);
            }
            var circuit = GetCircuitAtPosition(stack, slot);
            return circuit != null && IsOnSide(circuit, isAltSide) && circuit == GetCircuitAtPosition(stack, slot + 1);
        }

        /// <summary>Links (or unlinks) the box at slot with the next box of the stack on that side.</summary>
        public void CircuitThisCell(int stack, int slot, bool isAltSide, bool connect)
        {
            if (slot < 0 || slot + 1 >= GetSlotCount(stack))
            {
                return;
            }
            var link = Tuple.Create(stack, slot, isAltSide);
            if (connect)
            {
                _customBusLinks.Add(link);
            }
            else
            {
                _customBusLinks.Remove(link);
            }
            TeltaNexStorage.IsDirty = true;
            CellCircuitingChanged();
        }

        /// <summary>Links (or unlinks) the box with the one before it (isPrevious) or after it.</summary>
        public void CircuitThisCellWithPrevious(int stack, int slot, bool isAltSide, bool isPrevious, bool connect)
        {
            CircuitThisCell(stack, isPrevious ? slot - 1 : slot, isAltSide, connect);
        }

        public bool HasPreviousCellConnection(int stack, int slot, bool isAltSide)
        {
            return slot > 0 && CircuitBusNeeded(stack, slot - 1, isAltSide);
        }

        public bool HasLaterCellConnection(int stack, int slot, bool isAltSide)
        {
            return CircuitBusNeeded(stack, slot, isAltSide);
        }

        /// <summary>The number of boxes joined by the bus that passes the box at slot.</summary>
        public int GetNumSpeakersOnBusCircuit(int stack, int slot, bool isAltSide)
        {
            int first = slot, last = slot;
            while (HasPreviousCellConnection(stack, first, isAltSide)) first--;
            while (HasLaterCellConnection(stack, last, isAltSide)) last++;
            return last - first + 1;
        }

        /// <summary>
        /// The number of buses that run side by side past the box at slot in a mirrored stack:
        /// one for each circuit of the stack whose boxes lie above and below it (at least one).
        /// </summary>
        public int GetBusWidth(int stack, int slot, bool isAltSide)
        {
            int slots = GetSlotCount(stack);
            var spans = Enumerable.Range(0, slots)
                .Select(s => new { Slot = s, Circuit = GetCircuitAtPosition(stack, s) })
                .Where(x => x.Circuit != null && IsOnSide(x.Circuit, isAltSide))
                .GroupBy(x => x.Circuit)
                .Select(g => new { First = g.Min(x => x.Slot), Last = g.Max(x => x.Slot) })
                .Where(g => g.First != g.Last);
            return Math.Max(1, spans.Count(g => g.First <= slot && slot <= g.Last));
        }

        /// <summary>
        /// The centres of the two halves of a mirrored stack of rowCount boxes: boxes from right
        /// to left are wired on the main side, those outside on the alternate side.
        /// </summary>
        public void GetLeftRightCenters(int rowCount, out int left, out int right)
        {
            right = rowCount / 4;
            left = rowCount - 1 - rowCount / 4;
        }

        /// <summary>Muted when all the circuit's bandpasses are, unmuted when none is, otherwise mixed.</summary>
        public MuteStates GetCircuitMuteState(ICircuit circuit)
        {
            return StateOf(circuit.Bandpasses.Select(b => b.IsMuted).ToList());
        }

        /// <summary>As the mute state: a bandpass without the signal generator on counts as muted.</summary>
        public MuteStates GetCircuitSignalGenerationState(ICircuit circuit)
        {
            return StateOf(circuit.Bandpasses.Select(b => !b.IsSignalGenerationOn).ToList());
        }

        private static MuteStates StateOf(List<bool> muted)
        {
            if (muted.Count > 0 && muted.All(m => m)) return MuteStates.Muted;
            if (muted.Any(m => m)) return MuteStates.Mixed;
            return MuteStates.UnMuted;
        }

        /// <summary>Takes the user's custom links of another array of the same template.</summary>
        public void SyncCustomCircuits(ICircuitableContainerViewModel fromViewModel)
        {
            var from = fromViewModel as SpeakerCollectionBaseViewModel;
            if (from == null || from == this)
            {
                return;
            }
            _customBusLinks.Clear();
            _customBusLinks.UnionWith(from._customBusLinks);
            CellCircuitingChanged();
        }

        #endregion

        #region Linked arrays
        private List<ICircuitableContainerViewModel> ViewModelsOf(IEnumerable<CircuitableGriddedNodeCollection> arrays)
        {
            var result = new List<ICircuitableContainerViewModel>();
            foreach (var array in arrays)
            {
                var viewModel = _parent.SurfaceObjects.FirstOrDefault(o => o.Key != null && o.Key.Equals(array.Key)) as ICircuitableContainerViewModel;
                if (viewModel != null)
                {
                    result.Add(viewModel);
                }
            }
            return result;
        }

        /// <summary>The view models of this array and the arrays made from the same template.</summary>
        public List<ICircuitableContainerViewModel> GetAliasedViewModels()
        {
            return ViewModelsOf(_model.AliasedArraysPlusSelf);
        }

        public List<ICircuitableContainerViewModel> GetLinkedViewModels(bool includeSelf = false)
        {
            return ViewModelsOf(_model.GetLinkedArrays(includeSelf));
        }

        public IEnumerable<ICircuitableContainerViewModel> GetViewModelsToAmplify()
        {
            return GetLinkedViewModels(true).Where(vm => !vm.IsEmpty);
        }
        #endregion

        #region Modes and commands
        public ICommand AmplifyCommand { get; protected set; }

        public ICommand MutingCommand { get; protected set; }

        private bool IsPlacingSpeakers
        {
            get { return _stateMachine.IsInMode(PMOfflineDesign.SpeakerPlacement) || _stateMachine.IsInMode(PMOfflineDesign.Both); }
        }

        public IVenueDisplayOptions DisplayOptions
        {
            get { return _parent as IVenueDisplayOptions; }
        }

        public DeviceContainerType ContainerType
        {
            get { return Model.ContainerType; }
        }

        IVenueItem IVenueObject.Model
        {
            get { return Model; }
        }

        public Visibility NameLabelVisibility
        {
            get { return DisplayOptions == null || DisplayOptions.IsShowingContainerNames ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility MuteVisibility
        {
            get { return _stateMachine.IsInMode(PMModeFunctions.MuteMode) && !IsEmpty ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility SigGenVisibility
        {
            get { return _stateMachine.IsInMode(PMModeFunctions.SignalGeneratorMode) && !IsEmpty ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsConfigurable
        {
            get { return !IsEmpty; }
        }

        public bool ShowConfigureArray
        {
            get { return IsConfigurable && IsPlacingSpeakers; }
        }

        public bool ShowAmplifyArray
        {
            get { return !IsEmpty && ContainsPassiveDevices && IsPlacingSpeakers; }
        }

        public bool CanAmplifyCommand()
        {
            return ShowAmplifyArray;
        }

        /// <summary>Amplifies this array together with the arrays of its template.</summary>
        public void OnAmplifyCommand()
        {
            _associateAmpsUtility.AssociateContainers(GetViewModelsToAmplify().ToList());
        }

        public bool CanMuteCommand()
        {
            return _stateMachine.IsInMode(PMModeFunctions.MuteMode) && !IsEmpty;
        }

        public override void Handle(IModeChangedMessage message)
        {
            base.Handle(message);
            NotifyOfPropertyChange(() => MuteVisibility);
            NotifyOfPropertyChange(() => SigGenVisibility);
            NotifyOfPropertyChange(() => ShowConfigureArray);
            NotifyOfPropertyChange(() => ShowAmplifyArray);
            CellCircuitingChanged();
        }

        public void Handle(CollectionNameChangedEvent message)
        {
            if (message.Key != null && message.Key.Equals(Key))
            {
                NotifyOfPropertyChange(() => Name);
                NotifyOfPropertyChange(() => NameLabel);
            }
        }

        protected virtual void Instance_MutingChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(() => MuteVisibility);
        }

        #endregion

        #region Rack regions and bounds
        public virtual int Height
        {
            get { return (int)ActualRectangleBounds.Height; }
        }

        public virtual int Width
        {
            get { return (int)ActualRectangleBounds.Width; }
        }

        public OffsetOrientation SuggestedOffsetFrom
        {
            get { return _model.SuggestedOffsetFrom; }
        }

        public virtual Vector SuggestedRackOffset
        {
            get { return _model.SuggestedRackOffset; }
        }

        public Size SuggestedRackRegion
        {
            get { return _model.SuggestedRackRegion; }
        }

        public Rect ExtendedRectangleBounds
        {
            get { return RectangleBounds; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        /// <summary>The view (loaded or resized) gives the array its drawn size.</summary>
        public void ArrayBorder_SizeChanged(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element == null)
            {
                return;
            }
            ActualRectangleBounds = new Rect(Location, new Size(element.ActualWidth, element.ActualHeight));
            NotifyOfPropertyChange(() => Width);
            NotifyOfPropertyChange(() => Height);
        }
        #endregion

        #region Selection and dragging
        public void Select()
        {
            IsSelected = true;
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        public bool IsElementAtOffsetSelected(Point pointOffset)
        {
            return IsSelected && new Rect(RectangleBounds.Size).Contains(pointOffset);
        }

        public UIElement GetDesiredSelection(Point point)
        {
            return GetView() as UIElement;
        }

        /// <summary>A click on the array selects it alone, unless it is already selected.</summary>
        public void PreviewMouseLeftButtonDown()
        {
            if (!IsSelected)
            {
                _parent.UnselectAll();
                IsSelected = true;
            }
        }

        /// <summary>
        /// Accepts moving the collection's own boxes within it; true when it decided the drag,
        /// false to leave the payload to the caller.
        /// </summary>
        public bool DragOver(FrameworkElement view, DragEventArgs e)
        {
            var moveData = e.Data.GetData(typeof(List<IMovable>)) as IList<IMovable>;
            if (moveData != null && moveData.Count > 0 && moveData.All(m => _items.Contains(m as IVenueObject)))
            {
                e.Effects = DragDropEffects.Move;
                return true;
            }
            return false;
        }
        #endregion

        public override void Dispose()
        {
            _events.Unsubscribe(this);
            DisposeCells();
            base.Dispose();
        }
    }
}
