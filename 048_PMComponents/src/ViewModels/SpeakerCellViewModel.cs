/*
 * Drives one speaker cell in a stacked grid of speaker boxes: it exposes the cell's size,
 * position, circuit jumpers, circuit buses, picker buttons and colours as bindable properties.
 * Nearly every answer is computed on demand by asking the container view model (ContainerVM) about
 * the cell's stack and slot, so the cell itself holds little state beyond its location, cached
 * colours and two visibility caches. While option or mute selection is suspended, the connector
 * and circuit visibilities are computed once and cached until a callback registered with
 * BatchProcessingSuspendAction clears them. In mute or signal-generator modes, the picker and
 * toggle setters mute, unmute or switch signal generation on a whole circuit instead of changing
 * circuit wiring. RefreshCellBindings re-raises change notifications for the computed properties
 * and recomputes the four colour properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Components.Interfaces;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Point = System.Drawing.Point;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// A cell is identified by Location, where X is the stack and Y is the slot within that stack;
    /// the side flag used across the circuiting members selects the primary (1, false) or alternate
    /// (2, true) jumper and bus.
    /// </summary>
    public class SpeakerCellViewModel : PropertyChangedBase, IBlockMouseCapture, IMyParentHandlesSelection
    {
        #region Constants
        /// <summary>
        /// Added to Height for CircuitJumperHeight, and used as the bus stroke thickness when the
        /// cell's bus is needed.
        /// </summary>
        private const double CircuitLineMargin = 20;
        protected const int BusWidth = 96;
        /// <summary>
        /// Bus stroke thickness used when no bus is needed and the container is not mirrored.
        /// </summary>
        protected const int WireSeparation = 16;
        #endregion

        #region Private Members
        /// <summary>
        /// Holds the same container as ContainerVM; the state machine used for mode checks is read
        /// through this field.
        /// </summary>
        private readonly SpeakerCollectionBaseViewModel _parent;
        /// <summary>
        /// Starts as the container, but can be replaced through the explicit
        /// IMyParentHandlesSelection.Parent setter.
        /// </summary>
        private ISelectable _parentSelectable;
        /// <summary>
        /// Red marks a picker whose connection already exists, and green one that can still be
        /// made; both are shared by every cell.
        /// </summary>
        private static readonly Brush _redBrush = new SolidColorBrush(Color.FromRgb(0xFF, 0, 0));
        private static readonly Brush _greenBrush = new SolidColorBrush(Color.FromRgb(0x00, 0xAF, 0x00));
        /// <summary>
        /// Default wire colour, returned whenever no mute, signal or illegal-configuration colour
        /// applies.
        /// </summary>
        private static readonly Color _circuitColor = Color.FromRgb(70, 71, 71);
        private static readonly Color _illegalCircuitColor = Color.FromRgb(248, 98, 98);
        /// <summary>
        /// Backing fields for the four colour properties, written only through their setters by
        /// RefreshCircuitBusConnectorColors.
        /// </summary>
        private Color _circuitConnectorColor1;
        private Color _circuitConnectorColor2;
        private Color _circuitBusColor1;
        private Color _circuitBusColor2;
        private int _stackHeight;
        /// <summary>
        /// Cache of both connector visibilities, filled while selection is suspended; _ccv1 holds
        /// the alternate side and _ccv2 the primary side.
        /// </summary>
        private bool _circuitVisibilityCached;
        private bool _ccv1 = false;
        private bool _ccv2 = false;
        /// <summary>
        /// Cache of both circuit visibilities, filled by CacheVisibility while selection is
        /// suspended; _cv1 is the primary side and _cv2 the alternate side.
        /// </summary>
        private bool _visibilityCached;
        private Visibility _cv1, _cv2;
        /// <summary>
        /// Placeholder until the constructor stores the real stack and slot.
        /// </summary>
        private Point _location = new Point(-1, -1);
        private bool _circuitWithPrevious1Checked, _circuitWithLater1Checked;
        private bool _circuitWithPrevious2Checked, _circuitWithLater2Checked;
        #endregion

        /// <summary>
        /// Freezes the shared red brush once, before any instance reads it.
        /// </summary>
        static SpeakerCellViewModel()
        {
            _redBrush.Freeze();
            _redBrush.Freeze();
        }

        /// <summary>
        /// Location is written before Model and the circuit lookup because Stack and Slot are read
        /// from it; StackHeight goes through its setter, so a negative value is clamped to zero.
        /// </summary>
        public SpeakerCellViewModel(SpeakerCollectionBaseViewModel containerVM, IDeviceViewModel deviceModel, int stack, int slot, int stackHeight)
        {
            _parent = containerVM;
            _parentSelectable = containerVM;
            ContainerVM = containerVM;
            StackHeight = stackHeight;

            _location = new Point(stack, slot);
            NotifyOfPropertyChange(() => Location);
            NotifyOfPropertyChange(() => Background);

            Model = deviceModel;
            ContainerVM.GetCircuitAtPosition(Stack, Slot);
        }

        public SpeakerCollectionBaseViewModel ContainerVM { get; set; }
        /// <summary>
        /// Null when the container's model is not a CircuitableGriddedNodeCollection; only
        /// IsCircuitingRestrictedToOneBox guards against that case.
        /// </summary>
        private CircuitableGriddedNodeCollection _parentModel { get { return ContainerVM.Model as CircuitableGriddedNodeCollection; } }


        public IDeviceViewModel Model { get; set; }

        public int Height
        {
            // Falls back to a 600-wide by 200-high box when no device model is attached.
            get { return Model != null ? Model.ImageHeight : 200; }
        }

        public int Width
        {
            get { return Model != null ? Model.ImageWidth : 600; }
        }

        public int Stack
        {
            get { return Location.X; }
        }

        public int Slot
        {
            get { return Location.Y; }
        }

        public virtual NodeAddressWrapper NodeAddress
        {
            get
            {
                // Passive devices and cells without a model get no address, so bindings receive
                // null.
                return Model != null && !(Model is IPassiveDeviceViewModel) ? new NodeAddressWrapper(Model) : null;
            }
        }

        public virtual Point Location
        {
            get { return _location; }
            set
            {
                // Raises notifications only on a real change; Background is also re-raised because
                // it is bound per cell.
                if (_location != value)
                {
                    _location = value;
                    NotifyOfPropertyChange(() => Location);
                    NotifyOfPropertyChange(() => Background);
                }
            }
        }

        public int StackHeight
        {
            get
            {
                return _stackHeight;
            }
            set
            {
                // The change check compares the raw value before clamping, so assigning -5 twice
                // stores 0 each time and notifies both times.
                if (_stackHeight != value)
                {
                    _stackHeight = value;

                    if (_stackHeight < 0)
                        _stackHeight = 0;

                    NotifyOfPropertyChange(() => Background);
                }
            }
        }

        public virtual Brush Background
        {
            get { return TeltaNexApplication.AppBrush; }
        }

        public virtual Thickness BorderThickness
        {
            get
            {
                return new Thickness(6, 3, 6, 3);
            }
        }
        #region Circuiting
        public bool IsCustomCircuitMode
        {
            get
            {
                // True only when the top box circuit mode is Custom and the state machine is in
                // speaker placement or Both mode; picker buttons and custom connector rules depend
                // on this.
                return ContainerVM.TopBoxCircuitMode == BasicCircuitModes.Custom &&
                    (_parent.StateMachine.IsInMode(PMOfflineDesign.SpeakerPlacement) || _parent.StateMachine.IsInMode(PMOfflineDesign.Both));
            }
        }

        private bool IsCircuitingRestrictedToOneBox
        {
            get
            {
                // Any missing model, array or out-of-range stack or slot counts as not restricted,
                // so the index below cannot throw.
                if (_parentModel == null || _parentModel.GNCSpeakerModels == null || Stack >= _parentModel.GNCSpeakerModels.Length ||
                    _parentModel.GNCSpeakerModels[Stack] == null || Slot >= _parentModel.GNCSpeakerModels[Stack].Length)
                    return false;

                // Restriction applies only in custom circuit mode and only for the two listed
                // speaker model values.
                return IsCustomCircuitMode && (_parentModel.GNCSpeakerModels[Stack][Slot] == SpeakerModels.VTX_B35 ||
                    _parentModel.GNCSpeakerModels[Stack][Slot] == SpeakerModels.VTX_B28);
            }
        }

        public bool IsDF
        {
            get
            {
                return ContainerVM is DistributedFillViewModel;
            }
        }

        public Point GridLocation
        {
            get
            {
                // X is always 0; on a Left-oriented rack the slot is mirrored, so with 5 slots
                // slot 1 becomes row 5 - 1 - 1 = 3.
                var point = new Point(0, Slot);

                if (ContainerVM.CircuitGridModel.AssociatedRackOrientation == HouseOrientation.Left)
                    point.Y = ContainerVM.GetSlotCount(Stack) - Slot - 1;

                return point;
            }
        }

        // top box connector enabled
        public bool CircuitJumperEnabled1
        {
            get
            {
                return CircuitConnectorEnabled();
            }
        }

        // bottom box connector enabled
        public bool CircuitJumperEnabled2
        {
            get
            {
                return CircuitConnectorEnabled();
            }
        }

        /// <summary>
        /// Both jumpers share this rule: enabled while editing custom circuits, in signal-generator
        /// mode, or when muting is active without mute protection or solo selection.
        /// </summary>
        private bool CircuitConnectorEnabled()
        {
            var m = MuteMediator.Instance;
            return IsCustomCircuitMode || m.IsInSignalGeneratorMode || (m.IsUsedForMuting && !m.IsMuteProtectionEnabled && !m.IsSoloSelection);
        }

        // top box connector color
        public Color CircuitConnectorColor1
        {
            get { return _circuitConnectorColor1; }
            set
            {
                if (_circuitConnectorColor1 == value)
                    return;

                _circuitConnectorColor1 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CircuitConnectorColor1"));
            }
        }

        // bottom box connector color
        public Color CircuitConnectorColor2
        {
            get { return _circuitConnectorColor2; }
            set
            {
                if (_circuitConnectorColor2 == value)
                    return;

                _circuitConnectorColor2 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CircuitConnectorColor2"));
            }
        }

        /// <summary>
        /// When state colours can be shown, the side is ignored and the whole circuit's mute or
        /// signal-generation state decides the colour; a circuit without a bandpass keeps the
        /// default colour.
        /// </summary>
        public Color GetCircuitConnectorColor(bool isAltSide)
        {
            if (PMCircuitHelper.CanShowStateColor(_parent.StateMachine, MuteMediator.Instance))
            {
                var circuit = ContainerVM.GetCircuitAtPosition(Stack, Slot);

                if (!circuit.HasAssociatedBandpass)
                    return _circuitColor;

                //Which state (muting or siggen) will we be showing?
                if (_parent.StateMachine.IsInMode(PMModeFunctions.SignalGeneratorMode))
                    return MuteStateColors.MuteStateToColor(ContainerVM.GetCircuitSignalGenerationState(circuit));

                // Muting
                return MuteStateColors.MuteStateToColor(ContainerVM.GetCircuitMuteState(circuit));
            }

            //Display colors for illegal circuiting configurations
            if (isAltSide ? HasIllegalCircuitingConfiguration2 : HasIllegalCircuitingConfiguration1)
                return _illegalCircuitColor;

            return _circuitColor;
        }

        public static Color CircuitColor
        {
            get { return _circuitColor; }
        }

        // top connector bus color
        public Color CircuitBusColor1
        {
            get { return _circuitBusColor1; }
            set
            {
                if (_circuitBusColor1 == value)
                    return;

                _circuitBusColor1 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CircuitBusColor1"));
            }
        }

        // bottom connector bus color
        public Color CircuitBusColor2
        {
            get { return _circuitBusColor2; }
            set
            {
                if (_circuitBusColor2 == value)
                    return;

                _circuitBusColor2 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CircuitBusColor2"));
            }
        }

        /// <summary>
        /// The bus takes the colour of the connector that feeds it, so the connector colours must
        /// already be current.
        /// </summary>
        public Color GetCircuitBusColor(bool isAltSide)
        {
            var connectorColor = isAltSide ? CircuitConnectorColor2 : CircuitConnectorColor1;

            // A hidden bus always keeps the default colour.
            if ((isAltSide ? CircuitBusVisibility2 : CircuitBusVisibility1) == Visibility.Collapsed)
                return _circuitColor;

            // Outside mute mode, or with mute protection or solo selection active, the bus simply
            // matches this cell's connector.
            if (!_parent.StateMachine.IsInMode(PMModeFunctions.MuteMode) || MuteMediator.Instance.IsMuteProtectionEnabled ||
                MuteMediator.Instance.IsSoloSelection)
                return connectorColor;

            if (CircuitConnectorVisibility(isAltSide))
                return connectorColor;

            //Iterate through circuiting components in box above until we find an cell that the circuit below is connected to
            for (var i = Slot - 1; i >= 0; i--)
            {
                var j = i;
                var prevCell = ContainerVM.Stacks[Stack].Items.SingleOrDefault(c => c.Slot == j);

                // check for connector color
                if (prevCell != null && prevCell.CircuitConnectorVisibility(isAltSide))
                    return isAltSide ? prevCell.CircuitConnectorColor2 : prevCell.CircuitConnectorColor1;
            }

            // No connector found above, so the cell's own connector colour is used.
            return connectorColor;
        }

        public Visibility CircuitConnectorVisibility1
        {
            get { return CircuitConnectorVisibility(false) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility CircuitConnectorVisibility2
        {
            get { return CircuitConnectorVisibility(true) ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// During suspended option or mute selection both sides are computed once and reused; until
        /// ClearCache runs, later circuit changes are not reflected.
        /// </summary>
        private bool CircuitConnectorVisibility(bool isAltSide)
        {
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.OptionSelection)
                || SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.MuteSelection))
            {
                if (!_circuitVisibilityCached)
                {
                    _ccv1 = GetCircuitConnectorVisibility(true);
                    _ccv2 = GetCircuitConnectorVisibility(false);

                    _circuitVisibilityCached = true;
                    // Registers ClearCache with BatchProcessingSuspendAction under the
                    // CopyAndPaste type, which is the only place here that resets this cache.
                    BatchProcessingSuspendAction.AddMethod(ClearCache, SuspendAction.SuspendActionType.CopyAndPaste);
                }

                // The fields are stored swapped (_ccv1 is the alternate side), so this mapping
                // returns the matching side.
                return !isAltSide ? _ccv2 : _ccv1;
            }

            return GetCircuitConnectorVisibility(isAltSide);
        }

        /// <summary>
        /// Returns whether this cell draws a jumper on the given side; jumpers never appear when
        /// the stack is circuited individually or no neighbour shares the model.
        /// </summary>
        private bool GetCircuitConnectorVisibility(bool isAltSide)
        {
            if (IsIndividualCircuitsOrWrongModes(isAltSide))
                return false;

            if (IsCustomCircuitMode)
            {
                var deviceModel = Model as IPMDeviceBaseViewModel;

                // Non-mirrored custom mode places the jumper on the alternate side for rear-firing
                // boxes and on the primary side otherwise.
                if (!ContainerVM.IsMirrored && deviceModel != null)
                    return deviceModel.IsRearFiring ? isAltSide : !isAltSide;

                return CustomMirroredConnectorVisibility(isAltSide);
            }

            // Outside custom mode, a jumper appears when more than one speaker in the column
            // shares this cell's circuit.
            if (!ContainerVM.IsMirrored)
                return ContainerVM.CircuitGridModel.NumSpeakersOnSameCircuitInColumn(Stack, Slot) > 1;

            // Mirrored Connectors
            if (ContainerVM.GetSlotCount(Stack) <= 13)
            {
                if (isAltSide)
                    return false;

                return ContainerVM.CircuitGridModel.NumSpeakersOnSameCircuitInColumn(Stack, Slot) > 1;
            }
			
            int left, right;
            ContainerVM.GetLeftRightCenters(ContainerVM.CircuitGridModel.GetRowCount(Stack), out left, out right);

            // For larger mirrored stacks, slots between the right and left centre values use the
            // primary side, and slots outside that band use the alternate side. With left 7 and
            // right 6, slot 6 is primary and slot 3 is alternate.
            if (Slot <= left && Slot >= right && !isAltSide)
                return ContainerVM.CircuitGridModel.NumSpeakersOnSameCircuitInColumn(Stack, Slot) > 1;

            // there was a left-over extra jumper if there's an odd number of boxes on station
            return (Slot < right || Slot > left) && isAltSide && ContainerVM.CircuitGridModel.NumSpeakersOnSameCircuitInColumn(Stack, Slot) > 1;
        }

        /// <summary>
        /// Custom-mode jumper placement for mirrored stacks, following the same centre-band rule as
        /// the automatic case but without the shared-circuit count.
        /// </summary>
        private bool CustomMirroredConnectorVisibility(bool isAltSide)
        {
            var slotCount = ContainerVM.GetSlotCount(Stack);

            // In an odd-sized stack the middle slot gets no jumper; with 9 slots, slot 9 / 2 = 4
            // is skipped.
            if (slotCount % 2 != 0 && Slot == slotCount / 2)
                return false;

            if (slotCount <= 13)
                return !isAltSide;

            int left, right;
            ContainerVM.GetLeftRightCenters(ContainerVM.CircuitGridModel.GetRowCount(Stack), out left, out right);

            if (Slot <= left && Slot >= right && !isAltSide)
                return true;

            return (Slot < right || Slot > left) && isAltSide;
        }

        //
        // BUS CIRCUITS
        //

        public Visibility CircuitBusVisibility1
        {
            get { return CircuitBusVisibility(false) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility CircuitBusVisibility2
        {
            get { return CircuitBusVisibility(true) ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Decides whether a bus line is drawn below this cell on the given side; the last slot of
        /// a stack has none unless the container is a DistributedFillViewModel.
        /// </summary>
        public bool CircuitBusVisibility(bool isAltSide)
        {
            if (!IsDF && Slot == ContainerVM.GetSlotCount(Stack) - 1) // last speaker on the stack
                return false;

            if (IsCustomCircuitMode)
            {
                if (!ContainerVM.IsMirrored)
                {
                    // In non-mirrored custom mode a needed custom bus forces visibility; otherwise
                    // the general check below still runs.
                    if (ContainerVM.CustomCircuitBusNeeded(Stack, Slot, isAltSide))
                        return true;
                }
                else
                {
                    // Mirrored custom mode returns directly: the alternate side has a bus only on
                    // stacks larger than thirteen slots, and DistributedFill stacks have one
                    // everywhere except slot 0.
                    if (isAltSide)
                        return ContainerVM.GetSlotCount(Stack) > 13;

                    if (IsDF)
                        return Slot != 0;

                    int left, right;
                    ContainerVM.GetLeftRightCenters(ContainerVM.CircuitGridModel.GetRowCount(Stack), out left, out right);

                    // The upper bound is strict, unlike in the connector check, so a slot equal to
                    // the left centre falls through to the general rule.
                    if (Slot < left && Slot >= right)
                        return true;
                }
            }

            // The end slot that gets no bus is slot 0 for DistributedFill containers whose
            // orientation is not Left, and the last slot otherwise.
            int index = (IsDF && ContainerVM.AssociatedRackOrientation != HouseOrientation.Left ? 0 : ContainerVM.GetSlotCount(Stack) - 1);

            if (Slot == index)
                return false;

            if (ContainerVM.CircuitBusNeeded(Stack, Slot, isAltSide))
                return true;

            return false;
        }

        /// <summary>
        /// Callers pass the side flag as isRearFiring, so the side selects which orientation the
        /// same-model count matches.
        /// </summary>
        private bool IsIndividualCircuitsOrWrongModes(bool isRearFiring)
        {
            if (ContainerVM.IsStackCircuitedIndividually(Stack) && !IsCustomCircuitMode) // Bypass Circuiting
                return true;

            if (!ContainerVM.IsMirrored && ContainerVM.CircuitGridModel.NumSameSpeakerModelAndOrientation(Stack, Slot, isRearFiring) == 0) // Don't Circuit with different models. Custom Circuiting just gets no visibility
                return true;

            if (ContainerVM.IsMirrored && ContainerVM.CircuitGridModel.NumSameSpeakerModel(Stack, Slot) == 0) // Don't Circuit different models when mirrored
                return true;

            return false;
        }

        /// <summary>
        /// True only for stacked-on-end grids that are not on the left side; it swaps which side
        /// maps to which column and image.
        /// </summary>
        protected bool FlipSides { get { return ContainerVM.CircuitGridModel.IsStackedOnEnd && !ContainerVM.CircuitGridModel.IsLeftSide; } }

        /// <summary>
        /// Resets both caches so the next read recomputes them.
        /// </summary>
        private void ClearCache()
        {
            _visibilityCached = false;
            _circuitVisibilityCached = false;
        }

        /// <summary>
        /// The flag is set before computing, and ClearCache is registered with the same
        /// CopyAndPaste batch type as the connector cache.
        /// </summary>
        private void CacheVisibility()
        {
            _visibilityCached = true;
            _cv1 = GetCircuitVisibility(false);
            _cv2 = GetCircuitVisibility(true);

            BatchProcessingSuspendAction.AddMethod(ClearCache, SuspendAction.SuspendActionType.CopyAndPaste);
        }

        public Visibility CircuitVisibility1
        {
            get
            {
                return CircuitVisibility(false);
            }
        }

        public Visibility CircuitVisibility2
        {
            get
            {
                return CircuitVisibility(true);
            }
        }

        private Visibility CircuitVisibility(bool isAltSide)
        {
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.OptionSelection)
                || SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.MuteSelection))
            {
                if (!_visibilityCached)
                    CacheVisibility();

                return !isAltSide ? _cv1 : _cv2;
            }

            return GetCircuitVisibility(isAltSide);
        }

        /// <summary>
        /// When circuiting is restricted to one box, a visible circuit column becomes Hidden rather
        /// than Collapsed, so it still takes layout space for the jumpers.
        /// </summary>
        private Visibility GetCircuitVisibility(bool isAltSide)
        {
            var visibility = GetUnrestrictedCircuitVisibility(isAltSide);

            if (IsCircuitingRestrictedToOneBox && visibility == Visibility.Visible)
                return Visibility.Hidden; //Leave space for drawing jumpers even though hidden

            return visibility;
        }

        private Visibility GetUnrestrictedCircuitVisibility(bool isAltSide)
        {
            if (!isAltSide)
            {
                // The primary side is always shown while editing custom circuits; otherwise it
                // needs a shared circuit in this stack.
                if (ContainerVM.TopBoxCircuitMode != BasicCircuitModes.Custom ||
                    (!_parent.StateMachine.IsInMode(PMOfflineDesign.SpeakerPlacement) && !_parent.StateMachine.IsInMode(PMOfflineDesign.Both)))
                {
                    if (!ContainerVM.HasSharedCircuits(Stack, false))
                        return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }

            if (ContainerVM.IsMirrored)
            {
                // The mirrored alternate side needs more than thirteen slots, plus either Custom
                // mode or a shared circuit on that side.
                if (ContainerVM.GetSlotCount(Stack) <= 13 || (_parentModel.TopBoxCircuitMode != BasicCircuitModes.Custom && !ContainerVM.HasSharedCircuits(Stack, true)))
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }

            // A non-mirrored alternate side appears only in Custom mode, and only with shared
            // circuits or gangable rear-firing boxes in the column.
            if (_parentModel.TopBoxCircuitMode == BasicCircuitModes.Custom)
            {
                if (ContainerVM.HasSharedCircuits(Stack, true) || _parentModel.HasGangableRearFiringBoxesInColumn(Stack))
                    return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        // GSOE COLUMNS
        public bool IsGsoeColumn0Visible
        {
            // Column 0 normally shows the primary side and column 2 the alternate side; FlipSides
            // swaps them. Visible checks need Visible, while Reserved below also counts Hidden.
            get { return (CircuitVisibility1 == Visibility.Visible && !FlipSides) || (CircuitVisibility2 == Visibility.Visible && FlipSides); }
        }

        public bool IsGsoeColumn2Visible
        {
            get { return (CircuitVisibility2 == Visibility.Visible && !FlipSides) || (CircuitVisibility1 == Visibility.Visible && FlipSides); }
        }

        public bool IsGsoeColumn0Reserved
        {
            get { return (CircuitVisibility1 != Visibility.Collapsed && !FlipSides) || (CircuitVisibility2 != Visibility.Collapsed && FlipSides); }
        }

        public bool IsGsoeColumn2Reserved
        {
            get { return (CircuitVisibility2 != Visibility.Collapsed && !FlipSides) || (CircuitVisibility1 != Visibility.Collapsed && FlipSides); }
        }

        /// <summary>
        /// The getter reports whether a bus is needed below this cell; the setter ignores the bound
        /// value and only toggles mute or signal-generation state when those modes allow it.
        /// </summary>
        public bool CircuitingButtonToggle1
        {
            get { return ContainerVM.CircuitBusNeeded(Stack, Slot, false); }
            set { CircuitButtonToggleMutingOrSigGen(false); }
        }

        public bool CircuitingButtonToggle2
        {
            get { return ContainerVM.CircuitBusNeeded(Stack, Slot, true); }
            set { CircuitButtonToggleMutingOrSigGen(true); }
        }

        /// <summary>
        /// In mute or signal-generator mode the click toggles circuit state and the checked value
        /// is not stored; otherwise the value is stored and the circuit link is toggled.
        /// </summary>
        public bool CircuitWithPrevious1Checked
        {
            get { return _circuitWithPrevious1Checked; }
            set
            {
                if (CircuitButtonToggleMutingOrSigGen(false))
                    return;

                _circuitWithPrevious1Checked = value;
                CircuitWithPrevious(false);
            }
        }

        public bool CircuitWithLater1Checked
        {
            get { return _circuitWithLater1Checked; }
            set
            {
                if (CircuitButtonToggleMutingOrSigGen(false))
                    return;

                _circuitWithLater1Checked = value;
                CircuitWithLater(false);
            }
        }

        public bool CircuitWithPrevious2Checked
        {
            get { return _circuitWithPrevious2Checked; }
            set
            {
                if (CircuitButtonToggleMutingOrSigGen(true))
                    return;

                _circuitWithPrevious2Checked = value;
                CircuitWithPrevious(true);
            }
        }

        public bool CircuitWithLater2Checked
        {
            get { return _circuitWithLater2Checked; }
            set
            {
                if (CircuitButtonToggleMutingOrSigGen(true))
                    return;

                _circuitWithLater2Checked = value;
                CircuitWithLater(true);
            }
        }

        public bool HasSharedCircuit1 { get { return ContainerVM.HasSharedCircuit(Stack, Slot, false); } }
        public bool HasSharedCircuit2 { get { return ContainerVM.HasSharedCircuit(Stack, Slot, true); } }

        /// <summary>
        /// Returns false, changing nothing, while in placement or Both modes, when neither mute
        /// mode nor signal generation is active, or when mute protection is on. The &amp;&amp;
        /// clause binds before the surrounding ||.
        /// </summary>
        protected bool CircuitButtonToggleMutingOrSigGen(bool isRightSide)
        {
            if (_parent.StateMachine.IsInMode(PMOfflineDesign.SpeakerPlacement) ||
                _parent.StateMachine.IsInMode(PMOfflineDesign.Both) ||
                !_parent.StateMachine.IsInMode(PMModeFunctions.MuteMode) && !MuteMediator.Instance.IsInSignalGeneratorMode ||
                MuteMediator.Instance.IsMuteProtectionEnabled)
                return false;

            var connector = isRightSide ? CircuitConnectorVisibility2 : CircuitConnectorVisibility1;

            // A cell with a visible connector acts on its own circuit; otherwise it acts on the
            // circuit whose connector above feeds this cell's bus, which may be null.
            var circuit = connector == Visibility.Visible ? ContainerVM.GetCircuitAtPosition(Stack, Slot) :
                       GetBusCircuit(Stack, Slot, isRightSide);

            ToggleCircuitMuteOrSigGenStates(circuit);

            // After the toggle the container recomputes circuit colours so the new state is drawn.
            ContainerVM.UpdateCircuitColors();

            return true;
        }

        /// <summary>
        /// Links when no connection exists and unlinks when one does; the stored checked value does
        /// not affect the result.
        /// </summary>
        private void CircuitWithPrevious(bool isAltSide)
        {
            var hasConnection = ContainerVM.HasPreviousCellConnection(Stack, Slot, isAltSide);
            ContainerVM.CircuitThisCellWithPrevious(Stack, Slot, isAltSide, true, !hasConnection);
        }

        private void CircuitWithLater(bool isAltSide)
        {
            var hasConnection = ContainerVM.HasLaterCellConnection(Stack, Slot, isAltSide);
            // The same container call handles both directions; false selects the later cell
            // instead of the previous one.
            ContainerVM.CircuitThisCellWithPrevious(Stack, Slot, isAltSide, false, !hasConnection);
        }

        public Visibility CircuitPickerVisPrev1
        {
            get { return CircuitPickerVisibility(true, false); }
        }

        public Visibility CircuitPickerVisPrev2
        {
            get { return CircuitPickerVisibility(true, true); }
        }

        public Visibility CircuitPickerVisLater1
        {
            get { return CircuitPickerVisibility(false, false); }
        }

        public Visibility CircuitPickerVisLater2
        {
            get { return CircuitPickerVisibility(false, true); }
        }

        /// <summary>
        /// Order matters: restriction, custom mode and a visible jumper are all required before any
        /// direction is considered; slot 0 never shows a previous picker.
        /// </summary>
        public Visibility CircuitPickerVisibility(bool isPrev, bool isAltSide)
        {
            if (IsCircuitingRestrictedToOneBox)
                return Visibility.Collapsed;

            if (!IsCustomCircuitMode || (Slot == 0 && isPrev))
                return Visibility.Collapsed;

            // Make sure coicuit jumper is visible.
            if (!CircuitConnectorVisibility(isAltSide))
                return Visibility.Collapsed;

            // Mirrored stacks show only the later picker in the lower half and only the previous
            // picker in the upper half; with 10 slots, slot 3 shows later and slot 5 shows
            // previous.
            if (ContainerVM.IsMirrored)
            {
                if (Slot < ContainerVM.GetSlotCount(Stack) / 2)
                    return !isPrev ? Visibility.Visible : Visibility.Collapsed;

                return !isPrev ? Visibility.Collapsed : Visibility.Visible;
            }

            var circuitBusIsVisible = isAltSide ? CircuitVisibility2 == Visibility.Visible : CircuitVisibility1 == Visibility.Visible;
            // The custom bus checked for a previous picker is the one in the slot above; for a
            // later picker it is this cell's own bus.
            var index = isPrev && Slot != 0 ? Slot - 1 : Slot;

            // On a DistributedFill container not on the left side, the bus below is checked
            // instead, and the last slot gets no later picker.
            if (IsDF && !ContainerVM.CircuitGridModel.IsLeftSide)
            {
                var rightmost = ContainerVM.GetSlotCount(Stack) - 1;
                index = Slot == rightmost ? Slot : Slot + 1;

                if (!isPrev && Slot == rightmost)
                    return Visibility.Collapsed;
            }

            var customCircuitBusIsNeeded = ContainerVM.CustomCircuitBusNeeded(Stack, index, isAltSide);

            // Both the circuit column and the custom bus must be visible, otherwise the picker is
            // collapsed.
            if (!(circuitBusIsVisible && customCircuitBusIsNeeded))
                return Visibility.Collapsed;

            return Visibility.Visible;
        }

        public string CircuitPickerImageSourcePrev1
        {
            get { return CircuitPickerImageSource(true, false); }
        }

        public string CircuitPickerImageSourceLater1
        {
            get { return CircuitPickerImageSource(false, false); }
        }

        public string CircuitPickerImageSourcePrev2
        {
            get { return CircuitPickerImageSource(true, true); }
        }

        public string CircuitPickerImageSourceLater2
        {
            get { return CircuitPickerImageSource(false, true); }
        }

        public string CircuitPickerImageSource(bool isPrev, bool isAltSide)
        {
            // Uses the alternate image when exactly one of the side flag and FlipSides is set; the
            // side only picks the image set, while the connect or disconnect choice depends on the
            // direction.
            var useAltImage = isAltSide && !FlipSides || !isAltSide && FlipSides;

            if (isPrev)
            {
                if (useAltImage)
                {
                    if (!IsCircuitedWithPrevious)
                        return "Resources/Misc/ConnectAlt.png";

                    return "Resources/Misc/DisconnectAlt.png";
                }
                else
                {
                    if (!IsCircuitedWithPrevious)
                        return "Resources/Misc/Connect.png";

                    return "Resources/Misc/Disconnect.png";
                }
            }

            if (useAltImage)
            {
                if (!IsCircuitedWithLater)
                    return "Resources/Misc/ConnectAlt.png";

                return "Resources/Misc/DisconnectAlt.png";
            }

            if (!IsCircuitedWithLater)
                return "Resources/Misc/Connect.png";

            return "Resources/Misc/Disconnect.png";
        }

        public Brush CircuitButtonBackgroundPrev1
        {
            get { return CircuitButtonBackground(true, false); }
        }

        public Brush CircuitButtonBackgroundLater1
        {
            get { return CircuitButtonBackground(false, false); }
        }

        public Brush CircuitButtonBackgroundPrev2
        {
            get { return CircuitButtonBackground(true, true); }
        }

        public Brush CircuitButtonBackgroundLater2
        {
            get { return CircuitButtonBackground(false, true); }
        }

        /// <summary>
        /// Only the direction affects the brush: red when the cell is already linked in that
        /// direction, green otherwise, matching the Disconnect and Connect images.
        /// </summary>
        public Brush CircuitButtonBackground(bool isPrev, bool isAltSide)
        {
            if (isPrev)
                return IsCircuitedWithPrevious ? _redBrush : _greenBrush;

            return IsCircuitedWithLater ? _redBrush : _greenBrush;
        }

        /// <summary>
        /// Toggles a bus link; in non-mirrored stacks the new state is the inverse of whether a bus
        /// is currently needed below this cell.
        /// </summary>
        protected void CircuitedWithAnotherToggle(Visibility connectorVisibility, bool hasSharedCircuits, bool isAltSide)
        {
            var prevState = ContainerVM.CircuitBusNeeded(Stack, Slot, isAltSide);

            if (!ContainerVM.IsMirrored)
            {
                if (connectorVisibility == Visibility.Visible)
                    ContainerVM.CircuitThisCell(Stack, Slot, isAltSide, !prevState);
                else
                {
                    // Without its own connector, the cell looks for a cell with a visible
                    // connector, starting at the slot above and advancing by slot number, and
                    // toggles the circuit at that slot.
                    var slot = Slot - 1;
                    SpeakerCellViewModel _prevCell = null;

                    while (slot >= 0 && slot < ContainerVM.GetSlotCount(Stack))
                    {
                        _prevCell = ContainerVM.Stacks[Stack].Items[slot];

                        if (_prevCell != null && _prevCell.CircuitConnectorVisibility(isAltSide))
                            break;

                        slot++;
                    }

                    if (_prevCell != null)
                        ContainerVM.CircuitThisCell(Stack, slot, isAltSide, !prevState);
                }
            }
            else
                ContainerVM.CircuitThisCell(Stack, Slot, isAltSide, !hasSharedCircuits);
        }

        /// <summary>
        /// Finds the nearest cell above whose connector is visible on the given side and returns
        /// the grid circuit at that slot index; returns null if none exists, which the toggle then
        /// ignores.
        /// </summary>
        private ICircuit GetBusCircuit(int stack, int slot, bool isRightSide)
        {
            for (var i = slot - 1; i >= 0; i--)
            {
                var j = i;
                var prevCell = ContainerVM.Stacks[stack].Items.SingleOrDefault(c => c.Slot == j);

                if (prevCell != null && (isRightSide ? prevCell.CircuitConnectorVisibility2 : prevCell.CircuitConnectorVisibility1) == Visibility.Visible)
                    return ContainerVM.CircuitGridModel.Circuits[i];
            }

            return null;
        }

        /// <summary>
        /// Base cells draw no geometry; these virtual members return null until overridden.
        /// </summary>
        public virtual Geometry CircuitConnectorGeometry1
        {
            get { return null; }
        }

        public virtual Geometry CircuitConnectorGeometry2
        {
            get { return null; }
        }

        public virtual Geometry CircuitBusGeometry1
        {
            get { return null; }
        }

        public virtual Geometry CircuitBusGeometry2
        {
            get { return null; }
        }

        public virtual int CircuitWidthPlusMargin
        {
            get { return 116; }
        }

        /// <summary>
        /// Applies a whole-circuit toggle: a mixed circuit is treated like an unmuted one, so a
        /// first click always mutes all of it. Other state values change nothing.
        /// </summary>
        private void ToggleCircuitMuteOrSigGenStates(ICircuit circuit)
        {
            if (circuit == null)
                return;

            if (MuteMediator.Instance.IsUsedForMuting)
            {
                var state = ContainerVM.GetCircuitMuteState(circuit);

                //Mute All or UnMute All
                switch (state)
                {
                    case MuteStates.UnMuted:
                    case MuteStates.Mixed: MuteAllCircuitBandpasses(circuit, true); break;
                    case MuteStates.Muted: MuteAllCircuitBandpasses(circuit, false); break;
                }
            }
            else if (MuteMediator.Instance.IsInSignalGeneratorMode)
            {
                var state = ContainerVM.GetCircuitSignalGenerationState(circuit);

                // In signal-generator mode the same state names map inversely: UnMuted or Mixed
                // turns generation off on every bandpass, and Muted turns it on.
                switch (state)
                {
                    case MuteStates.UnMuted:
                    case MuteStates.Mixed: SetSignalGeneratorStateForAllCircuitBandpasses(circuit, false); break;
                    case MuteStates.Muted: SetSignalGeneratorStateForAllCircuitBandpasses(circuit, true); break;
                }
            }
        }

        private void SetSignalGeneratorStateForAllCircuitBandpasses(ICircuit circuit, bool state)
        {
            // Changes every bandpass inside a MuteSelection suspension, so visibility reads use
            // the cache; a single notification follows once the scope ends.
            using (new SuspendAction(SuspendAction.SuspendActionType.MuteSelection))
                circuit.Bandpasses.ForEach(bp => bp.IsSignalGenerationOn = state);

            MuteMediator.Instance.NotifyOfSignalGenerationChange();
        }

        private void MuteAllCircuitBandpasses(ICircuit circuit, bool doMute)
        {
            // Mutes or unmutes every bandpass under an OptionSelection suspension, then raises one
            // MutingChange rather than one per bandpass.
            using (new SuspendAction(SuspendAction.SuspendActionType.OptionSelection))
            {
                if (doMute)
                    circuit.Bandpasses.ForEach(bp => bp.SetMuteValue(true));
                else
                    circuit.Bandpasses.ForEach(bp => bp.SetMuteValue(false));
            }

            MuteMediator.Instance.MutingChange();
        }

        /// <summary>
        /// Scans slots 0 to Slot-1 (Location.Y is the slot) and stops at the first one sharing this
        /// cell's circuit; slot 0 is never circuited with a previous cell.
        /// </summary>
        public bool IsCircuitedWithPrevious
        {
            get
            {
                int i = 0;

                while (i < Location.Y)
                {
                    if (ContainerVM.AreInSameCircuit(Stack, Slot, Stack, i))
                        return true;

                    i++;
                }

                return false;
            }
        }

        public bool IsCircuitedWithLater
        {
            get
            {
                // Scans every slot below this one to the stack's slot count; the last slot always
                // returns false.
                int i = Slot + 1;
                int rowCount = ContainerVM.GetSlotCount(Stack);

                while (i < rowCount)
                {
                    if (ContainerVM.AreInSameCircuit(Stack, Slot, Stack, i))
                        return true;

                    i++;
                }

                return false;
            }
        }

        public bool HasIllegalCircuitingConfiguration1 { get { return HasIllegalCircuitingConfiguration(CircuitingButtonToggle1, HasSharedCircuit1, false); } }
        public bool HasIllegalCircuitingConfiguration2 { get { return HasIllegalCircuitingConfiguration(CircuitingButtonToggle2, HasSharedCircuit2, true); } }

        /// <summary>
        /// Only Custom mode is checked, and only when this cell links downward or shares a circuit.
        /// </summary>
        private bool HasIllegalCircuitingConfiguration(bool isCircuitedWithAnotherBelow, bool hasSharedCircuit, bool isRightSide)
        {
            if (_parentModel.TopBoxCircuitMode != BasicCircuitModes.Custom || (!isCircuitedWithAnotherBelow && !hasSharedCircuit))
                return false;

            // A downward link counts the speakers on the bus circuit, otherwise those on the same
            // circuit in the column; with 5 speakers and a maximum of 4, the side is flagged
            // illegal.
            var numSpeakersOnCircuit = isCircuitedWithAnotherBelow ? ContainerVM.GetNumSpeakersOnBusCircuit(Stack, Slot, isRightSide) :
                                       ContainerVM.CircuitGridModel.NumSpeakersOnSameCircuitInColumn(Stack, Slot);

            var maxAmpsPerCircuit = SpeakerArrayHelpers.GetMaximumNumberOfBoxesAllowed(ContainerVM.GetCircuitAtPosition(Stack, Slot));

            return numSpeakersOnCircuit > maxAmpsPerCircuit;
        }

        public double CircuitJumperHeight
        {
            // A 200-high box gives a 220-high jumper.
            get { return Height + CircuitLineMargin; }
        }

        public double CircuitJumperOffset
        {
            // this is the sum of the  heights of all boxes above or equal this one (halve the Height for half of the position of this cell)
            get
            {
                // Returns 0 when the container or the stack's first item is missing; any gap in
                // the stack also returns 0 rather than a partial sum.
                if (ContainerVM == null || ContainerVM.GetItemAtPosition(Stack, 0) == null)
                    return 0;

                var sum = 0.0;

                for (int slot = 0; slot <= Slot; slot++)
                {
                    var currentItem = ContainerVM.GetItemAtPosition(Stack, slot);

                    if (currentItem == null)
                        return 0;

                    var height = currentItem.ItemHeight;

                    // Item heights 100, 80 and 60 give slot 2 an offset of 100 + 80 + 60/2 = 210.
                    if (slot == Slot) // divide the height of this item by two to get the midpoint of the passive-active speaker line
                        height /= 2;

                    sum += height;
                }

                return sum;
            }
        }

        public int BusStrokeThickness1 // top stroke color
        {
            // Mirrored stacks always use 8; otherwise the stroke is 20 when a bus is needed and 16
            // when not.
            get { return ContainerVM.IsMirrored ? 8 : (CircuitingButtonToggle1 ? (int)CircuitLineMargin : WireSeparation); }
        }

        public int BusStrokeThickness2 // bottom stroke color
        {
            get
            {
                return ContainerVM.IsMirrored ? 8 : (CircuitingButtonToggle2 ? (int)CircuitLineMargin : WireSeparation);
            }
        }

        #region pseudo-Checkerboard Offset Properties

        public Thickness CenterCellMargin
        {
            get
            {
                // slotWidth starts at int.MinValue so the first item always sets the maximum.
                int slotWidth = int.MinValue;
                int cellWidth = 0;

                for (int slot = 0; slot < ContainerVM.GetSlotCount(Stack); slot++)
                {
                    var currentItem = ContainerVM.GetItemAtPosition(Stack, slot);

                    if (currentItem == null)
                        return default(Thickness);

                    var width = (int)currentItem.ItemWidth;

                    if (slot == Slot)
                        cellWidth = width;

                    if (width > slotWidth)
                        slotWidth = width;
                }

                // Left-pads narrower boxes to centre them under the widest one; widths 600 and 500
                // give the 500 cell a 50 margin. Any missing item gives a zero margin.
                return new Thickness((slotWidth - cellWidth) / 2.0, 0, 0, 0);
            }
        }

        #endregion

        public Transform StackedOnEndTransform
        {
            get { return ContainerVM.StackedOnEndTransform; }
        }

        public Transform StackedOnEndTransformInverse
        {
            // The cast yields null if the inverse is not a MatrixTransform.
            get { return ContainerVM.StackedOnEndTransform.Inverse as MatrixTransform; }
        }

        #endregion

        /// <summary>
        /// Re-raises every computed binding, because none of them notify on their own when circuits
        /// change; the column properties are refreshed only for stacked-on-end grids.
        /// </summary>
        public virtual void RefreshCellBindings(bool isStackedOnEnd)
        {
            NotifyOfPropertyChange(() => CircuitJumperOffset);
            NotifyOfPropertyChange(() => CenterCellMargin);
            NotifyOfPropertyChange(() => CircuitVisibility1);
            NotifyOfPropertyChange(() => CircuitVisibility2);

            // BusCircuit Things
            NotifyOfPropertyChange(() => HasSharedCircuit1);
            NotifyOfPropertyChange(() => HasSharedCircuit2);
            NotifyOfPropertyChange(() => CircuitingButtonToggle1);
            NotifyOfPropertyChange(() => CircuitingButtonToggle2);
            NotifyOfPropertyChange(() => CircuitConnectorVisibility1);
            NotifyOfPropertyChange(() => CircuitConnectorVisibility2);
            NotifyOfPropertyChange(() => CircuitBusVisibility1);
            NotifyOfPropertyChange(() => CircuitBusVisibility2);
            // Colours are set through their setters here, which raise their own notifications only
            // when a colour actually changes.
            RefreshCircuitBusConnectorColors();
            NotifyOfPropertyChange(() => HasIllegalCircuitingConfiguration1);
            NotifyOfPropertyChange(() => HasIllegalCircuitingConfiguration2);
            NotifyOfPropertyChange(() => CircuitJumperEnabled1);
            NotifyOfPropertyChange(() => CircuitJumperEnabled2);
            NotifyOfPropertyChange(() => BusStrokeThickness1);
            NotifyOfPropertyChange(() => BusStrokeThickness2);
            NotifyOfPropertyChange(() => CircuitConnectorGeometry1);
            NotifyOfPropertyChange(() => CircuitConnectorGeometry2);
            NotifyOfPropertyChange(() => CircuitBusGeometry1);
            NotifyOfPropertyChange(() => CircuitBusGeometry2);

            NotifyOfPropertyChange(() => CircuitPickerImageSourcePrev1);
            NotifyOfPropertyChange(() => CircuitPickerImageSourceLater1);
            NotifyOfPropertyChange(() => CircuitPickerImageSourcePrev2);
            NotifyOfPropertyChange(() => CircuitPickerImageSourceLater2);
            NotifyOfPropertyChange(() => CircuitPickerVisPrev1);
            NotifyOfPropertyChange(() => CircuitPickerVisPrev2);
            NotifyOfPropertyChange(() => CircuitPickerVisLater1);
            NotifyOfPropertyChange(() => CircuitPickerVisLater2);
            NotifyOfPropertyChange(() => CircuitPickerImageSourcePrev1);

            NotifyOfPropertyChange(() => GridLocation);

            if (isStackedOnEnd)
            {
                NotifyOfPropertyChange(() => IsGsoeColumn0Visible);
                NotifyOfPropertyChange(() => IsGsoeColumn2Visible);
                NotifyOfPropertyChange(() => IsGsoeColumn0Reserved);
                NotifyOfPropertyChange(() => IsGsoeColumn2Reserved);
            }
        }

        /// <summary>
        /// Connector colours are set first because GetCircuitBusColor reads this cell's connector
        /// colours and those of cells above.
        /// </summary>
        public void RefreshCircuitBusConnectorColors()
        {
            CircuitConnectorColor1 = GetCircuitConnectorColor(false);
            CircuitConnectorColor2 = GetCircuitConnectorColor(true);
            CircuitBusColor1 = GetCircuitBusColor(false);
            CircuitBusColor2 = GetCircuitBusColor(true);
        }

        /// <summary>
        /// Explicit implementation, so the selection parent is reachable only through the interface
        /// and can differ from ContainerVM.
        /// </summary>
        ISelectable IMyParentHandlesSelection.Parent
        {
            get { return _parentSelectable; }
            set { _parentSelectable = value; }
        }
    }
}
