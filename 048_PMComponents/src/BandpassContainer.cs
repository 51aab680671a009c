/*
 * Keeps a horizontal row of bandpass controls, one per bandpass of a circuit, in step with
 * application modes, device online status, muting, selection and speaker impedance, and maps
 * drag-and-drop of output channels, devices or bandpasses onto those controls. Initialize or
 * InitializeTestMode must run first: they store the circuits and display mode, resolve the
 * services, and build a BandpassControlViewModel and its child element for each index. Only
 * Initialize attaches the state machine, drag and node-removal handlers, and Subscribe and
 * Unsubscribe later detach and re-attach them. DragOver finds the control under the mouse, checks
 * whether the dragged items fit and are type-compatible from that index on, and highlights the
 * targets; Drop turns the same data into a dragged-to-target bandpass dictionary that is
 * associated later on the dispatcher. Selection and mute changes on a bandpass are copied onto its
 * associated bandpass, and unmuting while online adds impedance rows to the test report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Infragistics.Windows.DataPresenter;
using PMComponents.ViewModels;
using Storage.Models;
using Utilities;

namespace PMComponents
{
    /// <summary>
    /// Registered with the state machine as a mode-change handler for the Online, Testing and
    /// Library modes; mode messages arrive through the two Handle overloads, and drag events arrive
    /// through the handlers attached in SubscribeEvents.
    /// </summary>
    public class BandpassContainer
        : StackPanel, IDisposable, IHandleModeChanged<IModeChangedMessage>, IHandleSessionModeChanged
    {
        #region private/protected fields

        /// <summary>
        /// One view model per child element, filled in the same loop that adds to Children, so an
        /// index into this list matches the child index used by UpdateSelectedIndexFromMouse and by
        /// SelectedIndex.
        /// </summary>
        private List<BandpassControlViewModel> _bandpassControls;
        /// <summary>
        /// Many members read _circuits[0] and its first bandpass as the container's reference
        /// circuit, so they expect at least one circuit holding at least one bandpass; the other
        /// circuits are used only for association lookups.
        /// </summary>
        private List<ICircuit> _circuits;
        /// <summary>
        /// Indication mode chosen at initialization; it decides IsReadOnly and IsMetersShown, and
        /// ImpedanceResults makes each new control read its indication straight from the state
        /// variables.
        /// </summary>
        private CircuitIndications _circuitDisplay;
        private IStateMachine _stateMachine;
        private IEventAggregator _eventAggregator;
        private ISetSpeakerTuningsViewModel _setSpeakerTunings;
        private ISpeakerTuningMediator _speakerTuningMediator;
        /// <summary>
        /// Addresses of the nodes whose NodeOnlineStatusChanged event this container has attached
        /// to; being a set, a device shared by several bandpasses is attached only once. Only
        /// addresses are kept, so Dispose and the mode handler look each node up again by address.
        /// </summary>
        private HashSet<ushort> _onlineMonitoredNodes;
        /// <summary>
        /// Set only by InitializeTestMode; when true, the Testing mode alone no longer makes the
        /// container read-only.
        /// </summary>
        private bool _isSubModeNotUsedForMuting;
        /// <summary>
        /// Becomes true only in Initialize, so a container built by InitializeTestMode is never
        /// given the container-level handlers by a later Subscribe call.
        /// </summary>
        private bool _eventsAttached = false;
        /// <summary>
        /// Tracks whether the container-level handlers are attached right now, so Subscribe and
        /// Unsubscribe never add or remove them twice.
        /// </summary>
        private bool _isSubscribed = false;

        #endregion

        #region public fields

        /// <summary>
        /// Raised in Bandpass_SelectionChanged, once per associated circuit, and only when the
        /// selection had to be copied onto the associated bandpass and a handler is attached.
        /// </summary>
        private event BandpassSelectionChangedEvent BandpassChanged;

        /// <summary>
        /// Initializes the bandpass container and its bandpass controls.
        /// </summary>
        /// <param name="numberOfControls">Number of bandpass controls in the container</param>
        public void Initialize(List<ICircuit> circuits, int numberOfControls,
            List<IBandpass> bandpasses,
            double width, double height, CircuitIndications circuitDisplay)
        {
            // Circuits and display mode are stored before the controls are built, because
            // AddBandpassControls reads _circuits[0] and IsReadOnly for every control.
            _circuits = circuits;
            _bandpassControls = new List<BandpassControlViewModel>();
            _circuitDisplay = circuitDisplay;

            // Created here even when offline bandpasses are shown and
            // InitializeOnlineOfflineVisibility is skipped, so later loops over the set find it
            // empty rather than null.
            _onlineMonitoredNodes = new HashSet<ushort>();
            // The services are resolved before the controls are built because every
            // BandpassControlViewModel receives the state machine, event aggregator and speaker
            // tuning view model.
            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();
            _eventAggregator = ServiceLocator.Instance.GetService<IEventAggregator>();
            _setSpeakerTunings = ServiceLocator.Instance.GetService<ISetSpeakerTuningsViewModel>();
            _speakerTuningMediator = ServiceLocator.Instance.GetService<ISpeakerTuningMediator>();

            // Controls sit side by side; the column fallback in UpdateSelectedIndexFromMouse
            // divides ActualWidth evenly and relies on this left-to-right layout.
            this.Orientation = System.Windows.Controls.Orientation.Horizontal;
            // Without AllowDrop, WPF raises no DragOver, Drop or DragLeave events on this panel,
            // and the drag handlers attached below would never run.
            this.AllowDrop = true;

            //Set Online\Offline visibility based on the network state and the preference
            if (!Preferences.ShowOfflineBandpasses) //Selected Preference
            {
                // Attaches to each device node behind the circuits' bandpasses and sets the
                // container's visibility from their current online state.
                InitializeOnlineOfflineVisibility(circuits);
            }

            // add bandpass controls
            AddBandpassControls(numberOfControls, bandpasses, width, height);

            // Attached only after the controls exist, since a mode message immediately walks
            // _bandpassControls.
            SubscribeEvents();

            // Both flags start true so that Unsubscribe followed by Subscribe can detach and
            // re-attach the same handlers.
            _eventsAttached = true;
            _isSubscribed = true;
        }

        /// <summary>
        /// Attaches everything UnsubscribeEvents detaches; the two methods must stay symmetric, or
        /// a handler would be left attached after Unsubscribe or Dispose.
        /// </summary>
        private void SubscribeEvents()
        {
            // Registers this instance for the three modes; each mode change then arrives in Handle
            // and reaches HandleModeChangeMessage.
            _stateMachine.Subscribe(this, PMOnlineControl.Online);
            _stateMachine.Subscribe(this, PMOnlineControl.Testing);
            _stateMachine.Subscribe(this, PMOnlineControl.Library);
            DragOver += BandpassContainer_DragOver;
            Drop += BandpassContainer_Drop;
            DragLeave += BandpassContainer_DragLeave;
            // Lets the container detach its online-status handler from a node that is removed from
            // the node collection.
            NodeCollectionManager.Instance.NodeRemoved += Instance_NodeRemoved;
        }

        private void UnsubscribeEvents()
        {
            // The state machine is null when Dispose runs before either initializer, so the mode
            // unsubscriptions are skipped in that case.
            if (_stateMachine != null)
            {
                _stateMachine.Unsubscribe(this, PMOnlineControl.Online);
                _stateMachine.Unsubscribe(this, PMOnlineControl.Testing);
                _stateMachine.Unsubscribe(this, PMOnlineControl.Library);
            }
            // Removing a handler that is not attached has no effect on a C# event, so these lines
            // are harmless when called a second time.
            DragOver -= BandpassContainer_DragOver;
            Drop -= BandpassContainer_Drop;
            DragLeave -= BandpassContainer_DragLeave;
            NodeCollectionManager.Instance.NodeRemoved -= Instance_NodeRemoved;
        }

        // For improving scanning performance
        // Resubscribe events when Circuit Container becomes Visible again
        public void Subscribe()
        {
            // Container-level handlers are re-attached only if Initialize attached them once and
            // they are currently detached; the child controls are resubscribed regardless of these
            // flags.
            if (_eventsAttached && !_isSubscribed)
            {
                SubscribeEvents();
                _isSubscribed = true;
            }
            // Null before any initializer has run, in which case there are no child controls to
            // resubscribe.
            if (_bandpassControls != null)
                _bandpassControls.ForEach(b => { b.Subscribe(); });
        }

        /// <summary>
        /// Detaches the container-level handlers at most once, then always passes the call on to
        /// every child control.
        /// </summary>
        public void Unsubscribe()
        {
            if (_isSubscribed)
            {
                UnsubscribeEvents();
                _isSubscribed = false;
            }
            if (_bandpassControls != null)
                _bandpassControls.ForEach(b => { b.Unsubscribe(); });
        }
        
        /// <summary>
        /// Runs for every node removed from the collection, not only for nodes this container
        /// watches.
        /// </summary>
        private void Instance_NodeRemoved(Node n)
        {
            // Detaches only when this container attached to the node's address; the address itself
            // is not removed from _onlineMonitoredNodes.
            if (_onlineMonitoredNodes.Contains(n.Address) && n!=null)
            {
                n.NodeOnlineStatusChanged -= new Node.NodeOnlineStatusChangedHandler(BandpassContainer_NodeOnlineStatusChanged);
            }
        }

        /// <summary>
        /// Implementation that gets called when the class instance is disposed
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Tears down in order: container handlers, child controls and their bandpass handlers,
        /// then node online-status handlers.
        /// </summary>
        public void Dispose()
        {
            // A second call to Dispose returns here, so nothing is detached or disposed twice.
            if (isDisposed)
                return;

            // Called directly rather than through Unsubscribe so the handlers are removed even
            // when _isSubscribed is already false.
            UnsubscribeEvents();

            _isSubscribed = false;

            // Each control is disposed, and the selection and muting handlers that
            // AddBandpassControls attached to its bandpass when the container was editable are
            // removed.
            if (_bandpassControls != null && _bandpassControls.Count > 0)
            {
                foreach (BandpassControlViewModel bandpassControl in _bandpassControls)
                {
                    bandpassControl.Dispose();
                    if (bandpassControl.Bandpass != null)
                    {
                        bandpassControl.Bandpass.BandpassSelectionChanged -= new BandpassStateChangedDelegate(Bandpass_SelectionChanged);
                        bandpassControl.Bandpass.BandpassMutingChanged -= new BandpassStateChangedDelegate(Bandpass_MutingChanged);
                    }
                }
            }
            // Unsubscribe to OnLineStatusChanged
            if (_onlineMonitoredNodes != null)
            {
                // Each stored address is resolved again to its node; addresses whose lookup gives
                // no node are skipped.
                foreach(ushort address in _onlineMonitoredNodes)
                {
                    Node node = NodeCollectionManager.Instance.GetNodeByAddress(address);
                    if (node != null)
                    {
                        node.NodeOnlineStatusChanged -= new Node.NodeOnlineStatusChangedHandler(BandpassContainer_NodeOnlineStatusChanged);
                    }
                }
            }
            // Marked last, so a Dispose that throws part way through can be retried.
            isDisposed = true;
        }

        /// <summary>
        /// Returns a list of the container's selected bandpasses.
        /// </summary>
        /// <returns>List of the container's selected bandpasses</returns>
        public List<IBandpass> SelectedBandpasses()
        {
            // Walks the controls in display order and keeps the bandpass of each selected one;
            // returns an empty list when none is selected. Requires an initializer to have run
            // first.
            var selectedBandpasses = new List<IBandpass>(_bandpassControls.Count);

            foreach (var control in _bandpassControls)
            {
                if (control.IsSelected)
                {
                    selectedBandpasses.Add(control.Bandpass);
                }
            }

            return selectedBandpasses;
        }

        /// <summary>
        /// Number of bandpasses in the container
        /// </summary>
        public int NumberOfBandpasses
        {
            // Counts the controls built from numberOfControls, which need not equal the number of
            // bandpasses in any circuit.
            get { return _bandpassControls.Count; }
        }

        /// <summary>
        /// Determines if the container should be read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // Read-only for any display other than InEditMode, Impedance or TestMode; for
                // those three, also read-only while Testing is active unless
                // _isSubModeNotUsedForMuting is set, with Impedance exempt. Examples: Meters gives
                // true; TestMode during Testing with the flag false gives true; TestMode with the
                // flag true gives false; Impedance gives false in every mode.
                return _circuitDisplay != CircuitIndications.InEditMode && _circuitDisplay != CircuitIndications.Impedance && _circuitDisplay != CircuitIndications.TestMode ||
                    ((_stateMachine.IsInMode(PMOnlineControl.Testing) && !_isSubModeNotUsedForMuting && _circuitDisplay != CircuitIndications.Impedance));

            }
        }

        public bool IsMetersShown
        {
            get
            {
                // True only for the meter-related indications listed here; InEditMode, TestMode,
                // Impedance and ImpedanceResults all give false.
                return _circuitDisplay == CircuitIndications.Meters ||
                    _circuitDisplay == CircuitIndications.GR ||
                    _circuitDisplay == CircuitIndications.Both ||
                    _circuitDisplay == CircuitIndications.LIMIT ||
                    _circuitDisplay == CircuitIndications.PwrOff ||
                    _circuitDisplay == CircuitIndications.ProtOff ||
                    _circuitDisplay == CircuitIndications.ProtOn ||
                    _circuitDisplay == CircuitIndications.Sig ||
                    _circuitDisplay == CircuitIndications.UnderPower;
            }
        }

        /// <summary>
        /// Determines if the container is a rack amplifier container.
        /// </summary>
        public bool IsRack
        {
            // Decided by the first circuit alone; the other circuits are not checked.
            get { return _circuits[0] is RackCircuit; }
        }

        /// <summary>
        /// Determines if the container is a speaker container.
        /// </summary>
        public bool IsPoweredSpeaker
        {
            // Decided by the first bandpass of the first circuit; throws if either collection is
            // empty.
            get { return _circuits[0].Bandpasses[0] is PoweredSpeakerBandpass; }
        }

        public Transform ApplyInverseTransform
        {
            get
            {
                // When the bandpasses belong to an array model, returns the inverse of its
                // stacked-on-end transform so content can be turned back upright; for any other
                // parent container the identity transform is returned.
                var array = _circuits[0].Bandpasses[0].ParentContainer as PMArrayModel;
                return array != null
                            ? array.StackedOnEndTransform.Inverse as MatrixTransform
                            : Transform.Identity;
            }
        }

        /// <summary>
        /// Index of the bandpass underneath the mouse when a drag and drop is being performed.
        /// </summary>
        public int SelectedIndex { get; set; }

        #endregion

        /// <summary>
        /// A single message is handled at once, on the caller's thread.
        /// </summary>
        public void Handle(IModeChangedMessage msg)
        {
            HandleModeChangeMessage(msg);
        }

        public void Handle(List<IModeChangedMessage> messages)
        {
            // A batch is deferred to the idle queue; the list is copied to an array only when the
            // queued action runs, so the list's contents at that moment are used.
            IdleMethodManager.Queue(() => { HandleModeChangeMessage(messages.ToArray()); });
        }

        /// <summary>
        /// Repaints the controls, re-evaluates online visibility, then adjusts impedance state for
        /// entries into and exits from the Online mode.
        /// </summary>
        private void HandleModeChangeMessage(params IModeChangedMessage[] messages)
        {
            // Update colors and/or status of bandpasses.

            foreach(var control in _bandpassControls)
            {
                // Re-reads each control's mute state from its state variable before repainting, so
                // the brushes reflect the mute state of the new mode.
                InitializeControl(control);
                control.UpdateBrushes();
            }

            // Update colors for Online or Offline state
            // also account for Unresponsive state
            if (_onlineMonitoredNodes != null)
            {
                // Re-applies visibility for each watched node; each call sets the container's own
                // Visibility, so with several nodes the last one visited decides it.
                foreach(ushort address in _onlineMonitoredNodes)
                {
                    Node node = NodeCollectionManager.Instance.GetNodeByAddress(address);
                    if (node != null)
                    {
                        BandpassContainer_NodeOnlineStatusChanged(node);
                    }
                }
            }

            // Only IModeEnteredMessage instances carry the mode left and the mode entered; other
            // messages are ignored by this loop.
            foreach(var msg in messages)
            {
                // When oscs are taken offline, clear their test results.
                var entered = msg as IModeEnteredMessage;
                if (entered != null)
                {
                    // Oscs were just taken off-line, clear their test results.
                    if (entered.ModesLeft.Equals(PMOnlineControl.Online) && !entered.CallingMode.Equals(PMOnlineControl.Online))
                    {
                        // Runs when the mode left is Online and the mode entered is not: each
                        // control is told its state variable changes no longer come from a mode
                        // change.
                        foreach (var control in _bandpassControls)
                        {
                            control.SetSVChangedFromModeChange(false);
                            // Clear impedance SVs: If an existing online
                            // impedance test is closed and then another impedance test is run
                            // (within the open impedance workflow) the incorrect impedance data
                            // appears on the impedance test results screen before the test has
                            // completed.
                            control.HasMeasuredImpedance = false;
                        }
                    }

                    // The reverse case, entering Online from another mode, marks each control's
                    // state variable changes as coming from the mode change.
                    if (!entered.ModesLeft.Equals(PMOnlineControl.Online) && entered.CallingMode.Equals(PMOnlineControl.Online))
                    {
                        foreach (var control in _bandpassControls)
                        {
                            control.SetSVChangedFromModeChange(true);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Only powered speaker and rack bandpasses carry a device key; bandpasses of any other
        /// type are ignored, as are keys with no node.
        /// </summary>
        private void InitializeOnlineOfflineVisibility(IEnumerable<ICircuit> circuits)
        {
            // A fresh set replaces the one created in Initialize, so only nodes found in this pass
            // are watched.
            _onlineMonitoredNodes = new HashSet<ushort>();
            foreach (var circuit in circuits)
            {
                foreach(var bp in circuit.Bandpasses)
                {
                    if (bp as PoweredSpeakerBandpass != null)
                    {
                        var node = NodeCollectionManager.Instance.GetNodeByKey(((PoweredSpeakerBandpass) bp).DeviceKey);
                        // HashSet.Add returns false for an address already present, so a device
                        // behind several bandpasses gets only one handler.
                        if (node != null && _onlineMonitoredNodes.Add(node.Address))
                        {
                            node.NodeOnlineStatusChanged += new Node.NodeOnlineStatusChangedHandler(BandpassContainer_NodeOnlineStatusChanged);
                        }
                    }
                    else if (bp as RackBandpass != null)
                    {
                        var node = NodeCollectionManager.Instance.GetNodeByKey(((RackBandpass)bp).DeviceKey);
                        if (node != null && _onlineMonitoredNodes.Add(node.Address))
                        {
                            node.NodeOnlineStatusChanged += new Node.NodeOnlineStatusChangedHandler(BandpassContainer_NodeOnlineStatusChanged);
                        }
                    }
                }
            }
            // Applies the nodes' current online state once, since the handler otherwise runs only
            // when a status changes.
            foreach(ushort address in _onlineMonitoredNodes)
            {
                Node node = NodeCollectionManager.Instance.GetNodeByAddress(address);
                if (node != null)
                {
                    BandpassContainer_NodeOnlineStatusChanged(node);
                }
            }
        }

        /// <summary>
        /// Sets the visibility of the whole container, not of a single control, from the reported
        /// node.
        /// </summary>
        void BandpassContainer_NodeOnlineStatusChanged(Node node)
        {
            // With offline bandpasses shown, the container's visibility is left as it is.
            if (Preferences.ShowOfflineBandpasses) return;

            // In the pre-show Online mode or the Library mode the container stays visible
            // regardless of the node's state.
            if (_stateMachine.IsInMode(PMPreShowWorkflow.Online) ||
                _stateMachine.IsInMode(PMOnlineControl.Library))
            {
                Visibility = Visibility.Visible;
                return;
            }

            // Collapsed, rather than Hidden, removes the container from layout while the node is
            // offline.
            if (node.Online)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Builds the controls like Initialize but attaches no container-level handlers and leaves
        /// _eventsAttached false, so later Subscribe calls only reach the child controls.
        /// </summary>
        public void InitializeTestMode(List<TELTANEX.VALRIBEX.Storage.ICircuit> circuits, int numberOfControls,
            List<TELTANEX.VALRIBEX.Storage.IBandpass> bandpasses, double width, double height, bool isSubModeNotUsedForMuting = false,
            CircuitIndications circuitDisplay =  CircuitIndications.TestMode)
        {
            // _onlineMonitoredNodes is not created here, so it stays null when offline bandpasses
            // are shown; Dispose and HandleModeChangeMessage check for null before using it.
            _circuits = circuits;
            _bandpassControls = new List<BandpassControlViewModel>();
            _circuitDisplay = circuitDisplay;
            _speakerTuningMediator = ServiceLocator.Instance.GetService<ISpeakerTuningMediator>();
            this.Orientation = System.Windows.Controls.Orientation.Horizontal;
            // Must be set before AddBandpassControls, which reads IsReadOnly to decide whether to
            // attach the bandpass handlers.
            _isSubModeNotUsedForMuting = isSubModeNotUsedForMuting;
            this.AllowDrop = true;

            _stateMachine = ServiceLocator.Instance.GetService<IStateMachine>();
            _eventAggregator = ServiceLocator.Instance.GetService<IEventAggregator>();
            _setSpeakerTunings = ServiceLocator.Instance.GetService<ISetSpeakerTuningsViewModel>();

            //Set Online\Offline visibility based on the network state and the preference
            if (!Preferences.ShowOfflineBandpasses) //Selected Preference
            {
                InitializeOnlineOfflineVisibility(circuits);
            }
            // add bandpass controls
            AddBandpassControls(numberOfControls, bandpasses, width, height);
        }
        /// <summary>
        /// Gives each control an equal share of the width; for example width 600 with 4 controls
        /// makes each 150 wide. When bandpasses is not null it must hold at least numberOfControls
        /// entries, indexed in display order.
        /// </summary>
        private void AddBandpassControls(int numberOfControls, List<IBandpass> bandpasses, double width, double height)
        {
            // Both sizes stay at 1.0 when no bandpasses are supplied, since the controls then show
            // only empty text.
            double fontSize = 1.0;
            double impedanceFontSize = 1.0;

            if (bandpasses != null)
            {
                // Containers whose circuits are all rack circuits use a fixed 72 font size; others
                // derive label sizes from the count, width and bandpasses.
                if (_circuits.TrueForAll(c => c is RackCircuit))
                {
                    fontSize = 72.0;
                }
                else
                {
                    fontSize = CircuitContainerControl.SetLabelFontSize(numberOfControls, width, bandpasses);
                    impedanceFontSize = CircuitContainerControl.SetImpedanceLabelFontSize(numberOfControls, width, bandpasses);
                }
            }

            for (int i = 0; i < numberOfControls; i++)
            {
                // A missing bandpass list yields controls with no bandpass and empty content;
                // every control takes the first circuit as its circuit.
                BandpassControlViewModel bandpassControl =
                    new BandpassControlViewModel(this, bandpasses != null ? bandpasses[i] : null, _circuits[0], width / numberOfControls, height,
                        _stateMachine, _eventAggregator, _setSpeakerTunings) { Content = string.Empty };

                if (bandpasses != null)
                {
                    bandpassControl.Content = bandpasses[i].ToString();
                    bandpassControl.FontSize = fontSize;
                    bandpassControl.ImpedanceFontSize = impedanceFontSize;
                    // Selection and mute handlers are attached only when editable, so read-only
                    // displays never copy selection or trigger impedance reads.
                    if (!IsReadOnly)
                    {
                        bandpasses[i].BandpassSelectionChanged += new BandpassStateChangedDelegate(Bandpass_SelectionChanged);
                        bandpasses[i].BandpassMutingChanged += new BandpassStateChangedDelegate(Bandpass_MutingChanged);
                        
                    }
                }

                // The initial mute state is read from the state variables only when the mute
                // mediator reports it is used for muting.
                if (MuteMediator.Instance.IsUsedForMuting)
                {
                    InitializeControl(bandpassControl);
                }
                
                // Impedance result displays take their indication directly from the state
                // variables instead of waiting for a change.
                if (_circuitDisplay == CircuitIndications.ImpedanceResults)
                {
                    bandpassControl.GetIndicationDirectlyFromSVs();
                }

                // Both lists grow in the same order, keeping a control's index equal to its child
                // index.
                _bandpassControls.Add(bandpassControl);
                Children.Add(bandpassControl.Control);
            }
        }

        /// <summary>
        /// Finds the single circuit associated with the control's bandpass; for example with
        /// circuits A and B where only B matches, B's bandpass at the control's Index gives the
        /// associated bandpass whose mute state variable sets IsMuted.
        /// </summary>
        private void InitializeControl(BandpassControlViewModel bandpassControl)
        {
            // Controls without a bandpass, or calls before initialization, leave the mute state
            // untouched.
            if (_circuits == null || bandpassControl == null || bandpassControl.Bandpass == null)
                return;

            // check only one circuit has association
            int hasAssociationCount = 0;
            ICircuit targetCircuit = null;
            foreach (ICircuit circuit in _circuits)
            {
                if (circuit != null && circuit.HasAssociation(bandpassControl.Bandpass))
                {
                    // A second associated circuit makes the target ambiguous, so the method
                    // returns and keeps the current mute state.
                    if (hasAssociationCount > 0)
                        return;
                    hasAssociationCount++;
                    targetCircuit = circuit;
                }
            }
            // With no associated circuit the mute state is also left unchanged.
            if (targetCircuit != null)
            {
                var bp = targetCircuit.GetBandpass(bandpassControl.Index);
                IBandpass iBP = bp.AssociatedBandpass;
                bandpassControl.IsMuted = GetMuteState(iBP);
            }
        }

        // check bandpassControl.IsMuted based on SV mute state which always tracks
        // the two-way association, including initialization.
        private bool GetMuteState(IBandpass bandpass)
        {
            // Uses the bandpass's own channel data when it has some, otherwise that of its
            // associated bandpass; a null bandpass, or neither carrying channel data, counts as
            // unmuted.
            var channelData = bandpass as IChannelData;
            if (channelData == null)
            {
                if( bandpass != null)
                {
                    channelData = bandpass.AssociatedBandpass as IChannelData;
                }
                else
                    return false;
            }

            return (channelData != null) && GetMuteSv(channelData.DeviceKey, channelData.ChannelNumber);
        }
        /// <summary>
        /// Reads the mute monitor parameter of one device channel.
        /// </summary>
        private bool GetMuteSv(IVenueElementKey deviceKey, int channel)
        {
            StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.MuteState);
            // Muted only when the state variable exists and its value, unboxed as a byte, equals
            // 1; any other value counts as unmuted.
            return sv != null && (byte)sv.Value == 1;
        }

        /// <summary>
        /// Acts only in the three offline design modes; in any other mode it returns without
        /// setting Effects or Handled.
        /// </summary>
        private void BandpassContainer_DragOver(object sender, DragEventArgs e)
        {
            if (!_stateMachine.IsInMode(PMOfflineDesign.VenueHardwareDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.AmplifierChannelDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.InitialStateDefinition))
            {
                return;
            }

            // Starts by refusing the drop, so any branch that rejects simply leaves None in place.
            e.Effects = DragDropEffects.None;

            // A plain list payload counts only when every element is of one channel type; the two
            // flags record which.
            var dataList = e.Data.GetData(typeof(List<object>)) as List<object>;
            var areOutputChannelsPresent = false;
            var areDeviceOutputChannelsPresent = false;
            AreChannelsPresent(dataList, out areOutputChannelsPresent, out areDeviceOutputChannelsPresent);
            
            // Updated before any branch, because every drag-over check starts at SelectedIndex.
            UpdateSelectedIndexFromMouse(e);

            // The named data formats take priority over the plain list and are tried in this
            // order; only the first present one is handled.
            if (e.Data.GetDataPresent("OutputChannelMapping"))
            {

                HandleDragOverOfOutputChannelMapping(e);
            }
            else if (e.Data.GetDataPresent("DeviceOutputChannelMapping"))
            {
                HandleDragOverOfDeviceOutputChannelMapping(e);
            }
            else if (e.Data.GetDataPresent("BandpassMapping"))
            {
                HandleDragOverOfBandpassMapping(e);
            }
            else if (areOutputChannelsPresent || areDeviceOutputChannelsPresent)
            {
                HandleDragOverChannels(e, dataList, areOutputChannelsPresent, areDeviceOutputChannelsPresent);
            }
            
        }

        /// <summary>
        /// Keeps only elements of the flagged type and hands them to the same checks used for the
        /// named formats; output channels are checked first if both flags are set.
        /// </summary>
        private void HandleDragOverChannels(DragEventArgs e, List<object> dataList, bool areOutputChannelsPresent, bool areDeviceOutputChannelsPresent)
        {
            if (areOutputChannelsPresent)
            {
                var outputChannelList = new List<IDeviceChannelData>();
                foreach (var data in dataList)
                {
                    var vertChanData = data as IDeviceChannelData;
                    if (vertChanData == null)
                        continue;
                    outputChannelList.Add(vertChanData);
                }

                HandleDragOverOfOutputChannelMapping(e, outputChannelList);
            }
            else if (areDeviceOutputChannelsPresent)
            {
                var list = new List<AMDeviceSignalData>();
                foreach (var data in dataList)
                {
                    var deviceData = data as AMDeviceSignalData;
                    if (deviceData == null)
                        continue;

                    list.Add(deviceData);
                }
                HandleDragOverOfDeviceOutputChannelMapping(e, list);
            }
        }

        /// <summary>
        /// Each flag is true only for a non-null, non-empty list whose every element has that type;
        /// an empty or null list sets both to false.
        /// </summary>
        private void AreChannelsPresent(List<object> dataList, out bool areOutputChannelsPresent, out bool areDeviceOutputChannelsPresent)
        {
            areOutputChannelsPresent = dataList != null && dataList.Count > 0 && dataList.All((d) => d is IDeviceChannelData);
            areDeviceOutputChannelsPresent = dataList != null && dataList.Count > 0 && dataList.All((d) => d is AMDeviceSignalData);
        }

        /// <summary>
        /// Rows whose data item is not channel data are dropped; with no records the list stays
        /// empty and the next check rejects it.
        /// </summary>
        private void HandleDragOverOfOutputChannelMapping(DragEventArgs e)
        {
            var dataRecords = e.Data.GetData("OutputChannelMapping") as List<DataRecord>;
            var list = new List<IDeviceChannelData>();
            if (dataRecords != null)
            {
                foreach (var dataRecord in dataRecords)
                {
                    var vertChanData = dataRecord.DataItem as IDeviceChannelData;
                    if (vertChanData == null)
                        continue;

                    list.Add(vertChanData);
                }
            }
            HandleDragOverOfOutputChannelMapping(e, list);
        }

        /// <summary>
        /// Accepts channels only when the target at SelectedIndex is not a powered speaker, the run
        /// fits (SelectedIndex 2 with 3 channels and 4 controls gives 5 &gt; 4, rejected), the
        /// first channel meets the generic speaker conditions, and each channel's rack bandpass
        /// type matches its target.
        /// </summary>
        private void HandleDragOverOfOutputChannelMapping(DragEventArgs e, List<IDeviceChannelData> items)
        {
            if (items != null)
            {
                // Indexes the first circuit's bandpasses directly, so SelectedIndex must be a
                // valid index there.
                if (_circuits[0].Bandpasses[SelectedIndex] as PoweredSpeakerBandpass == null)
                {
                    if (SelectedIndex + items.Count <= _bandpassControls.Count)
                    {
                        if (items.Count > 0 && GenericSpeakerConditionsSatisfied(items[0]))
                        {
                            // Only allow dropping spot on bandpasses of other type
                            var compatible = true;

                            // A rack container never accepts output channels, so nothing is
                            // highlighted and the effect stays None.
                            if (IsRack)
                            {
                                compatible = false;
                            }
                            else
                            {
                                // Channel i is compared with the bandpass at SelectedIndex + i;
                                // the first incompatible pair ends the check.
                                for (var i = 0; i < items.Count; i++)
                                {
                                    TelnetLog.Assert(items[i] is ChannelData);
                                    var vertChanData = items[i] as ChannelData;
                                    var deviceNode = NodeCollectionManager.Instance.GetNodeByKey(vertChanData.DeviceKey);
                                    var rack = deviceNode.Parent as PMRackModel;
                                    TelnetLog.Assert(rack != null);

                                    var bp = rack.GetChannelBandpass(vertChanData.DeviceKey, vertChanData.Number);
                                    // A rack channel whose bandpass type is Disabled counts as
                                    // compatible with any target.
                                    if (!BandpassTypesTests.IsCompatible(_circuits[0].Bandpasses[SelectedIndex + i].Type, bp.Type)
                                        && bp.Type != BandpassChannelTypes.Disabled)
                                    {
                                        compatible = false;
                                        break;
                                    }
                                }
                            }

                            if (compatible)
                            {
                                // Highlights exactly the target run; the range check above
                                // guarantees GetRange stays inside the list.
                                foreach (var control in _bandpassControls.GetRange(SelectedIndex, items.Count))
                                {
                                    control.Bandpass.Select();
                                    control.UpdateBrushes();
                                }

                                e.Effects = DragDropEffects.Move;
                            }
                        }
                    }
                }
            }
            // Set on every path through this method, accepted or not, so the drag event stops
            // routing here.
            e.Handled = true;
        }

        /// <summary>
        /// Only a single dragged record is accepted; otherwise this returns without setting
        /// Handled, leaving the effect None.
        /// </summary>
        private void HandleDragOverOfDeviceOutputChannelMapping(DragEventArgs e)
        {
            var dataRecords = e.Data.GetData("DeviceOutputChannelMapping") as List<DataRecord>;
            if (dataRecords != null && dataRecords.Count == 1)
            {
                List<AMDeviceSignalData> list = new List<AMDeviceSignalData>();
                // creating a list so that we don't change the logic. but list count should be always 1
                var deviceData = dataRecords[0].DataItem as AMDeviceSignalData;
                if (deviceData != null)
                {
                    list.Add(deviceData);
                }

                HandleDragOverOfDeviceOutputChannelMapping(e, list);
            }
        }

        /// <summary>
        /// The whole device must fit: a device with 4 channels at SelectedIndex 1 fits 5 controls
        /// (1 + 4 = 5), but at SelectedIndex 2 it does not (6 &gt; 5). Each target must be a
        /// SpeakerBandpass of a compatible type.
        /// </summary>
        private void HandleDragOverOfDeviceOutputChannelMapping(DragEventArgs e, List<AMDeviceSignalData> items)
        {
            if (items != null && items.Count == 1)
            {
                var deviceData = items[0];
                if (deviceData != null)
                {
                    var deviceNode = NodeCollectionManager.Instance.GetNodeByKey(deviceData.DeviceKey);
                    if (_circuits[0].Bandpasses[SelectedIndex] as PoweredSpeakerBandpass == null)
                    {
                        // The generic speaker conditions are checked against the parent container
                        // of the first circuit's first bandpass.
                        if (SelectedIndex + deviceNode.NumberOfChannels <= _bandpassControls.Count && SpeakerArrayHelpers.GenericSpeakerConditionsSatisfied(_circuits[0].Bandpasses[0].ParentContainer, deviceNode))
                        {
                            var channelList = deviceNode.GetDeviceChannels().ToList();
                            var rack = deviceNode.Parent as PMRackModel;
                            TelnetLog.Assert(rack != null);

                            // Only allow dropping spot on bandpasses of other type
                            var compatible = true;
                            // The device's channel i is compared with the bandpass at
                            // SelectedIndex + i, in the order the device lists its channels.
                            for (int i = 0; i < channelList.Count(); i++)
                            {
                                var channel = channelList[i];
                                RackBandpass bp = rack.GetChannelBandpass(deviceNode.Key, channel.Number);
                                var bp2 = _circuits[0].Bandpasses[SelectedIndex + i];
                                // A target that is not a SpeakerBandpass rejects the drop even
                                // when the types would match; a Disabled rack channel passes the
                                // type test.
                                if (!(bp2 is SpeakerBandpass) ||
                                    (!BandpassTypesTests.IsCompatible(bp2.Type, bp.Type)
                                    && bp.Type != BandpassChannelTypes.Disabled))
                                {
                                    compatible = false;
                                    break;
                                }
                            }

                            if (compatible)
                            {
                                foreach (var control in _bandpassControls.GetRange(SelectedIndex, deviceNode.NumberOfChannels))
                                {
                                    control.Bandpass.Select();
                                    control.UpdateBrushes();
                                }
                                e.Effects = DragDropEffects.Move;
                            }
                        }
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Checks a dragged bandpass list against the run starting at SelectedIndex; rejection
        /// returns with the effect None.
        /// </summary>
        private void HandleDragOverOfBandpassMapping(DragEventArgs e)
        {
            if (!_stateMachine.IsInMode(PMOfflineDesign.VenueHardwareDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.AmplifierChannelDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.InitialStateDefinition))
            {
                return;
            }
            e.Effects = DragDropEffects.None;

            // Powered speaker containers never accept bandpass drags, so they return with the
            // effect None.
            if (IsPoweredSpeaker) // return early for performance, since no bandpass checks are needed
                return;

            var list = e.Data.GetData("BandpassMapping") as List<IBandpass>;
            // A missing list, an index before the start, or a run past the end is rejected before
            // Handled is set.
            if (list == null || SelectedIndex < 0 || SelectedIndex + list.Count > _bandpassControls.Count)
                return;

            // From here on the event is marked handled even when the drop is later refused.
            e.Handled = true;

            // update highlight of all bp highlighted by the grid that are not the current drop target. 
            ClearRackHighlightsOutsideTarget(SelectedIndex, list.Count);

            // Only allow dropping spot on bandpasses of other type
            if ((list[0] is RackBandpass) && IsRack ||
                (list[0] is SpeakerBandpass) && !IsRack)
            {
                return;
            }

            // Type checks start here; dropping rack bandpasses on a rack, or speaker bandpasses on
            // a speaker container, has already returned above.
            if (list.Count > 0 && SelectedIndex + list.Count <= _bandpassControls.Count
                && SpeakerArrayHelpers.GenericSpeakerConditionsSatisfied(list[0], _circuits[0].Bandpasses[SelectedIndex]))
            {

                // compatible decides only whether targets are highlighted; canChangeTypes decides
                // whether the drop is allowed at all.
                var compatible = true;
                // Starts true and is reassigned only for incompatible pairs; the first pair whose
                // type cannot be changed returns at once with the effect None.
                var canChangeTypes = true;
                for (int i = 0; i < list.Count; i++)
                {
                    var draggedBandpass = list[i];
                    // A rack bandpass dropped on a speaker container: an incompatible,
                    // non-disabled pair removes the highlight, and the drop stays allowed only if
                    // the speaker bandpass's type can change to the rack type.
                    if (draggedBandpass is RackBandpass)
                    {
                        var bp1 = draggedBandpass as RackBandpass;
                        var bp2 = _circuits[0].Bandpasses[SelectedIndex + i];
                        if ((!BandpassTypesTests.IsCompatible(bp2.Type, bp1.Type))
                            && bp1.Type != BandpassChannelTypes.Disabled)
                        {
                            compatible = false;
                            canChangeTypes = BandpassTypesTests.CanChangeBandpass(bp2.Type, bp1.Type, bp2.ParentContainer is DistributedFill);
                        }
                    }
                    else
                    {
                        // A speaker bandpass dropped on a rack: an incompatible pair never removes
                        // the highlight and only asks whether the type can change, so an allowed
                        // drop still highlights its targets.
                        var bandpass = _circuits[0].Bandpasses[SelectedIndex + i];
                        SpeakerBandpass speakerBandpass = draggedBandpass as SpeakerBandpass;
                        if (speakerBandpass != null && !BandpassTypesTests.IsCompatible(speakerBandpass.Type, bandpass.Type) && bandpass.Type != BandpassChannelTypes.Disabled)
                        {
                            canChangeTypes = BandpassTypesTests.CanChangeBandpass(speakerBandpass.Type, bandpass.Type, speakerBandpass.ParentContainer is DistributedFill);
                        }
                    }
                    if (!canChangeTypes)
                    {
                        return;
                    }
                }

                if (compatible)
                {
                    foreach (var control in _bandpassControls.GetRange(SelectedIndex, list.Count))
                    {
                        control.Bandpass.Select();
                        control.UpdateBrushes();
                    }
                }

                // Move is set even when no highlight was applied, so a drop that would change
                // bandpass types is still accepted.
                e.Effects = DragDropEffects.Move;
            }
        }
        
        /// <summary>
        /// Algorithm:
        /// resolve the rack model that set the highlight, from the above bandpass control index, after
        /// resolve all circuits of the rack container
        /// iterate thru each bp in each circuit. set "selected = false" for those that are not in the target bp list
        /// update the bp control view model
        /// 
        /// essentially, for the current hovered over bp, only keep the highlight of the new drop target
        /// </summary>
        private void ClearRackHighlightsOutsideTarget(int startIndex, int count)
        {
            // Returns without changes when the controls or circuits are missing or the run does
            // not fit.
            if (_bandpassControls == null || _circuits == null || _circuits.Count == 0) return;
            if (startIndex < 0 || startIndex + count > _bandpassControls.Count) return;

            // Controls without a bandpass are left out of the target set.
            var targetSet = new HashSet<IBandpass>(_bandpassControls.GetRange(startIndex, count)
                .Select(c => c.Bandpass).Where(bp => bp != null));

            var firstCircuit = _circuits[0];
            if (firstCircuit?.Bandpasses == null || firstCircuit.Bandpasses.Count == 0) return;

            // The first bandpass's parent must list its circuits; otherwise there is nothing to
            // clear.
            var originRack = firstCircuit.Bandpasses[0].ParentContainer as IHaveICircuits;
            if (originRack == null) return;

            var relatedCircuits = originRack.GetCircuits();
            foreach (var circuit in relatedCircuits)
            {
                foreach (var bp in circuit.Bandpasses)
                {
                    // Only selected bandpasses outside the target run are unselected; null, target
                    // and already unselected ones are skipped.
                    if (bp == null || targetSet.Contains(bp) || !bp.IsSelected)
                        continue;

                    bp.Unselect();
                    // Repainted only when the bandpass's view model is a BandpassControlViewModel;
                    // other view models are not refreshed here.
                    if (bp.ControlViewModel is BandpassControlViewModel vm)
                        vm.UpdateBrushes();
                }
            }
        }

        /// <summary>
        /// Checks the channel's device against the parent container of the first circuit's first
        /// bandpass.
        /// </summary>
        private bool GenericSpeakerConditionsSatisfied(IDeviceChannelData outputChannel)
        {
            TelnetLog.Assert(outputChannel is ChannelData);
            var vertChanData = outputChannel as ChannelData;
            return SpeakerArrayHelpers.GenericSpeakerConditionsSatisfied(_circuits[0].Bandpasses[0].ParentContainer, vertChanData.DeviceKey);
        }

        /// <summary>
        /// Handles the first payload present, in the order output channel records, device records,
        /// bandpass list, plain list; each branch adds dragged-to-target pairs to one dictionary
        /// that is associated afterwards.
        /// </summary>
        private void BandpassContainer_Drop(object sender, DragEventArgs e)
        {
            var outputChannelDataRecords = e.Data.GetData("OutputChannelMapping") as List<DataRecord>;
            var deviceOutputChannelDataRecords = e.Data.GetData("DeviceOutputChannelMapping") as List<DataRecord>;
            var list = e.Data.GetData("BandpassMapping") as List<IBandpass>;
            List<object> vList = e.Data.GetData(typeof(List<object>)) as List<object>;
            // Rack models of the RackOrCustom type whose bandpass type the drop changes; passed on
            // with the old types for DoAssociateBandpass.
            List<IChangeWiringModeToCustom> vRackModels = new List<IChangeWiringModeToCustom>();
            // Old type of each rack-side bandpass whose type the drop changes, keyed by that
            // bandpass.
            Dictionary<IBandpass, BandpassChannelTypes> rackOldBandpassDict = new Dictionary<IBandpass, BandpassChannelTypes>();

            bool areOutputChannelsPresent = false;
            bool areDeviceOutputChannelsPresent = false;
            AreChannelsPresent(vList, out areOutputChannelsPresent, out areDeviceOutputChannelsPresent);
            // Each key may appear once; Dictionary.Add throws if the same dragged bandpass is
            // added twice.
            var associations = new Dictionary<IBandpass, IBandpass>();

            if (outputChannelDataRecords != null)
            {
                var outputChannels = new List<IDeviceChannelData>();
                foreach (var dataRecord in outputChannelDataRecords)
                {
                    var vertChanData = dataRecord.DataItem as IDeviceChannelData;
                    if (vertChanData == null)
                        continue;

                    outputChannels.Add(vertChanData);
                }
                HandleOutputChannelDrop(associations, outputChannels);
            }
            else if (deviceOutputChannelDataRecords != null)
            {
                // Stays null unless exactly one record holds device data; a null value makes the
                // device drop add no pairs.
                AMDeviceSignalData deviceData = null;
                // This is a contrived way to reuse the existing HandleDropOfDeviceOutputChannel and not change the logic. We should have 1 item there
                if (deviceOutputChannelDataRecords.Count == 1)
                {
                    var tmp = deviceOutputChannelDataRecords[0].DataItem as AMDeviceSignalData;
                    if (tmp != null)
                    {
                        deviceData = tmp;
                    }
                }
                
                HandleDropOfDeviceOutputChannel(associations, deviceData);

            }
            else if (list != null)
            {

                // A run that fits marks the event handled; one that overflows returns before any
                // pairs are added and before bandpasses are unselected or associated.
                if (SelectedIndex + list.Count <= _bandpassControls.Count)
                    e.Handled = true;

                // invalid index
                if (SelectedIndex + list.Count > _bandpassControls.Count)
                    return;

                // For a stacked-on-end left-side speaker the list is reversed in place, so [A, B,
                // C] lands as C, B, A from SelectedIndex onward.
                if (list[0] is SpeakerBandpass)
                {
                    var abstractRackOrSpeaker = list[0].ParentContainer as CircuitableGriddedNodeCollection;
                    if (abstractRackOrSpeaker != null && abstractRackOrSpeaker.IsLeftSide && abstractRackOrSpeaker.IsStackedOnEnd)  // if left or right speaker reverse the drop order
                        list.Reverse();
                }

                // Pair i joins the dragged item at i with the target at SelectedIndex + i.
                for (int i = 0; i < list.Count; i++)
                {
                    // get bandpasses (and handle combinations rack / speaker / powered speaker
                    IBandpass draggedBandpass;
                    IBandpass targetBandpass;
                    // Dropped rack bandpasses make the speaker bandpass at the matching control
                    // the key and the rack bandpass the value; otherwise the dropped bandpass is
                    // the key and the first circuit's RackBandpass the value. A target of the
                    // wrong kind returns from the whole drop and discards all pairs.
                    if (list[0] is RackBandpass)
                    {
                        var bp = _bandpassControls[SelectedIndex + i].Bandpass as SpeakerBandpass;
                        if (bp == null)
                            return;
                        draggedBandpass = bp;
                        targetBandpass = list[i];
                    }
                    else
                    {
                        draggedBandpass = list[i];
                        var rackOrientation = (draggedBandpass.ParentContainer as CircuitableGriddedNodeCollection).AssociatedRackOrientation;
                        var droppedArrayType = (draggedBandpass.ParentContainer as CircuitableGriddedNodeCollection).DroppedArrayType;
                        var bp = _circuits[0].Bandpasses[SelectedIndex + i] as RackBandpass;
                        if (bp == null)
                            return;
                        targetBandpass = bp;
                    }

                    // When the types differ, the target's old type is recorded and the target is
                    // switched to the dragged bandpass's type before being associated.
                    if (draggedBandpass != null && !BandpassTypesTests.IsCompatible(draggedBandpass.Type, targetBandpass.Type))
                    {
                        rackOldBandpassDict.Add(targetBandpass, targetBandpass.Type);
                        targetBandpass.ChangeBandpassChannel(draggedBandpass.Type);
                        if (targetBandpass.ParentContainer is PMRackModel rackModel)
                        {
                            if (rackModel.ContainerType == DeviceContainerType.RackOrCustom)
                            {
                                vRackModels.Add(rackModel);
                            }
                        }
                    }
                    // Every pair is recorded, whether or not its type had to change.
                    associations.Add(draggedBandpass, targetBandpass);
                }
            }
            else if (areOutputChannelsPresent || areDeviceOutputChannelsPresent)
            {
                HandleDropChannels(vList, areOutputChannelsPresent, areDeviceOutputChannelsPresent, associations);
            }

            // Clears the drag-over highlights across the venue before the association runs.
            ServiceLocator.Instance.GetService<IPMVenueViewModel>().UnselectAllBandpasses(true);

            // The association is queued on the dispatcher, so it runs after this drop handler
            // returns; with no dispatcher nothing is associated.
            Action action = () =>
                {
                    SpeakerArrayHelpers.DoAssociateBandpass(vRackModels, rackOldBandpassDict, associations, _circuits, _eventAggregator);
                };
            System.Windows.Application.Current.Dispatcher?.BeginInvoke(action);
        }

        /// <summary>
        /// Same filtering as HandleDragOverChannels; a device drop counts only when the list holds
        /// exactly one object.
        /// </summary>
        private void HandleDropChannels(List<object> dataList, bool areOutputChannelsPresent, bool areDeviceOutputChannelsPresent, Dictionary<IBandpass, IBandpass> associations)
        {
            if (areOutputChannelsPresent)
            {
                var outputChannelList = new List<IDeviceChannelData>();
                foreach (var data in dataList)
                {
                    var vertChanData = data as IDeviceChannelData;
                    if (vertChanData == null)
                        continue;

                    outputChannelList.Add(vertChanData);
                }

                HandleOutputChannelDrop(associations, outputChannelList);
            }
            else if (areDeviceOutputChannelsPresent)
            {
                AMDeviceSignalData deviceData = null;
                // This is a contrived way to reuse the existing HandleDropOfDeviceOutputChannel and not change the logic. We should have 1 item there
                if (dataList != null && dataList.Count == 1)
                {
                    var tmp = dataList[0] as AMDeviceSignalData;
                    if (tmp != null)
                    {
                        deviceData = tmp;
                    }
                }

                HandleDropOfDeviceOutputChannel(associations, deviceData);

            }
        }

        /// <summary>
        /// Walks the device's channel table and pairs each output channel, in table order, with the
        /// next control from SelectedIndex on. For example with input, output, input, output
        /// entries and SelectedIndex 3, the outputs pair with controls 3 and 4.
        /// </summary>
        private void HandleDropOfDeviceOutputChannel(Dictionary<IBandpass, IBandpass> associations, AMDeviceSignalData deviceData)
        {
            if (deviceData != null)
            {
                var deviceNode = NodeCollectionManager.Instance.GetNodeByKey(deviceData.DeviceKey);
                var position = 0;
                foreach (var channel in deviceNode.NodeManager.ChannelTable)
                {
                    if (channel.Type == eChannelType.Output)
                    {
                        // The position advances for every output channel, even when no node or
                        // rack is found, so later channels keep their offset.
                        var draggedBandpass = _bandpassControls[SelectedIndex + position++].Bandpass;
                        var outputChannel = new ChannelData(deviceNode.Key, channel.Number);
                        var node = NodeCollectionManager.Instance.GetNodeByKey(outputChannel.DeviceKey);
                        if (node != null)
                        {
                            var rack = node.Parent as PMRackModel;
                            if (rack != null)
                            {
                                var targetBandpass = rack.GetChannelBandpass(outputChannel.DeviceKey, outputChannel.Number);
                                associations.Add(draggedBandpass, targetBandpass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Channel i pairs the control at SelectedIndex + i with that channel's rack bandpass.
        /// </summary>
        private void HandleOutputChannelDrop(Dictionary<IBandpass, IBandpass> associations, List<IDeviceChannelData> outputChannelList)
        {
            for (var i = 0; i < outputChannelList.Count; i++)
            {
                // Read before the channel checks, so entries that are not ChannelData still use up
                // a control index.
                var draggedBandpass = _bandpassControls[SelectedIndex + i].Bandpass; 
                var outputChannel = outputChannelList[i] as ChannelData;
                if (outputChannel != null)
                {
                    var node = NodeCollectionManager.Instance.GetNodeByKey(outputChannel.DeviceKey);
                    if (node != null)
                    {
                        var rack = node.Parent as PMRackModel;
                        if (rack != null)
                        {
                            var targetBandpass = rack.GetChannelBandpass(outputChannel.DeviceKey, outputChannel.Number);
                            associations.Add(draggedBandpass, targetBandpass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the container's selection when a bandpass drag leaves, keeping it if the drag was
        /// never a valid target here or a control is still being dragged.
        /// </summary>
        private void BandpassContainer_DragLeave(object sender, DragEventArgs e)
        {
            
            if (!_stateMachine.IsInMode(PMOfflineDesign.VenueHardwareDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.AmplifierChannelDesign) &&
                !_stateMachine.IsInMode(PMOfflineDesign.InitialStateDefinition))
            {
                return;
            }

            if (IsPoweredSpeaker) // return early for performance, since no bandpass checks are needed
                return;

            var dragSource = e.Data.GetData("BandpassMapping") as List<IBandpass>;
            // Only the total number of controls is compared with the list size; SelectedIndex is
            // not considered here.
            if (dragSource == null || _bandpassControls.Count < dragSource.Count)
                return;

            // Rack-on-rack and speaker-on-speaker drags, and those where a control is still
            // dragging, stop after being marked handled.
            e.Handled = true;

            // Only allow dropping spot on bandpasses of other type
            if (IsPoweredSpeaker || dragSource[0] is RackBandpass && IsRack ||
                dragSource[0] is SpeakerBandpass && !IsRack ||
                _bandpassControls.Any(c => c.IsDragging))
            {
                return;
            }
            // Has no effect when the container is read-only.
            UnselectBandpasses();
        }
        

        #region Bandpass Selection Support

        /// <summary>
        /// Copies a bandpass's selection onto its associated bandpass and shows or clears the
        /// speaker tuning text.
        /// </summary>
        private void Bandpass_SelectionChanged(IBandpass bandpass)
        {
            if (bandpass == null)
                return;

            // While Online, selection is never copied across.
            if (_stateMachine.IsInMode(PMOnlineControl.Online))
            {
                // do not update the online view because it is online anyway.
                // furthermore this will break the online test.
                return;
            }

            // Read-only displays ignore selection changes.
            if (IsReadOnly)   // don't change from test result workflow
                return;

            bool isSelected = bandpass.IsSelected;

            // Expects one of the circuits to contain the bandpass; the index comes from the first
            // such circuit and is reused for every associated circuit.
            var bandpassIndex = _circuits.First(c => c.ContainsBandpass(bandpass)).IndexOf(bandpass);

            List<ICircuit> associatedCircuits = _circuits.FindAll(delegate(ICircuit circuit)
                                                                            {
                                                                                return circuit.HasAssociation(bandpass);
                                                                            });
            // When no circuit holds an association for the bandpass, nothing is copied and the
            // tuning text stays as it was.
            var associatedConfigs = associatedCircuits.Select(ac => ac.GetBandpass(bandpassIndex).AssociatedBandpass).ToList();
            if (associatedConfigs.Count == 0)
                return;

            var associatedBandpass = bandpass.AssociatedBandpass;

            ToggleSpeakerTuningText(isSelected, associatedBandpass);
            //need this here so bandpass gets select / unselected, and its "associate" also gets select / unselected
            bool bpChanged = false;
            // Changed only when the states differ, so a second pass through this handler for the
            // same pair finds them equal and stops.
            if (associatedBandpass.IsSelected != isSelected)
            {
                if (isSelected)
                    associatedBandpass.Select();
                else
                    associatedBandpass.Unselect();
                bpChanged = true;
            }
            // Raised once for each associated circuit with its id, the shared index, the new
            // selection and the bandpass's mute state.
            if (BandpassChanged != null && bpChanged)
            {
                associatedCircuits.ForEach(delegate (ICircuit c) 
                { BandpassChanged(c.Id, bandpassIndex, isSelected, bandpass.IsMuted); });
            }
        }

        /// <summary>
        /// Notifies the mute mediator of every change to a bandpass that has an associated
        /// bandpass.
        /// </summary>
        private void Bandpass_MutingChanged(IBandpass bandpass)
        {
            if (bandpass == null || bandpass.AssociatedBandpass == null)
                return;

            // In a speaker container, unmuting while Online registers the impedance state
            // variables of the associated rack channel.
            if (!IsRack && !bandpass.IsMuted && _stateMachine.IsInMode(PMOnlineControl.Online))
            {
                AddImpedanceForBandpass(bandpass.AssociatedBandpass);
            }
            
            // Runs for mutes and unmutes alike, in every mode.
            MuteMediator.Instance.MutingChange();

        }

        /// <summary>
        /// Expects every control to hold a bandpass.
        /// </summary>
        public void UnselectBandpasses()
        {
            if ( _bandpassControls != null && !IsReadOnly )
            {
                _bandpassControls.ForEach(c => c.Bandpass.Unselect());
            }
        }

        /// <summary>
        /// Sets SelectedIndex to the control under the mouse; leaves it unchanged for a null event,
        /// no controls, or a zero width.
        /// </summary>
        private void UpdateSelectedIndexFromMouse(DragEventArgs e)
        {
            if (e == null || _bandpassControls == null || _bandpassControls.Count == 0)
                return;

            var point = e.GetPosition(this);
            
            // Hit-tests visible children first; a collapsed child is skipped, but its index still
            // counts because indexes follow Children.
            for (var i = 0; i < Children.Count; i++)
            {
                var child = Children[i] as FrameworkElement;
                if (child == null || child.Visibility != Visibility.Visible)
                    continue;
                // TransformToAncestor includes render transforms, so the rectangle matches where
                // the child is drawn.
                var topLeftOfChild = child.TransformToAncestor(this)
                    .Transform(new Point(0, 0));
                var targetRect = new Rect(topLeftOfChild, child.RenderSize);
                if (targetRect.Contains(point))
                {
                    if (SelectedIndex != i)
                        SelectedIndex = i;
                    return;
                }
            }
            
            // Fallback when no child contains the point: equal columns over the full width.
            if (ActualWidth > 0)
            {
                double columnWidth = ActualWidth / _bandpassControls.Count;
                if (columnWidth > 0)
                {
                    // With ActualWidth 400 and 4 controls each column is 100 wide, so X = 250
                    // gives index 2.
                    int index = (int)(point.X / columnWidth);
                    // Clamped to the list, so X = -10 gives 0 and X = 420 gives 3 instead of 4.
                    index = Math.Max(0, Math.Min(_bandpassControls.Count - 1, index));

                    if (SelectedIndex != index)
                        SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Called with the rack-side bandpass, whose associated bandpass is the speaker; its
        /// impedance state variable is attached to the control at the speaker's Index and reported.
        /// Devices without impedance support add nothing.
        /// </summary>
        private void AddImpedanceForBandpass(IBandpass bandpass)
        {
            // The speaker bandpass's Index selects the control that shows the impedance.
            SpeakerBandpass speakerBandpass = bandpass.AssociatedBandpass as SpeakerBandpass;

            IChannelData channelData = bandpass as IChannelData;
            TelnetLog.Assert(channelData != null);

            var node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
            if (node is IDoImpedance)
            {
                // The impedance state variable of the bandpass's own channel, read through the
                // device's impedance support.
                var sv = (node as IDoImpedance).GetImpedance(channelData.ChannelNumber);
                _bandpassControls[speakerBandpass.Index].AssignImpedenceSV(sv);
                // The channel table is indexed by channel number and output type.
                var chan = node.NodeManager.ChannelTable[channelData.ChannelNumber, eChannelType.Output];
                AddToTestSystemReport(channelData.DeviceKey, chan.Number, speakerBandpass, sv.UnitValue);

                // Linked channels are each reported and registered on the same control, so one
                // speaker can show several channels' impedance.
                if (channelData.HasLinkedChannels)
                {
                    foreach (var linkedChannelData in channelData.LinkedChannels)
                    {
                        var chan2 = node.NodeManager.ChannelTable[linkedChannelData, eChannelType.Output];
                        var sv2 = (node as IDoImpedance).GetImpedance(linkedChannelData);
                        // Linked channels without a table entry or an impedance state variable are
                        // skipped.
                        if (chan2 != null && sv2 != null)
                        {
                            AddToTestSystemReport(channelData.DeviceKey, chan2.Number, speakerBandpass, sv2.UnitValue);
                            _bandpassControls[speakerBandpass.Index].RegisterLinkedImpedanceSVForUpdate(sv2, chan2.Number);
                        }   
                    }
                }
            }
        }


        /// <summary>
        /// Adds speaker impedance to the test report if the bandpass is selected (meaning associated speaker 
        /// bandpass is displayed in the rack) - we add at the speaker level and not for every bandpass associated
        /// to it.
        /// </summary>
        /// <param name="deviceKey"></param>
        /// <param name="channelNum"></param>
        /// <param name="speakerBandpass"></param>
        /// <param name="impedance"></param>
        private void AddToTestSystemReport(IVenueElementKey deviceKey, int channelNum, SpeakerBandpass speakerBandpass, double impedance)
        {
            // Builds one report row; the row's equality decides below whether it replaces or joins
            // an existing row.
            var test = new CircuitImpedanceData();

            string bandpassGroup = MuteMediator.Instance.GroupingToolboxVM.FindCircuitGroupId(speakerBandpass);
            string bandpassType = speakerBandpass.Type.ToString();
            string rackCircuitName = speakerBandpass.ParentContainer.Name;
            // A container named N with group G and type T gives the name "N CG T".
            test.CircuitName = string.Format("{0} C{1} {2}", rackCircuitName, bandpassGroup, bandpassType);

            test.ID = NodeCollectionManager.Instance.GetAddressFromKey(deviceKey);
            test.ChannelNum = channelNum;
            test.Impedance = impedance;

            // Check if circuitName & channel exists in TestReportViewModel.CircuitTestReport
            // if true, then update only the impedance value
            int existingIndex = TestReportViewModel.CircuitTestReport.IndexOf(test);
            if (existingIndex != -1)
            {
                TestReportViewModel.CircuitTestReport[existingIndex].Impedance = impedance;
            }
            else
            {
                // else add this new data to the list
                TestReportViewModel.CircuitTestReport.Add(test);
            }
        }

        /// <summary>
        /// update the impedance value in test report for an existing bandpass
        /// </summary>
        public void UpdateImpedance(IBandpass bandpass, bool isLinkedChannel, double impedanceValue, int linkedChannelNum = 0)
        {
            // Only updates a row that already exists; it never adds one, and any exception is
            // logged and not rethrown.
            try
            {
                SpeakerBandpass speakerBP = bandpass as SpeakerBandpass;
                if (speakerBP == null) return;

                IChannelData dataChannel = speakerBP.AssociatedBandpass as IChannelData;
                if (dataChannel == null) return;

                Node node = NodeCollectionManager.Instance.GetNodeByKey(dataChannel.DeviceKey);
                if (node is IDoImpedance)
                {
                    // Built as "C" plus the group so the name matches AddToTestSystemReport's "N
                    // CG T" and IndexOf can find the row.
                    var circuitText = "C" + MuteMediator.Instance.GroupingToolboxVM.FindCircuitGroupId(speakerBP);
                    var speakerType = speakerBP.Type.ToString();
                    var circuitName = speakerBP.ParentContainer.Name;

                    var circuitImpedanceData = new CircuitImpedanceData();
                    // Name, device address and channel number are filled in, the fields the row
                    // lookup below compares.
                    circuitImpedanceData.CircuitName = string.Format("{0} {1} {2}", circuitName, circuitText, speakerType);
                    circuitImpedanceData.ID = NodeCollectionManager.Instance.GetAddressFromKey(dataChannel.DeviceKey);
                    // A linked channel is reported with the number its row was added with. Otherwise
                    // the channel number of the associated rack channel is used.
                    circuitImpedanceData.ChannelNum = isLinkedChannel ? linkedChannelNum : dataChannel.ChannelNumber;
                    // Check if current bandpass has already been added to the CircuitTestReport 
                    // (e.g. If loudspeaker is dropped on the rack more than once)
                    // If true, update the existing CircuitTestReport with the new IMP value
                    int existingIndex = TestReportViewModel.CircuitTestReport.IndexOf(circuitImpedanceData);
                    // With no matching row the report is left unchanged.
                    if (existingIndex != -1)
                    {
                        TestReportViewModel.CircuitTestReport[existingIndex].Impedance = impedanceValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookups or the report are logged here instead of reaching
                // the caller.
                EventLog.TeltaNexLog.Log(ex);
            }
        }

        /// <summary>
        /// Shows the preset text of the given bandpass, or else of its associated bandpass; with
        /// showText false or no preset, the text is cleared to null.
        /// </summary>
        private void ToggleSpeakerTuningText(bool showText, IBandpass bandpass)
        {
            var showSpeakerText = false;
            var associatedBandpass = bandpass.AssociatedBandpass;

            // check if bandpass is associated to speaker
            if (showText && bandpass.PresetInfo != null)
            {
                // The given bandpass's own preset takes priority over that of its associated
                // bandpass.
                _speakerTuningMediator.DiagnosticText = bandpass.PresetInfo.Text;
                showSpeakerText = true;
            }
            else if (showText && associatedBandpass != null && associatedBandpass.PresetInfo != null)
            {
                _speakerTuningMediator.DiagnosticText = associatedBandpass.PresetInfo.Text;
                showSpeakerText = true;
            }
            // Also reached when showText is true but neither bandpass has preset info, so stale
            // text is never left showing.
            if (!showSpeakerText)
            {
                _speakerTuningMediator.DiagnosticText = null;
            }
        }

        #endregion
    }
}
