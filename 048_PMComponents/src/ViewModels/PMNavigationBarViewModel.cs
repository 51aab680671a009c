/*
 * Backs a navigation bar pane that offers zoom, zoom-to-fit, preset diagnostic text, mode flags
 * and commands that align or space the selected groups on the active surface. Event aggregator
 * messages, state machine mode changes and node events mostly just raise property-change
 * notifications, and the zoom-to-fit refresh is deferred through IdleMethodManager.Queue. Each
 * SelectionEvent rebuilds the selection caches. The align and spacing commands turn
 * _selectedGroups into per-element deltas through LayoutHelper, and Move then hands them to
 * MoveElements, which finds each group's venue object and moves it through Placement. Node event
 * handlers are attached in the constructor, re-attached on workspace change once the view has
 * loaded, and detached in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Controls;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using PMAccessControl;
using PMComponents.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using Utilities;
using Utilities.Canvases;
using Caliburn.Micro;
using Infragistics.Windows.DockManager;

namespace PMComponents.ViewModels
{
    public class PMNavigationBarViewModel : AuxiliaryScreen, INavigationElement, IToolSupport, IDependency, IDisposable, IWindowViewModel,
        IHaveDockingPrecedence, IHaveDefaultState, IHandle<WorkspaceChangedMessage>, IHandleModeChanged<IModeEnteredMessage>,
        IHandleModeChanged<IModeLeftMessage>, IHandle<IActiveSurface>, IReapOnlyOnApplicationClose, IHandle<PMBandpassSelectionChangeEvent>,
        IHandleModeChanged<IModeChangedMessage>, IAlign, ISpace, IHandle<FileNewEvent>, IHandle<SelectionEvent>
    {
        private readonly ISurfaceFactory _vmFactory;
        private readonly IWindowRemote _remote;
        private readonly IWindowGovernor _windowGovernor;
        private readonly INodeEvents _nodeEvents;
        private readonly IActiveDocumentTracker _activeDocumentTracker;
        private readonly ISpeakerTuningMediator _speakerTuningMediator;
        private readonly IEventAggregator _events;
        private readonly IStateMachine _stateMachine;
        private readonly IPMVenueItemMediator _pmVenueItemMediater;

        // Settings
        private bool _isViewLoaded = false;
        /// <summary>
        /// Selection caches, all cleared and refilled on every SelectionEvent; the alignment
        /// commands and CanAlign read only _selectedGroups.
        /// </summary>
        private List<IDeviceViewModel> _selectedDevices = new List<IDeviceViewModel>();
        private List<IAddressableDevice> _addresssableSelectedDevices = new List<IAddressableDevice>();
        private List<INodeOperations> _selectedNodes = new List<INodeOperations>();
        private List<object> _selectedItems = new List<object>();
        private List<IAlignable<Point>> _selectedGroups = new List<IAlignable<Point>>();
        /// <summary>
        /// Fallback spacing that GetSpace returns when the smallest computed gap is zero, or when
        /// fewer than two groups are selected.
        /// </summary>
        private const int ElementSpacing = 10;
        private const int MinusOne = -1;
        private const int Zero = 0;
        /// <summary>
        /// GetSpace divides each horizontal gap by 4 and each vertical gap by 2 before taking the
        /// minimum.
        /// </summary>
        private const int HorizontalSpaceDivisor = 4;
        private const int VerticalSpaceDivisor = 2;

        /// <summary>
        /// The constructor validates its dependencies, subscribes to the listed workflow, design,
        /// online and mode-function modes so the mode handlers are called, attaches the node event
        /// handlers and registers with the event aggregator for the IHandle messages.
        /// </summary>
        public PMNavigationBarViewModel(ISurfaceFactory vmfactory, ICommonRemoteFactory commonRemoteFactory, IWindowGovernor windowGovernor,
            INodeEvents nodeEvents, IActiveDocumentTracker activeDocumentTracker, ISpeakerTuningMediator speakerTuningMediator, IEventAggregator events,
            IStateMachine stateMachine, IPMVenueItemMediator pmVenueItemMediater)
        {
            GuardClause.Confirm("PMNavigationBarViewModel", vmfactory, commonRemoteFactory, windowGovernor, nodeEvents, activeDocumentTracker, speakerTuningMediator, events, stateMachine);

            // Dependency settings
            _vmFactory = vmfactory;
            _windowGovernor = windowGovernor;
            _nodeEvents = nodeEvents;
            // The remote gets this view model through a lambda, so it reaches the fully built
            // instance when it asks for it.
            _remote = commonRemoteFactory.CreateRemote(() => this);

            //PM
            _stateMachine = stateMachine;
            _pmVenueItemMediater = pmVenueItemMediater;

            //Mode enums
            _stateMachine.Subscribe(this, PMRootWorkflow.OfflineWorkflowMode);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowWorkflowMode);
            _stateMachine.Subscribe(this, PMRootModeFunctions.PMModeFunctionsMode);
            _stateMachine.Subscribe(this, PMOfflineDesign.OfflineDesignMode);

            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreshowMode);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PostshowMode);

            _stateMachine.Subscribe(this, PMOnlineControl.ConnectedMode);
            _stateMachine.Subscribe(this, PMOnlineControl.DisconnectedMode);
            _stateMachine.Subscribe(this, PMOnlineControl.MonitoringMode);

            _stateMachine.Subscribe(this, PMModeFunctions.OfflineModeFunctionsMode);
            _stateMachine.Subscribe(this, PMModeFunctions.OnlineModeFunctionsMode);

            SubscribeOrUnsubscribeNodeEvents(true);

            _activeDocumentTracker = activeDocumentTracker;
            _speakerTuningMediator = speakerTuningMediator;
            _events = events;

            // Subscribe events
            _events.Subscribe(this);
        }

        #region Overrides

        /// <summary>
        /// The zoom control is created only if a document is active when the view loads; otherwise
        /// ZoomControl stays null, which Dispose allows for.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            if (Surface != null)
            {
                ZoomControl = _vmFactory.Create(Surface as IZoomSupport);
                NotifyOfPropertyChange(() => ZoomControl);
            }

            base.OnViewLoaded(view);
            // Set after the base call; Handle(WorkspaceChangedMessage) checks this flag before it
            // touches pane visibility or the node subscriptions.
            _isViewLoaded = true;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the zoom control through the same factory that created it and detaches the node
        /// event handlers so the event source no longer references this instance.
        /// </summary>
        public void Dispose()
        {
            if (ZoomControl != null)
            {
                _vmFactory.Release(ZoomControl);
            }
            SubscribeOrUnsubscribeNodeEvents(false);
        }

        #endregion

        #region INavigationElement Members

        public IZoomElement ZoomControl { get; private set; }

        /// <summary>
        /// Read from the tracker on every access rather than cached, which is why workspace changes
        /// raise a change notification for it.
        /// </summary>
        public IScreen Surface
        {
            get
            {
                return _activeDocumentTracker.ActiveDocument;
            }
        }

        /// <summary>
        /// True only when the active document is an ISurface whose first surface object is
        /// non-null; a surface with no objects disables the button.
        /// </summary>
        public bool IsZoomToFitEnabled
        {
            get
            {
                ISurface surface = Surface as ISurface;

                return surface != null && surface.SurfaceObjects.FirstOrDefault() != null;

            }
        }

        /// <summary>
        /// Visible in either the offline or the online mode-functions mode.
        /// </summary>
        public bool IsZoomToFitVisible
        {
            get
            {
                return _stateMachine.IsInMode(PMModeFunctions.OfflineModeFunctionsMode) ||
                    _stateMachine.IsInMode(PMModeFunctions.OnlineModeFunctionsMode);

            }
        }

        /// <summary>
        /// For a mediator text D this returns "Loaded preset data: D"; a null or empty text gives
        /// an empty string. It is refreshed by the bandpass selection event.
        /// </summary>
        public string DiagnosticText
        {
            get
            {
                var data = _speakerTuningMediator.DiagnosticText;
                if (!string.IsNullOrEmpty(data))
                {
                    return string.Format(@"Loaded preset data: {0}", data);
                }
                return "";
            }
        }

        /// <summary>
        /// Only the monitoring mode counts; the connected and disconnected modes leave this false.
        /// </summary>
        public bool IsOnlineMode
        {
            get
            {
                // Online mode
                return _stateMachine.IsInMode(PMOnlineControl.MonitoringMode);
            }
        }

        /// <summary>
        /// Same four design modes that CanAlign requires.
        /// </summary>
        public bool IsDesignMode
        {
            get
            {
                return _stateMachine.IsInMode(PMOfflineDesign.BlueprintMode) ||
                    _stateMachine.IsInMode(PMOfflineDesign.InSiteMode) ||
                    _stateMachine.IsInMode(PMOfflineDesign.PresetMode) ||
                    _stateMachine.IsInMode(PMOfflineDesign.RackMode);
            }
        }

        
        /// <summary>
        /// Does nothing when the active document does not support zooming.
        /// </summary>
        public void DoZoomToFit()
        {
            IZoomSupport surface = Surface as IZoomSupport;
            if (surface != null)
            {
                surface.ZoomToFit();
            }
        }

        #endregion

        #region INavigable Members

        public void NotifyOfWireChange(ManualWireChangedMessage message)
        {
        }

        public bool RulesEventActive
        {
            set { }
        }

        #endregion

        #region IWindowViewModel Members

        public IWindowRemote Remote
        {
            get { return _remote; }
        }

        /// <summary>
        /// Default layout docks this pane on the right.
        /// </summary>
        public DockManagerSettings DefaultDisplaySettings
        {
            get { return new DockManagerSettings(false, PaneLocation.DockedRight, false, false, false, false, false, false); }
        }

        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.First; }
        }

        #endregion

        public IVenueElementKey AssociatedElementKey { get { return null; } }
        public bool ReplacesViewsOfSameOrder { get { return false; } }

        #region IScreen Members

        public void Activate()
        {
        }

        public void Deactivate(bool close)
        {
        }

        #endregion

        #region IRevertToDefault Members

        public void RevertToDefault()
        {
            // do nothing
        }

        #endregion

        #region IHandle<WorkspaceChangedMessage> Members

        /// <summary>
        /// Raises the Surface change at once, but defers the zoom-to-fit refresh to idle time so
        /// the new document can settle first.
        /// </summary>
        public void Handle(WorkspaceChangedMessage message)
        {
            NotifyOfPropertyChange(() => Surface);

            IdleMethodManager.Queue(NotifyZoomToFitButton);

            // We should not try to initialize these tools until our view is initialized
            if (_isViewLoaded)
            {
                IControlNavigationVisibility controls = Surface as IControlNavigationVisibility;
                if (controls != null)
                {
                    controls.SetPaneVisibility(_windowGovernor, this);
                }

                // Detach first, then attach. C# event subscription is additive, so attaching again
                // without detaching would run each handler twice per node event.
                SubscribeOrUnsubscribeNodeEvents(false);
                SubscribeOrUnsubscribeNodeEvents(true);
            }
        }

        #endregion

        #region IHandle<IModeChangedMessage> Members

        /// <summary>
        /// Every bound flag that depends on the current mode is refreshed, including CanAlign,
        /// whose mode check must follow design-mode changes.
        /// </summary>
        public void Handle(IModeChangedMessage message)
        {
            NotifyOfPropertyChange(() => IsZoomToFitVisible);
            NotifyOfPropertyChange(() => IsOnlineMode);
            NotifyOfPropertyChange(() => IsDesignMode);
            NotifyOfPropertyChange(() => CanAlign);
        }

        public void Handle(IModeEnteredMessage message)
        {
        }

        public void Handle(IModeLeftMessage message)
        {
        }

        /// <summary>
        /// Only a change to the surface collection can change whether a surface has objects, so
        /// other active-surface messages are ignored.
        /// </summary>
        public void Handle(IActiveSurface message)
        {
            if (message != null)
            {
                if (message.IsSurfaceCollectionUpdated)
                {
                    IdleMethodManager.Queue(NotifyZoomToFitButton);
                }
            }
        }

        #endregion

        #region Notification Handling

        /// <summary>
        /// Always reached through IdleMethodManager.Queue; the node event handlers below ignore
        /// their argument and only schedule this refresh.
        /// </summary>
        private void NotifyZoomToFitButton()
        {
            NotifyOfPropertyChange(() => IsZoomToFitEnabled);

        }

        private void OnElementAdded(IVenueItem item)
        {
            IdleMethodManager.Queue(NotifyZoomToFitButton);

        }

        private void OnElementRemoved(IVenueItem item)
        {
            IdleMethodManager.Queue(NotifyZoomToFitButton);
        }

        private void OnNodeCollectionRemoved(IVenueElementKey key)
        {
            IdleMethodManager.Queue(NotifyZoomToFitButton);
        }

        private void OnNodeCollectionAdded(IVenueElementKey key)
        {
            IdleMethodManager.Queue(NotifyZoomToFitButton);
        }

        /// <summary>
        /// Attaches or detaches the same four handlers, so a true call must be paired with a false
        /// call to avoid duplicate handlers.
        /// </summary>
        private void SubscribeOrUnsubscribeNodeEvents(bool subscribe)
        {
            if (subscribe)
            {
                _nodeEvents.ElementAdded += OnElementAdded;
                _nodeEvents.ElementRemoved += OnElementRemoved;
                _nodeEvents.NodeCollectionKeyAdded += OnNodeCollectionAdded;
                _nodeEvents.NodeCollectionKeyRemoved += OnNodeCollectionRemoved;

            }
            else
            {
                _nodeEvents.ElementAdded -= OnElementAdded;
                _nodeEvents.ElementRemoved -= OnElementRemoved;
                _nodeEvents.NodeCollectionKeyAdded -= OnNodeCollectionAdded;
                _nodeEvents.NodeCollectionKeyRemoved -= OnNodeCollectionRemoved;
            }
        }

        #endregion

        #region IHandle<PMBandpassSelectionChangeEvent> Members

        public void Handle(PMBandpassSelectionChangeEvent message)
        {
            NotifyOfPropertyChange(() => DiagnosticText);
        }

        #endregion

        #region IHandle<FileNewEvent> Members

        public void Handle(FileNewEvent message)
        {
            NotifyOfPropertyChange(() => CanAlign);
        }

        #endregion

        #region IHandle<SelectionEvent> Members
        /// <summary>
        /// Clears all five caches, then refills them from the message. A non-blank device view
        /// model goes to _selectedDevices. Otherwise a collection goes to _selectedGroups if it is
        /// IAlignable&lt;Point&gt;, and all its items go to _selectedDevices. Blank devices are
        /// dropped unless they are also collections.
        /// </summary>
        public void Handle(SelectionEvent message)
        {
            _selectedDevices.Clear();
            _selectedNodes.Clear();
            _selectedItems.Clear();
            _addresssableSelectedDevices.Clear();
            _selectedGroups.Clear();

            _selectedItems.AddRange(message.SelectedItems);

            foreach (var item in _selectedItems)
            {
                IDeviceViewModel device = item as IDeviceViewModel;
                ICollectionViewModel collection = item as ICollectionViewModel;

                if (device != null && !(device is IBlankDeviceViewModel)) { _selectedDevices.Add(device); }
                else if (collection != null)
                {
                    if (collection is IAlignable<Point>) { _selectedGroups.Add(collection as IAlignable<Point>); }

                    // The foreach cast requires every item of a selected collection to be an
                    // IDeviceViewModel.
                    foreach (IDeviceViewModel groupedDevice in collection.Items)
                    {
                        _selectedDevices.Add(groupedDevice);
                    }
                }
            }

            // Each selected device must implement IHaveDataModel<IVenueDevice>; its model is added
            // to the node list and/or the address list, depending on which interfaces it
            // implements.
            foreach (IDeviceViewModel selectedDevice in _selectedDevices)
            {
                INodeOperations nodeOperations = (selectedDevice as IHaveDataModel<IVenueDevice>).Model as INodeOperations;
                IAddressableDevice deviceAddress = (selectedDevice as IHaveDataModel<IVenueDevice>).Model as IAddressableDevice;

                if (nodeOperations != null) { _selectedNodes.Add(nodeOperations); }
                if (deviceAddress != null) { _addresssableSelectedDevices.Add(deviceAddress); }
            }

            // Selecting two or more groups can enable alignment, so CanAlign is re-evaluated after
            // every selection change.
            NotifyOfPropertyChange(() => CanAlign);
        }

        public void AlignToGridCommand()
        {
           
        }

        /// <summary>
        /// The key selector gives LayoutHelper each group's left edge, in increasing order.
        /// </summary>
        public void AlignLeftCommand()
        {
            
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal,
                LayoutOrder.Increasing, element => element.Location.X));
        }

        /// <summary>
        /// Aligns on the horizontal midpoint; a group at X=100 with Width=40 has key 120.
        /// </summary>
        public void AlignHorizontalCenterCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal,
                LayoutOrder.Increasing, element => element.Location.X + element.Width / 2));
        }

        /// <summary>
        /// Uses the right edge (X + Width) with decreasing order, mirroring the left alignment.
        /// </summary>
        public void AlignRightCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Horizontal,
                LayoutOrder.Decreasing, element => element.Location.X + element.Width));
        }

        /// <summary>
        /// The vertical counterparts use the top edge, the midpoint (Y + Height/2) and the bottom
        /// edge (Y + Height), with the same order pattern.
        /// </summary>
        public void AlignTopCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical,
                LayoutOrder.Increasing, element => element.Location.Y));
        }

        public void AlignVerticalCenterCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical,
                LayoutOrder.Increasing, element => element.Location.Y + element.Height / 2));
        }

        public void AlignBottomCommand()
        {
            Move(LayoutHelper<Point>.MakeAlignmentVectors(_selectedGroups, LayoutAxis.Vertical,
                LayoutOrder.Decreasing, element => element.Location.Y + element.Height));
        }

        /// <summary>
        /// Alias kept so both command names reach the same horizontal-center alignment.
        /// </summary>
        public void CenterHorizontallyCommand()
        {
            AlignHorizontalCenterCommand();
        }

        public void CenterVerticallyCommand()
        {
            AlignVerticalCenterCommand();
        }

        /// <summary>
        /// The selector measures the gap between neighbours: A at X=0 with Width=50 and B at X=80
        /// give a gap of 30.
        /// </summary>
        public void MakeHorizontalSpacingEqualCommand()
        {
            Move(LayoutHelper<Point>.MakeEqualSpaceVectors(_selectedGroups, LayoutAxis.Horizontal,
                LayoutOrder.Increasing, (element, nextElement) => nextElement.Location.X - (element.Location.X + element.Width)));
        }

        public void MakeVerticalSpacingEqualCommand()
        {
            Move(LayoutHelper<Point>.MakeEqualSpaceVectors(_selectedGroups, LayoutAxis.Vertical,
                LayoutOrder.Increasing, (element, nextElement) => nextElement.Location.Y - (element.Location.Y + element.Height)));
        }

        /// <summary>
        /// GetSpace always returns a positive amount; the increase commands pass it as is and the
        /// decrease commands negate it with MinusOne.
        /// </summary>
        public void IncreaseHorizontalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Horizontal, LayoutOrder.Increasing);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Horizontal, space));
        }

        /// <summary>
        /// Sorting in decreasing order makes GetSpace measure gaps from the right, matching the
        /// leftward shrink.
        /// </summary>
        public void DecreaseHorizontalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Horizontal, LayoutOrder.Decreasing);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Horizontal, space * MinusOne));
        }

        public void IncreaseVerticalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Vertical, LayoutOrder.Increasing);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Vertical, space));
        }

        public void DecreaseVerticalSpacingCommand()
        {
            int space = GetSpace(LayoutAxis.Vertical, LayoutOrder.Decreasing);
            Move(LayoutHelper<Point>.MakeSpacingVectors(_selectedGroups, LayoutAxis.Vertical, space * MinusOne));
        }

        /// <summary>
        /// Concatenation passes only each group's left or top coordinate to LayoutHelper.
        /// </summary>
        public void ConcatenateHorizontalSpacingCommand()
        {
            Move(LayoutHelper<Point>.MakeFitSpacingVectors(_selectedGroups, LayoutAxis.Horizontal,
                element => element.Location.X));
        }

        public void ConcatenateVerticalSpacingCommand()
        {
            Move(LayoutHelper<Point>.MakeFitSpacingVectors(_selectedGroups, LayoutAxis.Vertical,
                element => element.Location.Y));
        }

        /// <summary>
        /// Keeps only deltas whose key is an ICollectionViewModel and converts each Vector2D into a
        /// WPF Vector; other alignable kinds are dropped silently.
        /// </summary>
        public void Move(Dictionary<IAlignable<Point>, Vector2D> elementDeltas)
        {
            Dictionary<ICollectionViewModel, Vector> elements = new Dictionary<ICollectionViewModel, Vector>();
            foreach (var element in elementDeltas)
            {
                if (element.Key is ICollectionViewModel)
                    elements.Add(element.Key as ICollectionViewModel, new Vector(element.Value.X, element.Value.Y));
            }

            MoveElements(elements);
        }

        /// <summary>
        /// Resolves each collection key to its venue object through the mediator, skipping keys
        /// with no match. A found object must be IMovable, or the cast throws.
        /// </summary>
        private void MoveElements(Dictionary<ICollectionViewModel, Vector> elementModelOffsets)
        {
            Dictionary<IMovable, Vector> modelOffsets = new Dictionary<IMovable, Vector>();

            foreach (var elementModelOffset in elementModelOffsets)
            {
                IVenueObject venueItem = _pmVenueItemMediater.Find(elementModelOffset.Key.Key);
                if (venueItem != null)
                {
                    if (venueItem != null) modelOffsets.Add((IMovable)venueItem, elementModelOffset.Value);
                }
            }


            if (modelOffsets.Count > 0)
            {
                // The constant 50 is passed unchanged to Placement.MoveElements with every offset.
                const int multiplier = 50;
                foreach (var offsetPair in modelOffsets)
                {
                    Placement.MoveElements(offsetPair.Key, offsetPair.Value, multiplier);
                }
            }
        }

        /// <summary>
        /// Sorts the selected groups, measures the gap between each neighbouring pair, divides it
        /// by 4 (horizontal) or 2 (vertical), truncates it to int and returns the smallest.
        /// Example, horizontal increasing: X=0/W=50, X=90/W=50 and X=200/W=50 give gaps 40 and 60,
        /// then 10 and 15, so the result is 10.
        /// </summary>
        private int GetSpace(LayoutAxis axis, LayoutOrder order)
        {
            // This is the same list object, not a copy, so the sort reorders _selectedGroups
            // itself.
            List<IAlignable<Point>> sortableElements = _selectedGroups;
            SortElementsUsingAnchorPoints(ref sortableElements, axis, order);

            int minSpacing = 0;
            int space = 0;
            for (int i = 0; i < sortableElements.Count - 1; i++)
            {
                if (order == LayoutOrder.Increasing)
                {
                    // Compute low/top and divide by 4 to get the spacing between two aligned imagers
                    space = (axis == LayoutAxis.Horizontal ?
                        (int)((sortableElements[i + 1].Location.X - (sortableElements[i].Location.X + sortableElements[i].Width)) / HorizontalSpaceDivisor) :
                        (int)((sortableElements[i + 1].Location.Y - (sortableElements[i].Location.Y + sortableElements[i].Height)) / VerticalSpaceDivisor));
                }
                else
                {
                    // In decreasing order element i lies after element i+1, so the gap runs from
                    // the next element's far edge to this one's near edge.
                    space = (axis == LayoutAxis.Horizontal ? 
                        (int)((sortableElements[i].Location.X - (sortableElements[i + 1].Location.X + sortableElements[i + 1].Width)) / HorizontalSpaceDivisor) : 
                        (int)((sortableElements[i].Location.Y - (sortableElements[i + 1].Location.Y + sortableElements[i + 1].Height)) / VerticalSpaceDivisor));
                }

                if (i == 0)
                {
                    minSpacing = space;
                }
                else
                {
                    minSpacing = (minSpacing < space ? minSpacing : space);
                }
            }

            // take care of blank spots
            if (minSpacing == Zero)
            {
                minSpacing = ElementSpacing;
            }

            // take care of negative numbers
            if (minSpacing < Zero)
            {
                minSpacing = minSpacing * MinusOne;
            }

            return minSpacing;
        }

        /// <summary>
        /// Sorts the list in place; ordering is decided by each element's own Compare for the given
        /// axis and order.
        /// </summary>
        private void SortElementsUsingAnchorPoints(ref List<IAlignable<Point>> elements, LayoutAxis axis, LayoutOrder order)
        {
            elements.Sort((element1, element2) => element1.Compare(element2, axis, order, true));
        }

        #endregion

        #region Align

        /// <summary>
        /// True only when the AlignElements GUI function is allowed, one of the four design modes
        /// is active and more than one alignable group is selected; otherwise false.
        /// </summary>
        public bool CanAlign
        {
            get
            {
                if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AlignElements))
                {
                    if (_stateMachine.IsInMode(PMOfflineDesign.BlueprintMode) ||
                        _stateMachine.IsInMode(PMOfflineDesign.InSiteMode) ||
                        _stateMachine.IsInMode(PMOfflineDesign.PresetMode) ||
                        _stateMachine.IsInMode(PMOfflineDesign.RackMode))
                    {
                        if (_selectedGroups != null)
                            return _selectedGroups.Count > 1;
                    }
                }

                return false;
            }
        }
        #endregion 
    }
}
