/*
 * Backs the run-show ribbon tab. Its commands move the state machine between run-show display
 * modes and meter type and kind, zoom the venue to fit, and publish meter-change events. When the
 * state machine reports that the online sync mode has been entered, it finds four ribbon status
 * buttons and wires them to live device data gathered from the active venue's speaker circuits:
 * input priority, AES input status, amplifier thermal level and system health. Leaving sync tears
 * that wiring down, so each Setup call must be paired with its Clearout. State-variable and node
 * events may arrive off the UI thread and are marshalled to the WPF dispatcher before any ribbon
 * control is touched.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Caliburn.Micro;
using Components;
using Enumerations = Foundation.Enumerations;
using Components.ViewModels;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMAccessControl;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Infragistics.Windows.Ribbon;
using PMComponents;
using PMComponents.Interfaces;
using Utilities;
using System.Windows;
#endregion

namespace PMShell.ViewModels
{
    /// <summary>
    /// Deriving from Caliburn.Micro's PropertyChangedBase lets the access-gated Can* properties
    /// raise change notifications, and IHandle&lt;PMThemeChangeEvent&gt; receives theme changes
    /// through the event aggregator.
    /// </summary>
    public class PMRunShowRibbonViewModel : PropertyChangedBase, IPMRunShowRibbonViewModel, IHandle<PMThemeChangeEvent>
    {
        #region Fields
        private readonly IRibbonComposer _composer;
        private readonly IStateMachine _stateMachine;
        private readonly IEventAggregator _events;
        /// <summary>
        /// Holds the venue's rack circuit indication, captured when a mode-entering message comes
        /// from the sync mode. It is reset to None when online is exited.
        /// </summary>
        private Enumerations.CircuitIndications _rackCircuit = Enumerations.CircuitIndications.None;
        private Enumerations.CircuitIndications _speakerCircuit = Enumerations.CircuitIndications.None;
        private readonly IActiveDocumentTracker _activeDocumentTracker;
        private readonly IRibbonComposer _ribbonComposer;
        /// <summary>
        /// Holds the modes that were left at the moment the sync mode was entered. It is cleared
        /// both on entering and on exiting online.
        /// </summary>
        private readonly HashSet<Enum> _cachedMode; 
        private readonly IPMVenueViewModel _pmVenueViewModel;
        private ButtonTool _muteProtectionButton;
        private ButtonTool _soloButton;
        /// <summary>
        /// Records whether solo mode was on at the moment the online sync mode was entered.
        /// </summary>
        private bool? _isSolo; 

        private RadioButton _inputPriorityButton;
        private QInputPriorityStatusViewModel _inputPriorityStatusViewModel;
        /// <summary>
        /// Each entry pairs a node with its AES input status state variable. The node is kept so
        /// that offline nodes can be ignored and its online event can be unsubscribed later.
        /// </summary>
        private readonly List<Tuple<Node, StateVariable>> _AESStatusSVs = new List<Tuple<Node, StateVariable>>();
        private RadioButton _AESStatusButton;
        /// <summary>
        /// Holds node-wide thermal set point metering state variables, at most one per node in a
        /// single gather.
        /// </summary>
        private readonly List<Tuple<Node, StateVariable>> _ampTempStatusSVs = new List<Tuple<Node, StateVariable>>();
        /// <summary>
        /// Holds per-channel thermal LED state variables, with each state variable added at most
        /// once per gather.
        /// </summary>
        private readonly List<Tuple<Node, StateVariable>> _ampTempLedSVs = new List<Tuple<Node, StateVariable>>();
        private RadioButton _ampTempButton;
        /// <summary>
        /// The last brush written to the thermal button's Tag. Unforced refreshes skip the write
        /// when the new brush is the same object; it is reset to null on clearout.
        /// </summary>
        private Brush _lastAmpTempBrush;
        /// <summary>
        /// Exists only between SetupSystemHealth and ClearoutSystemHealth; DeviceStateChanged
        /// returns early while it is null.
        /// </summary>
        private DeviceStateLogic _deviceStateLogic;
        private RadioButton _systemHealthButton;
        #endregion

        #region Constructor
        public PMRunShowRibbonViewModel(IRibbonComposer composer, IStateMachine stateMachine, IEventAggregator events, IPMVenueViewModel pmVenueViewModel, IActiveDocumentTracker documentTracker, IRibbonComposer ribbonComposer)
        {
            // Validates the listed constructor dependencies before any of them is stored or
            // subscribed to.
            GuardClause.Confirm("PMRunShowRibbonViewModel", new object[] { composer, stateMachine, events, documentTracker, ribbonComposer });
            _composer = composer;
            _stateMachine = stateMachine;
            _events = events;
            // Registers with the event aggregator so that PMThemeChangeEvent reaches
            // Handle(PMThemeChangeEvent).
            _events.Subscribe(this);
            _cachedMode = new HashSet<Enum>();
            _pmVenueViewModel = pmVenueViewModel;
            _activeDocumentTracker = documentTracker;
            _ribbonComposer = ribbonComposer;
            // Registers this object with the state machine for seven modes: sync, the two meter
            // display modes, both mute-protection modes and both solo modes. The mode message
            // handlers below compare against several of these.
            _stateMachine.Subscribe(this, PMOnlineControl.Sync);
            _stateMachine.Subscribe(this, PMRunShow.ShowMeters);
            _stateMachine.Subscribe(this, PMRunShow.ShowCircuits);
            _stateMachine.Subscribe(this, PMMuteProtection.AutoOn);
            _stateMachine.Subscribe(this, PMMuteProtection.AutoOff);
            _stateMachine.Subscribe(this, PMSoloMode.Off);
            _stateMachine.Subscribe(this, PMSoloMode.On);
        }
        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
        }

        #endregion

        #region Public Methods
        public void Start()
        {
            // Adds this view model to the ribbon composer. Nothing is contributed to the ribbon
            // until Start runs.
            _composer.Add(this);
        }

        public void Stop()
        {
        }
        #endregion

        #region System Meters
        /// <summary>
        /// All six display commands are gated on the same access function.
        /// Handle(ISessionChangedMessage) re-raises the notifications so the ribbon re-queries them
        /// after a session change.
        /// </summary>
        public bool CanShowSystemMeters { get { return
                                                           PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo); } }
        public void ShowSystemMeters()
        {
            // The mode changes and meter refresh run inside a BatchProcessingSuspendAction scope,
            // which is disposed when the block ends, even if a step throws.
            using (new BatchProcessingSuspendAction())
            {
                // Clears any active mode function first, so that a function such as the mute
                // matrix does not stay active alongside the meter display.
                _stateMachine.ChangeMode(PMModeFunctions.None);
                _stateMachine.ChangeMode(PMDeviceMode.Normal);
                _stateMachine.ChangeMode(PMRunShow.ShowMeters);
                // This must come after ChangeMode(ShowMeters), because ShowOutputMeters and
                // ShowInputMeters check IsInMode(ShowMeters) to pick the system-meter sub-mode.
                ShowAppropriateMeterType();
                _pmVenueViewModel.AutoZoomToFit();
            }
        }
        #endregion

        #region Circuit Meters
        public bool CanShowCircuitMeters { get { return
                                                        PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo); } }
        public void ShowCircuitMeters()
        {
            // Follows the same scoped pattern as ShowSystemMeters. Here ShowCircuits is already
            // entered before ShowAppropriateMeterType runs, so the circuit sub-mode is chosen.
            using (new BatchProcessingSuspendAction())
            {
                _stateMachine.ChangeMode(PMModeFunctions.None);
                _stateMachine.ChangeMode(PMRunShow.ShowCircuits);
                _stateMachine.ChangeMode(PMDeviceMode.Normal);
                ShowAppropriateMeterType();
                _pmVenueViewModel.AutoZoomToFit();
            }
        }
        #endregion

        #region Circuit Thermal
        public bool CanShowCircuitThermal { get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo); } }
        public void ShowCircuitThermal()
        {
            // Clears the mode function and then switches the display mode, without the meter type
            // and kind refresh that the two meter commands perform.
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.ShowCircuitsThermal);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region Circuit AC
        public bool CanShowCircuitAC { get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo); } }
        public void ShowCircuitAC()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.ShowCircuitsAC);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region System Health
        public bool CanShowSystemHealth => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo);
        public void ShowSystemHealth()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.ShowSystemHealth);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region Priority and Input
        public bool CanShowPriorityInput => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo);
        public void ShowInputPriority()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.ShowInputPriority);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region AES Status
        public bool CanShowAESStatus => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowRackandSpeakerInfo);
        public void ShowAESStatus()
        {
            _stateMachine.ChangeMode(PMModeFunctions.None);
            _stateMachine.ChangeMode(PMRunShow.ShowAESStatus);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region Output Meters
        /// <summary>
        /// Sets the output meter type, then picks the sub-mode from the current display mode. For
        /// example, while in ShowMeters it enters OutputSystemMeters, and while in ShowCircuits it
        /// enters OutputCircuitMeters; in any other display mode the sub-mode is left unchanged.
        /// </summary>
        public void ShowOutputMeters()
        {
            _stateMachine.ChangeMode(PMMeterType.Output);
            if (_stateMachine.IsInMode(PMRunShow.ShowMeters))
            {
                _stateMachine.ChangeMode(PMRunShowMeterSubModeType.OutputSystemMeters);
            }
            else if (_stateMachine.IsInMode(PMRunShow.ShowCircuits))
            {
                _stateMachine.ChangeMode(PMRunShowMeterSubModeType.OutputCircuitMeters);
            }
            // Also updates the shared meter creation helper, so meter controls built from now on
            // use output values.
            MeterControlsCreationHelper.Instance.MeterType = MeterTypes.Output;
            _events.Publish(new PMMeterTypeChangeEvent { NewType = PMMeterType.Output }); 
            // Re-applies the current meter kind, so an RMS selection survives a type switch
            // instead of being reset.
            ShowApporpriateMeterKind();
        }
        #endregion

        #region Input Meters
        /// <summary>
        /// Mirrors ShowOutputMeters for input, entering InputSystemMeters under ShowMeters or
        /// InputCircuitMeters under ShowCircuits.
        /// </summary>
        public void ShowInputMeters()
        {
            _stateMachine.ChangeMode(PMMeterType.Input);
            if (_stateMachine.IsInMode(PMRunShow.ShowMeters))
            {
                _stateMachine.ChangeMode(PMRunShowMeterSubModeType.InputSystemMeters);
            }
            else if (_stateMachine.IsInMode(PMRunShow.ShowCircuits))
            {
                _stateMachine.ChangeMode(PMRunShowMeterSubModeType.InputCircuitMeters);
            }
            MeterControlsCreationHelper.Instance.MeterType = MeterTypes.Input;
            _events.Publish(new PMMeterTypeChangeEvent { NewType = PMMeterType.Input });
            ShowApporpriateMeterKind();
        }
        #endregion

        #region BlankSpace
        public void ShowBlankSpace()
        {
        }
        #endregion

        #region Peak Meters
        public void ShowPeakMeters()
        {
            // Keeps three places in step: the state machine mode, the meter helper's attribute and
            // subscribers to PMMeterKindChangeEvent. ShowRMSMeters does the same for RMS.
            _stateMachine.ChangeMode(PMMeterKind.Peak);
            MeterControlsCreationHelper.Instance.MeterAttribute = MeterAttributes.Peak;
            _events.Publish(new PMMeterKindChangeEvent { NewKind = PMMeterKind.Peak});
        }
        #endregion

        #region RMS Meters
        public void ShowRMSMeters()
        {
            _stateMachine.ChangeMode(PMMeterKind.RMS);
            MeterControlsCreationHelper.Instance.MeterAttribute = MeterAttributes.RMS;
            _events.Publish(new PMMeterKindChangeEvent { NewKind = PMMeterKind.RMS });
        }
        #endregion

        #region Array Volume
        public bool CanShowArrayVolume => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowArrayVolume);
        public void ShowArrayVolume()
        {
            // Switches only the mode function; unlike the display commands it does not clear the
            // function first or zoom the venue.
            _stateMachine.ChangeMode(PMModeFunctions.ArrayVolume);
        } 
        #endregion

        #region Array Level Shading
        public bool CanShowArrayLevelAndShading => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowArrayShading);

        #endregion

        #region Mute Matrix
        public bool CanShowMuteMatrix => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.ShowMuteMatrix);

        public void ShowMuteMatrix()
        {
            // The run-show display mode goes to Mute before the MuteMatrix function is set, and
            // the venue is then zoomed to fit.
            _stateMachine.ChangeMode(PMRunShow.Mute);
            _stateMachine.ChangeMode(PMModeFunctions.MuteMatrix);
            _pmVenueViewModel.AutoZoomToFit();
        }
        #endregion

        #region Message Handlers
        public void Handle(IModeEnteringMessage message)
        {
            // When the message comes from the sync mode, snapshots the circuit indications the
            // venue is currently showing.
            bool isExitingOnline = message.CallingMode.Equals(PMOnlineControl.Sync);
            if (isExitingOnline)
            {
                _rackCircuit = _pmVenueViewModel.RackCircuitTypeShown;
                _speakerCircuit = _pmVenueViewModel.SpeakerCircuitTypeShown;
            }
          }

        public void Handle(IModeEnteredMessage message)
        {

            // Online counts as entered when sync is the calling mode and was not among the modes
            // just left. Online counts as exited when another mode is entered while sync is among
            // the modes left.
            bool isEnteringOnline = message.CallingMode.Equals(PMOnlineControl.Sync) &&
                            !message.ModesLeft.Contains(PMOnlineControl.Sync);
            bool isExitingOnline = !message.CallingMode.Equals(PMOnlineControl.Sync) &&
                                   message.ModesLeft.Contains(PMOnlineControl.Sync);

            if (isEnteringOnline)
            {
                // Caches the modes that were left when going online, replacing any earlier cache.
                _cachedMode.Clear();
                foreach (var tempEnum in message.ModesLeft)
                {
                    _cachedMode.Add((Enum)tempEnum);
                }
                // The meter display is set up first; after that the four status indicators are
                // wired to the active venue's devices.
                ShowSystemMeters();
                _isSolo = _stateMachine.IsInMode(PMSoloMode.On);
                // Set up input priority button and logic after going online
                SetupInputPriority();
                SetupAESStatus();
                SetupAmpTempStatus();
                SetupSystemHealth();
            }

            if (isExitingOnline)
            {
                // On exiting online, drops the cached modes and resets both circuit indications to
                // None.
                _cachedMode.Clear();
                _rackCircuit = Enumerations.CircuitIndications.None;
                _speakerCircuit = Enumerations.CircuitIndications.None;
            }

            // Runs for every entered message from a subscribed mode. The ref fields cache the
            // found buttons, and their images are refreshed from the current mute-protection and
            // solo modes.
            PMShellViewModel.SetMuteProtectionButtonImage(_composer, RibbonTabs.RunShow, ref _muteProtectionButton, _stateMachine.IsInMode(PMMuteProtection.AutoOn));
            PMShellViewModel.SetSoloButtonImage(_composer, RibbonTabs.RunShow, ref _soloButton, _stateMachine.IsInMode(PMSoloMode.On));
        }

        public void Handle(IModeLeftMessage message)
        {
            // Leaving sync resets the meter sub-mode to None and the meter kind to peak, then
            // tears down all four status indicators. Because of the None sub-mode,
            // ShowAppropriateMeterType falls back to output meters the next time online starts.
            if (message.CallingMode.Equals(PMOnlineControl.Sync))
            {
                _stateMachine.ChangeMode(PMRunShowMeterSubModeType.None);
                ShowPeakMeters();
                ClearoutInputPriority();
                ClearoutAESStatus();
                ClearoutAmpTempStatus();
                ClearoutSystemHealth();
            }
            else if ((
                        (message.CallingMode.Equals(PMRunShow.ShowCircuits)) &&
                        (!message.ModesEntered.Contains(PMRunShow.ShowMeters))) ||
                        (message.CallingMode.Equals(PMRunShow.ShowMeters) &&
                        (!message.ModesEntered.Contains(PMRunShow.ShowCircuits))))
            {
                // This branch is reached when a meter display mode is left for something other
                // than the other meter mode. The input or output direction is kept: for example,
                // leaving ShowMeters for ShowCircuitThermal while in OutputSystemMeters enters
                // OutputNonZeroTempOnlyMeters.
                if (_stateMachine.IsInMode(PMRunShowMeterSubModeType.OutputCircuitMeters) || _stateMachine.IsInMode(PMRunShowMeterSubModeType.OutputSystemMeters))
                {
                    _stateMachine.ChangeMode(PMRunShowMeterSubModeType.OutputNonZeroTempOnlyMeters);

                }
                else if (_stateMachine.IsInMode(PMRunShowMeterSubModeType.InputCircuitMeters) || _stateMachine.IsInMode(PMRunShowMeterSubModeType.InputSystemMeters))
                {
                    _stateMachine.ChangeMode(PMRunShowMeterSubModeType.InputNonZeroTempOnlyMeters);
                }
            }
        }

        public void Handle(ISessionChangedMessage message)
        {
            // Re-raises the access-gated Can* properties, because the permissions they read can
            // change with the session.
            NotifyOfPropertyChange(() => CanShowSystemMeters);
            NotifyOfPropertyChange(() => CanShowCircuitThermal);
            NotifyOfPropertyChange(() => CanShowCircuitAC);
            NotifyOfPropertyChange(() => CanShowSystemHealth);
            NotifyOfPropertyChange(() => CanShowCircuitMeters);
            NotifyOfPropertyChange(() => CanShowMuteMatrix);
            NotifyOfPropertyChange(() => CanShowArrayVolume);
        }

        public void Handle(PMThemeChangeEvent msg)
        {
            // The status buttons and their data are wired only while online, so a theme change
            // while offline needs no work.
            if (!_stateMachine.IsInMode(PMOnlineControl.Sync))
                return;

            PMShellViewModel.SetMuteProtectionButtonImage(_composer, RibbonTabs.RunShow, ref _muteProtectionButton, _stateMachine.IsInMode(PMMuteProtection.AutoOn));
            // Re-runs every indicator update so the icon templates are fetched again from the new
            // theme's resources. The AES update is passed Value so its type filter lets it
            // through, and the thermal update is forced.
            DeviceStateChanged();
            UpdateAESStatusState(null, null, eSvChangeType.Value);
            ApplyAmpTempStatusIcon(true);
            InputPriorityStatusViewModel_DisplayUpdate();
        }
        #endregion

        #region Private Methods

        private void RestoreCachedMode()
        {
            if (_cachedMode != null && _cachedMode.Count > 0)
            {
                if (_cachedMode.Contains(PMOnlineControl.ArrayVolume))
                {
                    _stateMachine.ChangeMode(PMOnlineControl.ArrayVolume);
                    _stateMachine.ChangeMode(PMModeFunctions.MuteMatrix);
                }
                else if (_cachedMode.Contains(PMOnlineControl.RunShowCircuitsSummary))
                {
                    _stateMachine.ChangeMode(PMOnlineControl.RunShowCircuitsSummary);
                }
                else if (_cachedMode.Contains(PMOnlineControl.RunShowSpeakersSummary))
                {
                    _stateMachine.ChangeMode(PMOnlineControl.RunShowSpeakersSummary);
                }
                else if (_cachedMode.Contains(PMOnlineControl.RunShowCircuitsDetail))
                {
                    _stateMachine.ChangeMode(PMOnlineControl.RunShowCircuitsDetail);
                    _stateMachine.ChangeMode(PMModeFunctions.MuteMatrix);
                }
                else
                {
                    _stateMachine.ChangeMode(PMOnlineControl.RunShowSpeakersDetail);
                    _stateMachine.ChangeMode(PMModeFunctions.MuteMatrix);
                }
                _cachedMode.Clear();
            }
        }

        /// <summary>
        /// Chooses input meters when any input sub-mode is active and output otherwise, so output
        /// is the default when the sub-mode is None.
        /// </summary>
        private void ShowAppropriateMeterType()
        {
            if (_stateMachine.IsInMode(PMRunShowMeterSubModeType.InputNonZeroTempOnlyMeters) ||
                _stateMachine.IsInMode(PMRunShowMeterSubModeType.InputCircuitMeters) ||
                    _stateMachine.IsInMode(PMRunShowMeterSubModeType.InputSystemMeters))
            {
                ShowInputMeters();
            }
            else
            {
                ShowOutputMeters();
            }
        }

        /// <summary>
        /// Re-applies RMS when it is the current kind and peak in every other case.
        /// </summary>
        private void ShowApporpriateMeterKind()
        {
            if (_stateMachine.IsInMode(PMMeterKind.RMS))
            {
                ShowRMSMeters();
            }
            else
            {
                ShowPeakMeters();
            }
        }

        #region Input Priority
        /// <summary>
        /// The button lookup is cached after the first success. If the button is not found, the
        /// assertion is logged and setup stops before any view model is created.
        /// </summary>
        private void SetupInputPriority()
        {
            // Retrieve the ribbon button
            if (_inputPriorityButton == null)
            {
                _inputPriorityButton = _ribbonComposer.FindControl(RibbonTabs.RunShow, RibbonGroups.TALDEZAAudio, "ShowInputPriority") as RadioButton;
                TelnetLog.Assert(_inputPriorityButton != null);
                if (_inputPriorityButton == null)
                    return;
            }

            // If the active document is a venue, create a QInputPriorityStatusViewModel
            // using it and update the ribbon button graphic whenever it changes. 
            CreateInputPriorityViewModel();
        }

        /// <summary>
        /// Runs only when the active document is a venue. Each speaker-circuit bandpass that
        /// exposes channel data adds its input status data to a new view model, which is then
        /// attached.
        /// </summary>
        private void CreateInputPriorityViewModel()
        {
            // Sanity Check to see if the ActiveDocument is a Venue
            if (_activeDocumentTracker == null || _activeDocumentTracker.ActiveDocument == null)
                return;

            IPMVenueViewModel investigatedVenue = _activeDocumentTracker.ActiveDocument as IPMVenueViewModel;
            if (investigatedVenue == null)
                return;

            // Expects ClearoutInputPriority to have run since the last creation; otherwise the
            // earlier view model and its handler would be replaced without being detached.
            TelnetLog.Assert(_inputPriorityStatusViewModel == null);
            _inputPriorityStatusViewModel = new QInputPriorityStatusViewModel(new QMultiParameterModel());
            // DisplayUpdate is subscribed before data is added and attached, so updates raised
            // during attachment reach the button.
            _inputPriorityStatusViewModel.DisplayUpdate += InputPriorityStatusViewModel_DisplayUpdate;

            IEnumerable speakerCollections = investigatedVenue.GetElements<ISpeakerCollectionBaseViewModel>();
            if (speakerCollections == null)
                return;

            // The `as` cast yields null if the elements are not a typed enumerable of speaker
            // collections.
            IEnumerable<ISpeakerCollectionBaseViewModel> collections = speakerCollections as IEnumerable<ISpeakerCollectionBaseViewModel>;
            foreach (ISpeakerCollectionBaseViewModel collection in collections)
            {
                // Find all the speaker circuits nested within this collection
                foreach (ICircuit circuit in collection.CircuitGridModel.GetCircuits())
                {
                    // The cast assumes every circuit from the grid is a SpeakerCircuit; any other
                    // ICircuit throws InvalidCastException.
                    SpeakerCircuit speakerCircuit = (SpeakerCircuit)circuit;
                    // Get the bandpass
                    foreach (IBandpass bandpass in speakerCircuit.Bandpasses)
                    {
                        // Bandpasses whose associated bandpass does not expose channel data
                        // contribute no input status.
                        IChannelData channelData = bandpass.AssociatedBandpass as IChannelData;
                        if (channelData == null)
                            continue;

                        // Setup the Input Priority Status Model
                        Storage.BaseInputStatusData inputData = PMAmplifierSVTableBasic.GetInputStatusData(channelData.DeviceKey, channelData.ChannelNumber);
                        // Input status data is looked up by device key and channel number, so each
                        // bandpass channel contributes one entry.
                        _inputPriorityStatusViewModel.AddSVData(inputData);
                    }
                }
            }
            // Do not forget to tell the ViewModel to attach to the SVs
            _inputPriorityStatusViewModel.Attach();
        }

        /// <summary>
        /// Maps the aggregate input status to a themed icon. Primary and unknown or offline map to
        /// OK, secondary and tertiary map to warning, and error maps to error.
        /// </summary>
        private void InputPriorityStatusViewModel_DisplayUpdate()
        {
            if (_inputPriorityStatusViewModel == null)
                return;

            // This neutral icon remains for any status value not listed in the switch.
            ControlTemplate icon = WpfThemesResource.SVGIconResources["InputPriorityRibbonIcon"] as ControlTemplate;
            switch (_inputPriorityStatusViewModel.CurrentInputStatus)
            {
                case Storage.InputStatus.Primary:
                case Storage.InputStatus.UnknownOrOffline:
                    {
                        icon = WpfThemesResource.SVGIconResources["InputPriorityOKRibbonIcon"] as ControlTemplate;
                        break;
                    }
                case Storage.InputStatus.Secondary:
                case Storage.InputStatus.Tertiary:
                    {
                        icon = WpfThemesResource.SVGIconResources["InputPriorityWarningRibbonIcon"] as ControlTemplate;
                        break;
                    }
                case Storage.InputStatus.Error:
                    {
                        icon = WpfThemesResource.SVGIconResources["InputErrorRibbonIcon"] as ControlTemplate;
                        break;
                    }
            }

            // Replacing the button's Template swaps its icon, and InvalidateVisual requests a
            // redraw.
            _inputPriorityButton.Template = icon;
            _inputPriorityButton.InvalidateVisual();
        }

        /// <summary>
        /// Unsubscribes before disposing, and sets the field to null so that the next creation's
        /// assertion holds and late DisplayUpdate calls return early.
        /// </summary>
        private void ClearoutInputPriority()
        {
            if (_inputPriorityStatusViewModel != null)
            {
                _inputPriorityStatusViewModel.DisplayUpdate -= InputPriorityStatusViewModel_DisplayUpdate;
                _inputPriorityStatusViewModel.Dispose();
                _inputPriorityStatusViewModel = null;
            }
        }
        #endregion

        #region AES Status
        /// <summary>
        /// Follows the same cached button lookup as the input priority setup, then gathers the
        /// state variables and paints the initial icon.
        /// </summary>
        private void SetupAESStatus()
        {
            if (_AESStatusButton == null)
            {
                _AESStatusButton = _ribbonComposer.FindControl(RibbonTabs.RunShow, RibbonGroups.TALDEZAAudio, "ShowAESStatus") as RadioButton;
                TelnetLog.Assert(_AESStatusButton != null);
                if (_AESStatusButton == null)
                    return;
            }

            GatherAESStatusSVs();
            // An explicit first evaluation, so the icon reflects the current state before any
            // state variable changes.
            UpdateAESStatusState(null, null, eSvChangeType.Value);
        }

        /// <summary>
        /// For every rack bandpass channel whose node and AES state variable both resolve, appends
        /// the pair to _AESStatusSVs and subscribes to the value change and the node's online
        /// change.
        /// </summary>
        private void GatherAESStatusSVs()
        {
            var tempActiveDocument = _activeDocumentTracker;
            if (tempActiveDocument == null || tempActiveDocument.ActiveDocument == null)
                return;

            IPMVenueViewModel investigatedVenue = tempActiveDocument.ActiveDocument as IPMVenueViewModel;
            if (investigatedVenue == null)
                return;

            IEnumerable speakerCollections = investigatedVenue.GetElements<ISpeakerCollectionBaseViewModel>();
            if (speakerCollections == null)
                return;

            IEnumerable<ISpeakerCollectionBaseViewModel> collections = speakerCollections as IEnumerable<ISpeakerCollectionBaseViewModel>;
            foreach (ISpeakerCollectionBaseViewModel collection in collections)
            {
                // Find all the speaker circuits nested within this collection
                foreach (ICircuit circuit in collection.CircuitGridModel.GetCircuits())
                {
                    SpeakerCircuit speakerCircuit = (SpeakerCircuit) circuit;
                    // Get the bandpass
                    foreach (IBandpass bandpass in speakerCircuit.Bandpasses)
                    {
                        // Only rack bandpasses carry the channel data used to find the AES state
                        // variable; other bandpasses are skipped.
                        RackBandpass rackBandpass = bandpass.AssociatedBandpass as RackBandpass; 
                        if (rackBandpass == null)
                            continue;

                        // Get the StateVariable
                        IChannelData channelData = rackBandpass;
                        Node tempNode = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
                        StateVariable aesStatusSV = PMAmplifierSVTableBasic.GetMonitorParameter(tempNode, channelData.ChannelNumber, PMMonitorParameterType.AES_INPUT_STATUS);
                        if (tempNode != null && aesStatusSV != null)
                        {
                            // Store it
                            _AESStatusSVs.Add(new Tuple<Node, StateVariable>(tempNode, aesStatusSV));

                            // Register for update events.
                            aesStatusSV.SvChanged += UpdateAESStatusState;
                            tempNode.NodeStatusChangedOnlineEvent += AESNodeOnlineStatusChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A node going online or offline changes the outcome even when no value changes, because
        /// offline nodes are counted as OK.
        /// </summary>
        private void AESNodeOnlineStatusChanged(Node node)
        {
            UpdateAESStatusState(null, null, eSvChangeType.Value);

        }

        private void UpdateAESStatusState(object Sender, StateVariable theSv, eSvChangeType type)
        {   
            // Only value changes affect the icon; other change types are ignored.
            if (type != eSvChangeType.Value)
                return;

            // When called off the UI thread, re-posts the same call to the dispatcher and returns,
            // so the button is only touched on the UI thread.
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(new Action(() => UpdateAESStatusState(Sender, theSv, type)));
                return;
            }

            ControlTemplate status;
            // Green when every tracked node is offline or reports a value of at least 1. For
            // example, one online node reporting 0 turns the icon red, and an empty list gives
            // green.
            if (_AESStatusSVs.TrueForAll(pair => !pair.Item1.Online || (byte)pair.Item2.Value >= 1))
            {
                status = WpfThemesResource.SVGIconResources["AESStatusGreenRibbonIcon"] as ControlTemplate;
            }
            else
            {
                status = WpfThemesResource.SVGIconResources["AESStatusRedRibbonIcon"] as ControlTemplate;
            }

            _AESStatusButton.Template = status;
            _AESStatusButton.InvalidateVisual();
        }

        /// <summary>
        /// Removes both handlers from every stored pair and then empties the list, ready for the
        /// next gather.
        /// </summary>
        private void ClearoutAESStatus()
        {
            _AESStatusSVs.ForEach(pair => pair.Item2.SvChanged -= UpdateAESStatusState);
            _AESStatusSVs.ForEach(pair => pair.Item1.NodeStatusChangedOnlineEvent -= AESNodeOnlineStatusChanged);
            _AESStatusSVs.Clear();
        }
        #endregion

        #region Amplifier Temperature Status
        /// <summary>
        /// Looks up and caches the thermal button, gathers its state variables and applies the
        /// first brush.
        /// </summary>
        private void SetupAmpTempStatus()
        {
            if (_ampTempButton == null)
            {
                _ampTempButton = _ribbonComposer.FindControl(RibbonTabs.RunShow, RibbonGroups.TALDEZAAudio, "ShowCircuitThermal") as RadioButton;
                TelnetLog.Assert(_ampTempButton != null);
                if (_ampTempButton == null)
                    return;
            }

            GatherAmpTempStatusSVs();
            // Forced so the brush is written even if it is the same object as the one cached
            // earlier.
            ApplyAmpTempStatusIcon(force: true);
        }

        /// <summary>
        /// Subscribes each distinct per-channel LED state variable and one set point metering state
        /// variable per node. For example, a node feeding two channels yields two LED entries, one
        /// set point entry and a single online-event subscription.
        /// </summary>
        private void GatherAmpTempStatusSVs()
        {
            var tempActiveDocument = _activeDocumentTracker;
            if (tempActiveDocument == null || tempActiveDocument.ActiveDocument == null)
                return;

            IPMVenueViewModel investigatedVenue = tempActiveDocument.ActiveDocument as IPMVenueViewModel;
            if (investigatedVenue == null)
                return;

            var speakerCollections = investigatedVenue.GetElements<ISpeakerCollectionBaseViewModel>();
            if (speakerCollections == null)
                return;

            // These sets dedupe only within this call, across all collections and circuits that
            // share nodes.
            var seenNodes = new HashSet<Node>();
            var seenSvs = new HashSet<StateVariable>();
            var registeredNodeEvents = new HashSet<Node>();

            IEnumerable<ISpeakerCollectionBaseViewModel> collections =
                speakerCollections as IEnumerable<ISpeakerCollectionBaseViewModel>;
            foreach (ISpeakerCollectionBaseViewModel collection in collections)
            {
                foreach (ICircuit circuit in collection.CircuitGridModel.GetCircuits())
                {
                    SpeakerCircuit speakerCircuit = (SpeakerCircuit)circuit;

                    foreach (IBandpass bandpass in speakerCircuit.Bandpasses)
                    {
                        RackBandpass rackBandpass = bandpass.AssociatedBandpass as RackBandpass;
                        if (rackBandpass == null)
                            continue;

                        IChannelData channelData = rackBandpass;
                        Node tempNode = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
                        if (tempNode == null)
                        {
                            continue;
                        }

                        // Per-LED value variable, scoped to the bandpass's channel so a multi-channel
                        // node's LED tracks its own bandpass.
                        StateVariable ledValueSV = PMAmplifierSVTableBasic.GetMonitorParameter(tempNode, channelData.ChannelNumber, PMMonitorParameterType.ThermalCompressorLedValue);
                        // HashSet.Add returns false for a state variable already seen, so one
                        // shared by several bandpasses is subscribed once.
                        if (ledValueSV != null && seenSvs.Add(ledValueSV))
                        {
                            _ampTempLedSVs.Add(new Tuple<Node, StateVariable>(tempNode, ledValueSV));
                            ledValueSV.SvChanged += UpdateAmpTempStatusState;
                            // Both branches may register the node, and this set keeps the online
                            // event subscribed once per node.
                            if (registeredNodeEvents.Add(tempNode))
                                tempNode.NodeStatusChangedOnlineEvent += AmpTempNodeOnlineStatusChanged;
                        }

                        // Node-wide set point metering SV, subscribed once per node.
                        if (seenNodes.Add(tempNode))
                        {
                            StateVariable ampTempSV = PMAmplifierSVTableBasic.GetMonitorParameter(tempNode, PMMonitorParameterType.ThermalCompressorSetPointMetering);
                            if (ampTempSV != null)
                            {
                                _ampTempStatusSVs.Add(new Tuple<Node, StateVariable>(tempNode, ampTempSV));
                                ampTempSV.SvChanged += UpdateAmpTempStatusState;
                                if (registeredNodeEvents.Add(tempNode))
                                    tempNode.NodeStatusChangedOnlineEvent += AmpTempNodeOnlineStatusChanged;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An online change can add or remove a node's contribution to the worst value, so the icon
        /// is recomputed on the UI thread.
        /// </summary>
        private void AmpTempNodeOnlineStatusChanged(Node node)
        {
            MarshalToUiThread(() => ApplyAmpTempStatusIcon(false));
        }

        /// <summary>
        /// Ignores changes that are not value changes, then recomputes the icon on the UI thread.
        /// </summary>
        private void UpdateAmpTempStatusState(object sender, StateVariable theSv, eSvChangeType type)
        {
            if (type != eSvChangeType.Value)
                return;

            MarshalToUiThread(() => ApplyAmpTempStatusIcon(false));
        }

        /// <summary>
        /// Does nothing while the button is unresolved. An unforced call writes the Tag only when
        /// the computed brush is a different object from the last one written.
        /// </summary>
        private void ApplyAmpTempStatusIcon(bool force)
        {
            if (_ampTempButton == null)
                return;

            var brush = ComputeAmpTempBrush();
            if (!force && ReferenceEquals(_lastAmpTempBrush, brush))
                return;

            _lastAmpTempBrush = brush;
            // The thermal state is carried in the button's Tag as a brush rather than by swapping
            // its template.
            _ampTempButton.Tag = brush;
        }

        /// <summary>
        /// Reduces all tracked readings to the single worst percentage and maps it to a brush
        /// through the thermal palette.
        /// </summary>
        private Brush ComputeAmpTempBrush()
        {
            var ampTemp = GetWorstThermalPercent();
            return ThermalStatusPalette.BrushForPercent(ampTemp);
        }

        // The max thermal-compressor % across the set point metering SVs and the per-LED SVs
        // of online nodes. Returns 0 when nothing reports.
        private double GetWorstThermalPercent()
        {
            // Starting from 0 means negative readings never win.
            double ampTemp = 0;

            foreach (var pair in _ampTempStatusSVs)
            {
                if (!pair.Item1.Online)
                    continue;

                double ampTempValue;
                try
                {
                    // The value is converted with the invariant culture; a value that cannot be
                    // converted is skipped instead of aborting the scan.
                    ampTempValue = Convert.ToDouble(pair.Item2.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    continue;
                }

                // Non-finite readings are skipped so they cannot become the maximum.
                if (double.IsNaN(ampTempValue) || double.IsInfinity(ampTempValue))
                    continue;

                if (ampTempValue > ampTemp)
                    ampTemp = ampTempValue;
            }

            foreach (var pair in _ampTempLedSVs)
            {
                if (!pair.Item1.Online)
                    continue;

                double percent;
                try
                {
                    // LED readings are turned into a percentage from the state variable's unit
                    // position. For example, with a set point of 42 and an LED percent of 67, the
                    // result is 67.
                    percent = ThermalStatusPalette.PercentForPosition(pair.Item2.UnitPosition, pair.Item2);
                }
                catch (Exception)
                {
                    continue;
                }

                if (double.IsNaN(percent) || double.IsInfinity(percent))
                    continue;

                if (percent > ampTemp)
                    ampTemp = percent;
            }

            return ampTemp;
        }

        /// <summary>
        /// Unsubscribes every state variable and then each distinct node once, matching the single
        /// online subscription made per node during a gather.
        /// </summary>
        private void ClearoutAmpTempStatus()
        {
            _ampTempStatusSVs.ForEach(pair => pair.Item2.SvChanged -= UpdateAmpTempStatusState);
            _ampTempLedSVs.ForEach(pair => pair.Item2.SvChanged -= UpdateAmpTempStatusState);

            var nodes = _ampTempStatusSVs.Select(pair => pair.Item1).Concat(_ampTempLedSVs.Select(pair => pair.Item1));
            foreach (var node in nodes.Distinct())
                node.NodeStatusChangedOnlineEvent -= AmpTempNodeOnlineStatusChanged;

            _ampTempStatusSVs.Clear();
            _ampTempLedSVs.Clear();
            _lastAmpTempBrush = null;
        }

        // SV changes may arrive off the UI thread; marshal any UI-control update onto the main dispatcher so
        // nothing touches the ribbon controls from another thread.
        private static void MarshalToUiThread(Action action)
        {
            // With no Application or dispatcher, the action runs inline. BeginInvoke is
            // asynchronous, so the caller returns before the action runs.
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action);
        }
        #endregion

        #region System Health
        /// <summary>
        /// Builds a device-state evaluation over every amplifier node reached from the venue's
        /// circuits and keeps the health icon in sync with it.
        /// </summary>
        private void SetupSystemHealth()
        {
            if (_systemHealthButton == null)
            {
                _systemHealthButton = _ribbonComposer.FindControl(RibbonTabs.RunShow, RibbonGroups.TALDEZAAudio, "ShowSystemHealth") as RadioButton;
                TelnetLog.Assert(_systemHealthButton != null);
                if (_systemHealthButton == null)
                    return;
            }

            // The null-conditional chain ends in null if there is no active document, it is not a
            // venue, or the cast fails, and setup then stops.
            var tempVenue = _activeDocumentTracker?.ActiveDocument as IPMVenueViewModel;
            var collections = tempVenue?.GetElements<ISpeakerCollectionBaseViewModel>() as IEnumerable<ISpeakerCollectionBaseViewModel>;
            if (collections == null)
                return;

            // Gather all unique amplifier nodes across all collections and circuits
            var allBandpasses = collections
                .SelectMany(vm => vm.CircuitGridModel.GetCircuits())
                .SelectMany(ckt => ckt.Bandpasses);

            var nodes = new HashSet<Node>();

            foreach (var bandpass in allBandpasses)
            {
                // Only bandpasses with channel data whose device key resolves to a Node are kept;
                // the HashSet dedupes nodes shared by several bandpasses.
                if (bandpass.AssociatedBandpass is IChannelData cd && NodeCollectionManager.Instance.GetNodeByKey(cd.DeviceKey) is Node bandpassNode)
                {
                    // A key that resolves to no Node is skipped.
                    nodes.Add(bandpassNode);
                }
            }

            // The watched event list starts with the offline and fault entries and grows with each
            // node's own fault names.
            _deviceStateLogic = new DeviceStateLogic { Logic = "one" };
            _deviceStateLogic.NodeEventList.Add(DeviceStateLogic.OFFLINE_STR);
            _deviceStateLogic.NodeEventList.Add(DeviceStateLogic.FAULT_STR);
            foreach (var node in nodes)
            {
                // Bind to offline and fault SVs on the fly
                _deviceStateLogic.Nodes.Add(DeviceStateLogic.GetNodeString(node));
                // A node with no faults stays in Nodes and is watched for the base events only.
                if (node.Faults == null || node.Faults.Length == 0) continue;

                foreach (var fault in node.Faults)
                {
                    // String.Contains is case-sensitive, so a name such as "OutputClip" is
                    // excluded, while each remaining name is added once.
                    if (!fault.Name.Contains("Clip") && !_deviceStateLogic.NodeEventList.Contains(fault.Name))
                    {
                        _deviceStateLogic.NodeEventList.Add(fault.Name);
                    }
                }
            }
            // Subscribes before GoActive so that changes raised once active are seen, then paints
            // the initial state.
            _deviceStateLogic.DeviceStateChanged += DeviceStateChanged;
            _deviceStateLogic.GoActive();

            DeviceStateChanged();
        }

        /// <summary>
        /// Unsubscribes, deactivates and disposes the logic, then sets it to null so
        /// DeviceStateChanged returns early.
        /// </summary>
        private void ClearoutSystemHealth()
        {
            if (_deviceStateLogic != null)
            {
                _deviceStateLogic.DeviceStateChanged -= DeviceStateChanged;
                _deviceStateLogic.Deactivate();
                _deviceStateLogic.Dispose();
                _deviceStateLogic = null;
            }
        }
        
        private void DeviceStateChanged()
        {
            // Both the button and _deviceStateLogic are checked, since this can run before
            // SetupSystemHealth has created them.
            if (_systemHealthButton == null || _deviceStateLogic == null) return;

            // Apply logic's outputs to the icon
            ControlTemplate icon;
            // Evaluate returning true selects the red icon. Debug.WriteLine only emits in builds
            // with DEBUG defined.
            bool regNotOK = _deviceStateLogic.Evaluate();
            if (regNotOK)
            {
                Debug.WriteLine("SystemHealth: " + _deviceStateLogic.ToString());
                icon = WpfThemesResource.SVGIconResources["SystemHealthRedRibbonIcon"] as ControlTemplate;
            }
            else
            {
                icon = WpfThemesResource.SVGIconResources["SystemHealthGreenRibbonIcon"] as ControlTemplate;
            }

            _systemHealthButton.Template = icon;
            _systemHealthButton.InvalidateVisual();
        }

        #endregion

        #endregion

    }
}
