/*
 * Drives a group equalizer panel. For the grouping item chosen in a selector, it gathers that
 * group's bandpass bands and looks up its stored parametric-EQ filter parameters, keyed by group
 * Guid. It then builds graph curves for the group's own filters, for filters inherited from
 * ancestor groups, and for bands that are still free. A static map from group Guid to curve index
 * to filter parameters is shared by all instances, saved to and loaded from XML, patched when node
 * addresses change, and its changes are announced with EQFilterChangedEvent. The expected order is
 * InitializeView or InitializeViewModel, then ConfigureForSelectedGroup, then InitializePanel,
 * which attaches the graph and hooks the filter editor so user edits are logged with repeats
 * dropped. Mode messages change control increments, curve visibility and drawing, and a master
 * delay button drives delay bypass state variables for the selected group.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using System.Xml.Linq;
using Caliburn.Micro;
using Components;
using Components.ViewModels;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using PMAccessControl;
using PMComponents.CacheManager;
using PMComponents.Controls;
using PMComponents.Events;
using PMComponents.Interfaces;
using PMComponents.Views;
using Storage.Band;
using Utilities;
using DockingPrecedence = Foundation.Interfaces.DocumentOrderOptions;
using DiscreteItem = Components.ViewModels.DiscreteItem;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media;
using System.Xml;
using NubDrawWhen = EQGraphControl.NubDrawWhen;
using QBandwidthConversion = EQGraphControl.QBandwidthConversion;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Receives the event aggregator and state machine messages through the Handle methods below.
    /// Dispose is guarded by a flag, so a second call does nothing.
    /// </summary>
    public sealed class EQTuningPanelViewModel : Screen, IEQTuningPanelViewModel, IDisposable, IWindowViewModel, IHaveDockingPrecedence,
        IHaveCustomVisibilityConditions, IBlockMouseCapture, IReapOnlyOnApplicationClose,
        IHandle<ISessionChangedMessage>, IHandleModeChanged<IModeEnteredMessage>, IHandle<UserGroupEvent>,
        IHandle<FileNewEvent>, IHandleModeChanged<IModeLeftMessage>, IHandle<PMThemeChangeEvent>
    {
        /// <summary>
        /// Most view-facing methods use View without a null check, so it has to be assigned before
        /// InitializeView, ConfigureForSelectedGroup or InitializePanel run.
        /// </summary>
        internal EQTuningPanelView View { get; set; }

        /// <summary>
        /// Read-only access to _aliasedId. ConfigureForSelectedGroup fills it from aliased circuit
        /// data and ClearData resets it to null.
        /// </summary>
        internal Guid? AliasedId
        {
            get { return _aliasedId; }
        }

        /// <summary>
        /// Compared with the selected model's Name in EnableOrDisableControls to turn off copy-all
        /// and paste-all for that selection.
        /// </summary>
        private const string VENUE = "Venue";
        /// <summary>
        /// Shared by the master delay button caption and by the Enable value that the bypass
        /// handler writes to the log.
        /// </summary>
        private const string ON_TEXT = "ON";
        private const string OFF_TEXT = "OFF";
        private readonly IWindowRemote _remote;
        private readonly IStateMachine _stateMachine;
        private readonly IEventAggregator _events;
        private readonly INodeEvents _nodeEvents;

        /// <summary>
        /// Created once in the constructor and disposed in Dispose. AttachGraph rebuilds curves on
        /// it and DetachEqGraph tears them down; the graph object itself is never replaced.
        /// </summary>
        public readonly TeltaNexEQGraph EQGraph;
        /// <summary>
        /// Set from the grouping toolbox view model in InitializeView or InitializeViewModel, and
        /// set to null by UninitializeViewModel, so code that runs between those calls sees null.
        /// </summary>
        internal IGroupingSelector Selector;
        private readonly Brush _onColor = Brushes.Green;
        private readonly Brush _offColor = Brushes.Gray;
        /// <summary>
        /// Holds one BandGroup per bandpass index for the selected group. ConfigureForSelectedGroup
        /// fills it, and DetachEqGraph disposes every band and then clears it.
        /// NumberOfBandsAvailable and MaxBandCount are computed from it.
        /// </summary>
        private readonly Dictionary<BandGroupIndex, BandGroup> _eqBandData = new Dictionary<BandGroupIndex, BandGroup>();
        /// <summary>
        /// Bypass state variables of the selected group's bandpasses. LoadDelayStateVariables loads
        /// them and the MasterEnableOn setter writes them.
        /// </summary>
        private List<IStateVariableItem> _selectedVMCourseDelayBypassSVs;
        /// <summary>
        /// Its entry count multiplied by _meterRowWidth gives MeterPanelWidth. DetachEqGraph
        /// disposes and clears every entry.
        /// </summary>
        internal readonly Dictionary<string, BandpassMonitoringData> BandpassMonitorMapping = new Dictionary<string, BandpassMonitoringData>();
        /// <summary>
        /// Static, so every instance and the static helpers read and write the same map: group Guid
        /// to curve index to the filter parameters that curve controls. WriteEQMapping saves it and
        /// ReadEQMapping replaces it.
        /// </summary>
        public static readonly Dictionary<Guid, Dictionary<int, PEQ_Params[]>> GroupEQMapping = new Dictionary<Guid, Dictionary<int, PEQ_Params[]>>();
        /// <summary>
        /// Also static. It points at the inner dictionary of GroupEQMapping for the last Guid
        /// passed to SetCurveMapping, or is null when that lookup failed, so every instance shares
        /// it.
        /// </summary>
        private static Dictionary<int, PEQ_Params[]> _curveMapping = new Dictionary<int, PEQ_Params[]>();
        /// <summary>
        /// Starts true, which matches the ON caption and green colour that the constructor sets
        /// through RefreshDelayTextAndColor.
        /// </summary>
        private bool _masterEnableOn = true;
        /// <summary>
        /// UninitializeViewModel stores the selection here so that InitializeViewModel can tell
        /// whether the selection moved while the panel was detached.
        /// </summary>
        private IGroupingItemModel _lastGroupingSelection;
        private double _meterRowWidth;
        private bool _isDisposed;
        private bool _isEnabled;
        /// <summary>
        /// Stops AttachGraph from building curves twice. DetachEqGraph clears it so the next attach
        /// rebuilds.
        /// </summary>
        private bool _isGraphAttached;

        // EQ parameter logging control
        private Guid? _aliasedId;
        /// <summary>
        /// Volatile because UpdateCachedFilterNumber allows for the editor handlers running on a
        /// thread without dispatcher access. A handler logs only while _eqLoggingEnabled is true
        /// and _isInitializingEQControls is false.
        /// </summary>
        private volatile bool _eqLoggingEnabled;
        private volatile bool _isInitializingEQControls;
        /// <summary>
        /// Holds the last logged text for each setting key, such as Filter3_Gain, so a control that
        /// raises the same value again adds no log line. It is cleared on each subscription, so the
        /// first edit after a group switch is logged.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _lastLoggedEQValues = new ConcurrentDictionary<string, string>();
        private volatile string _currentGroupName = string.Empty;
        /// <summary>
        /// One-based filter number used in log lines. It is refreshed from the editor only on the
        /// editor's dispatcher thread and reused otherwise.
        /// </summary>
        private volatile int _cachedFilterNumber;

        /// <summary>
        /// All services come from the service locator and must be registered before construction.
        /// Subscribing to the state machine for lock, audio tuning and the three smoothing modes
        /// routes IModeEnteredMessage and IModeLeftMessage to this instance.
        /// </summary>
        public EQTuningPanelViewModel()
        {
            var commonRemoteFactory = ServiceLocator.Instance.GetService<ICommonRemoteFactory>();
            _remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.Anime);
            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();
            _events = ServiceLocator.Instance.GetService<IEventAggregator>();
            _events.Subscribe(this);

            _stateMachine.Subscribe(this, PMModeFunctions.Lock);
            _stateMachine.Subscribe(this, PMOnlineControl.AudioTuning);
            _stateMachine.Subscribe(this, PMMeasurementShow.SmoothingCriticalFreq);
            _stateMachine.Subscribe(this, PMMeasurementShow.SmoothingHighFreq);
            _stateMachine.Subscribe(this, PMMeasurementShow.SmoothingLowFreq);

            EQGraph = new TeltaNexEQGraph();
            EQGraph.FixParentChangedForWPF();
            EQGraph.NubDrawPeqWhen = NubDrawWhen.Always;
            DisplayName = "Group EQ";
            _nodeEvents = ServiceLocator.Instance.GetService<INodeEvents>();
            // Both node address events patch the stored filter parameters in GroupEQMapping, so
            // their state variable items still point at the node after it is readdressed.
            NodeCollectionManager.Instance.NodeAddressChanged += Instance_NodeAddressChanged;
            _nodeEvents.LegacyNodeAddressChanged += _nodeEvents_LegacyNodeAddressChanged;
            IsEnabled = true;
            // The delay spinner has no state variables until LoadDelayStateVariables attaches the
            // selected group's delay variables.
            DelaySpinnerVM = new QSpinnerViewModel(new QSubrangedModel());
            DelayControlsHelpers.SetupMeasurementDelaySpinner("ms", DelaySpinnerVM);
            _selectedVMCourseDelayBypassSVs = new List<IStateVariableItem>();
            // Sets MasterEnableColor and MasterButtonText from _masterEnableOn, which is true at
            // this point.
            RefreshDelayTextAndColor();
        }

        public void Dispose()
        {
            // The flag is set before any cleanup, so a repeated or re-entrant call returns at
            // once.
            if (_isDisposed) return;

            _isDisposed = true;

            // Saving happens before DetachEqGraph resets the curve handlers and disposes and
            // clears the band and monitoring data.
            if (View != null && Selector != null && Selector.SelectedModel != null)
            {
                View.SaveUsedFilters(Selector.SelectedModel);
            }

            // Runs before EQGraph.Dispose, so curve handlers are reset and bands are disposed
            // while the graph still exists.
            DetachEqGraph();

            if (Selector != null)
            {
                Selector.SelectionChanged -= GroupSelectionChanged;
            }
            _lastGroupingSelection = null;
            _nodeEvents.LegacyNodeAddressChanged -= _nodeEvents_LegacyNodeAddressChanged;
            _nodeEvents.NodeAddressChanged -= Instance_NodeAddressChanged;

            EQGraph.Dispose();

            if (View == null) return;
            if (View._graphBorder != null)
            {
                //Dispose here; We will not dispose when we did not create the objects
                //Check for other classes with the same issue
                WindowsFormsHost whost = View._graphBorder.Child as WindowsFormsHost;
                if (whost != null)
                {
                    // The host's child is cleared before the host is disposed, so the host no
                    // longer holds the graph control that EQGraph.Dispose already handled.
                    whost.Child = null;
                    whost.Dispose();
                }
                View._graphBorder.Child = null;
                View._graphBorder = null;
            }

            // Every grid child that implements IDisposable is disposed; the others are only
            // removed by the Clear below.
            foreach (UIElement allel in View._gridField.Children)
            {
                if (allel is IDisposable)
                {
                    (allel as IDisposable).Dispose();
                }
            }
            View._gridField.Children.Clear();
        }

        /// <summary>
        /// Tears down what AttachGraph and ConfigureForSelectedGroup built: handlers on the first
        /// channel's curves, editor subscriptions (which also stops logging), band objects, meter
        /// data, and then graph parameters. Repeated calls find the collections already empty.
        /// </summary>
        public void DetachEqGraph()
        {
            // Only the first channel's curves are unhooked, because AttachGraph configures its
            // curves on Channels[0].
            if (EQGraph?.Channels?.Length > 0)
                if (EQGraph.Channels[0].Curves != null && EQGraph.Channels[0].Curves.Length > 0)
                {
                    foreach (TeltaNexEQCurve curve in EQGraph.Channels[0].Curves)
                    {
                        View.ResetCurveHandlers(curve as TeltaNexParametricEQCurve);
                    }
                }

            // Unsubscribe from EQFilterEditor events
            UnsubscribeFromEQFilterEditorEvents();

            // Dispose all EqBand bandpass filter curves
            foreach (BandGroup bg in _eqBandData.Values)
            {
                // Each band is disposed before _eqBandData is cleared below, so no band outlives
                // the dictionary that held it.
                foreach (EqBand band in bg)
                    band.Dispose();
            }

            // Dispose monitoring data
            foreach (KeyValuePair<string, BandpassMonitoringData> kvp in BandpassMonitorMapping)
            {
                kvp.Value.Dispose();
            }

            // After this, NumberOfBandsAvailable and MaxBandCount read zero until
            // ConfigureForSelectedGroup fills the data again.
            _eqBandData.Clear();
            BandpassMonitorMapping.Clear();

            // Dispose remaining curves and clean up event handlers
            EQGraph.ClearAllParameters();

            _isGraphAttached = false;
        }

        /// <summary>
        /// Resets every curve on every channel and skips the work when the graph or its channel
        /// array is null. ResetEQChannel does the same for one channel.
        /// </summary>
        private void ResetEqGraph()
        {
            if (EQGraph == null || EQGraph.Channels == null) return;
            foreach (var channel in EQGraph.Channels)
            {
                foreach (var curve in channel.Curves)
                {
                    curve.ResetCurve();
                }
            }
        }

        /// <summary>
        /// Clears this instance's graph state and also empties the static GroupEQMapping and
        /// _curveMapping. That affects every instance and drops all stored filter parameters.
        /// </summary>
        public void ClearData()
        {
            if (EQGraph != null)
            {
                // The frequency lock is released before the graph is reset or detached.
                EQGraph.IsFrequencyLocked = false;
            }

            // we can get in a situation where we are removing a bunch of outputs and the groups are updated and this function is called, which resets the eq
            // when it shouldn't.
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.EQResetAction))
            {
                ResetEqGraph();
            }

            DetachEqGraph();
            GroupEQMapping?.Clear();
            _aliasedId = null;
            _curveMapping?.Clear();
            _lastGroupingSelection = null;
            _aliasedId = null;

            // DetachEqGraph has emptied _eqBandData, so the band count is now zero, and
            // LatestNumberOfBandsAvailable is lowered to match when it differed.
            NotifyOfPropertyChange(() => NumberOfBandsAvailable);
            if (NumberOfBandsAvailable != LatestNumberOfBandsAvailable) LatestNumberOfBandsAvailable = NumberOfBandsAvailable;
        }

        /// <summary>
        /// Given the list of speakers to edit, determine what should be received as acknowledgement. If the group has an
        /// EqSource of Default then this group will acknowledge. If the group adds to parent's EQ and parent's eqSource is
        /// module and the group eq source is default then that parent will also acknowledge. There is no case that can apply
        /// where the child has a different EqState than the parent, so checking just the parent is sufficient.
        /// </summary>
        /// <param name="nodeCollections"></param>
        /// <returns></returns>
        public List<IGroupingItemModel> GetAffectedEQGroups(List<CircuitableGriddedNodeCollection> nodeCollections)
        {
            // find groups based on eq state
            var groupings = new HashSet<IGroupingItemModel>();
            // The HashSet merges the groups found for several node collections, so a group reached
            // from two collections is returned once. The order of the returned list is not
            // defined.
            foreach (var nodeCollection in nodeCollections)
            {
                var eqRelatedGroups = GroupingToolboxViewModel.FindAllEQRelatedGroupsOfArrayKey(nodeCollection);
                groupings.UnionWith(eqRelatedGroups);
            }

            return new List<IGroupingItemModel>(groupings);
        }

        /// <summary>
        /// Only the groups argument is used. For each listed group that has an entry in
        /// GroupEQMapping, every stored filter has its state variables reset and then the entry is
        /// removed. Groups without an entry are skipped.
        /// </summary>
        public void ClearData(ISpeakerCollectionBaseViewModel array, List<IGroupingItemModel> groups)
        {
            foreach (var group in groups)
            {
                var groupId = group.GuidId;
                if (GroupEQMapping.ContainsKey(groupId))
                {
                    foreach (var pegparams in GroupEQMapping[groupId].Values)
                    {
                        foreach (var pg in pegparams)
                        {
                            pg.ResetStateVariables();
                        }
                    }
                    GroupEQMapping.Remove(groupId);
                }
            }
        }

        /// <summary>
        /// Returns without changes for a null channel, a null curve array, or a curve count of zero
        /// or less.
        /// </summary>
        private void ResetEQChannel(EQChannel channel)
        {
            if (channel?.Curves == null || channel.CurveCount <= 0) return;
            foreach (TeltaNexEQCurve curve in channel.Curves)
            {
                curve.ResetCurve();
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        /// The smallest free-band count across all bandpass groups; groups with 3 and 5 free bands
        /// give 3, and no band data gives 0. AttachGraph relies on this minimum because it reads
        /// AvailableBands[k] from every group for each k below it.
        /// </summary>
        public int NumberOfBandsAvailable
        {
            get
            {
                if (!_eqBandData.Any())
                    return 0;
                return _eqBandData.Values.Min(group => group.NumberOfBandsAvailable);
            }
        }

        /// <summary>
        /// The largest group's band count minus a reserve chosen by the first band's ASCforDPDA
        /// flag. With 13 bands and the flag false it returns 13 - 4 = 9. EnableOrDisableControls
        /// compares it with NumberOfBandsAvailable to tell whether any band is in use.
        /// </summary>
        int MaxBandCount
        {
            get
            {
                if (!_eqBandData.Any())
                    return 0;
                var bandsToAdd = _eqBandData.First().Value.First().ASCforDPDA ? 5 : 4; // the pool of bands that we work with is 9 unless there is aliased data available.  Then it is 10.
                return _eqBandData.Values.Max(group => group.Count) - bandsToAdd;
            }
        }

        /// <summary>
        /// The last band count that was published. ClearData lowers it to match
        /// NumberOfBandsAvailable after the data is cleared.
        /// </summary>
        internal int LatestNumberOfBandsAvailable { get; set; }

        /// <summary>
        /// Passes through to the view's editor, so View must already be set.
        /// </summary>
        public EqFilterEditor EqFilterEditor { get { return View._eqFilterEditor; } }

        public bool IsGraphHitTestVisible
        {
            get { return EQGraph.IsHitTestVisible; }
            set { EQGraph.IsHitTestVisible = value; }
        }

        /// <summary>
        /// False while the critical-frequency smoothing mode is active. That is when
        /// RefreshDelayControl shows the delay spinner instead.
        /// </summary>
        public bool AreEQControlsVisible
        {
            get { return EQGraph.AreEQCurvesNeededForMeasurement; }
        }

        public bool IsDelayEnabled { get; set; }

        public QSpinnerViewModel DelaySpinnerVM { get; set; }

        /// <summary>
        /// The equality check stops bypass state variables from being rewritten when the value has
        /// not changed. UpdateMasterDelay stores the new value first, so each bypass variable
        /// receives the inverse: turning master on writes bypass false.
        /// </summary>
        public bool MasterEnableOn
        {
            get { return _masterEnableOn; }
            set
            {
                if (_masterEnableOn == value)
                {
                    return;
                }

                UpdateMasterDelay(value);

                foreach (var stateVariableItem in _selectedVMCourseDelayBypassSVs)
                {
                    DelayControlsHelpers.SetDelayBypassSV(this, stateVariableItem, !_masterEnableOn);
                }

                NotifyOfPropertyChange(() => MasterEnableOn);
            }
        }

        public Brush MasterEnableColor { get; set; }

        public string MasterButtonText { get; set; }

        public bool DisableNubbins
        {
            get { return EQGraph.InteractionDisabled; }
            set { EQGraph.InteractionDisabled = value; }
        }

        public float DragDelta
        {
            get { return EQGraph.DragDelta; }
            set { EQGraph.DragDelta = value; }
        }

        public void PreSelectCurve()
        {
            EQGraph.SetSelectedChannel(0, null);
            EQGraph.SetSelectedCurve(0, 0, null);
        }

        /// <summary>
        /// A live view of the dictionary's values, so later additions and DetachEqGraph's clearing
        /// show through.
        /// </summary>
        public IEnumerable<BandpassMonitoringData> BandpassMonitoringCollection
        {
            get
            {
                return BandpassMonitorMapping.Values;
            }
        }

        /// <summary>
        /// Each meter row is 55 wide when expanded and 0 when collapsed, so four entries give 220
        /// or 0.
        /// </summary>
        public double MeterPanelWidth
        {
            get { return BandpassMonitorMapping.Keys.Count * _meterRowWidth; }
        }

        /// <summary>
        /// A new command is created on every read. Its parameter must be a bool because it is cast
        /// directly.
        /// </summary>
        public ICommand ExpandCollapseMetersCommand
        {
            get { return new RelayCommand(o => ExpandCollapseMeterPanel((bool)o)); }
        }

        /// <summary>
        /// IsCollapsed is static on the view, so the collapsed state is shared with every panel
        /// instance and persists after the panel is reopened.
        /// </summary>
        private void ExpandCollapseMeterPanel(bool collapse)
        {
            EQTuningPanelView.IsCollapsed = collapse;
            _meterRowWidth = collapse ? 0 : 55;
            NotifyOfPropertyChange("MeterPanelWidth");
        }

        /// <summary>
        /// Finds filters by the old address on their Active state variable item and moves all six
        /// of that filter's items to the new address. Filters on other nodes are left as they are.
        /// </summary>
        private void _nodeEvents_LegacyNodeAddressChanged(ushort nodeAddressOld, ushort nodeAddressNew)
        {
            foreach (var model in GroupEQMapping.Values)
            {
                foreach (var peqParams in model.Values)
                {
                    foreach (var peqParam in peqParams)
                    {
                        if (peqParam._ActiveSVI.NodeAddr == nodeAddressOld)
                        {
                            peqParam._ActiveSVI.NodeAddr = nodeAddressNew;
                            peqParam._FilterTypeSVI.NodeAddr = nodeAddressNew;
                            peqParam._FrequencySVI.NodeAddr = nodeAddressNew;
                            peqParam._GainSVI.NodeAddr = nodeAddressNew;
                            peqParam._QSVI.NodeAddr = nodeAddressNew;
                            peqParam._SlopeSVI.NodeAddr = nodeAddressNew;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A filter matches when the parent object of its Active state variable belongs to the node
        /// with the given key. All six items are then readdressed to the address the node
        /// collection manager reports for that key. Filters whose Active state variable is not
        /// resolved yet are skipped.
        /// </summary>
        private void Instance_NodeAddressChanged(IVenueElementKey nodeKey)
        {
            foreach (var model in GroupEQMapping.Values)
            {
                foreach (var peqParams in model.Values)
                {
                    foreach (var peqParam in peqParams)
                    {
                        if (peqParam._ActiveSVI.SV != null && ((ISVObject)peqParam._ActiveSVI.SV.Parent).INode.Key.Equals(nodeKey))
                        {
                            ushort newAddress = NodeCollectionManager.Instance.GetAddressFromKey(nodeKey);
                            peqParam._ActiveSVI.NodeAddr = newAddress;
                            peqParam._FilterTypeSVI.NodeAddr = newAddress;
                            peqParam._FrequencySVI.NodeAddr = newAddress;
                            peqParam._GainSVI.NodeAddr = newAddress;
                            peqParam._QSVI.NodeAddr = newAddress;
                            peqParam._SlopeSVI.NodeAddr = newAddress;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to the toolbox selector when InitializeViewModel has not set one, then wires
        /// the view's save and new-filter buttons and restores the meter panel state. Copy and
        /// paste are pointed at the same selector. The group is configured before controls are
        /// enabled because EnableOrDisableControls reads the band data that
        /// ConfigureForSelectedGroup fills.
        /// </summary>
        public void InitializeView()
        {
            EQGraph.DrawLargeNubs = true;
            if (Selector == null)
            {
                Selector = MuteMediator.Instance.GroupingToolboxVM;
            }

            View._graphButtons.InitializeViewModels();
            View._graphButtons.SaveGraph += View.GraphButtons_SaveGraph;
            View._eqFilterEditor.SaveGraph += View.GraphButtons_SaveGraph;
            View._graphButtons.NewFilter += View.NewFilter;
            InitializeMeterPanelStatus();
            CurvesCopyPasteValidator.Instance.TargetSelector = Selector;
            ConfigureForSelectedGroup();
            EnableOrDisableControls();
        }

        public void InitializeButtons()
        {
            if (View != null)
            {
                View.InitializeButtons();
            }
        }

        /// <summary>
        /// Returns when nothing is selected. Otherwise it applies mode-specific control settings,
        /// rebuilds _eqBandData from the model's bandpasses plus any aliased circuit bands, and
        /// makes sure GroupEQMapping has an entry for the group. It then hands graph, bands and
        /// parameters to the graph buttons. It creates no curves; AttachGraph does that.
        /// </summary>
        public void ConfigureForSelectedGroup()
        {
            if (Selector == null || Selector.SelectedModel == null)
            {
                return;
            }
            SetMode();
            var groupId = Selector.SelectedModel.GuidId;
            IGroupingItemModel model = Selector.SelectedModel;

            // Populate base EQ band data from model
            EQGraphSetupHelper.PopulateEQBandData(model.Bandpasses, _eqBandData);

            // Collect aliased circuit data if applicable
            var venueViewModel = ServiceLocator.Instance.GetService<IPMVenueViewModel>();
            SpeakerTemplate modelasTemplate = Selector.ParentModel as SpeakerTemplate;
            // The lambda lets the helper fill the same dictionary with the aliased bands. Its
            // result becomes _aliasedId, which AddToCurveMapping and AttachGraph use to split and
            // merge filters.
            _aliasedId = EQGraphSetupHelper.CollectAliasedCircuitBandData(
                model, modelasTemplate, venueViewModel, _eqBandData,
                (bps, data) => EQGraphSetupHelper.PopulateEQBandData(bps, data));

            // An existing entry is reused through SetCurveMapping; otherwise a new empty entry is
            // added. Either way, GetParameters below returns a dictionary for this group, not
            // null.
            if (GroupEQMapping.ContainsKey(groupId))
            {
                SetCurveMapping(groupId);
            }
            else
            {
                _curveMapping = new Dictionary<int, PEQ_Params[]>();
                GroupEQMapping.Add(groupId, _curveMapping);
            }
            var parameters = GetParameters(model.GuidId);
            View._graphButtons.SetData(EQGraph, _eqBandData, parameters, model.GuidId);
            View._graphButtons.SelectedItemName = model.Name ?? string.Empty;
        }

        public void MasterEnableClick(object sender, RoutedEventArgs e)
        {
            MasterEnableOn = !MasterEnableOn;
        }

        /// <summary>
        /// _curveMapping is set to null first, so an empty Guid or a missing entry leaves it null
        /// and returns false. AddToCurveMapping checks for null and ClearCurveMapOfGroup checks the
        /// result before writing.
        /// </summary>
        private bool SetCurveMapping(Guid groupId)
        {
            _curveMapping = null;
            if (groupId == Guid.Empty) return false;
            if (!GroupEQMapping.ContainsKey(groupId)) return false;
            _curveMapping = GroupEQMapping[groupId];
            return true;
        }

        /// <summary>
        /// Reattaches to the toolbox selector and reconfigures when a view exists. If
        /// UninitializeViewModel saved a selection that differs from the current valid one, the
        /// saved value is dropped first and GroupSelectionChanged replays the change that was
        /// missed while detached.
        /// </summary>
        public void InitializeViewModel()
        {
            Selector = MuteMediator.Instance.GroupingToolboxVM;
            Selector.SelectionChanged += GroupSelectionChanged;
            if (View != null)
            {
                ConfigureForSelectedGroup();
            }
            if (_lastGroupingSelection != null && _lastGroupingSelection != Selector.SelectedModel && Selector.IsValidEQTuningSelection)
            {
                _lastGroupingSelection = null;
                GroupSelectionChanged();
            }
        }

        /// <summary>
        /// Stores the current selection and unhooks from the selector. Does nothing when there is
        /// no selector.
        /// </summary>
        public void UninitializeViewModel()
        {
            if (Selector == null)
            {
                return;
            }
            _lastGroupingSelection = Selector.SelectedModel;
            Selector.SelectionChanged -= GroupSelectionChanged;
            Selector = null;
        }

        /// <summary>
        /// This is called after our tabitem gets selected then our GuiFocusTabEvent gets published.
        /// </summary>
        public void InitializePanel()
        {
            // The order matters: curves must exist before SelectFirstActiveCurve picks one, and
            // the editor subscription reads the selected curve to cache the filter number.
            AttachGraph();
            SelectFirstActiveCurve();
            View.UpdateBindingProperties();
            View.IsPreviousGroupSelectionInvalid = false;
            SubscribeToEQFilterEditorEvents();
        }

        /// <summary>
        /// Does nothing without an editor. Otherwise it records the group name for log lines,
        /// clears the dedupe history and removes earlier handlers so each is attached once. It then
        /// caches the filter number, attaches handlers to the five editor view models and turns
        /// logging back on.
        /// </summary>
        private void SubscribeToEQFilterEditorEvents()
        {
            if (View?._eqFilterEditor == null) return;

            // initialize logging state
            _currentGroupName = Selector?.SelectedModel?.Name ?? string.Empty;
            View._eqFilterEditor.SelectedItemName = _currentGroupName;

            // clear stale values to prevent skipped first entries when switching groups
            _lastLoggedEQValues.Clear();

            // unsubscribe first to prevent duplicate subscriptions
            UnsubscribeFromEQFilterEditorEvents();

            // Set before the handlers are attached, so values pushed into the controls while
            // bindings settle are not logged. The dispatcher call at the end clears it.
            _isInitializingEQControls = true;

            // cache filter number; the selected curve index is zero-based, the filter number is one-based
            _cachedFilterNumber = View._eqFilterEditor.EditingFilterNumber > 0
                ? View._eqFilterEditor.EditingFilterNumber
                : EQGraph?.SelectedCurve?.CurveIndex + 1 ?? 0;

            // subscribe to each control's PropertyChanged — only the edited control fires
            if (View._eqFilterEditor.BypassViewModel != null)
                View._eqFilterEditor.BypassViewModel.PropertyChanged += BypassViewModel_PropertyChanged;
            if (View._eqFilterEditor.TypeViewModel != null)
                View._eqFilterEditor.TypeViewModel.PropertyChanged += TypeViewModel_PropertyChanged;
            if (View._eqFilterEditor.FrequencyViewModel != null)
                View._eqFilterEditor.FrequencyViewModel.PropertyChanged += FrequencyViewModel_PropertyChanged;
            if (View._eqFilterEditor.GainViewModel != null)
                View._eqFilterEditor.GainViewModel.PropertyChanged += GainViewModel_PropertyChanged;
            if (View._eqFilterEditor.QViewModel != null)
                View._eqFilterEditor.QViewModel.PropertyChanged += QViewModel_PropertyChanged;

            // Turned on only after every handler is attached, because
            // UnsubscribeFromEQFilterEditorEvents above turned it off.
            _eqLoggingEnabled = true;

            // initialization flag guards startup binding noise
            System.Windows.Application.Current?.Dispatcher.BeginInvoke(new System.Action(() => _isInitializingEQControls = false), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Called from DetachEqGraph and at the start of each subscription, so a handler is not
        /// left attached twice.
        /// </summary>
        private void UnsubscribeFromEQFilterEditorEvents()
        {
            if (View?._eqFilterEditor == null) return;

            // suppress callbacks before unsubscribing
            _eqLoggingEnabled = false;

            if (View._eqFilterEditor.BypassViewModel != null)
                View._eqFilterEditor.BypassViewModel.PropertyChanged -= BypassViewModel_PropertyChanged;
            if (View._eqFilterEditor.TypeViewModel != null)
                View._eqFilterEditor.TypeViewModel.PropertyChanged -= TypeViewModel_PropertyChanged;
            if (View._eqFilterEditor.FrequencyViewModel != null)
                View._eqFilterEditor.FrequencyViewModel.PropertyChanged -= FrequencyViewModel_PropertyChanged;
            if (View._eqFilterEditor.GainViewModel != null)
                View._eqFilterEditor.GainViewModel.PropertyChanged -= GainViewModel_PropertyChanged;
            if (View._eqFilterEditor.QViewModel != null)
                View._eqFilterEditor.QViewModel.PropertyChanged -= QViewModel_PropertyChanged;
        }

        /// <summary>
        /// Refreshes the cached filter number from the editor where that is safe, then returns it.
        /// </summary>
        private int GetCachedFilterNumber()
        {
            // Returns 0 when no filter number is known, for example when the editor reports none
            // and no curve is selected. That gives keys such as Filter0_Gain.
            UpdateCachedFilterNumber();
            var cached = _cachedFilterNumber;
            return cached > 0 ? cached : 0;
        }

        /// <summary>
        /// Refresh the cached filter number from the editor — only on the editor's thread.
        /// The selected curve index is zero-based, the filter number is one-based.
        /// </summary>
        private void UpdateCachedFilterNumber()
        {
            // On a thread without dispatcher access the previous cached value is kept. With
            // EditingFilterNumber 0 and curve index 2 selected, the cached number becomes 3. With
            // no selected curve the nullable sum is null and 0 is stored.
            var editor = View?._eqFilterEditor;
            if (editor == null) return;
            if (!editor.Dispatcher.CheckAccess())
            {
                // can't safely read control properties from a background thread
                return;
            }
            _cachedFilterNumber = editor.EditingFilterNumber > 0 ? editor.EditingFilterNumber : EQGraph?.SelectedCurve?.CurveIndex + 1 ?? 0;
        }

        /// <summary>
        /// Logs Enable=ON when the selected item's value is 0.5 or more and OFF otherwise, keyed
        /// per filter so a repeated value is skipped. Unlike the other handlers it also publishes
        /// EQFilterChangedEvent, but only when it runs on the application dispatcher thread and a
        /// group is selected.
        /// </summary>
        private void BypassViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_eqLoggingEnabled || _isInitializingEQControls) return;
            if (e.PropertyName.Equals("SelectedItem"))
            {
                var binaryButton = sender as QButtonViewModel;
                if (binaryButton?.SelectedItem == null) return;
                // use SelectedItem.Value directly — no tree traversal needed
                var val = binaryButton.SelectedItem.Value;
                // decouple from tree, use cached filter number
                var filterNumber = GetCachedFilterNumber();
                var valueString = val >= 0.5 ? ON_TEXT : OFF_TEXT;
                var settingKey = $"Filter{filterNumber}_Enable";
                // dedupe — skip if value unchanged
                if (_lastLoggedEQValues.TryGetValue(settingKey, out var prev) && prev == valueString) return;
                _lastLoggedEQValues[settingKey] = valueString;
                var groupName = _currentGroupName;
                HLogger.Information($"Group EQ - {groupName} Filter {filterNumber}: Enable={valueString}", "Tune");
                // WPF published updates must be gated to the Windows event handler thread
                Guid[] publishList;
                var app = Application.Current;
                if (app != null && app.Dispatcher.CheckAccess())
                {
                    if (Selector?.SelectedModel != null)
                    {
                        // The second slot stays Guid.Empty when there is no alias, and
                        // PublishEQFilterChanged skips empty Guids, so only the selected group is
                        // announced.
                        publishList = new[] { Selector.SelectedModel.GuidId, Guid.Empty };
                        if (_aliasedId != null) publishList[1] = _aliasedId.Value;
                        // Publishing is queued with BeginInvoke, not run inline, so it happens
                        // after this PropertyChanged notification returns.
                        app.Dispatcher.BeginInvoke(new System.Action(() => PublishEQFilterChanged(publishList)));
                    }
                }
            }
        }

        /// <summary>
        /// Logs the list's display text as the filter type. This handler only logs and publishes
        /// nothing.
        /// </summary>
        private void TypeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_eqLoggingEnabled || _isInitializingEQControls) return;
            if (e.PropertyName.Equals("SelectedItem"))
            {
                var listVM = sender as QListViewModel;
                if (listVM?.SelectedItem?.Display == null) return;
                // use the selected item's display text — no tree traversal needed
                var valueString = listVM.SelectedItem.Display.ToString();
                // decouple from tree, use cached filter number
                var filterNumber = GetCachedFilterNumber();
                var settingKey = $"Filter{filterNumber}_Type";
                // dedupe — skip if value unchanged
                if (_lastLoggedEQValues.TryGetValue(settingKey, out var prev) && prev == valueString) return;
                _lastLoggedEQValues[settingKey] = valueString;
                var groupName = _currentGroupName;
                HLogger.Information($"Group EQ - {groupName} Filter {filterNumber}: Type={valueString}", "Tune");
            }
        }

        /// <summary>
        /// Logs the spinner's Display text as the control formats it. If the control is disposed,
        /// or reading it raises an invalid operation, the event is dropped without logging.
        /// </summary>
        private void FrequencyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_eqLoggingEnabled || _isInitializingEQControls) return;
            if (e.PropertyName.Equals("Value"))
            {
                var spinnerVM = sender as QSpinnerViewModel;
                if (spinnerVM == null) return;
                // use the VM's display text
                string valueString;
                try
                {
                    valueString = spinnerVM.Display?.ToString() ?? "";
                }
                catch (ObjectDisposedException)
                {
                    // control was deallocated between the event firing and this read
                    return;
                }
                catch (System.InvalidOperationException)
                {
                    return;
                }
                // decouple from tree, use cached filter number
                var filterNumber = GetCachedFilterNumber();
                var settingKey = $"Filter{filterNumber}_Frequency";
                // dedupe — skip if value unchanged
                if (_lastLoggedEQValues.TryGetValue(settingKey, out var prev) && prev == valueString) return;
                _lastLoggedEQValues[settingKey] = valueString;
                var groupName = _currentGroupName;
                HLogger.Information($"Group EQ - {groupName} Filter {filterNumber}: Frequency={valueString}", "Tune");
            }
        }

        /// <summary>
        /// Follows the frequency handler's flow but uses a Filter{n}_Gain key.
        /// </summary>
        private void GainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_eqLoggingEnabled || _isInitializingEQControls) return;
            if (e.PropertyName.Equals("Value"))
            {
                var spinnerVM = sender as QSpinnerViewModel;
                if (spinnerVM == null) return;
                // use the VM's display text
                string valueString;
                try
                {
                    valueString = spinnerVM.Display?.ToString() ?? "";
                }
                catch (ObjectDisposedException)
                {
                    // control was deallocated between the event firing and this read
                    return;
                }
                catch (System.InvalidOperationException)
                {
                    return;
                }
                // decouple from tree, use cached filter number
                var filterNumber = GetCachedFilterNumber();
                var settingKey = $"Filter{filterNumber}_Gain";
                // dedupe — skip if value unchanged
                if (_lastLoggedEQValues.TryGetValue(settingKey, out var prev) && prev == valueString) return;
                _lastLoggedEQValues[settingKey] = valueString;
                var groupName = _currentGroupName;
                HLogger.Information($"Group EQ - {groupName} Filter {filterNumber}: Gain={valueString}", "Tune");
            }
        }

        /// <summary>
        /// The label depends on the static QBandwidthConversion.ConvertQtoBandwidth flag. The
        /// stored dedupe value includes that label, so the same display text logged once as Q and
        /// later as BW is written both times.
        /// </summary>
        private void QViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_eqLoggingEnabled || _isInitializingEQControls) return;
            if (e.PropertyName.Equals("Value"))
            {
                var spinnerVM = sender as QSpinnerViewModel;
                if (spinnerVM == null) return;
                // use the VM's display text
                string valueString;
                try
                {
                    valueString = spinnerVM.Display?.ToString() ?? "";
                }
                catch (ObjectDisposedException)
                {
                    // control was deallocated between the event firing and this read
                    return;
                }
                catch (System.InvalidOperationException)
                {
                    return;
                }
                var param = QBandwidthConversion.ConvertQtoBandwidth ? "BW" : "Q";
                // decouple from tree, use cached filter number
                var filterNumber = GetCachedFilterNumber();
                var msg = $"{param}={valueString}";
                var settingKey = $"Filter{filterNumber}_Q";
                // dedupe — skip if value unchanged
                if (_lastLoggedEQValues.TryGetValue(settingKey, out var prev) && prev == msg) return;
                _lastLoggedEQValues[settingKey] = msg;
                var groupName = _currentGroupName;
                HLogger.Information($"Group EQ - {groupName} Filter {filterNumber}: {msg}", "Tune");
            }
        }

        /// <summary>
        /// Also repoints the static _curveMapping as a side effect. Returns null when the Guid has
        /// no entry.
        /// </summary>
        public Dictionary<int, PEQ_Params[]> GetParameters(Guid modelId)
        {
            SetCurveMapping(modelId);

            Dictionary<int, PEQ_Params[]> output;
            GroupEQMapping.TryGetValue(modelId, out output);
            return output;
        }

        /// <summary>
        /// Raised by RemoveEQMapping and SwapEQMapping, which change GroupEQMapping without using
        /// an instance's event aggregator.
        /// </summary>
        public static event Action<Guid> StaticEQFilterChanged;

        /// <summary>
        /// Tests IsActiveFromStateVariables, not gain values. Returns true when any filter of any
        /// curve is active, and false for unknown groups and for groups with no curves.
        /// </summary>
        public static bool GroupHasNonZeroGain(Guid groupId)
        {
            Dictionary<int, PEQ_Params[]> eqParams;
            GroupEQMapping.TryGetValue(groupId, out eqParams);
            if (eqParams == null) return false;
            return eqParams.Values.Any(curve => curve.Any(filter => filter.IsActiveFromStateVariables));
        }
        /// <summary>
        /// True only when the group has stored parameters and at least one of its filters is
        /// active.
        /// </summary>
        public static bool GroupEQMapIsActive(Guid guid)
        {
            return GroupEQMapping.ContainsKey(guid) && GroupHasNonZeroGain(guid);
        }

        /// <summary>
        /// Publishes nothing while batch loading is suspended and skips empty Guids. That lets
        /// callers pass a fixed two-slot array with an unused second slot.
        /// </summary>
        internal void PublishEQFilterChanged(params Guid[] groupGuids)
        {
            if (groupGuids == null || _events == null) return;
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.BatchLoading)) return;
            foreach (var guid in groupGuids)
            {
                if (guid == Guid.Empty) continue;
                _events.PublishOnUIThread(new EQFilterChangedEvent
                {
                    GroupGuid = guid
                });
            }
        }

        /// <summary>
        /// The primary isntance of this viewModel holds a dictionary with GUID keys which are unique identifiers to each
        /// collection of EQ curve parameters. Since there are multiple separate instances of this viewmodel, Each one of the
        /// secondary instances must have access to the dictionary in the main one, via a setter.
        /// </summary>
        public void AddToCurveMapping(int index, PEQ_Params[] curveParams, Guid compositeGuid, bool suppressEvents = false)
        {
            // The first slot is for the target group and the second for the aliased group when
            // aliased data applies. Unused slots stay empty and are skipped when publishing.
            Guid[] guidsChanged = { Guid.Empty, Guid.Empty };
            SetCurveMapping(compositeGuid);
            // When the group has no entry or curveParams is null, no slot is filled, and the
            // publish call below carries only empty Guids.
            if (curveParams != null && _curveMapping != null) //new graph so need to create the curve and assign
            {
                if (_aliasedId != null) // This is the old (Secondary) speaker
                {
                    // The incoming array holds the selected group's filters followed by the
                    // aliased group's. With 6 entries, the first 3 go to this group and the last 3
                    // to the alias. With 7, the alias side gets 4.
                    var halfLen = curveParams.Length / 2;
                    // Dictionary.Add throws if this curve index already exists for the group.
                    _curveMapping.Add(index, curveParams.Take(halfLen).ToArray());
                    // A new alias entry starts empty; an existing one gets the curve index added
                    // when it is missing. Either way, the indexer assignment below stores the
                    // second half under the same curve index.
                    if (!GroupEQMapping.ContainsKey(_aliasedId.Value))
                    {
                        GroupEQMapping.Add(_aliasedId.Value, new Dictionary<int, PEQ_Params[]>());
                    }
                    else if (!GroupEQMapping[_aliasedId.Value].ContainsKey(index))
                    {
                        GroupEQMapping[_aliasedId.Value].Add(index, null);
                    }
                    GroupEQMapping[_aliasedId.Value][index] = curveParams.Skip(halfLen).ToArray();

                    guidsChanged[0] = compositeGuid;
                    guidsChanged[1] = _aliasedId.Value;
                }
                else
                {
                    _curveMapping.Add(index, curveParams);
                    guidsChanged[0] = compositeGuid;
                }
            }
            if (!suppressEvents) PublishEQFilterChanged(guidsChanged);
        }

        /// <summary>
        /// Clean up empty parameter entries
        /// </summary>
        public void Sanitize()
        {
            // Guids are collected and removed after the loop because removing from GroupEQMapping
            // while enumerating its Keys would throw. A group is removed only if this pass removed
            // at least one empty curve and none are left; a group that was already empty is kept.
            var badGroupGuids = new List<Guid>();
            foreach (var groupGuid in GroupEQMapping.Keys)
            {
                if (GroupEQMapping[groupGuid].RemoveAll(x => x.Value.Length == 0) > 0
                    && GroupEQMapping[groupGuid].Count == 0)
                {
                    badGroupGuids.Add(groupGuid);
                }
            }
            badGroupGuids.ForEach(x =>
            {
                RemoveEQMapping(x);
            });
        }

        /// <summary>
        /// Sanitize the cache of EQ data based on the set of changed data in the EQ cache for a given group/speaker
        /// For EQ that was send from the EQ panel, it's already noted in the cache, but EQ that goes through the speaker template
        /// is written via Preset Tune, which doesn't have access to the EQ tuning panel.
        /// </summary>
        public void Sanitize(BandGroup bandGroup, Dictionary<int, EQCacheValue> data)
        {
            // Each entry of data maps a band index to the place where that band's filter sits in
            // the cache. When the band exists in bandGroup and the cached group, curve and slot
            // all exist, the slot is replaced with that band's current parameters. For example,
            // band 2 cached as group G, curve 0, slot 1 makes G[0][1] the parameters of
            // bandGroup[2].
            var groupsChanged = new HashSet<Guid>();
            foreach (var band in data.Keys)
            {
                var cacheData = data[band];
                if (bandGroup.Count > band)
                {
                    // test for expected band values versus data values (extra insurance against missed or corrupt data)
                    if (GroupEQMapping.ContainsKey(cacheData.GroupItemKey) &&
                        GroupEQMapping[cacheData.GroupItemKey].ContainsKey(cacheData.CurveIndex) &&
                        GroupEQMapping[cacheData.GroupItemKey][cacheData.CurveIndex].Length > cacheData.ParamIndex)
                    {
                        // apply current state of the curve grid's parameter data to the cache
                        try
                        {
                            // Any exception while reading or writing leaves the slot unchanged,
                            // and the loop moves on to the next band.
                            var paramData = bandGroup[band].PEQCurveParameters;
                            GroupEQMapping[cacheData.GroupItemKey][cacheData.CurveIndex][cacheData.ParamIndex] = paramData;
                            groupsChanged.Add(cacheData.GroupItemKey);
                        }
                        catch { }
                    }
                }
            }
            // One event is published per changed group, however many bands it touched, because
            // groupsChanged is a set.
            foreach (var group in groupsChanged)
            {
                PublishEQFilterChanged(group);
            }
        }

        /// <summary>
        /// Raises StaticEQFilterChanged even when the Guid had no entry.
        /// </summary>
        public static void RemoveEQMapping(Guid guid)
        {
            if (GroupEQMapping.ContainsKey(guid))
            {
                GroupEQMapping.Remove(guid);
            }
            StaticEQFilterChanged?.Invoke(guid);
        }

        /// <summary>
        /// Raises StaticEQFilterChanged twice, once from RemoveEQMapping and once after the add.
        /// Removing first keeps Add from throwing on an existing key.
        /// </summary>
        public static void SwapEQMapping(Guid guid, Dictionary<int, PEQ_Params[]> curveMapping)
        {
            RemoveEQMapping(guid);

            GroupEQMapping.Add(guid, curveMapping);
            StaticEQFilterChanged?.Invoke(guid);
        }

        /// <summary>
        /// Clears the group's curves but keeps its now-empty entry, and by default also empties the
        /// aliased group's entry. The alias Guid is published only when it was actually cleared.
        /// </summary>
        public void ClearCurveMapOfGroup(Guid guid, bool clearAlias = true, bool suppressEvents = false)
        {
            if (SetCurveMapping(guid))
                _curveMapping.Clear();
            bool didAlias = clearAlias && _aliasedId.HasValue && GroupEQMapping.ContainsKey(_aliasedId.Value);
            if (didAlias)
            {
                GroupEQMapping[_aliasedId.Value].Clear();
            }
            if (!suppressEvents)
            {
                PublishEQFilterChanged(guid, didAlias ? _aliasedId.Value : Guid.Empty);
            }
        }

        /// <summary>
        /// Resets the state variables of every stored filter before dropping the entry. Publishes
        /// for the Guid whether or not it was present.
        /// </summary>
        public void DeleteGroupEQ(Guid guid)
        {
            if (GroupEQMapping.ContainsKey(guid))
            {
                foreach (PEQ_Params[] pegparams in GroupEQMapping[guid].Values)
                {
                    foreach (PEQ_Params pg in pegparams)
                    {
                        pg.ResetStateVariables();
                    }
                }
                GroupEQMapping.Remove(guid);
            }
            PublishEQFilterChanged(guid);
        }

        /// <summary>
        /// Rebuilds the group's curves and keeps only filters that are not on the given node or not
        /// among the bandGrp bands, matched by object address string. Matching filters have their
        /// state variables reset. Entries without an ActiveSVI are neither reset nor kept. With
        /// removeAll, the whole group entry is removed after the resets instead.
        /// </summary>
        public void ResetEQforBandpass(Guid guid, ushort nodeAddr, bool removeAll, BandGroup bandGrp)
        {
            if (GroupEQMapping.ContainsKey(guid))
            {
                var newparameters = new Dictionary<int, PEQ_Params[]>();
                int curveCnt = 0;
                var eqData = GroupEQMapping[guid];
                foreach (var eqCurveParams in eqData.Values)
                {
                    List<PEQ_Params> newParams = new List<PEQ_Params>();
                    foreach (var peqparams in eqCurveParams)
                    {
                        if (peqparams.ActiveSVI != null)
                        {
                            var peqSV = peqparams.ActiveSVI;
                            if (peqSV.NodeAddr == nodeAddr
                                && bandGrp.Any(x => x.PEQCurveParameters.ActiveSVI.ObjectAddrStr == peqSV.ObjectAddrStr))
                            {
                                peqparams.ResetStateVariables();
                            }
                            else
                            {
                                newParams.Add(peqparams);
                            }
                        }
                    }
                    // A Dictionary's Keys and Values enumerate in matching order, so
                    // ElementAt(curveCnt) gives the curve index of the current value. A curve can
                    // end up with an empty array, which Sanitize removes later.
                    newparameters.Add(eqData.Keys.ElementAt(curveCnt), newParams.ToArray());
                    curveCnt++;
                }
                if (removeAll)
                {
                    GroupEQMapping.Remove(guid);
                }
                else
                {
                    GroupEQMapping[guid] = newparameters;
                }
            }
            PublishEQFilterChanged(guid);
        }
        /// <summary>
        /// For each stored curve of the group that has an active filter, copies that filter's
        /// settings onto the first available band of bandGrp. It reuses an existing entry for the
        /// same instance and object address, or appends the band's parameters. Does nothing for an
        /// unknown Guid.
        /// </summary>
        public void AddCurvestoBandpass(BandGroup bandGrp, Guid guid)
        {
            if (GroupEQMapping.ContainsKey(guid))
            {
                var newparameters = new Dictionary<int, PEQ_Params[]>();
                int curveCnt = 0;
                var eqData = GroupEQMapping[guid];
                foreach (var eqCurveParams in eqData.Values)
                {
                    var availableBand = bandGrp.FirstOrDefault(x => x.IsAvailable);
                    var curveIdx = eqData.Keys.ElementAt(curveCnt);
                    var newParams = eqCurveParams.ToList();
                    if (availableBand != null)
                    {
                        try
                        {
                            var peqparams = availableBand.PEQCurveParameters;
                            // Only the first active filter of the curve is copied. A curve with no
                            // active filter is kept unchanged.
                            var activeParams = eqCurveParams.FirstOrDefault(x => x.IsActiveFromStateVariables);
                            if (activeParams != null)
                            {
                                // Matching by iAddr and ObjectAddrStr avoids a second entry for a
                                // band the curve already holds. In that case the existing entry is
                                // written and the list length stays the same.
                                var newParamToAdd = newParams.FirstOrDefault(x => x.ActiveSVI.iAddr == peqparams.ActiveSVI.iAddr
                                    && x.ActiveSVI.ObjectAddrStr == peqparams.ActiveSVI.ObjectAddrStr);
                                if (newParamToAdd != null) peqparams = newParamToAdd;
                                SetCurveParameters(activeParams, peqparams);

                                if (newParamToAdd == null) newParams.Add(peqparams);
                            }
                        }
                        catch (Exception ex)
                        {
                            // skip parameters that can no longer be resolved
                            HLogger.Warning(
                                $"AddCurvestoBandpass: Skipping stale PEQ_Params for guid={guid}: {ex.Message}", "Preset");
                        }
                    }
                    newparameters.Add(curveIdx, newParams.ToArray());
                    curveCnt++;
                }

                GroupEQMapping[guid] = newparameters;
                PublishEQFilterChanged(guid);
            }
        }

        /// <summary>
        /// Copy the filter settings of one set of EQ parameters to another
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        private void SetCurveParameters(PEQ_Params src, PEQ_Params dest)
        {
            // Node and object are resolved from the gain state variable item and the first virtual
            // device; the other five variables are looked up on that same object. A missing node
            // or object on either side returns without copying anything.
            ushort srcNodeAddress = src._GainSVI.NodeAddr;
            var srcNode = NodeCollectionManager.Instance.GetNodeByAddress(srcNodeAddress);
            if (srcNode == null) return;
            ushort destNodeAddress = dest._GainSVI.NodeAddr;
            var destNode = NodeCollectionManager.Instance.GetNodeByAddress(destNodeAddress);
            if (destNode == null) return;

            uint srcObjAddr = src._GainSVI.ObjAddr;
            var srcObject = srcNode.VirtualDevices[0].Objects[srcObjAddr];
            if (srcObject == null) return;
            uint destObjAddr = dest._GainSVI.ObjAddr;
            var destObject = destNode.VirtualDevices[0].Objects[destObjAddr];
            if (destObject == null) return;

            // source svs
            ushort srcGainId = src._GainSVI.svID;
            // A cached SV on the item is used when present; otherwise the variable is fetched from
            // the object by its svID.
            var gainParameterSrc = src._GainSVI.SV ?? srcObject.StateVariables[srcGainId];
            ushort srcFilterTypeId = src._FilterTypeSVI.svID;
            var filterTypeParameterSrc = src._FilterTypeSVI.SV ?? srcObject.StateVariables[srcFilterTypeId];
            ushort srcSlopeId = src._SlopeSVI.svID;
            var slopeParameterSrc = src._SlopeSVI.SV ?? srcObject.StateVariables[srcSlopeId];
            ushort srcQId = src._QSVI.svID;
            var qParameterSrc = src._QSVI.SV ?? srcObject.StateVariables[srcQId];
            ushort srcActiveId = src._ActiveSVI.svID;
            var activeParameterSrc = src._ActiveSVI.SV ?? srcObject.StateVariables[srcActiveId];
            ushort srcFrequencyId = src._FrequencySVI.svID;
            var frequencyParameterSrc = src._FrequencySVI.SV ?? srcObject.StateVariables[srcFrequencyId];

            // destination svs
            ushort destGainId = dest._GainSVI.svID;
            var gainParameter = dest._GainSVI.SV ?? destObject.StateVariables[destGainId];
            ushort destFilterTypeId = dest._FilterTypeSVI.svID;
            var filterTypeParameter = dest._FilterTypeSVI.SV ?? destObject.StateVariables[destFilterTypeId];
            ushort destSlopeId = dest._SlopeSVI.svID;
            var slopeParameter = dest._SlopeSVI.SV ?? destObject.StateVariables[destSlopeId];
            ushort destQId = dest._QSVI.svID;
            var qParameter = dest._QSVI.SV ?? destObject.StateVariables[destQId];
            ushort destActiveId = dest._ActiveSVI.svID;
            var activeparameter = dest._ActiveSVI.SV ?? destObject.StateVariables[destActiveId];
            ushort destFrequencyId = dest._FrequencySVI.svID;
            var frequencyParameter = dest._FrequencySVI.SV ?? destObject.StateVariables[destFrequencyId];

            // Gain is copied as UnitValue and the other parameters as raw Value; frequency is
            // written last.
            gainParameter.UnitValue = gainParameterSrc.UnitValue;
            filterTypeParameter.Value = filterTypeParameterSrc.Value;
            slopeParameter.Value = slopeParameterSrc.Value;
            qParameter.Value = qParameterSrc.Value;
            activeparameter.Value = activeParameterSrc.Value;
            frequencyParameter.Value = frequencyParameterSrc.Value;
        }

        /// <summary>
        /// Returns without work when nothing is selected, when curves are already attached, for the
        /// user-grouping root, or when there is no band data. Otherwise it sizes the graph for
        /// group curves, curves inherited from ancestor groups and free bands, and configures them
        /// in that order by curve index.
        /// </summary>
        private void AttachGraph()
        {
            if (Selector.SelectedModel == null
                || _isGraphAttached
                || Selector.SelectedModel.GuidId == GroupingToolboxViewModel.UserGroupingGuid
                || _eqBandData == null
                || _eqBandData.Count == 0) return;
            if (!_eqBandData.Any())
            {
                GroupSelectionChanged(); //should never get here.
            }

            var selectedGuid = Selector.SelectedModel.GuidId;
            // A copy, so merging aliased filters below replaces arrays in the copy and leaves the
            // stored mapping untouched.
            var curveParameters = new Dictionary<int, PEQ_Params[]>(GetParameters(selectedGuid));

            // Calculate how many curves we need
            int groupCurveCount = curveParameters.Count;
            int aliasedCurveCount = 0;

            // Walks from the selected item's parent up through every GroupingItemViewModel
            // ancestor and counts the curves each one stores. These are configured as inherited
            // curves further down.
            GroupingItemViewModel gvm = Selector.SelectedVM.Parent as GroupingItemViewModel;
            while (gvm != null)
            {
                var paramsAtThisLevel = GetParameters(gvm.Model.GuidId);
                if (paramsAtThisLevel != null && paramsAtThisLevel.Count > 0)
                {
                    aliasedCurveCount += paramsAtThisLevel.Count;
                }
                gvm = gvm.Parent as GroupingItemViewModel;
            }

            var bandgrpCnt = NumberOfBandsAvailable;
            int totalCurves = groupCurveCount + aliasedCurveCount + bandgrpCnt;
            var bandsToAdd = _eqBandData.First().Value.First().ASCforDPDA ? 5 : 4; // the pool of bands that we work with is 9 unless there is aliased data available then it is 10.
            bool rebalanced = false;
            // When all curves would exceed the first group's band count minus the reserve, the
            // group's own curves and its alias's are cleared and not drawn. With 12 bands and a
            // reserve of 4 the limit is 8: 2 group curves, 1 inherited curve and 5 free bands fit
            // exactly, but a third group curve gives 9, forces the rebalance and leaves 6 curves.
            if (groupCurveCount + aliasedCurveCount + bandgrpCnt > _eqBandData.First().Value.Count - bandsToAdd)
            {
                totalCurves = bandgrpCnt + aliasedCurveCount;
                // Clearing with clearAlias true also empties the aliased group's map and publishes
                // a change for both Guids.
                ClearCurveMapOfGroup(Selector.SelectedModel.GuidId, true);
                rebalanced = true;
            }

            // Total curves = group curves + aliased curves + available bands
            EQGraphSetupHelper.SetupEqGraph(EQGraph, totalCurves);

            // Track all used curves
            int usedCurves = 0;

            // Configure group-specific curves (blue)
            if (curveParameters.Count > 0 && !rebalanced)
            {
                // if there is aliased data, then we need to combine it, so the GetParameters takes into account with a returned value that has the combined curves for
                // both primary and secondary speaker templates.
                if (_aliasedId.HasValue)
                {
                    // For each curve index present in both maps, the aliased filters are appended
                    // after the group's own. This reverses the split done in AddToCurveMapping.
                    if (GroupEQMapping.TryGetValue(_aliasedId.Value, out Dictionary<int, PEQ_Params[]> aliasedCurveParameters))
                    {
                        foreach (var index in aliasedCurveParameters.Keys)
                        {
                            if (curveParameters.ContainsKey(index))
                            {
                                curveParameters[index] =
                                    curveParameters[index].Concat(aliasedCurveParameters[index]).ToArray();
                            }
                        }
                    }
                }

                // Returns the next unused curve index. That index is passed on to the ancestor and
                // free-band passes so no two sets write to the same curve.
                usedCurves = View.AssignParametersAndConfigureCurve(
                    usedCurves, curveParameters, Selector.SelectedModel, true, false, System.Drawing.Color.Blue);
            }

            // Configure aliased curves (light blue)
            if (aliasedCurveCount > 0)
            {
                System.Drawing.Color lightBlue = System.Drawing.Color.FromArgb(50, 86, 86, 255);
                // The ancestor walk is repeated in the same order as the count above, so the
                // configured curves fill exactly the slots that were counted.
                gvm = Selector.SelectedVM.Parent as GroupingItemViewModel;
                while (gvm != null)
                {
                    var paramsAtThisLevel = GetParameters(gvm.Model.GuidId);
                    if (paramsAtThisLevel != null && paramsAtThisLevel.Count > 0)
                    {
                        usedCurves = View.AssignParametersAndConfigureCurve(
                            usedCurves, paramsAtThisLevel, gvm.Model, false, true, lightBlue);
                    }
                    gvm = gvm.Parent as GroupingItemViewModel;
                }
            }

            // Configure available band curves
            var bandCnt = 0;
            int nextAvailableCurve = usedCurves;
            // One curve is built per free band position k. It gathers AvailableBands[k] from every
            // bandpass group, so a single curve drives the same free slot in all groups. k stays
            // below NumberOfBandsAvailable, the minimum across groups, so every group has that
            // index.
            while (bandgrpCnt > 0 && bandCnt < bandgrpCnt)
            {
                List<GraphParamBase> peqCurveParameters = new List<GraphParamBase>(bandgrpCnt);
                foreach (var bandgrp in _eqBandData.Values)
                {
                    if (bandgrp.AvailableBands[bandCnt] is EqBand band)
                    {
                        peqCurveParameters.Add(band.Parameters);
                    }
                }
                var curveToConfigure = EQGraph.Channels[0].Curves[nextAvailableCurve] as TeltaNexParametricEQCurve;
                View.ConfigureCurve(curveToConfigure, peqCurveParameters, nextAvailableCurve, null, true, false, System.Drawing.Color.Blue);
                bandCnt++;
                nextAvailableCurve++;
            }

            // Setup theme-specific EQ curve colors
            EQGraphSetupHelper.SetupThemeSpecificEQCurveColors(EQGraph);

            // Set last, so an exception part-way through leaves the flag false and the next call
            // tries again.
            _isGraphAttached = true;
        }

        /// <summary>
        /// Builds a meter bound to one state variable with its minimum at -40. Tick length, tick
        /// thickness and label width are zero when placement is None.
        /// </summary>
        private QMeterViewModel MakeDefaultMeterViewModel(StateVariable parameter, TickPlacementEnhanced placement)
        {
            var newVM = new QMeterViewModel(new QMeterModel())
            {
                Rotation = 0,
                TickPlacement = placement,
                PeakLineThickness = 2,
                ValueEquation = VEQSelect.Normal,
                LabelWidth = placement == TickPlacementEnhanced.None ? 0 : 16,
                TickLength = placement == TickPlacementEnhanced.None ? 0 : 3,
                TickThickness = placement == TickPlacementEnhanced.None ? 0 : 1,
                LabelFontSize = 8,
                ApplyTickLabelUnits = false,
                Size = new Size(0, 0),
            };
            newVM.Attach(new StateVariableItem(parameter));
            newVM.Minimum = -40;
            newVM.FillBrush = new LinearGradientBrush(
                    new GradientStopCollection(
                        new List<GradientStop>
                        { new GradientStop(Color.FromRgb(100, 149, 237), 0.4),
                            new GradientStop(Color.FromRgb(22, 87, 204), 0.7),
                            new GradientStop(Color.FromRgb(5, 59, 154), 1.0) }),
                    new Point(0, 1), new Point(0, 0));
            return newVM;
        }

        /// <summary>
        /// Builds a spinner bound to one state variable with 0.5 steps and a two-decimal format. In
        /// show mode its repeat interval is set to 700.
        /// </summary>
        private QSpinnerViewModel MakeDefaultSpinnerViewModel(StateVariable parameter)
        {
            var newVM = new QSpinnerViewModel(new QSubrangedModel())
            {
                Orientation = System.Windows.Controls.Orientation.Vertical,
                Size = new Size(40, 50),
                Foreground = new SolidColorBrush(Color.FromArgb(255, 208, 208, 208)),
                ValueEquation = VEQSelect.Normal,
                InterfaceType = BumpInterface.Both,
                Increment = 0.5,
                Precision = 5,
                Format = "0.00",
                DisplayUnits = false,
                FontFamily = new FontFamily("Segoe UI")
            };
            newVM.Attach(new StateVariableItem(parameter));
            if (_stateMachine.IsInMode(PMOnlineControl.ShowMode))
            {
                newVM.Interval = 700;
            }
            return newVM;
        }

        /// <summary>
        /// Builds an indicator bound to one state variable: a value of 0 shows black and 1 shows
        /// red.
        /// </summary>
        private QIndicatorViewModel MakeDefaultLedViewModel(StateVariable parameter)
        {
            QIndicatorViewModel newVM = new QIndicatorViewModel(new QMultiParameterModel())
            {
                Size = new Size(16, 16)
            };
            var items = new List<DiscreteItem>
            {
                new RangedItem(System.Windows.Media.Colors.Black, 0, 0),
                new RangedItem(System.Windows.Media.Colors.Red, 1, 1)
            };
            newVM.UpdateItems(items);
            newVM.ValueEquation = VEQSelect.ExclusiveOr;
            newVM.Attach(new StateVariableItem(parameter));
            return newVM;
        }

        /// <summary>
        /// If the previous selection was invalid, the graph was already torn down, so detaching is
        /// skipped. A valid selection runs configuration, panel setup and control enabling; an
        /// invalid one sets the flag and disables the editor and graph buttons. The delay controls
        /// are refreshed in both cases.
        /// </summary>
        private void GroupSelectionChanged()
        {
            if (!View.IsPreviousGroupSelectionInvalid)
            {
                DetachEqGraph();
            }
            if (Selector != null && Selector.SelectedModel != null && Selector.IsValidEQTuningSelection)
            {
                View.IsPreviousGroupSelectionInvalid = false;
                ConfigureForSelectedGroup();
                InitializePanel();
                EnableOrDisableControls();
            }
            else
            {
                View.IsPreviousGroupSelectionInvalid = true;
                View.UpdateBindingProperties();
                View._eqFilterEditor.EnableControls(false);
                View._graphButtons.EnableControls(false);
            }
            RefreshDelayControl();
            var isVenueSelection = Selector.IsVenueSelection;
            // The delay spinner is enabled only for a venue selection with master delay on.
            // LoadDelayStateVariables can still disable it when the selection has no delay or
            // bypass variables.
            DelaySpinnerVM.IsEnabled = isVenueSelection && MasterEnableOn;
            IsDelayEnabled = isVenueSelection;
            NotifyOfPropertyChange(() => IsDelayEnabled);
            LoadDelayStateVariables();
        }

        /// <summary>
        /// With bandpasses, loads delay and bypass state variables from them; otherwise empties
        /// both lists. Delay is disabled when both lists end up empty.
        /// </summary>
        private void LoadDelayStateVariables()
        {
            if (Selector != null && Selector.SelectedModel != null && Selector.SelectedModel.Bandpasses != null && Selector.SelectedModel.Bandpasses.Count > 0)
            {
                DelaySpinnerVM.StateVariableItems = DelayControlsHelpers.GetSVs(Selector.SelectedModel.Bandpasses, PMMonitorParameterType.Delay);
                DelaySpinnerVM.ValueUnit = "ms";
                _selectedVMCourseDelayBypassSVs = DelayControlsHelpers.GetSVs(Selector.SelectedModel.Bandpasses, PMMonitorParameterType.bypass);
            }
            else
            {
                DelaySpinnerVM.StateVariableItems.Clear();
                _selectedVMCourseDelayBypassSVs.Clear();
            }

            if (DelaySpinnerVM.StateVariableItems.Count == 0 && _selectedVMCourseDelayBypassSVs.Count == 0)
            {
                IsDelayEnabled = false;
                DelaySpinnerVM.IsEnabled = false;
                NotifyOfPropertyChange(() => IsDelayEnabled);
            }
        }

        /// <summary>
        /// The delay spinner shows exactly when EQ curves are not needed for measurement, so the
        /// two are never shown together.
        /// </summary>
        private void RefreshDelayControl()
        {
            DelaySpinnerVM.IsVisible = !AreEQControlsVisible;
            NotifyOfPropertyChange(() => DelaySpinnerVM.IsVisible);
        }

        /// <summary>
        /// Picks the first selectable curve on channel 0 whose CompositeGuid is empty or equals the
        /// selected group, which skips curves inherited from ancestors. If no curve qualifies,
        /// curve 0 is selected.
        /// </summary>
        private void SelectFirstActiveCurve()
        {
            int selectedIndex = 0;
            if (EQGraph.Channels.Any())
            {
                EQGraph.SetSelectedChannel(0, null);
                for (int index = 0; index < EQGraph.Channels[0].Curves.Length; index++)
                {
                    var eqCurve = EQGraph.Channels[0].Curves[index] as TeltaNexParametricEQCurve;
                    if (eqCurve != null && eqCurve.IsSelectable)
                    {
                        if (eqCurve.CompositeGuid != Guid.Empty)
                        {
                            if (eqCurve.CompositeGuid.CompareTo(Selector.SelectedModel.GuidId) != 0)
                            {
                                continue;
                            }
                        }
                        selectedIndex = index;
                        break;
                    }
                }
                EQGraph.SetSelectedCurve(selectedIndex, 0, null);
            }
        }

        public string BandpassLabelString
        {
            get { return "BANDPASSES"; }
        }

        void InitializeMeterPanelStatus()
        {
            ExpandCollapseMeterPanel(EQTuningPanelView.IsCollapsed);
        }

        /// <summary>
        /// Show mode takes priority when both modes are active. Outside show, audio tuning and
        /// apply modes, the control settings are left as they were.
        /// </summary>
        public void SetMode()
        {
            if (_stateMachine.IsInMode(PMOnlineControl.ShowMode))
            {
                ConfigureTuningPanelForShowMode();
            }
            else if (_stateMachine.IsInMode(PMOnlineControl.AudioTuning) || _stateMachine.IsInMode(PMOnlineControl.ApplyMode))
            {
                ConfigureTuningPanelForTuneMode();
            }
        }

        /// <summary>
        /// Show mode uses finer steps (0.1 for gain and drag), a fixed spinner interval of 120,
        /// gain bumping from the left only, and hides delete-all.
        /// </summary>
        private void ConfigureTuningPanelForShowMode()
        {
            EqFilterEditor.ConfigureGain(new List<EqFilterEditor> { View._eqFilterEditor }, BumpInterface.Left, 0.1);
            View._eqFilterEditor.SetControlIncrements(0.1);
            View._eqFilterEditor.SetSpinnerInterval(120);
            IsGraphHitTestVisible = true;
            DisableNubbins = false;
            DragDelta = 0.1f;
            View._graphButtons.CollapseDeleteAll();
        }

        /// <summary>
        /// Tune and apply modes use 0.5 steps, a drag delta of 1.0 and the system keyboard repeat
        /// speed, and they restore delete-all.
        /// </summary>
        private void ConfigureTuningPanelForTuneMode()
        {
            EqFilterEditor.ConfigureGain(new List<EqFilterEditor> { View._eqFilterEditor }, BumpInterface.Both, 0.5);
            View._eqFilterEditor.SetControlIncrements(0.5);
            View._eqFilterEditor.SetSpinnerInterval(System.Windows.SystemParameters.KeyboardSpeed);
            IsGraphHitTestVisible = true;
            DisableNubbins = false;
            DragDelta = 1.0f;
            View._graphButtons.RestoreDeleteAll();
            View._graphButtons.EnableControls(true);
        }

        /// <summary>
        /// New filter needs at least one free band in every group. Without an attached node, the
        /// editor and graph buttons are disabled and nothing else changes.
        /// </summary>
        public void EnableOrDisableControls()
        {
            View._graphButtons._newFilterButton.IsEnabled = NumberOfBandsAvailable != 0;

            if (EQGraph.ControlAttachMode == ControlAttachMode.NoNode)
            {
                View._eqFilterEditor.EnableControls(false);
                View._graphButtons.EnableControls(false);
                return;
            }

            View._eqFilterEditor.EnableControls(true);
            View._graphButtons._deleteAllButton.IsEnabled =
                View._graphButtons._frequencyLockButton.IsEnabled =
                View._graphButtons._bypassAllButton.IsEnabled = true;

            // for Venue, you cannot copy or paste  to the whole system.
            if (Selector != null && Selector.SelectedModel != null && Selector.SelectedModel.Name == VENUE)
            {
                View._graphButtons._copyAllButton.IsEnabled = false;
                View._graphButtons._pasteAllButton.IsEnabled = false;
            }
            else
            {
                // Copy-all is disabled when every band is free. With MaxBandCount 9 and 9 bands
                // available, no band is in use, so there is nothing to copy.
                View._graphButtons._copyAllButton.IsEnabled = NumberOfBandsAvailable != MaxBandCount; // should be greyed out when all the channels are free.
                View._graphButtons._pasteAllButton.IsEnabled = View._graphButtons.IsCopied;
                View._eqFilterEditor._pasteButton.IsEnabled = EQGraph.CopiedCurve != null;
            }
        }

        public IWindowRemote Remote
        {
            get { return _remote; }
        }

        public DockManagerSettings DefaultDisplaySettings
        {
            get { return new DockManagerSettings(AllowClose: true, InitialLocation: Infragistics.Windows.DockManager.PaneLocation.Unpinned); }
        }

        public DockingPrecedence DockOrder
        {
            get { return DockingPrecedence.First; }
        }

        public Foundation.Interfaces.IVenueElementKey AssociatedElementKey
        {
            get { return null; }
        }

        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        public bool CustomVisibilityCondition
        {
            get { return true; }
        }

        /// <summary>
        /// Writes GroupEQMapping as nested elements: one GroupMapping per Guid, one CurveMapping
        /// per curve index, and each filter written by its own ToXml.
        /// </summary>
        public static void WriteEQMapping(XmlTextWriter writer)
        {
            writer.WriteStartElement("EQGroupMapping");
            foreach (var gg in GroupEQMapping)
            {
                writer.WriteStartElement("GroupMapping");
                writer.WriteAttributeString("Guid", gg.Key.ToString());
                foreach (var ne in gg.Value)
                {
                    writer.WriteStartElement("CurveMapping");
                    writer.WriteAttributeString("CurveIndex", ne.Key.ToString());
                    foreach (var nee in ne.Value)
                    {
                        nee.ToXml(writer);
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Replaces the whole static map, so every instance sees the loaded data. Expects the
        /// element that holds the GroupMapping children; inside a CurveMapping, only EqParameters
        /// elements are read. A missing attribute, a malformed Guid, or a duplicate Guid or curve
        /// index throws and leaves the map partly filled.
        /// </summary>
        public static void ReadEQMapping(XElement root)
        {
            GroupEQMapping.Clear();
            foreach (var e in root.Elements("GroupMapping"))
            {
                Guid guid = new Guid(e.Attribute("Guid").Value);
                var eqCurveMapping = new Dictionary<int, PEQ_Params[]>();
                foreach (var eqlist in e.Elements("CurveMapping"))
                {
                    List<PEQ_Params> curveParamsForGroup = new List<PEQ_Params>();
                    var curveNumber = Convert.ToInt32(eqlist.Attribute("CurveIndex").Value);
                    foreach (var crv in eqlist.Elements("EqParameters"))
                    {
                        var p = new PEQ_Params();
                        p.FromXml(crv);
                        curveParamsForGroup.Add(p);
                    }
                    eqCurveMapping.Add(curveNumber, curveParamsForGroup.ToArray());
                }
                GroupEQMapping.Add(guid, eqCurveMapping);
            }
        }

        public void Handle(ISessionChangedMessage message)
        {
            // Enabled only when access control allows EQ tuning for the current session.
            IsEnabled = PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.EQTuning) ? true : false;
        }

        public void Handle(FileNewEvent message)
        {
            // Resets master delay to on through UpdateMasterDelay rather than the setter. Caption,
            // colour and spinner update, but the bypass state variables are not written.
            UpdateMasterDelay(true);
        }

        public void Handle(PMThemeChangeEvent msg)
        {
            EQGraphSetupHelper.SetupThemeSpecificEQCurveColors(EQGraph);
        }

        /// <summary>
        /// Lock re-evaluates which controls are enabled. Critical-frequency smoothing hides the EQ
        /// curves, which makes RefreshDelayControl show the delay spinner. High and low smoothing
        /// switch the graph to high-performance drawing and repaint it.
        /// </summary>
        public void Handle(IModeEnteredMessage message)
        {
            if (message == null) return;
            if (message.CallingMode.Equals(PMModeFunctions.Lock))
            {
                EnableOrDisableControls();
            }

            if (message.CallingMode.Equals(PMMeasurementShow.SmoothingCriticalFreq))
            {
                EQGraph.AreEQCurvesNeededForMeasurement = false;
                NotifyOfPropertyChange(() => AreEQControlsVisible);
                LoadDelayStateVariables();
            }
            else if (message.CallingMode.Equals(PMMeasurementShow.SmoothingHighFreq) || message.CallingMode.Equals(PMMeasurementShow.SmoothingLowFreq))
            {
                EnableOrDisableControls();
                EQGraph.DoHighPerformanceDrawing = true;
                EQGraph.InvalidateEx();
            }
            RefreshDelayControl();
        }

        /// <summary>
        /// Leaving a smoothing mode undoes what entering it did. Leaving audio tuning without
        /// entering apply mode tears down the graph, so the next attach rebuilds it.
        /// </summary>
        public void Handle(IModeLeftMessage message)
        {
            if (message.CallingMode.Equals(PMMeasurementShow.SmoothingCriticalFreq))
            {
                EQGraph.AreEQCurvesNeededForMeasurement = true;
                NotifyOfPropertyChange(() => AreEQControlsVisible);
                RefreshDelayControl();
            }
            else if (message.CallingMode.Equals(PMMeasurementShow.SmoothingHighFreq) || message.CallingMode.Equals(PMMeasurementShow.SmoothingLowFreq))
            {
                EQGraph.DoHighPerformanceDrawing = false;
                EQGraph.InvalidateEx();
                RefreshDelayControl();
            }

            if (message.CallingMode.Equals(PMOnlineControl.AudioTuning)
                && !message.ModesEntered.Contains(PMOnlineControl.ApplyMode))
            {
                DetachEqGraph();
            }
        }

        public void Handle(UserGroupEvent message)
        {
            // a delete forces a redraw
            if (message != null && message.Mode == Modes.Deleted)
            {
                // Resets the curves of the currently selected channel only; other channels are
                // left alone.
                ResetEQChannel(EQGraph.SelectedChannel);
            }
        }

        private void RefreshDelayTextAndColor()
        {
            // Green with ON when master delay is on, gray with OFF otherwise. Callers raise the
            // property change notices.
            MasterEnableColor = _masterEnableOn ? _onColor : _offColor;
            MasterButtonText = _masterEnableOn ? ON_TEXT : OFF_TEXT;

        }

        /// <summary>
        /// Writes no bypass state variables. The MasterEnableOn setter writes them after calling
        /// this.
        /// </summary>
        private void UpdateMasterDelay(bool isMasterDelayOn)
        {
            _masterEnableOn = isMasterDelayOn;

            RefreshDelayTextAndColor();
            NotifyOfPropertyChange(() => MasterEnableColor);
            NotifyOfPropertyChange(() => MasterButtonText);
            DelaySpinnerVM.IsEnabled = _masterEnableOn;
        }
    }
}
