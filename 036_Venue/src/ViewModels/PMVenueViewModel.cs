/*
 * Drives the venue drawing surface: it holds the venue objects shown on a Surface base, decides
 * when deletion is offered, and places, moves, finds and removes those objects. The constructor
 * stores its many injected services and sets zoom limits and the start scale. It then registers
 * for a set of workflow modes, activates the root layer and sets up the mediators and the mode
 * transition helper. Circuit indication changes are applied at once, or held in cache fields and
 * replayed later while batch processing is suspended. Closing the surface detaches the node-event
 * handlers and removes all elements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using Foundation.Interfaces.Venue;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Utilities;
using Utilities.Interfaces.Controls;
using Utilities.ViewModels;
using Venue;
using Venue.ModeTransition;


namespace Venue.ViewModels
{
	[UseView(@"Controls.Views.SurfaceView", true)]
	public partial class PMVenueViewModel : Surface<IVenueObject>,
		Foundation.Interfaces.IPMVenueViewModel,
		IEdit,
		IDelete,
		IOrder,
		ISupportImportExport,
		IZoomSupport,
		IHaveSelectedItems,
		IClipboardCommands,
		IGuardClipboardCommands,
		IHaveClipboardReadyItems,
		IControlNavigationVisibility,
		IHandle<SelectionEvent>,
		IHandleModeChanged<IModeChangedMessage>,
		IHaveCustomMenu,
		IVenueViewInfo,
		IHaveDefaultState,
		IDependency,
		IVenueDisplayOptions,
		IHandleDrop,
		IReapOnlyOnApplicationClose,
		IViewAware,
		IWindowViewModel,
		IHaveDockingPrecedence,
		INotifyOfMatchedDeviceCount,
		IHandle<ExplorerItemIsMatchChangedMessage>,
		IFindDevice,
		IHandle<PMAmplifyEvent>,
		IHandle<FileNewEvent>,
		IHandle<CustomCircuitChangedEvent>,
		IHandle<ISessionChangedMessage>,
		IVenueViewModelUndo,
		IHaveAllBandpasses,
		ISupportLAC,
		IHandleModeChanged<IModeLeavingMessage>,
		IHandleModeChanged<IModeEnteredMessage>,
		IHandleModeChanged<IModeEnteringMessage>,
		IHandle<VenueDisplayOptionsMessage>,
		IHandle<PMArrayConfigDialogChanged>,
		IHandle<FileClearEvent>,
		IHandle<PMRearFiringChangedEvent>,
		IHandle<ApplicationPreferencesEvent>
	{

        const string VTX_S25_SPEAKER = "VTX_S25";

        const string VTX_S28_SPEAKER = "VTX_S28";

        const string VTX_G28_SPEAKER = "VTX_G28";

        private const string VTX_V20_SPEAKER = "VTX_V20";

        private const string VTX_F205_SPEAKER = "VTX_F205";

        private const string VTX_F208_SPEAKER = "VTX_F208";

        private const string VTX_F18S_SPEAKER = "VTX_F18S";

        private const string VT4886_SPEAKER = "VT4886";

        private const string VTX_A12_SPEAKER = "VTX_A12";

        private const string VTX_A12W_SPEAKER = "VTX_A12W";

        private const string VTX_A8_SPEAKER = "VTX_A8";

        private const string VTX_A6_SPEAKER = "VTX_A6";

        private const string VTX_B18_SPEAKER = "VTX_B18";

        private const string VTX_B15_SPEAKER = "VTX_B15";

        private const string VTX_B28_SPEAKER = "VTX_B28";

        private const string VTX_B35_SPEAKER = "VTX_B35";

        /// <summary>
        /// These DRADETIA name constants and the VTX and VT names above are fixed product name
        /// strings.
        /// </summary>
        const string DRADETIA_AC15 = "AC15";
        const string DRADETIA_AC16 = "AC16";
        const string DRADETIA_AC25 = "AC25";
        const string DRADETIA_AC26 = "AC26";
        const string DRADETIA_AC18_26 = "AC18_26";
        const string DRADETIA_AC18_95 = "AC18_95";
        const string DRADETIA_AC28_26 = "AC28_26";
        const string DRADETIA_AC28_95 = "AC28_95";
        protected readonly IDeleteContainer _deleteContainer;
		protected readonly IVenueModel _model;
		protected readonly IRibbonComposer _composer;
		protected readonly INodeEvents _ncmEvents;
		protected readonly ProductInfoCollection _prodInfo;
		protected readonly INodeAggregator _nodeAggregator;
		protected readonly IHaveSpeakerAndAmplifierCount _speakerAndAmpCounter;
		readonly IProductFactory _productFactory;
		protected readonly IVenueElementKeyFactory _keyFactory;
		protected readonly IVenueFile _venueFile;
		private bool _isKioskModeActive;
		protected readonly IPMApplicationMenuViewModel _applicationVM;
		protected readonly ILayerConductor _layerConductor;
		protected readonly IWindowRemote _remote;
		protected readonly IActiveDocumentTracker _activeDocumentTracker;
		protected readonly IDiscoveryManager _dm;
		protected readonly IProducts _productExplorer;
		protected readonly INetworkInitializer _netInitializer;
		protected readonly ISupportOptions _prefContainer;
		protected readonly IWpfDeviceScreenManager _deviceScreenManager;
		protected readonly IPMNodeCollectionFactory _collectionFactory;

		protected readonly ISetSpeakerTuningsViewModel _setSpeakerTunings;
		protected readonly IAssociateAmpsUtility _associateAmpsUtility;
		protected readonly IDPDAEductionDialog _dpdaEducationDialog;
		private readonly ISpeakerTuningMediator _speakerTuningMediator;
		protected readonly INetworkSynchronizationMediator _syncMediator;
		protected readonly IPMNetworkSyncEvents _pmNetworkSyncEvents;
		protected readonly IPMGoOnlineVerification _pmGoOnlineVerification;
		private readonly IAddressRacksViewModel _addressRackViewModel;
        private IGenericViewModelFactory _applicationOptionsDlgFactory;
        IAddContainerViewModel _addContainerVM;
		Point _droppedPoint;
		DragDropKeyStates _dragMousekeyState;
		protected bool _isShowingContainerIds = false;
		IPMVenueItemMediator _pmVenueMed;
		bool _isAutoMatchPressed;
		protected const double DefaultVenueScale = .3d;
		/// <summary>
		/// Weak references let subscribers to the matched-device count be garbage collected while
		/// still listed here.
		/// </summary>
		private readonly List<WeakReference> _matchedDeviceCountSubscribers;
		private IEnumerable<IVenueObject> _selectedItems;
		private bool _showBandpasses = true;
		private DispatcherTimer _startNetworking;
		private bool _isVenueFileLoaded;
		private bool _previouslyInBandpassMode = true;
		private IGroupingToolboxViewModel _groupingToolboxViewModel;
		private readonly ISynchronizeEQViewModel _synchronizeEQViewModel;
		private readonly ICacheManager _cacheManager;
		private IModeTransition _modeTransition;
		/// <summary>
		/// Static, so one tuning panel and one tapering panel are shared by every instance of this
		/// class.
		/// </summary>
		private static EQTuningPanelViewModel _eqTuningPanel;
		private static GroupArrayTaperingViewModel _groupArrayTaperingPanel;
		/// <summary>
		/// Set only in the constructor, from an IPMVenueViewModelFactory argument, so the cast in
		/// _pmvmFactory below always succeeds for factories assigned here.
		/// </summary>
		public IVenueViewModelFactory _vmFactory { get; private set; }
		/// <summary>
		/// Casts on every access rather than keeping a second field.
		/// </summary>
		public IPMVenueViewModelFactory _pmvmFactory => (IPMVenueViewModelFactory)_vmFactory;
		public PMVenueViewModel(
			IVenueModel model,
			IWindowGovernor windowGovernor,
			IEventAggregator events,
			IClipboardWrapper clipboard,
			IPMVenueViewModelFactory vmFactory,
			ILayerConductor layerConductor,
			ISurfaceFactory surfaceFactory,
			IRibbonComposer composer,
			IStateMachine stateMachine,
			IGridInfo grid,
			INodeEvents ncmEvents,
			INodeAggregator nodeAggregator,
			IProductFactory productFactory,
			ProductInfoCollection prodInfo,
			IVenueElementKeyFactory keyFactory,
			IVenueFile venueFile,
			IPMApplicationMenuViewModel applicationVM,
			ICommonRemoteFactory commonRemoteFactory,
			IActiveDocumentTracker activeDocumentTracker,
			IDiscoveryManager dm,
			IProducts productExplorer,
			INetworkInitializer netInitializer,
			ISupportOptions prefContainer,
			IPreferences prefs,
			IWpfDeviceScreenManager deviceScreenManager,
			INodeCollectionFactory collectionFactory,
			IViewModelUndoStore undoStore,
			IRoomCombineNavigationViewModel roomCombineNavigationViewModel,
			IDeleteContainer deleteContainer,
			ISetSpeakerTuningsViewModel setSpeakertunings,
			IAssociateAmpsUtility associateAmplifyUtility,
			IDPDAEductionDialog dpdaEducationDialog,
			INetworkSynchronizationMediator syncMediator,
			IPMNetworkSyncEvents pmNetworkSyncEvents,
			ISpeakerTuningMediator speakerTuningMediator,
			IPMVenueItemMediator pmVenueMediator,
			IPMGoOnlineVerification pmGoOnlineVerification,
            IAddressRacksViewModel addressRackViewModel,
            IGenericViewModelFactory applicationOptionsDlgFactory,
			IHaveSpeakerAndAmplifierCount speakerAndAmpCounter,
            IAddContainerViewModel addContainerVM,
			IGroupingToolboxViewModel groupingToolboxViewModel,
			ISynchronizeEQViewModel synchronizeEQViewModel,
			ICacheManager cacheManager
		) : base(windowGovernor, surfaceFactory, events, clipboard, grid, stateMachine, prefs, undoStore, roomCombineNavigationViewModel)
		{
			GuardClause.Confirm("PMVenueViewModel constructor",
				model, vmFactory, composer, ncmEvents, prodInfo, nodeAggregator,
				productFactory, keyFactory, venueFile, applicationVM,
				activeDocumentTracker, dm, deleteContainer, setSpeakertunings, associateAmplifyUtility,
				dpdaEducationDialog, speakerTuningMediator, pmVenueMediator, syncMediator,
				pmNetworkSyncEvents, pmGoOnlineVerification, addressRackViewModel,
				applicationOptionsDlgFactory, speakerAndAmpCounter, addContainerVM,
				synchronizeEQViewModel, cacheManager);
			_addressRackViewModel = addressRackViewModel;
			_model = model;
			_vmFactory = vmFactory;
			_composer = composer;
			_ncmEvents = ncmEvents;
			_prodInfo = prodInfo;
			_nodeAggregator = nodeAggregator;
			_speakerAndAmpCounter = speakerAndAmpCounter;
			_productFactory = productFactory;
			_keyFactory = keyFactory;
			_venueFile = venueFile;
			_applicationVM = applicationVM;
			_activeDocumentTracker = activeDocumentTracker;
			_dm = dm;
			_productExplorer = productExplorer;
			_netInitializer = netInitializer;
			_prefContainer = prefContainer;
			_deviceScreenManager = deviceScreenManager;
			_collectionFactory = collectionFactory as IPMNodeCollectionFactory;
			_deleteContainer = deleteContainer;
			_setSpeakerTunings = setSpeakertunings;
			_associateAmpsUtility = associateAmplifyUtility;
			_dpdaEducationDialog = dpdaEducationDialog;
			_speakerTuningMediator = speakerTuningMediator;
			_syncMediator = syncMediator;
			_pmNetworkSyncEvents = pmNetworkSyncEvents;
			_pmGoOnlineVerification = pmGoOnlineVerification;
            _addContainerVM = addContainerVM;
            // Zoom runs from 0.05 to 0.5, and the start scale of 0.3 falls inside that range; the
            // override zoom starts at the minimum.
            _defaultMinimumZoom = .05d;
			_minimumZoom = _defaultMinimumZoom;
			_overrideZoom = _minimumZoom;
			_maximumZoom = .5d;
			DisplayName = "Venue";
			Scale = DefaultVenueScale;

			// Registers this instance once per listed workflow mode, thirteen in all, so the state
			// machine can notify it as those modes change.
			composer.Add(this);
			_stateMachine.Subscribe(this, PMRootWorkflow.Open);
			_stateMachine.Subscribe(this, PMPreShowWorkflow.Ready);
			_stateMachine.Subscribe(this, PMRootModeFunctions.Composing);
			_stateMachine.Subscribe(this, PMOfflineDesign.Composing);
			_stateMachine.Subscribe(this, PMPreShowWorkflow.PassiveTesting);
			_stateMachine.Subscribe(this, PMOnlineControl.Armed);
			_stateMachine.Subscribe(this, PMOnlineControl.OnInputMeters);
			_stateMachine.Subscribe(this, PMOnlineControl.OnSubMeters);
			_stateMachine.Subscribe(this, PMOnlineControl.OnLcr);
			_stateMachine.Subscribe(this, PMOnlineControl.OnOutputMeters);
			_stateMachine.Subscribe(this, PMOnlineControl.ExShowLockComplete);
			_stateMachine.Subscribe(this, PMRootDelayType.DelayCalculated);
			_stateMachine.Subscribe(this, PMOnlineControl.SetupReady);

			// The lambda hands back this instance when the remote asks for its window content.
			_remote = commonRemoteFactory.CreateRemote(() => { return this; }, WaysToDisappear.CanBeClosedWithoutSaving);
			_matchedDeviceCountSubscribers = new List<WeakReference>();
			_layerConductor = layerConductor;
			_layerConductor.ActivateWith(this);
			// The root of the node aggregator must be a layer; the assert only runs in debug
			// builds, so a release build passes whatever the cast gives to ActivateItem.
			ILayer layer = _nodeAggregator.Root as ILayer;
			Debug.Assert(layer != null);
			_layerConductor.ActivateItem(layer);

			_pmVenueMed = pmVenueMediator;
			// The mediator gets this instance before the constructor ends, so anything it reads
			// during initialization sees the fields assigned further down still unset.
			_pmVenueMed.InitializeMediator(this);
            _applicationOptionsDlgFactory = applicationOptionsDlgFactory;

            // Adds a Delete entry to the context menu whose command calls Delete, then raises a
            // change notice so bound menus pick up the new item.
            MenuItemViewModel delTray = new MenuItemViewModel("Delete");
			delTray.Command = new RelayCommand((o) =>
			{
				Delete();
			});
			ContextMenuItems.Add(delTray);
			NotifyOfPropertyChange(() => ContextMenuItems);

			_groupingToolboxViewModel = groupingToolboxViewModel;
			_synchronizeEQViewModel = synchronizeEQViewModel;
			// The EQ synchronizer is started with the grouping toolbox, so the toolbox field must
			// be assigned before this call.
			_synchronizeEQViewModel.Initialize(_groupingToolboxViewModel, this);
			_cacheManager = cacheManager;
			// Built last, once the state machine, composer and all fields are in place.
			_modeTransition = new ModeTransition.ModeTransition(_stateMachine, _composer, this);
		}
        public bool ShowBandpasses
        {
            get { return _showBandpasses; }
            set
            {
                _showBandpasses = value;
                NotifyOfPropertyChange(() => ShowBandpasses);
            }
        }

        /// <summary>
        /// A constant single backslash.
        /// </summary>
        public string WorkGroup
		{
			get
			{
				return "\\";
			}
		}

		public IStateMachine StateMachine
		{
			get
			{
				return _stateMachine;
			}
		}

		/// <summary>
		/// Deletion is blocked in four modes: offline composing, passive testing, active testing
		/// and show-locked. Otherwise a selected direct child of any container item enables it. For
		/// example, a container holding one selected speaker returns true at once. With no selected
		/// child, the base surface rule decides.
		/// </summary>
		public override bool CanDelete
		{
			get
			{
				if (_stateMachine.IsInMode(PMOfflineDesign.Composing) ||
					_stateMachine.IsInMode(PMPreShowWorkflow.PassiveTesting) ||
					_stateMachine.IsInMode(PMPreShowWorkflow.ActiveTesting) ||
					_stateMachine.IsInMode(PMOnlineControl.ExShowLocked))
				{
					return false;
				}

				foreach (var vo in Items)
				{
					IContainerViewModel con = vo as IContainerViewModel;
					if (con != null)
					{
						foreach (var child in con.Children)
						{
							ISelectable s = child as ISelectable;
							if (s != null && s.IsSelected)
							{
								return true;
							}
						}
					}
				}
				return base.CanDelete;
			}
		}

		/// <summary>
		/// Uses the same mode block as CanDelete, but a selected child counts only if it is a
		/// device item whose own CanDelete is true. With no such child it falls back to
		/// base.CanDelete.
		/// </summary>
		public bool IsDeleteVisible
		{
			get
			{
				if (_stateMachine.IsInMode(PMOfflineDesign.Composing) ||
					_stateMachine.IsInMode(PMPreShowWorkflow.PassiveTesting) ||
					_stateMachine.IsInMode(PMPreShowWorkflow.ActiveTesting) ||
					_stateMachine.IsInMode(PMOnlineControl.ExShowLocked))
				{
					return false;
				}

				foreach (var vo in Items)
				{
					IContainerViewModel con = vo as IContainerViewModel;
					if (con != null)
					{
						foreach (var child in con.Children)
						{
							ISelectable s = child as ISelectable;
							VenueItemViewModel<IVenueDevice> venueItem = s as VenueItemViewModel<IVenueDevice>;
							if (s != null && s.IsSelected && venueItem != null && venueItem.CanDelete)
							{
								return true;
							}
						}
					}
				}
				return base.CanDelete;
			}
		}

		/// <summary>
		/// A zero grid cell size for this surface.
		/// </summary>
		public override double GridRectSize
		{
			get { return 0.0; }
		}

		public ProductInfoCollection ProdInfo
		{
			get
			{
				return _prodInfo;
			}
		}

		public IDeleteContainer DeleteContainer
		{
			get
			{
				return _deleteContainer;
			}
		}

        #region IHandle implementation
        /// <summary>
        /// Only the device-name and container-name options are applied; any other option kind is
        /// ignored.
        /// </summary>
        public void Handle(VenueDisplayOptionsMessage message)
        {
            switch (message.OptionChanged)
            {
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.NAMES_VISIBLE:
                    IsShowingDeviceNames = message.IsShowingDeviceNames;
                    break;
                case VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.CONTAINER_NAMES_VISIBLE:
                    IsShowingContainerNames = message.IsShowingContainerNames;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A custom circuit change can alter whether amplifiers can be added, the selection
        /// amplified or the system put online, so the three guard properties are re-announced for
        /// bound controls to re-check.
        /// </summary>
        public void Handle(CustomCircuitChangedEvent e)
        {
            NotifyOfPropertyChange(() => CanOpenAddAmplifiers);
            NotifyOfPropertyChange(() => CanAmplifySelection);
            NotifyOfPropertyChange(() => CanGoOnline);
        }
        #endregion



        /// <summary>
        /// A new list is built on each read, holding only IResizableModel.
        /// </summary>
        protected override IList<Type> AcceptedModelTypes
		{
			get
			{
				List<Type> collection = new List<Type>();
				collection.Add(typeof(IResizableModel));
				return collection;
			}
		}

		/// <summary>
		/// Restores the default view in order: start scale, root layer made active again, window
		/// shown, EQ curve analysis off, undo history reverted, bandpass and circuit type reset,
		/// ribbon buttons refreshed.
		/// </summary>
		public void RevertToDefault()
		{
			Scale = PMVenueViewModel.DefaultVenueScale;

			ILayer layer = _nodeAggregator.Root as ILayer;
			Debug.Assert(layer != null);
			_layerConductor.ActivateItem(layer);
			_windowGovernor.Show(this);

			//turn off eq curve if on
			PMComponents.Interfaces.IEQGraphAnalysisMediator mediator = IoC.Get<PMComponents.Interfaces.IEQGraphAnalysisMediator>();
			mediator.SetDoAnalysis(false);

			Caretaker.Instance.RevertToDefault();
			ResetBandpassAndCircuitType();
			NotifyRibbonButtons();
		}

		public DocumentOrderOptions DockOrder { get { return DocumentOrderOptions.FIRST; } }

		public IVenueElementKey AssociatedElementKey { get { return null; } }

		public bool ReplacesViewsOfSameOrder { get { return true; } }

		public IWindowRemote Remote
		{
			get { return _remote; }
		}

		/// <summary>
		/// A new settings object on each read, placing the view in the document pane.
		/// </summary>
		public DockManagerSettings DefaultDisplaySettings
		{
			get
			{
				return new DockManagerSettings(true,
												Infragistics.Windows.DockManager.PaneLocation.Document,
												true,
												false,
												false,
												false,
												false,
                                                false
                        );
			}
		}

        /// <summary>
        /// Stored in the speaker tunings view model. The equality check skips change notices when
        /// the value is the same.
        /// </summary>
        public CircuitIndications RackCircuitTypeShown
        {
            get => _setSpeakerTunings.RackCircuitTypeShown;
            set
            {
                if(_setSpeakerTunings.RackCircuitTypeShown == value)
                {
                    return;
                }

                _setSpeakerTunings.RackCircuitTypeShown = value;
                NotifyOfPropertyChange(() => RackCircuitTypeShown);
            }
        }

        public CircuitIndications SpeakerCircuitTypeShown
        {
            get => _setSpeakerTunings.SpeakerCircuitTypeShown;
            set
            {
                if(_setSpeakerTunings.SpeakerCircuitTypeShown == value)
                {
                    return;
                }

                _setSpeakerTunings.SpeakerCircuitTypeShown = value;
                NotifyOfPropertyChange(() => SpeakerCircuitTypeShown);
            }
        }

        /// <summary>
        /// These three caches hold the values of a deferred SetCircuitIndication call until the
        /// batch processing suspension ends.
        /// </summary>
        private CircuitIndications _speakerIndicationCache;
        private CircuitIndications _rackCircuitIndicationCache;
        private bool _showBandpassesCache;

        /// <summary>
        /// While batch processing is suspended, registers SetCircuitIndicationsNotify as a deferred
        /// method and caches the values instead of applying them. Each call overwrites the caches,
        /// so the last call's values win. ShowBandpasses is captured at call time: if it is false
        /// and forceVisible is true, the cache holds true and bandpasses turn on when replayed.
        /// Otherwise forceVisible only ever turns bandpasses on; false leaves them as they are.
        /// </summary>
        public void SetCircuitIndication(CircuitIndications speakerIndication, CircuitIndications rackIndication, bool forceVisible = false)
        {
            if(SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BatchProcessing))
            {
                BatchProcessingSuspendAction.AddMethod(SetCircuitIndicationsNotify, SuspendAction.SuspendActionType.VenueNotify);
                _showBandpassesCache = ShowBandpasses | forceVisible;
                _speakerIndicationCache = speakerIndication;
                _rackCircuitIndicationCache = rackIndication;

                return;
            }

            if(forceVisible)
            {
                ShowBandpasses = true;
            }

            SpeakerCircuitTypeShown = speakerIndication;
            RackCircuitTypeShown = rackIndication;
        }

        /// <summary>
        /// Replays the cached values, ShowBandpasses included, so it can also set bandpasses back
        /// to the value captured earlier.
        /// </summary>
        private void SetCircuitIndicationsNotify()
        {
            ShowBandpasses = _showBandpassesCache;
            SpeakerCircuitTypeShown = _speakerIndicationCache;
            RackCircuitTypeShown = _rackCircuitIndicationCache;
        }

        /// <summary>
        /// Left empty, so nothing is created through this hook for this surface.
        /// </summary>
        protected override void CreateSurfaceObject(object t)
		{
		}


		/// <summary>
		/// Handlers are detached and elements removed only when the view closes; the base
		/// deactivation runs in both cases.
		/// </summary>
		protected override void OnDeactivate(bool close)
		{
			if (close)
			{
				_ncmEvents.ElementMoved -= ElementMoved;

                _ncmEvents.IsMatchedChanged -= _ncmEvents_IsMatchedChanged;
				//Clean up elements if the Venue is leaving. this is needed incase SceneViewModel is used again (and Initialized)
				RemoveAllElements();
			}
			base.OnDeactivate(close);
		}

		/// <summary>
		/// Wraps a device or node collection in a memento, sets its state from the model and builds
		/// a view model from it. Anything else returns without adding. Only device view models get
		/// an undo entry. The item is placed at point (0,0).
		/// </summary>
		public void AddElementFromStream(IVenueItem model)
		{
			TelnetLog.Assert(model != null);
			IVenueDevice device = model as IVenueDevice;
			INodeCollection nodeCollection = model as INodeCollection;
			IMemento mem = null;

			// The finally block resets IsAutoCompositing even on the early return or an exception.
			try
			{
				Caretaker.Instance.IsAutoCompositing = true;
				if (device != null)
				{
					mem = new NodeMemento(device, null, null);
				}
				else if (nodeCollection != null)
				{
					mem = new CollectionMemento(nodeCollection);
				}

				if (mem == null)
				{
					return;
				}
				mem.SetState(model);

				IVenueObject vm = MakeViewModel(mem);

				List<IVenueElementKey> keys = new List<IVenueElementKey>() { vm.Key };
				if (vm is IDeviceViewModel)
				{
					Caretaker.Instance.Add(new UndoAddDeviceViewModels(this, keys));
				}

				this.Add(vm, new Point());
			}
			finally
			{
				Caretaker.Instance.IsAutoCompositing = false;
			}
		}
		public void AddControlToSurface(IVenueObject vm)
        {
			this.Add(vm, new Point());
		}

		/// <summary>
		/// Handles an element moving between parents. SingleOrDefault throws if two surface items
		/// share the key. If the model has no destination item, the layer test is false, so a move
		/// between different keys removes the item.
		/// </summary>
		void ElementMoved(IVenueItem item, IVenueElementKey source, IVenueElementKey destination, System.Drawing.Point location)
		{
			var vm = Items.SingleOrDefault(v => Equals(v.Key, item.Key));
			if (vm != null)
			{
				IVenueItem destinationItem = _model.Find(destination);
				if (!Equals(source, destination) && !(destinationItem is ILayer))
				{
					// if destination is a new layer, do not remove item from main surface, just update location
					// otherwise main surface items can dissappear
					Items.Remove(vm);
				}
				else
				{
					((IMovable)vm).Location = new Point(location.X, location.Y);
				}
			}
			// The moved element is deselected whether or not it was found among the surface items.
			if (_canvas != null)
			{
				_canvas.DeselectItemByKey(item.Key);
			}
		}

		/// <summary>
		/// Searches the surface items first and falls back to the root only when nothing is found
		/// there.
		/// </summary>
		public override IVenueObject Find(IVenueElementKey key)
		{
			IVenueObject vo = FindItem(key, Items);
			if (vo != null)
			{
				return vo;
			}
			return FindAtRoot(key);
		}

		/// <summary>
		/// Any key that is not a venue element key yields null without searching.
		/// </summary>
		public override ISurfaceObject Find<TK>(TK key)
		{
			ISurfaceObject found = null;
			IVenueElementKey venueKey = key as IVenueElementKey;
			if (venueKey == null)
			{
				return null;
			}
			found = Find(venueKey);
			return found;
		}

		/// <summary>
		/// Searches only the surface items, not the root; a match that is not a device view model
		/// gives null.
		/// </summary>
		public IDeviceViewModel FindDevice(IVenueElementKey key)
		{
			IVenueObject v = FindItem(key, Items);
			return v as IDeviceViewModel;
		}

		public IVenueModel Model
		{
			get
			{
				return _model;
			}
		}

		/// <summary>
		/// Always the key of the root node collection held by the NodeCollectionManager singleton.
		/// </summary>
		protected override IVenueElementKey LayerKey
		{
			get
			{
				return NodeCollectionManager.Instance.RootNodeCollection.Key;
			}
		}

		/// <summary>
		/// True only when the tracker's active document is this exact instance, by reference.
		/// </summary>
		public bool IsMainActiveDocument
		{
			get { return _activeDocumentTracker.ActiveDocument == this; }
		}

	}
}
