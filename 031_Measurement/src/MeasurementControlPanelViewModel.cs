/*
 * Backs the measurement control panel. It keeps the channel list and the group list in step with
 * messages from the measurement manager, and it holds the smoothing, banding and averaging
 * choices. It drives the signal generator and the live-measurement pause, and it captures the
 * selected channel's data as named traces that are drawn on the EQ graph. Group messages fill
 * DisplayedGroups. Channel messages add channel view models only for the active group of the
 * matching type. Leaving and entering the Phase, Magnitude and InSpec modes saves and then
 * restores the channel selection and channel info for each mode family. Channel and trace colours
 * come from fixed palettes, indexed by the current count modulo the palette length.
 */
using Caliburn.Micro;
using Controls;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMComponents.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media;
using Utilities;

namespace Measurement
{
    /// <summary>
    /// The single _events.Subscribe call in the constructor routes each published message type to
    /// the matching Handle overload. The two IHandleModeChanged interfaces receive enter and leave
    /// notices for the state-machine modes subscribed to in the constructor.
    /// </summary>
    public class MeasurementControlPanelViewModel : AuxiliaryScreen, IMeasurementControlPanelViewModel,
        IHandle<MeasurementChannelAdded>, IHandle<MeasurementGroupAdded>, IHandle<MeasurementAllGroupsAdded>, IHandle<MsrmtGroupsCleared>,
        IHandle<MsrmtActiveGroupChanged>, IHandle<MeasurementAveragingChanged>, IHandle<MsrmtRunningStatusChangedEvent>, IHandle<ResetMsrmtControlPanel>, IHandle<MsrmtCohSettingsChanged>,
        IHandle<MsrmtChannelsPopulated>, IHandle<UpdateMsrmtDisplayGraph>, IHandle<FileClearEvent>, IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeLeavingMessage>

    {
        private const byte RED_COLOR_COMPONENT = 0xFF;
        private const byte GREEN_COLOR_COMPONENT = 0xFF;
        private const byte BLUE_COLOR_COMPONENT = 0xFF;

        private const string DEFAULT_OFFSET = "0";

        /// <summary>
        /// Palette for live channels. CHANNEL_COLORS lists these ten in this order, and
        /// GetDefaultChannelColor reads it.
        /// </summary>
        private const string INDIA_GREEN = "#FF019905";
        private const string BRANDEIS_BLUE = "#FF3365F4";
        private const string RED_VIOLET = "#FFD00154";
        private const string INDIGO = "#FF6D00C4";
        private const string TANGERINE = "#FFF55D00";
        private const string DARK_BLUE = "#FF1313F6";
        private const string FUCHSIA = "#FFF700F7";
        private const string TURKEY_RED = "#FF912841";
        private const string PURPLE = "#FF911883";
        private const string CERISE = "#FFF92B7F";

        /// <summary>
        /// Palette for captured traces. The trailing comments give the index each colour takes in
        /// TRACE_COLORS, which lists these 34 constants in this order.
        /// </summary>
        private const string HELIOTROPE = "#FFAD3777";     //trace - 0
        private const string SAPPHIRE = "#FF074891";       //trace - 1
        private const string TEAL = "#FF067360";           //trace - 2
        private const string MAROON = "#FF801D11";         //trace - 3
        private const string GLAUCOUS = "#FF33607D";       //trace - 4
        private const string SALMON_PINK = "#FFA9544F";    //trace - 5
        private const string HOOKERS_GREEN = "#FF446044";  //trace - 6
        private const string DARK_GOLDENROD = "#FF8C5F02"; //trace - 7
        private const string PINK_ROSE = "#FF6578A7";      //trace - 8
        private const string AQUAMARINE = "#FF3EA482";     //trace - 9
        private const string INTERNATIONAL_ORANGE = "#FFA3360F";    //trace - 10
        private const string BLUE_GRAY = "#FF6A1F98";
        private const string MOSS_GREEN = "#FF736E02";
        private const string SEA_GREEN = "#FF048C3E";
        private const string TANGELO = "#FFD23B00";
        private const string ELECTRIC_INDIGO = "#FF6A1F98";
        private const string JUNGLE_GREEN = "#FF00C0C0";
        private const string BITTERSWEET = "#FFFB8580";
        private const string LIGHT_INDIGO = "#FF9318CF";
        private const string LIME = "#FFC9C900";     //trace - 19
        private const string BLUE = "#FF0F2292";
        private const string MINT = "#FF67A776";
        private const string EGGPLANT = "#FF774664";
        private const string ROSSO_CORSA = "#FFC90000";   //trace - 23
        private const string CYAN = "#FF00BAF8";
        private const string ASPARAGUS = "#FFB8B268";
        private const string MAJORELLE_BLUE = "#FF9736C8";
        private const string RASPBERRY = "#FFFC1491";
        private const string DARK_RED = "#FFAD2A2A";
        private const string DUKE_BLUE = "#FF0000CA";     //trace - 29
        private const string BABY_BLUE = "#FFAAD9DF";
        private const string BROWN = "#FF8C4614";
        private const string STEEL_BLUE = "#FF4782B3";
        private const string CORAL = "#FFFB6449";        //trace - 33





        /// <summary>
        /// Remote handle created by the factory in the constructor with a callback that returns
        /// this view model.
        /// </summary>
        private readonly IWindowRemote _remote;
        private readonly IEventAggregator _events;
        private readonly INodeAggregator _nodeAggregator;
        private readonly IStateMachine _stateMachine;
        private readonly ICommonRemoteFactory _commonRemoteFactory;
        private readonly IWindowGovernor _windowGovernor;
        private readonly IMeasurementFindDelayViewModel _findDelayViewModel;
        private readonly IChannelTraceInfoViewModel _channelInfoViewModel;

       

        /// <summary>
        /// Central source for groups, channels, averaging, banding and signal-generator commands.
        /// Most setters on this panel forward to it rather than storing values locally.
        /// </summary>
        private readonly IMeasurementMessageManager _msrmtManager;
        private readonly IMeasurementCurveManager _msrmtCurveManager;
        private readonly IMeasurementSettingModel _msrmtSettingsModel;
        /// <summary>
        /// Handed to every MeasurementParamViewModel built in the channel-added handler.
        /// </summary>
        private ISAPIConnectionManager _commManager;

        /// <summary>
        /// Option lists are built once in the constructor and exposed read-only through their
        /// properties for binding.
        /// </summary>
        private List<SAPI_SMOOTH> _smoothingOptions;
        private List<SAPI_BAND> _bandingOptions;
        /// <summary>
        /// Local copy of the averaging choice. The setter sends changes to the manager, while
        /// RefreshSelectedAverage reloads it from the manager without sending anything.
        /// </summary>
        private SAPI_AVERAGE _selectedAverage;
        private List<SAPI_AVERAGE> _averagingOptions;

        /// <summary>
        /// GetDefaultChannelColor takes the channel count modulo 10. The eleventh channel (count
        /// 10) therefore gets index 0 and reuses INDIA_GREEN.
        /// </summary>
        private readonly string[] CHANNEL_COLORS = new string[10] {
            INDIA_GREEN,
            BRANDEIS_BLUE,
            RED_VIOLET,
            INDIGO,
            TANGERINE,
            DARK_BLUE,
            FUCHSIA,
            TURKEY_RED,
            PURPLE,
            CERISE
        };

        /// <summary>
        /// GetDefaultTraceColor takes the capture count modulo 34. The 35th capture (count 34)
        /// wraps back to index 0, HELIOTROPE.
        /// </summary>
        private readonly string[] TRACE_COLORS = new string[34] {
            HELIOTROPE,
            SAPPHIRE,
            TEAL,
            MAROON,
            GLAUCOUS,
            SALMON_PINK,
            HOOKERS_GREEN,
            DARK_GOLDENROD,
            PINK_ROSE,
            AQUAMARINE,
            INTERNATIONAL_ORANGE,
            BLUE_GRAY,
            MOSS_GREEN,
            SEA_GREEN,
            TANGELO,
            ELECTRIC_INDIGO,
            JUNGLE_GREEN,
            BITTERSWEET,
            LIGHT_INDIGO,
            LIME,
            BLUE,
            MINT,
            EGGPLANT,
            ROSSO_CORSA,
            CYAN,
            ASPARAGUS,
            MAJORELLE_BLUE,
            RASPBERRY,
            DARK_RED,
            DUKE_BLUE,
            BABY_BLUE,
            BROWN,
            STEEL_BLUE,
            CORAL
        };

        #region property
        public IWindowRemote Remote { get { return _remote; } }



        /// <summary>
        /// A new settings object is returned on every read. It describes a pane docked at the top
        /// that starts hidden.
        /// </summary>
        public DockManagerSettings DefaultDisplaySettings
        {
            get { return new DockManagerSettings(true, Infragistics.Windows.DockManager.PaneLocation.DockedTop, isHidden: true); }
        }

        public DocumentOrderOptions DockOrder
        {
            get { return DocumentOrderOptions.Normal1; }
        }

        public bool ReplacesViewsOfSameOrder
        {
            get { return false; }
        }

        public IVenueElementKey AssociatedElementKey
        {
            get { return null; }
        }
        
        /// <summary>
        /// True once the manager holds at least one group. SignalLevel, IsSigGenOn and the keyboard
        /// toggles use it to decide whether a change is sent to the manager or only stored locally.
        /// </summary>
        public bool IsSmaartDiscovered { get { return _msrmtManager.MsrmtGroups.Count() > 0; } }

        public ObservableCollection<IMeasurementParamViewModel> Channels { get; set; }
        private IMeasurementParamViewModel _selectedChannel;
        /// <summary>
        /// Selection moves the IsSelected flag from the old channel to the new one, tags the recent
        /// selection type, hands the channel to the curve manager and forces the EQ graph to
        /// redraw. Setting null deselects the old channel and passes null to the curve manager.
        /// </summary>
        public IMeasurementParamViewModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                if (value != _selectedChannel)
                {
                    var oldValue = _selectedChannel;
                    var newValue = value;

                    if (oldValue != null)
                        oldValue.IsSelected = false;

                    if (newValue != null)
                        newValue.IsSelected = true;

                    // The field is assigned before SetRecentSelectionType so the tag lands on the
                    // new channel rather than the one being replaced.
                    _selectedChannel = value;
                    SetRecentSelectionType(RecentSelectionType.Channel);
                    _msrmtCurveManager.SetSelectedChannel(_selectedChannel);
                    _eqTuningPanelVM.EQGraph.InvalidateEx();
                    // Capture depends on the selected channel, so the capture button state is
                    // refreshed too.
                    NotifyOfPropertyChange(() => IsCaptureEnabled);
                    NotifyOfPropertyChange(() => SelectedChannel);
                } 
            }
        }

        public ObservableCollection<IMeasurementGroup> DisplayedGroups { get; set; }
        private IMeasurementGroup _selectedGroup;
        /// <summary>
        /// The setter never assigns _selectedGroup. It tears down the current channels and asks the
        /// manager to make the chosen group active. The field is set only by the
        /// MsrmtActiveGroupChanged handler, so the getter keeps the old group until that message
        /// arrives. Null, or the group already selected, is ignored.
        /// </summary>
        public IMeasurementGroup SelectedGroup
        {
            get
            {
                return _selectedGroup;
            }
            set
            {
                if (value != null && _selectedGroup != value)
                {
                    // Clearing SelectedChannel first deselects it and hands null to the curve
                    // manager before the channel view models are disposed.
                    SelectedChannel = null;
                    foreach (var item in Channels)
                    {
                        item.Dispose();
                    }
                    Channels.Clear();
                    // The manager drops channels held under the new group's name. The active group
                    // is then set and its active-group and status information is requested for the
                    // group's type.
                    _msrmtManager.RemoveGroupChannels(value.Name);
                    _msrmtManager.SetActiveMeasGroup(value.GroupType, value.Name);
                    _msrmtManager.RequestActiveGroup(value.GroupType);
                    _msrmtManager.RequestGroupStatus(value.GroupType, value.Name);
                }
            }
        }
        
        public List<SAPI_SMOOTH> SmoothingOptions
        {
            get { return _smoothingOptions; }
        }

        public List<SAPI_BAND> BandingOptions
        {
            get { return _bandingOptions; }
        }

        /// <summary>
        /// Smoothing remembered per transfer group name, one map for magnitude and one for phase.
        /// Entries are seeded when a transfer group is first added, pruned when the full group list
        /// arrives, written by SelectedSmooth, reapplied when the active transfer group changes,
        /// and emptied on reset.
        /// </summary>
        private Dictionary<string, SAPI_SMOOTH> _xferGroupMagSmoothings = new Dictionary<string, SAPI_SMOOTH>();
        private Dictionary<string, SAPI_SMOOTH> _xferGroupPhaseSmoothings = new Dictionary<string, SAPI_SMOOTH>();
        /// <summary>
        /// The band lives on the manager. A change also recomputes whether the curve manager shows
        /// RTA bar separators.
        /// </summary>
        public SAPI_BAND SelectedBand
        {
            get { return _msrmtManager.SpecBand; }
            set
            {
                if (value != _msrmtManager.SpecBand)
                {
                    _msrmtManager.SpecBand = value;
                    UpdateRTABarSeperatorVisiblity();
                    NotifyOfPropertyChange(() => SelectedBand);
                }
            }
        }
        public List<SAPI_AVERAGE> AveragingOptions
        {
            get { return _averagingOptions; }
        }

        /// <summary>
        /// Reads phase smoothing in Phase mode and magnitude smoothing otherwise, or NONE when no
        /// group is selected. The setter writes only in Phase or Magnitude mode, storing both the
        /// group's value and the per-name map entry. In any other mode nothing is written, but the
        /// change is still announced.
        /// </summary>
        public SAPI_SMOOTH SelectedSmooth
        {
            get
            {
                if (SelectedGroup == null)
                return SAPI_SMOOTH.NONE;

                if (_stateMachine.IsInMode(PMMeasurementShow.Phase))
                return SelectedGroup.SelectedPhaseSmooth;

                return SelectedGroup.SelectedMagSmooth;
            }
            set
            {
                if (SelectedGroup != null) 
                {
                    if (_stateMachine.IsInMode(PMMeasurementShow.Phase))
                    {
                        _xferGroupPhaseSmoothings[SelectedGroup.Name] = value;
                        SelectedGroup.SelectedPhaseSmooth = value;
                    }
                    else if (_stateMachine.IsInMode(PMMeasurementShow.Magnitude))
                    {
                        _xferGroupMagSmoothings[SelectedGroup.Name] = value;
                        SelectedGroup.SelectedMagSmooth = value;
                    }
                    NotifyOfPropertyChange(() => SelectedSmooth);
                }
            }
        }

        public SAPI_AVERAGE SelectedAverage
        {
            get { return _selectedAverage; }

            set
            {
                // Only an actual change is sent. The channel name is empty when no channel is
                // selected, and the current SelectedGroup is passed as it is.
                if (!_selectedAverage.Equals(value))
                {
                    _selectedAverage = value;
                    string channelName = SelectedChannel != null ? SelectedChannel.ChannelInfo.Name : string.Empty;
                    _msrmtManager.SendAverageVal(SelectedGroup, channelName, _selectedAverage);
                    NotifyOfPropertyChange(() => SelectedAverage);
                }
            }
        }

        private string _liveMsrmtOnOffText;
        /// <summary>
        /// The getter recomputes the text from the manager's flag on every read: "Resume" while
        /// live measurement is off, "Pause" otherwise.
        /// </summary>
        public string LiveMsrmtOnOffText
        {
            get
            {
                if (_msrmtManager.IsLiveMsrmtOff)
                { _liveMsrmtOnOffText = "Resume"; }

                else
                { _liveMsrmtOnOffText = "Pause"; }

                return _liveMsrmtOnOffText;
            }

            set
            {
                _liveMsrmtOnOffText = value;
                NotifyOfPropertyChange(() => LiveMsrmtOnOffText);
            }
        }

        /// <summary>
        /// The flag is stored on the manager. Trace info, trace deletion and capture all depend on
        /// it, so their states are re-announced.
        /// </summary>
        public bool IsLiveMsrmtOff
        {
            get { return _msrmtManager.IsLiveMsrmtOff; }
            set
            {
                _msrmtManager.IsLiveMsrmtOff = value;
                NotifyOfPropertyChange(() => IsLiveMsrmtOff);
                NotifyOfPropertyChange(() => LiveMsrmtOnOffText);
                NotifyOfPropertyChange(() => CanOpenTraceInfo);
                NotifyOfPropertyChange(() => CanDeleteTrace);
                NotifyOfPropertyChange(() => IsCaptureEnabled);
            }
        }

        private string _signalName;
        public string SignalName
        {
            get { return _signalName; }
            set
            {
                _signalName = value;
                NotifyOfPropertyChange(() => SignalName);
            }
        }

        private float _signalLevel;
        /// <summary>
        /// When groups exist, a new level is sent to the manager and _signalLevel is left
        /// unchanged. The field then changes through UpdateSigGenLevel or UpdateSigGenStatus.
        /// Without groups the value is kept locally only.
        /// </summary>
        public float SignalLevel
        {
            get { return _signalLevel; }
            set
            {
                if (_signalLevel != value)
                {
                    if (IsSmaartDiscovered)
                    {
                        _msrmtManager.ChangeSignalGeneratorLevel(value);
                    }
                    else
                    {
                        _signalLevel = value; 
                    }
                }
            }
        }

        
        private bool _isSigGenOn;
        /// <summary>
        /// Same pattern as SignalLevel. With groups present, true starts and false stops the
        /// generator through the manager, and _isSigGenOn follows only when UpdateSigGenStatus
        /// runs. Without groups only the field changes.
        /// </summary>
        public bool IsSigGenOn
        {
            get { return _isSigGenOn; }
            set
            {
                if (value != _isSigGenOn)
                {
                    if (IsSmaartDiscovered)
                    {
                        if (value == true)
                        {
                           StartSignalGen();
                        }
                        else
                        {
                            StopSignalGen();
                        }
                    }

                    else
                    {
                        _isSigGenOn = value; 
                    }
                }
            }
        }

        public ICommand MeasCaptureTraceCommand { get; set; }

        private ObservableCollection<ITrace> _capTraces;
        /// <summary>
        /// Held as the concrete type so its EQGraph can be invalidated and fed trace data.
        /// </summary>
        private EQTuningPanelViewModel _eqTuningPanelVM;

        /// <summary>
        /// Smoothing applies only to transfer measurements.
        /// </summary>
        public bool IsSmoothingVisible
        {
            get { return _msrmtManager.SelectedMeasurementType == SAPI_GROUP_TYPE.TRANSFER; }
        }

        public bool IsTraceListVisible
        {
            get
            {
                return _stateMachine.IsInMode(PMMeasurementShow.Magnitude) ||
                _stateMachine.IsInMode(PMMeasurementShow.Phase);
            }
        }

        /// <summary>
        /// Capture needs a selected transfer channel that is playing and has raw data. This is also
        /// the CanExecute of MeasCaptureTraceCommand.
        /// </summary>
        public bool IsCaptureEnabled
        {
            get
            {
                return SelectedChannel != null && SelectedChannel.IsPlaying && SelectedChannel.RawData != null && SelectedChannel.GroupType == SAPI_GROUP_TYPE.TRANSFER;
            }
        }

        /// <summary>
        /// Trace deletion and the trace info dialog are disabled in InSpec mode even when a trace
        /// is selected.
        /// </summary>
        public bool CanDeleteTrace
        {
            get { return SelectedTrace != null && !_stateMachine.IsInMode(PMMeasurementShow.InSpec); }
        }

        public bool CanDeleteAllTraces
        {
            get { return CapTraces != null && CapTraces.Count() > 0 && !_stateMachine.IsInMode(PMMeasurementShow.InSpec); }
        }
        public ObservableCollection<ITrace> CapTraces
        {
            get { return _capTraces; }
            set { _capTraces = value; }
        }

        private ITrace _selectedTrace;
        /// <summary>
        /// Mirrors SelectedChannel: the IsSelected flag moves from the old trace to the new one,
        /// the recent selection type is tagged, dependent command states are re-announced and the
        /// EQ graph redraws.
        /// </summary>
        public ITrace SelectedTrace
        {
            get { return _selectedTrace; }
            set
            {
                if (_selectedTrace != value)
                {
                    var oldValue = _selectedTrace;
                    var newValue = value;

                    if (oldValue != null)
                        oldValue.IsSelected = false;

                    if (newValue != null)
                        newValue.IsSelected = true;

                    _selectedTrace = value;
                    SetRecentSelectionType(RecentSelectionType.Trace);
                    NotifyOfPropertyChange(() => CanOpenTraceInfo);
                    NotifyOfPropertyChange(() => CanDeleteTrace);
                    NotifyOfPropertyChange(() => SelectedTrace);
                    _eqTuningPanelVM.EQGraph.InvalidateEx();
                }
            }
        }
        public bool CanOpenTraceInfo
        {
            get { return SelectedTrace != null && !_stateMachine.IsInMode(PMMeasurementShow.InSpec); }
        }
        #endregion

        #region constructor
        public MeasurementControlPanelViewModel(IEventAggregator events, 
                                                INodeAggregator nodeAggregator,
                                                IStateMachine stateMachine,
                                                ICommonRemoteFactory commonRemoteFactory,
                                                IWindowGovernor windowGovernor,
                                                IMeasurementMessageManager msrmtManager,
                                                ISAPIConnectionManager commManager,
                                                IEQTuningPanelViewModel eqTuningPanelVM,
                                                IMeasurementCurveManager msrmtCurveManager,
                                                IMeasurementSettingModel msrmtSettingsModel,
                                                IMeasurementFindDelayViewModel findDelayViewModel,
                                                IChannelTraceInfoViewModel channelInfoViewModel)
        {
            // All twelve dependencies are passed to GuardClause.Confirm before any of them is
            // stored.
            GuardClause.Confirm("Measurement ControlPanel ViewModel", events, nodeAggregator, stateMachine, commonRemoteFactory, windowGovernor, msrmtManager, commManager, eqTuningPanelVM, msrmtCurveManager, msrmtSettingsModel, findDelayViewModel, channelInfoViewModel);
            _events = events;
            _nodeAggregator = nodeAggregator;
            _stateMachine = stateMachine;
            _commonRemoteFactory = commonRemoteFactory;
            _windowGovernor = windowGovernor;
            _findDelayViewModel = findDelayViewModel;
            _channelInfoViewModel = channelInfoViewModel;
            
            _msrmtManager = msrmtManager;
            _commManager = commManager;
            // The cast uses "as", so an IEQTuningPanelViewModel that is not an
            // EQTuningPanelViewModel leaves this field null.
            _eqTuningPanelVM = eqTuningPanelVM as EQTuningPanelViewModel;
            _msrmtCurveManager = msrmtCurveManager;
            _msrmtSettingsModel = msrmtSettingsModel;
            DisplayName = "Control Panel";
            
            _remote = commonRemoteFactory.CreateRemote(() => this);

            // Capture runs through CaptureTrace, and the command is enabled by the same test as
            // IsCaptureEnabled.
            MeasCaptureTraceCommand = new RelayCommand(param => CaptureTrace(), p => IsCaptureEnabled);

            // After this call, messages published on the aggregator reach the Handle overloads
            // above and below.
            _events.Subscribe(this);

            // Mode enter and leave notices are requested for the Magnitude, InSpec and Phase show
            // modes.
            _stateMachine.Subscribe(this, PMMeasurementShow.Magnitude);
            _stateMachine.Subscribe(this, PMMeasurementShow.InSpec);
            _stateMachine.Subscribe(this, PMMeasurementShow.Phase);

            Channels = new ObservableCollection<IMeasurementParamViewModel>(); //To create a new collection of IMeasParamViewModels
            DisplayedGroups = new ObservableCollection<IMeasurementGroup>();
            CreateAndPopulateSmoothingOptions();
            CreateAndPopulateAveragingOptions();
            CreateAndPopulateBandingOptions();
            _selectedAverage = SAPI_AVERAGE.NONE;
            // Recording the current measurement type lets the first mode entry skip a full refresh
            // unless Channels is empty or the type has changed since construction.
            _previousMeasurmentType = _msrmtManager.SelectedMeasurementType;
            _signalName = "Noise";
            _capTraces = new ObservableCollection<ITrace>();
            _signalLevel = 0;
        }
        #endregion
        #region overrides
        /// <summary>
        /// Only the captured trace list is emptied here.
        /// </summary>
        public void Dispose()
        {
            _capTraces.Clear();
        }
        #endregion
        #region public Methods
        /// <summary>
        /// A channel is wrapped only if it belongs to the manager's active group of its own type
        /// (transfer or spectral) and no listed channel already has its display name. Its colour
        /// comes from the count before adding, so with 3 channels the new one gets
        /// CHANNEL_COLORS[3]. Channel info saved when the mode was last left is matched by name and
        /// group name and passed on.
        /// </summary>
        public void Handle(MeasurementChannelAdded message)
        {
             if (message == null || message.MsrmtGroup == null || message.MsrmtChannel == null)
                return;

            // Channel arrival can mean groups now exist, so bindings on IsSmaartDiscovered are
            // refreshed.
            NotifyOfPropertyChange(() => IsSmaartDiscovered);

            var newMsrmtParamVM = message.MsrmtChannel;
            Color traceColor = GetDefaultChannelColor();

            if (newMsrmtParamVM.GroupType == SAPI_GROUP_TYPE.TRANSFER && _msrmtManager.ActiveXferGroup != null &&
                _msrmtManager.ActiveXferGroup.Name.Equals(newMsrmtParamVM.GroupName) &&
                !Channels.Any(d => d.ChannelInfo != null && d.ChannelInfo.Name.Equals(newMsrmtParamVM.DisplayName)))
            {
                IMeasurementInfo lastChannelInfo = null;
                if (_listofXerChannelInfos.Count > 0)
                {
                    lastChannelInfo = _listofXerChannelInfos.FirstOrDefault(x => x.Name == newMsrmtParamVM.DisplayName && (x.GroupName == newMsrmtParamVM.GroupName));
                }

                Channels.Add(new MeasurementParamViewModel(newMsrmtParamVM, _commManager, _stateMachine, _msrmtManager, _msrmtSettingsModel, _windowGovernor, _eqTuningPanelVM, _findDelayViewModel, _channelInfoViewModel, _events, traceColor, lastChannelInfo));
            }
            else if (newMsrmtParamVM.GroupType == SAPI_GROUP_TYPE.SPECTRAL && _msrmtManager.ActiveSpecGroup != null &&
                _msrmtManager.ActiveSpecGroup.Name.Equals(newMsrmtParamVM.GroupName) &&
                !Channels.Any(d => d.ChannelInfo != null && d.ChannelInfo.Name.Equals(newMsrmtParamVM.DisplayName)))
            {
                IMeasurementInfo lastChannelInfo = null;
                if (_listofSpecChannelInfos.Count > 0)
                {
                    lastChannelInfo = _listofSpecChannelInfos.FirstOrDefault(x => x.Name == newMsrmtParamVM.DisplayName && (x.GroupName == newMsrmtParamVM.GroupName));
                }

                Channels.Add(new MeasurementParamViewModel(newMsrmtParamVM, _commManager, _stateMachine, _msrmtManager, _msrmtSettingsModel, _windowGovernor, _eqTuningPanelVM, _findDelayViewModel, _channelInfoViewModel, _events, traceColor, lastChannelInfo)); //To create a new instance for newMsrmtParamVM
            }
        }

        /// <summary>
        /// Duplicate group objects are skipped. Smoothing entries are seeded only the first time a
        /// transfer group name is seen, so values already in the maps survive later additions.
        /// </summary>
        public void Handle(MeasurementGroupAdded message)
        {
            if (message != null && message.MsrmtGroup != null)
            {
                if (!DisplayedGroups.Contains(message.MsrmtGroup))
                {
                    DisplayedGroups.Add(message.MsrmtGroup);
                    if (message.MsrmtGroup.GroupType == SAPI_GROUP_TYPE.TRANSFER && !_xferGroupMagSmoothings.ContainsKey(message.MsrmtGroup.Name))
                    {
                        _xferGroupMagSmoothings.Add(message.MsrmtGroup.Name, message.MsrmtGroup.SelectedMagSmooth);
                        _xferGroupPhaseSmoothings.Add(message.MsrmtGroup.Name, message.MsrmtGroup.SelectedPhaseSmooth);
                    }
                }
            }
        }

        /// <summary>
        /// Only transfer group lists prune the maps. Entries whose name is not among the reported
        /// group names are removed from both smoothing maps.
        /// </summary>
        public void Handle(MeasurementAllGroupsAdded message)
        {
            if (message != null && message.GroupType == SAPI_GROUP_TYPE.TRANSFER && message.GroupNames != null && message.GroupNames.Count >= 0)
            {
                _xferGroupMagSmoothings.RemoveAll(p => !message.GroupNames.Contains(p.Key));
                _xferGroupPhaseSmoothings.RemoveAll(p => !message.GroupNames.Contains(p.Key));
            }
        }

        /// <summary>
        /// The field is assigned directly because the SelectedGroup setter would clear the channels
        /// and re-request the group. For a transfer group the saved magnitude and phase smoothing
        /// are reapplied. If IsSpec is set but no spectral group is active, the transfer branch
        /// runs instead.
        /// </summary>
        public void Handle(MsrmtActiveGroupChanged message)
        {
            if (message == null)
                return;

            if (message.IsSpec && _msrmtManager.ActiveSpecGroup != null)
            {
                _selectedGroup = _msrmtManager.ActiveSpecGroup;
                NotifyOfPropertyChange(() => SelectedGroup);
            }
            else if (_msrmtManager.ActiveXferGroup != null)
            {
                _selectedGroup = _msrmtManager.ActiveXferGroup;
                _selectedGroup.SelectedMagSmooth = _xferGroupMagSmoothings.GetValueOrDefault(_selectedGroup.Name);
                _selectedGroup.SelectedPhaseSmooth = _xferGroupPhaseSmoothings.GetValueOrDefault(_selectedGroup.Name);
                NotifyOfPropertyChange(() => SelectedGroup);
            }
            NotifyOfPropertyChange(() => SelectedSmooth);
        }

        /// <summary>
        /// Forgets the displayed groups and the selection. The Channels collection is left as it
        /// is.
        /// </summary>
        public void Handle(MsrmtGroupsCleared message)
        {
            if (message != null)
            {
                DisplayedGroups.Clear();
                _selectedGroup = null;
                NotifyOfPropertyChange(() => SelectedGroup);
                NotifyOfPropertyChange(() => SelectedSmooth);
            }
        }

        /// <summary>
        /// Channel info lists and selected channel names saved when leaving a mode, one set for the
        /// transfer modes (Phase and Magnitude) and one for InSpec. The mode-entered handler and
        /// MsrmtChannelsPopulated use them to restore state.
        /// </summary>
        private List<IMeasurementInfo> _listofXerChannelInfos = new List<IMeasurementInfo>();
        private List<IMeasurementInfo> _listofSpecChannelInfos = new List<IMeasurementInfo>();
        private string _selectedChannelXerMode;
        private string _selectedChannelInSpecMode;
        /// <summary>
        /// The measurement type at the last full refresh. A different type on mode entry forces
        /// RefreshGroupsAndChannels.
        /// </summary>
        private SAPI_GROUP_TYPE _previousMeasurmentType;

        /// <summary>
        /// Each channel view model is disposed before the collection is emptied. The saved
        /// selection names are forgotten so nothing is reselected afterwards, and the curve manager
        /// is told no channel is selected.
        /// </summary>
        public void ClearChannels()  //TO DELETE THE COLLECTION
        {
            foreach (var item in Channels)
            {
                item.Dispose();
            }
            Channels.Clear();

            _selectedChannelXerMode = null;
            _selectedChannelInSpecMode = null;

            _msrmtCurveManager.SetSelectedChannel(null);
        }

        /// <summary>
        /// Reloads averaging only when the message is for the same group type as the selected
        /// group.
        /// </summary>
        public void Handle(MeasurementAveragingChanged message)
        {
            if (SelectedGroup != null && message != null)
            {
                if (SelectedGroup.GroupType.Equals(message.GroupType))
                {
                    RefreshSelectedAverage();
                }
            }
        }

        /// <summary>
        /// Reselects the channel remembered for the current mode once the channel list is
        /// populated.
        /// </summary>
        public void Handle(MsrmtChannelsPopulated message)
        {
            if (message != null)
            {
                RetainChannelSelectionIfPresent();
            }
        }

        /// <summary>
        /// Running status affects IsPlaying, which is part of the capture test.
        /// </summary>
        public void Handle(MsrmtRunningStatusChangedEvent message)
        {
            NotifyOfPropertyChange(() => IsCaptureEnabled);
        }

        /// <summary>
        /// Only sends requests. The replies arrive through other paths and update this panel later.
        /// </summary>
        public void RefreshControlPanel()
        {
            _msrmtManager.RequestSignalGeneratorStatus();
            _msrmtManager.RequestXferFunGroup();
        }

        /// <summary>
        /// When leaving measurement mode, the traces are snapshotted into the settings model before
        /// they are cleared. ToList makes a separate list, so the ClearAllTraces call below does
        /// not empty the stored copy. The per-mode channel info and the smoothing maps are also
        /// discarded.
        /// </summary>
        public void Handle(ResetMsrmtControlPanel message)
        {
            if (message != null)
            {
                if (message.IsExitingMsrmtMode)
                {
                    _msrmtSettingsModel.StoredTraces = _capTraces.ToList();
                }

                ClearChannels();
                ClearAllTraces();
                ResetButtons();
                _listofXerChannelInfos.Clear();
                _listofSpecChannelInfos.Clear();
                _xferGroupMagSmoothings.Clear();
                _xferGroupPhaseSmoothings.Clear();
            }
        }

        /// <summary>
        /// Unlike the reset message, this also empties the traces stored in the settings model.
        /// </summary>
        public void Handle(FileClearEvent message)
        {
            _msrmtSettingsModel.StoredTraces.Clear();
            ClearAllTraces();
            ResetButtons();
        }

        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so reporting the
        /// generator's state does not send start, stop or level commands back to it.
        /// </summary>
        public void UpdateSigGenStatus(ISAPICmdGeneratorGetStatus message)
        {
            if (message != null)
            {
                _signalLevel = message.GainOutput;
                _signalName = message.NoiseNameOutput.ToString();
                _isSigGenOn = message.IsOnOutput;
                NotifyOfPropertyChange(() => SignalLevel);
                NotifyOfPropertyChange(() => SignalName);
                NotifyOfPropertyChange(() => IsSigGenOn);
            }
        }

        public void UpdateSigGenLevel(float newValue)
        {
            _signalLevel = newValue;
            NotifyOfPropertyChange(() => SignalLevel);
        }

        /// <summary>
        /// A coherence change redraws every captured trace with the current blanking setting.
        /// </summary>
        public void Handle(MsrmtCohSettingsChanged message)
        {
            if (message == null)
                return;

            UpdateCapturedTraceData();
        }

        /// <summary>
        /// An on-screen keypad opens, prefilled with the channel name. A cancelled dialog captures
        /// nothing. A blank or whitespace entry falls back to the channel name, so typing "  "
        /// names the trace after the channel. The colour is picked before the trace is added, so
        /// the first capture gets TRACE_COLORS[0].
        /// </summary>
        public void CaptureTrace()
        {
            if (IsCaptureEnabled && SelectedChannel.ChannelInfo != null)
            {
                var keypad = new OnScreenKeypad(SelectedChannel.ChannelInfo.Name, true);

                if (keypad.ShowDialog() == true)
                {
                    var traceName = keypad.Value.Trim();

                    if (string.IsNullOrWhiteSpace(traceName))
                        traceName = SelectedChannel.ChannelInfo.Name;

                    _msrmtManager.CaptureTrace(SelectedChannel, traceName);

                    Color color = GetDefaultTraceColor();

                    var trace = new Trace(_msrmtManager, _stateMachine, _windowGovernor, _channelInfoViewModel, _eqTuningPanelVM, _msrmtSettingsModel, traceName, color);

                    trace.GroupType = SelectedChannel.GroupType;
                    // The trace takes the channel's current RawData reference and group type, then
                    // its data is pushed to the EQ graph as phase or magnitude according to the
                    // current mode.
                    trace.RawData = SelectedChannel.RawData;
                    _eqTuningPanelVM.EQGraph.SetCaptureTraceData(trace, _stateMachine.IsInMode(PMMeasurementShow.Phase), _msrmtSettingsModel.IsCohBlankingEnabled);

                    _capTraces.Add(trace);
                    NotifyOfPropertyChange(() => CanDeleteAllTraces);
                }
            }
        }

        public void ResetAveragers()
        {
            _msrmtManager.ResetAveragers();
        }

        /// <summary>
        /// Each trace is added to the list and registered with the curve manager as a saved trace.
        /// No colour is assigned and no graph data is set here.
        /// </summary>
        public void PopulateCaptureTraces(List<ITrace> traces)
        {
            foreach (ITrace trace in traces)
            {
                CapTraces.Add(trace);
                _msrmtCurveManager.AddToSavedTrace(trace);
            }
        }

        /// <summary>
        /// The trace to delete is found by matching Timestamp rather than by reference. It is then
        /// removed from the list, disposed and deleted from the curve manager.
        /// </summary>
        public void DeleteCapture()
        {
            if (SelectedTrace != null)
            {
                var trace = CapTraces.FirstOrDefault(d => d.Timestamp.Equals(SelectedTrace.Timestamp));

                if (trace != null)
                {
                    var result = WPFMessageBox.Show("Performance Manager", 
                    "Are you sure you want to delete this trace register?", 
                    WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question);

                    // Only an explicit Yes deletes the trace. Anything else cancels.
                    if (result != WPFMessageBoxResult.Yes)
                        return;

                    CapTraces.Remove(trace);
                    trace.Dispose();
                    _msrmtCurveManager.DeleteSavedTrace(trace);
                    NotifyOfPropertyChange(() => CanDeleteTrace);
                    NotifyOfPropertyChange(() => CanDeleteAllTraces);
                }
            }
        }

        public void Handle(UpdateMsrmtDisplayGraph message)
        {
            NotifyOfPropertyChange(() => IsCaptureEnabled);
        }

        /// <summary>
        /// After confirmation, the work is done by ClearAllTraces. Anything but Yes leaves the
        /// traces untouched.
        /// </summary>
        public void DeleteAllCapturedTraces()
        {
            var result = WPFMessageBox.Show("Performance Manager", 
            "Are you sure you want to delete all trace registers?", 
            WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question);

            if (result != WPFMessageBoxResult.Yes)
                return;

            ClearAllTraces();
            NotifyOfPropertyChange(() => CanDeleteTrace);
            NotifyOfPropertyChange(() => CanDeleteAllTraces);
        }

        /// <summary>
        /// The list and the curve manager are emptied first. Clearing SelectedTrace last deselects
        /// the old trace and triggers the graph redraw in its setter.
        /// </summary>
        public void ClearAllTraces()
        {
            CapTraces.Clear();
            _msrmtCurveManager.ClearAllTraces();
            SelectedTrace = null;
        }

        /// <summary>
        /// Handles a click on a trace that is already selected. In that case the SelectedTrace
        /// setter does nothing because the value does not change, so the recent selection type is
        /// re-tagged and the graph redrawn here.
        /// </summary>
        public void TraceList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            object viewModel;
            if (TryGetDataContext(sender, out viewModel))
            {
                var channel = viewModel as ITrace;

                if (channel != null && channel.IsSelected)
                {
                    SetRecentSelectionType(RecentSelectionType.Trace);

                    _eqTuningPanelVM.EQGraph.InvalidateEx();
                }
            }
        }
        #endregion

        #region IHandle methods
        /// <summary>
        /// Traces are first redrawn for the mode being entered (phase or magnitude). Groups and
        /// channels are reloaded only when the list is empty or the measurement type differs from
        /// the last refresh. The channel remembered for this mode family is then reselected, and
        /// RTA separators are updated on entering InSpec.
        /// </summary>
        public void Handle(IModeEnteredMessage message)
        {
            UpdateCapturedTraceData();
            if (Channels.Count <= 0 || _msrmtManager.SelectedMeasurementType != _previousMeasurmentType)
            {
                RefreshGroupsAndChannels(_msrmtManager.SelectedMeasurementType);
            }
            RetainChannelSelectionIfPresent();
            if (message.CallingMode.Equals(PMMeasurementShow.InSpec))
            {
                UpdateRTABarSeperatorVisiblity();
            }
            NotifyOfPropertyChange(() => IsTraceListVisible);
            NotifyOfPropertyChange(() => CanOpenTraceInfo);
            NotifyOfPropertyChange(() => CanDeleteTrace);
            NotifyOfPropertyChange(() => IsSmaartDiscovered);
            NotifyOfPropertyChange(() => SelectedSmooth);
        }

        /// <summary>
        /// Before the mode is left, the selected channel name and every channel's info are saved
        /// for its family: Phase and Magnitude share one slot, InSpec has its own. Leaving the
        /// online Measurement mode forgets both saved names. In every case the current channel is
        /// then deselected.
        /// </summary>
        public void Handle(IModeLeavingMessage message)
        {
            if (message.CallingMode.Equals(PMMeasurementShow.Phase) || message.CallingMode.Equals(PMMeasurementShow.Magnitude))
            {
                _selectedChannelXerMode = SelectedChannel == null || 
                SelectedChannel.ChannelInfo == null ? 
                null : SelectedChannel.ChannelInfo.Name;
                _listofXerChannelInfos.Clear();

                // ToList takes a snapshot of the channel info before the saved list is filled.
                foreach (var item in Channels.Select(x => x.ChannelInfo).ToList())
                {
                    _listofXerChannelInfos.Add(item);
                }
            }
            else if (message.CallingMode.Equals(PMMeasurementShow.InSpec))
            {
                _selectedChannelInSpecMode = SelectedChannel == null || 
                SelectedChannel.ChannelInfo == null ? 
                null : SelectedChannel.ChannelInfo.Name;
                _listofSpecChannelInfos.Clear();

                foreach (var item in Channels.Select(x => x.ChannelInfo).ToList())
                {
                    _listofSpecChannelInfos.Add(item);
                }
            }
            else if(message.CallingMode.Equals(PMOnlineControl.Measurement))
            {
                _selectedChannelXerMode = null;
                _selectedChannelInSpecMode = null;
            }
            if (SelectedChannel != null)
            {
                SelectedChannel.IsSelected = false;
                SelectedChannel = null;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Rebuilds each captured trace's data collection and hands it to the EQ graph with the
        /// current phase mode and coherence blanking settings.
        /// </summary>
        private void UpdateCapturedTraceData()
        {
            foreach (var trace in CapTraces)
            {
                trace.SetDataCollection();
                _eqTuningPanelVM.EQGraph.SetCaptureTraceData(trace,
                    _stateMachine.IsInMode(PMMeasurementShow.Phase), _msrmtSettingsModel.IsCohBlankingEnabled);
            }
        }

        /// <summary>
        /// Does nothing while a channel is already selected. Otherwise it takes the name saved for
        /// the current mode and selects the first channel whose info has that name. A blank name or
        /// no match leaves the selection empty.
        /// </summary>
        private void RetainChannelSelectionIfPresent()
        {
            if (SelectedChannel != null)
            {
                return;
            }
            var channelName = string.Empty;
            if (_stateMachine.IsInMode(PMMeasurementShow.InSpec))
            {
                channelName = _selectedChannelInSpecMode;
            }
            else if (_stateMachine.IsInMode(PMMeasurementShow.Phase) || _stateMachine.IsInMode(PMMeasurementShow.Magnitude))
            {
                channelName = _selectedChannelXerMode;
            }
            if (!string.IsNullOrWhiteSpace(channelName))
            {
                var selectedChannel = Channels.FirstOrDefault(d => d.ChannelInfo != null && d.ChannelInfo.Name.Equals(channelName));
                if (selectedChannel != null)
                {
                    selectedChannel.IsSelected = true;
                    SelectedChannel = selectedChannel;
                }
            }
        }

        /// <summary>
        /// The type is recorded first, so the next mode entry with the same type and a non-empty
        /// channel list skips this refresh. Local lists and the manager's groups are cleared, then
        /// groups and the active group are requested again.
        /// </summary>
        private void RefreshGroupsAndChannels(SAPI_GROUP_TYPE measType)
        {
            _previousMeasurmentType = measType;
            _msrmtManager.ClealAllGroups();
             Channels.Clear();
             DisplayedGroups.Clear();
            _msrmtManager.RequestMeasurementGroups();
            _msrmtManager.RequestActiveGroup(measType);

            NotifyOfPropertyChange(() => IsSmoothingVisible);
            NotifyOfPropertyChange(() => Channels);
            NotifyOfPropertyChange(() => DisplayedGroups);
            NotifyOfPropertyChange(() => SelectedGroup);
        }

        /// <summary>
        /// The same type is written to both the selected channel and the selected trace, skipping
        /// any whose graph is hidden.
        /// </summary>
        private void SetRecentSelectionType(RecentSelectionType type)
        {
            if (SelectedChannel != null && !SelectedChannel.IsHideGraph)
                SelectedChannel.RecentSelectionType = type;

            if (SelectedTrace != null && !SelectedTrace.IsHideGraph)
                SelectedTrace.RecentSelectionType = type;
        }

        private void StartSignalGen()
        {
            _msrmtManager.StartSignalGenerator();
        }

        private void StopSignalGen()
        {
            _msrmtManager.StopSignalGenerator();
        }

        /// <summary>
        /// Reads the manager's value into the field, bypassing the setter so nothing is sent back.
        /// </summary>
        private void RefreshSelectedAverage()
        {
            _selectedAverage = _msrmtManager.Averaging;
            NotifyOfPropertyChange(() => SelectedAverage);
        }

        /// <summary>
        /// Returns false for a null sender, a sender that is not a FrameworkElement, or one with no
        /// DataContext.
        /// </summary>
        private bool TryGetDataContext(object sender, out object dataContext)
        {
            dataContext = null;

            if (sender == null)
                return false;

            var element = sender as FrameworkElement;

            if (element == null)
                return false;

            dataContext = element.DataContext;

            return dataContext != null;
        }

        /// <summary>
        /// The list order is the order in which smoothing choices are exposed through
        /// SmoothingOptions.
        /// </summary>
        private void CreateAndPopulateSmoothingOptions()
        {
            _smoothingOptions = new List<SAPI_SMOOTH>();
            _smoothingOptions.Add(SAPI_SMOOTH.NONE);
            _smoothingOptions.Add(SAPI_SMOOTH.PT4);
            _smoothingOptions.Add(SAPI_SMOOTH.PT4F);
            _smoothingOptions.Add(SAPI_SMOOTH.PT8);
            _smoothingOptions.Add(SAPI_SMOOTH.PT8F);
            _smoothingOptions.Add(SAPI_SMOOTH.PT16);
            _smoothingOptions.Add(SAPI_SMOOTH.PT16F);
        }

        /// <summary>
        /// The list order is the order in which averaging choices are exposed through
        /// AveragingOptions.
        /// </summary>
        private void CreateAndPopulateAveragingOptions()
        {
            _averagingOptions = new List<SAPI_AVERAGE>();
            _averagingOptions.Add(SAPI_AVERAGE.NONE);
            _averagingOptions.Add(SAPI_AVERAGE.ONE);
            _averagingOptions.Add(SAPI_AVERAGE.TWO);
            _averagingOptions.Add(SAPI_AVERAGE.THREE);
            _averagingOptions.Add(SAPI_AVERAGE.FOUR);
            _averagingOptions.Add(SAPI_AVERAGE.FIVE);
            _averagingOptions.Add(SAPI_AVERAGE.SIX);
            _averagingOptions.Add(SAPI_AVERAGE.SEVEN);
            _averagingOptions.Add(SAPI_AVERAGE.EIGHT);
            _averagingOptions.Add(SAPI_AVERAGE.NINE);
            _averagingOptions.Add(SAPI_AVERAGE.TEN);
            _averagingOptions.Add(SAPI_AVERAGE.ELEVEN);
            _averagingOptions.Add(SAPI_AVERAGE.TWELVE);
            _averagingOptions.Add(SAPI_AVERAGE.THIRTEEN);
            _averagingOptions.Add(SAPI_AVERAGE.FOURTEEN);
            _averagingOptions.Add(SAPI_AVERAGE.MICPROFILE);
            _averagingOptions.Add(SAPI_AVERAGE.PERPETUAL);
            _averagingOptions.Add(SAPI_AVERAGE.MWADJ);
        }

        /// <summary>
        /// The index is the current capture count modulo 34. With 35 traces, 35 % 34 = 1 selects
        /// SAPPHIRE. The palette string is parsed by WPF's ColorConverter and cast to Color.
        /// </summary>
        private Color GetDefaultTraceColor()
        {
            int count = _capTraces.Count;
            int index = count % TRACE_COLORS.Count();

            return (Color)System.Windows.Media.ColorConverter.ConvertFromString(TRACE_COLORS[index]);
        }
        /// <summary>
        /// The index is the channel count modulo 10. With 12 channels, 12 % 10 = 2 selects
        /// RED_VIOLET.
        /// </summary>
        private Color GetDefaultChannelColor()
        {
            int count = Channels.Count;
            int index = count % CHANNEL_COLORS.Count();

            return (Color)System.Windows.Media.ColorConverter.ConvertFromString(CHANNEL_COLORS[index]);
        }

        /// <summary>
        /// Five band choices are offered, from 1/1 to 1/24.
        /// </summary>
        private void CreateAndPopulateBandingOptions()
        {
            _bandingOptions = new List<SAPI_BAND>();
            _bandingOptions.Add(SAPI_BAND.BAND_1_1);
            _bandingOptions.Add(SAPI_BAND.BAND_1_3);
            _bandingOptions.Add(SAPI_BAND.BAND_1_6);
            _bandingOptions.Add(SAPI_BAND.BAND_1_12);
            _bandingOptions.Add(SAPI_BAND.BAND_1_24);

        }

        /// <summary>
        /// Separators are shown for every band except 1/24 and 1/48.
        /// </summary>
        private void UpdateRTABarSeperatorVisiblity()
        {
            bool isDisplayed = ((_msrmtManager.SpecBand != SAPI_BAND.BAND_1_24) && (_msrmtManager.SpecBand != SAPI_BAND.BAND_1_48)) ? true : false;
            _msrmtCurveManager.SetRTABarSeperatorVisibility(isDisplayed);
        }

        #region Keyboard shortcuts
        /// <summary>
        /// Calls OpenInfoDialog on the selected trace only when a trace is selected and the mode is
        /// not InSpec.
        /// </summary>
        public void OpenTraceInfoDialog()
        {
            if (!CanOpenTraceInfo)
                return;

            SelectedTrace.OpenInfoDialog();
        }

        /// <summary>
        /// The same pattern as the trace list handler, for a click on a channel that is already
        /// selected.
        /// </summary>
        public void ChannelList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            object viewModel;
            if (TryGetDataContext(sender, out viewModel))
            {
                var channel = viewModel as IMeasurementParamViewModel;

                if (channel != null && channel.IsSelected)
                {
                    SetRecentSelectionType(RecentSelectionType.Channel);

                    _eqTuningPanelVM.EQGraph.InvalidateEx();
                }
            }
        }

        /// <summary>
        /// Goes through the setters, so with groups present the manager is told to resume live
        /// measurement, stop the generator if it was on, and set level 0. Those setters may leave
        /// the backing fields unchanged, so every value is re-announced to keep the bindings in
        /// step.
        /// </summary>
        public void ResetButtons()
        {
            IsLiveMsrmtOff = false;
            IsSigGenOn = false;
            SignalLevel = 0F;
            SignalName = "Noise";

            NotifyOfPropertyChange(() => IsLiveMsrmtOff);
            NotifyOfPropertyChange(() => IsSigGenOn);
            NotifyOfPropertyChange(() => SignalLevel);
            NotifyOfPropertyChange(() => SignalName);
            NotifyOfPropertyChange(() => IsSmaartDiscovered);
        }

        /// <summary>
        /// With groups present the setter only sends start or stop. The notification makes the
        /// binding re-read _isSigGenOn, which still holds the old state until UpdateSigGenStatus
        /// reports back.
        /// </summary>
        public void TurnSignalGenOnKeyDown()
        {
            if (IsSmaartDiscovered)
            {                
                IsSigGenOn = !IsSigGenOn;
                NotifyOfPropertyChange(() => IsSigGenOn);
            }
        }
               
        /// <summary>
        /// Find delay runs only with groups present, a channel selected, live measurement running,
        /// and the mode not InSpec.
        /// </summary>
        public void FindDelayOnKeyDown()
        {
            if (!IsSmaartDiscovered || SelectedChannel == null || IsLiveMsrmtOff || 
                _stateMachine.IsInMode(PMMeasurementShow.InSpec))
            {
                return;
            }
            SelectedChannel.FindDelay();
        }

        /// <summary>
        /// Flips coherence display on the settings model and publishes the change. This panel's own
        /// MsrmtCohSettingsChanged handler then redraws the captured traces.
        /// </summary>
        public void SwitchCohDisplayOnKeyDown()
        {
            _msrmtSettingsModel.IsCohEnabled = !_msrmtSettingsModel.IsCohEnabled;
            _events.Publish(new MsrmtCohSettingsChanged());
        }

        /// <summary>
        /// The IsLiveMsrmtOff setter writes the manager's flag directly, so the toggle takes effect
        /// at once and also updates the Pause or Resume text.
        /// </summary>
        public void SwitchMsrmtStatusOnKeyDown()
        {
            if (IsSmaartDiscovered)
            {
                IsLiveMsrmtOff = !IsLiveMsrmtOff;
                NotifyOfPropertyChange(() => IsLiveMsrmtOff);
            }
        }
        #endregion

        #endregion
    }
}
