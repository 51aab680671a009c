/*
 * Drives the measurement ribbon tab: it switches between spectrum, transfer-magnitude and delay
 * views through the state machine, opens the connection and settings dialogs, and tracks the
 * connection to an external measurement application. Replies from that application arrive as
 * MsrmtMsgReceived events and are routed by command ID to handlers that build groups and channels
 * in the message manager, apply channel status, and turn data blocks into points for the EQ graph.
 * Connection state is held only as the state machine modes Connected and Disconnected. An echo
 * reply publishes a status message, whose handler changes the mode, and entering either mode
 * recolours and blinks the status button. Entering the measurement show restores stored traces and
 * retries a stored endpoint, while leaving it for a non-measurement mode clears groups, channels
 * and the graph.
 */
#region Directives

using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Utilities;

#endregion

namespace Measurement
{
    /// <summary>
    /// Listens on both the event aggregator and the state machine. Both subscriptions are made in
    /// the constructor, so handlers can run before Start adds this view model to the ribbon.
    /// </summary>
    public class MesaurementRibbonViewModel : PropertyChangedBase, IMesaurementRibbonViewModel
        , IHandle<MsrmtMsgReceived>, IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeChangedMessage>
        , IHandle<ClearMsrmtGraph>, IHandle<PMMsrmtConnectionStatusMsg>, IHandle<MsrmtConnectionAbruptlyClosed>, IHandle<PMSmaartAppDiscovered>
        , IHandle<PMThemeChangeEvent>
    {
        #region Private fields

        /// <summary>
        /// Used only to look up the connection status button. Adding this view model to the ribbon
        /// in Start goes through _composer, which is injected separately.
        /// </summary>
        private readonly IRibbonComposer _ribbonComposer;

        private readonly IEventAggregator _events;

        private readonly IStateMachine _stateMachine;

        private readonly IWindowGovernor _windowGoverner;

        private IRibbonComposer _composer;

        private IMeasurementControlPanelViewModel _msrmtControlPanelVM;

        private ISAPIConnectionManager _connectionManager;

        private IMeasurementSettingModel _msrmtSettingsModel;

        private readonly IPMVenueViewModel _pmVenueViewModel;

        private IMeasurementMessageManager _msrmtManager;

        private IMeasurementDisplayViewModel _msrmtDisplayVM;

        /// <summary>
        /// Holds the injected tuning panel as its concrete class. The as-cast gives null for any
        /// other implementation. EQGraph is reached through this field.
        /// </summary>
        private EQTuningPanelViewModel _eqTuningPanelVM;

        private IMeasurementSettingsViewModel _measurementSettingsVM;

        private IMeasurementNetworkSettingsViewModel _measurementNetworkSettingsVM;

        /// <summary>
        /// Cached on the first successful lookup in SetConnStatusCaptionAndImage. Until the ribbon
        /// has built the button it stays null, and the lookup is retried on each call.
        /// </summary>
        private Button _connectionStatusControl;

        private const float FreqBelowMagThreshold = 999999;

        private const string CONNECTED_STATUS = "Connected";

        private const string DISCONNECTED_STATUS = "Disconnected";

        /// <summary>
        /// Milliseconds for one forward pass of the blink. The storyboard and the inner animation
        /// both use this value as their duration.
        /// </summary>
        private const short BLINK_ANIMATION_DURATION = 500;

        #endregion

        #region Constructor

        public MesaurementRibbonViewModel(IRibbonComposer ribbonComposer, IWindowGovernor windowGoverner,
            IEventAggregator events, IStateMachine stateMachine, IRibbonComposer composer,
            IMeasurementControlPanelViewModel msrmtControlPanelVM, ISAPIConnectionManager connectionManager,
            IMeasurementSettingModel settingsModel, IMeasurementMessageManager msrmtManager,
            IMeasurementDisplayViewModel msrmtDisplayVM, IEQTuningPanelViewModel eqTuningPanelVM,
            IPMVenueViewModel pmVenueViewModel,
            IMeasurementSettingsViewModel measurementSettingsVM,
            IMeasurementNetworkSettingsViewModel measurementNetworkSettingsVM)
        {
            GuardClause.Confirm("MesaurementRibbonViewModel", ribbonComposer, windowGoverner, events, stateMachine,
                composer, msrmtControlPanelVM, connectionManager, settingsModel, msrmtManager, msrmtDisplayVM,
                eqTuningPanelVM, measurementSettingsVM, measurementNetworkSettingsVM);

            _ribbonComposer = ribbonComposer;

            _events = events;
            _stateMachine = stateMachine;

            _composer = composer;
            _msrmtControlPanelVM = msrmtControlPanelVM;

            _connectionManager = connectionManager;
            _msrmtSettingsModel = settingsModel;
            _msrmtManager = msrmtManager;
            _msrmtDisplayVM = msrmtDisplayVM;
            _eqTuningPanelVM = eqTuningPanelVM as EQTuningPanelViewModel;

            _windowGoverner = windowGoverner;
            _measurementSettingsVM = measurementSettingsVM;
            _measurementNetworkSettingsVM = measurementNetworkSettingsVM;
            _pmVenueViewModel = pmVenueViewModel;

            // Subscribing to the aggregator registers every IHandle<T> this class implements, so
            // message handlers can run as soon as construction ends.
            _events.Subscribe(this);


            // Mode notifications arrive only for the modes listed here. The mode handlers below
            // compare CallingMode against these same values.
            _stateMachine.Subscribe(this, PMOnlineControl.ShowMeasurement);
            _stateMachine.Subscribe(this, PMMeasurementShow.Delay);
            _stateMachine.Subscribe(this, PMMeasurementShow.XferMagnitude);
            _stateMachine.Subscribe(this, PMMeasurementShow.SpecRTA);
            _stateMachine.Subscribe(this, PMMsrmtConnectionStatus.Disconnected);
            _stateMachine.Subscribe(this, PMMsrmtConnectionStatus.Connected);
            // Starting in Disconnected gives the connection state a defined value before any echo
            // reply arrives.
            _stateMachine.ChangeMode(PMMsrmtConnectionStatus.Disconnected);
        }

        #endregion

        #region Public methods

        public void Start()
        {
            // The constructor does not add this view model to the ribbon; this call does.
            _composer.Add(this);
        }

        public void Stop()
        {
        }

        public void ExitMeasurementShow()
        {
            // IPAddress(0) is the any address, which Disconnect writes to mean no endpoint. Only a
            // real endpoint is kept as StoredAppEndPoint, which TrySetupConnectionWithStored uses
            // on the next entry.
            if (!_msrmtSettingsModel.AppEndPoint.Address.Equals(new System.Net.IPAddress(0)))
            {
                _msrmtSettingsModel.StoredAppEndPoint = _msrmtSettingsModel.AppEndPoint;
            }

            // EQGraph may be null here, so the flag is only cleared when a graph exists.
            if (_eqTuningPanelVM.EQGraph != null)
            {
                _eqTuningPanelVM.EQGraph.IsMeasurementGraphNeeded = false;
            }

            var groups = _msrmtManager.MsrmtGroups;
            // Clears the manager's groups and the panel's channels and buttons, then publishes
            // ClearMsrmtGraph so other subscribers can clear their displays.
            _msrmtManager.ClealAllGroups();
            _msrmtControlPanelVM.ClearChannels();
            _msrmtControlPanelVM.ResetButtons();

            _events.Publish(new ClearMsrmtGraph(), null);

            // Refits the venue view after the measurement overlay is removed, when the service
            // locator returns one.
            IPMVenueViewModel pmVenueViewModel = ServiceLocator.Instance.GetService<IPMVenueViewModel>();
            if (pmVenueViewModel != null)
            {
                pmVenueViewModel.AutoZoomToFit();
            }
        }
        #endregion
        #region Ribbon button actions

        /// <summary>
        /// Each of the three view buttons sets its display mode, then re-fires the current tree
        /// selection so views that depend on the selection refresh for that mode.
        /// </summary>
        public void ShowSpecRTA()
        {
            _stateMachine.ChangeMode(PMMeasurementShow.SpecRTA);
            FireSelectionChangedEvent();
        }

        public void ShowXferMagnitude()
        {
            _stateMachine.ChangeMode(PMMeasurementShow.XferMagnitude);
            FireSelectionChangedEvent();
        }

        public void ShowDelay()
        {
            _stateMachine.ChangeMode(PMMeasurementShow.Delay);
            FireSelectionChangedEvent();
        }

        public void Connect()
        {
            // Only opens the network settings dialog; no connection is started from this class
            // here.
            _windowGoverner.ShowDialog(_measurementNetworkSettingsVM);
        }

        public void Disconnect()
        {
            // Unless the state machine is in Connected mode, nothing happens and the prompt is not
            // shown.
            if (!_stateMachine.IsInMode(PMMsrmtConnectionStatus.Connected))
            {
                return;
            }
            string messageToUser =
                "This will disconnect from Measurement System and clears the traces captured if there are any. Do you still want to disconnect?";

            if (WPFMessageBox.Show("Disconnect from Measurement System", messageToUser,
                WPFMessageBoxButtons.YesNo) == WPFMessageBoxResult.Yes)
            {
                // On Yes, the endpoint is reset to the any address with port 0, which
                // ExitMeasurementShow treats as no endpoint. The stored endpoint is also dropped,
                // so no discovery broadcast is sent on the next entry into the measurement show.
                _msrmtManager.DisconnectSmaart();
                _msrmtSettingsModel.AppEndPoint = new System.Net.IPEndPoint(new System.Net.IPAddress(0), 0);
                _msrmtSettingsModel.StoredAppEndPoint = null;
                _msrmtControlPanelVM.ResetButtons();
                _msrmtControlPanelVM.ClearAllTraces();
                _msrmtControlPanelVM.ClearChannels();
            }
        }

        public void ShowMeasurementSettings()
        {
            _windowGoverner.ShowDialog(_measurementSettingsVM);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Re-selects whichever venue group is currently selected in the grouping toolbox. Nothing
        /// happens if there is no toolbox or no selected group. The hard cast throws
        /// InvalidCastException if the registered object is of another class.
        /// </summary>
        private static void FireSelectionChangedEvent()
        {
            GroupingToolboxViewModel venueTreeVm =
                (GroupingToolboxViewModel)IoC.Get<IGroupingToolboxViewModel>();
            if (venueTreeVm != null)
            {
                GroupTemplateViewModel venueGroup = venueTreeVm.VenueGroups.Find(d => d.IsSelected);
                if (venueGroup != null)
                {
                    venueTreeVm.ManualTreeSelectionChange(venueGroup);
                }
            }
        }

        private Button GetConnStatusControl()
        {
            // Finds the button by tab, group and key. The result is null if the control is missing
            // or is not a Button.
            return _ribbonComposer.FindControl(RibbonTabs.MEASUREMENT, RibbonGroups.MEASUREMENT_CONNECTION,
                "ConnectionStatus") as Button;
        }

        /// <summary>
        /// Runs on entry into a connection mode and on first entry into the measurement show. It
        /// sets the icon first, then blinks the same cached button.
        /// </summary>
        private void ReEvaluateConnectionStatusButton()
        {
            SetConnStatusCaptionAndImage();
            AddBlinkAnimatioinTo(_connectionStatusControl);
        }

        private void SetConnStatusCaptionAndImage()
        {
            if (_connectionStatusControl == null)
            {
                _connectionStatusControl = GetConnStatusControl();
            }

            // The button is still null when the ribbon has not yet built it. The icon is then left
            // for a later call, such as the one made on a theme change.
            if (_connectionStatusControl == null)
            {
                return;
            }

            ControlTemplate connectionStatusIcon;
            // Only Connected mode gives the green template. Any other mode, including
            // Disconnected, gives the red one.
            if (_stateMachine.IsInMode(PMMsrmtConnectionStatus.Connected))
            {
                connectionStatusIcon =
                    WpfThemesResource.SVGIconResources["SmartGreenStatusRibbonIcon"] as ControlTemplate;
            }
            else
            {
                connectionStatusIcon = WpfThemesResource.SVGIconResources["SmartRedStatusRibbonIcon"] as ControlTemplate;
            }

            // The template is read from the theme resources on every call, which is why
            // Handle(PMThemeChangeEvent) runs this method again.
            _connectionStatusControl.Template = connectionStatusIcon;
        }

        /// <summary>
        /// Each forward pass holds opacity at 1 from 0 to 250 ms, then at 0 from 250 to 500 ms. The
        /// storyboard runs 500 ms forward and 500 ms back, three times, so about 3 s in all. It
        /// ends at time zero, where opacity is 1.
        /// </summary>
        private void AddBlinkAnimatioinTo(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                return;
            }

            Storyboard storyboard1 = new Storyboard {
                Duration = TimeSpan.FromMilliseconds(BLINK_ANIMATION_DURATION),
                RepeatBehavior = new RepeatBehavior(3),
                AutoReverse = true
            };

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames
            {
                Duration = TimeSpan.FromMilliseconds(BLINK_ANIMATION_DURATION),
                RepeatBehavior = new RepeatBehavior(3),
                AutoReverse = true
            };
            animation.KeyFrames.Add(new DiscreteDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0))));
            animation.KeyFrames.Add(new DiscreteDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(250))));
            Storyboard.SetTarget(animation, dependencyObject);
            Storyboard.SetTargetProperty(animation, new PropertyPath(Button.OpacityProperty));
            storyboard1.Children.Add(animation);

            storyboard1.Begin();
        }

        private void HandleEchoMsgReply(ISAPICmdEcho message)
        {
            // Only an echo reply whose output equals the fixed expected text counts as a live
            // connection. The status message it publishes is handled below by switching to
            // Connected mode.
            if (message.OutputMsg == "test:test")
            {
                _events.Publish(new PMMsrmtConnectionStatusMsg { IsConnected = true }, null);
            }
        }

        private void HandlesSetAverageResponse(ISAPICmdAvgSet message)
        {
            // Stores the confirmed average for the group type named in the reply, so the manager
            // holds the value the application reports.
            _msrmtManager.SetAverageVal(message.GroupType, message.AverageVal);
        }

        /// <summary>
        /// Each delay reply is passed on as a UI-level event keyed by the channel name in the
        /// reply. A null argument, which is what the as-cast in Handle(MsrmtMsgReceived) gives for
        /// a payload of another type, is dropped.
        /// </summary>
        private void HandleSelectedMeasDelayMessage(ISAPICmdDelayFind message)
        {
            if (message != null)
            {
                _events.Publish(new MeasurementFindDelayReply { ChannelName = message.MeasNameInput, DelayOutput = message.DelayOutput }, null);
            }
        }

        private void HandleSetDealyResponseMessage(ISAPICmdDelaySet message)
        {
            if (message != null)
            {
                _events.Publish(new MeasurementSetDelayReply { ChannelName = message.MeasNameInput, DelayOutput = message.DelayInOut }, null);
            }
        }

        private void HandleTrackDealyResponseMessage(ISAPICmdDelayTrack message)
        {
            if (message != null)
            {
                _events.Publish(new MeasurementTrackDelayStateChanged { ChannelName = message.MeasName, IsTrackDelay = message.IsTrackOn }, null);
            }
        }

        private void HandleSigGenLevelChange(ISAPICmdGeneratorSetLevel message)
        {
            if (message != null)
            {
                // Passes the confirmed output gain to the control panel.
                _msrmtControlPanelVM.UpdateSigGenLevel(message.OutputGain);
            }
        }

        private void HandleSigGenStatus(ISAPICmdGeneratorGetStatus message)
        {
            if (message != null)
            {
                _msrmtControlPanelVM.UpdateSigGenStatus(message);
            }
        }

        /// <summary>
        /// Start and stop replies carry no generator state, so both ask for a status. That reply is
        /// applied to the panel in HandleSigGenStatus.
        /// </summary>
        private void HandleSigGenStart(ISAPICmdGeneratorStart message)
        {
            if (message != null)
            {
                _msrmtManager.RequestSignalGeneratorStatus();
            }
        }

        private void HandleSigGenStop(ISAPICmdGeneratorStop message)
        {
            if (message != null)
            {
                _msrmtManager.RequestSignalGeneratorStatus();
            }
        }

        private void HandleMeasStartEvent(ISAPICmdMeasStart message)
        {
            // A reply that names no measurement publishes nothing.
            if (message == null || message.MeasNameOutput == null)
            {
                return;
            }

            _events.Publish(new StartMeasMsgReply { MeasName = message.MeasNameOutput }, null);
        }

        private void HandleMeasStopEvent(ISAPICmdMeasStop message)
        {
            if (message == null || message.MeasNameOutput == null)
            {
                return;
            }

            _events.Publish(new StopMeasMsgReply { MeasName = message.MeasNameOutput }, null);
        }

        private void UpdateGraph(ISAPICmdMeasGetData message)
        {
            if (message == null || message.MeaDataOutput == null || message.OutputBlocks == null)
            {
                return;
            }

            // UpdateMsrmtDisplayGraph is published for every well-formed data reply. This happens
            // before the live-off, group and channel checks, so it goes out even when no points
            // are built.
            _events.Publish(new UpdateMsrmtDisplayGraph(), null);

            // While live measurement is off, incoming data builds no points and changes no
            // channel.
            if (_msrmtManager.IsLiveMsrmtOff)
            {
                return;
            }

            var data = message.MeaDataOutput;
            if (data == null)
            {
                return;
            }

            var groupName = data.GroupName;
            var channelName = data.ChannelName;
            if (string.IsNullOrWhiteSpace(groupName) || string.IsNullOrWhiteSpace(channelName))
            {
                return;
            }

            // The reply names its group and channel by text. Its data is used only if both exist
            // in the manager and the channel is playing.
            IMeasurementGroup group = _msrmtManager.MsrmtGroups.FirstOrDefault(d => d.Name.Equals(groupName));
            if (group == null)
            {
                return;
            }

            IMeasurementParam channel = group.FindChannelByName(channelName);
            if (channel == null || !channel.IsPlaying)
            {
                return;
            }

            List<IDataPoint> data1 = new List<IDataPoint>();
            List<IDataPoint> data2 = new List<IDataPoint>();
            List<float> freqList = new List<float>();
            List<float> magDataPointList = new List<float>();
            List<float> cohDataPointList = new List<float>();

            // A single block of type NONE rejects the whole reply.
            if (message.OutputBlocks.Count > 0)
            {
                if (message.OutputBlocks.Any(d => d.DataType == SAPI_DATA_TYPE.NONE))
                {
                    return;
                }
            }
            // Blocks are joined by type. All FREQUENCY blocks form X and all COHERENCE blocks form
            // coherence. Only blocks matching the manager's TransferDataInput form Y, and only
            // when that input is MAGNITUDE or PHASE. For example, with PHASE selected and blocks
            // FREQUENCY, MAGNITUDE, PHASE and COHERENCE of 100 values each, Y takes the 100 phase
            // values and the magnitude block is skipped.
            foreach (var item in message.OutputBlocks)
            {
                if (item.DataType == SAPI_DATA_TYPE.FREQUENCY)
                {
                    freqList.AddRange(item.Data);
                }

                if (_msrmtManager.TransferDataInput == SAPI_DATA_TYPE.MAGNITUDE ||
                    _msrmtManager.TransferDataInput == SAPI_DATA_TYPE.PHASE)
                {
                    if (_msrmtManager.TransferDataInput == item.DataType)
                    {
                        magDataPointList.AddRange(item.Data);
                    }
                }

                if (item.DataType == SAPI_DATA_TYPE.COHERENCE)
                {
                    cohDataPointList.AddRange(item.Data);
                }
            }

            // Points are built only when X and Y have the same non-zero length. Otherwise data1
            // stays empty, and the selected channel below still receives it. Coherence points are
            // built only when coherence has that same length too.
            if (freqList.Count == magDataPointList.Count && freqList.Count != 0)
            {
                if (freqList.Count == cohDataPointList.Count)
                {
                    for (int i = 0; i < freqList.Count; i++)
                    {
                        DataPoint cohPoint = new DataPoint();
                        cohPoint.X = freqList[i];
                        cohPoint.Y = cohDataPointList[i];
                        // Whether a point is blanked depends on the blanking switch, the blanking
                        // setting and the coherence value, all decided by the helper.
                        if (MeasurementHelper.IsCoherenceBlankable(_msrmtSettingsModel.IsCohBlankingEnabled, _msrmtSettingsModel.CoherenceBlanking, cohPoint.Y))
                        {
                            cohPoint.IsBlanked = true;
                        }

                        data2.Add(cohPoint);
                    }
                }

                // data2 is non-empty only when coherence matched X in length, so data2[i] is in
                // range for every frequency index. For example, with three frequencies where the
                // helper blanks only the second coherence value, Y points 0 and 2 stay visible and
                // point 1 is marked blanked.
                var containsCohDataOfSameSize = data2.Count > 0;
                for (int i = 0; i < freqList.Count; i++)
                {
                    DataPoint point = new DataPoint();
                    point.X = freqList[i];

                    if (containsCohDataOfSameSize)
                    {
                        if (data2[i].IsBlanked)
                        {
                            point.IsBlanked = true;
                        }
                    }

                    point.Y = magDataPointList[i];
                    data1.Add(point);
                }
            }


            // Points go only to the control panel's selected, playing channel whose ChannelInfo
            // name equals this channel's display name. Data for any other channel is parsed and
            // then dropped.
            if (_msrmtControlPanelVM.SelectedChannel != null
                && _msrmtControlPanelVM.SelectedChannel.ChannelInfo != null
                && _msrmtControlPanelVM.SelectedChannel.ChannelInfo.Name.Equals(channel.DisplayName)
                && _msrmtControlPanelVM.SelectedChannel.IsPlaying)
            {
                // Average outputs skip this step. For live transfer data, the reported average is
                // stored in the manager. A delay or track state that differs from the channel's is
                // published as an event rather than written to the channel here.
                if (!message.IsAvgOutput)
                {
                    var data3 = data as ILiveXferMeasData;
                    if (data3 != null)
                    {
                        _msrmtManager.SetAverageVal(channel.GroupType, ((ILiveMeasStatus)data3).Avg);
                        if (channel.Delay != ((ILiveXferMeasStatus)data3).Delay)
                        {
                            _events.Publish(new MsrmtSetDelayFromNetwork { ChannelName = channel.DisplayName, DelayOutput = ((ILiveXferMeasStatus)data3).Delay }, null);
                        }

                        if (channel.DelayTrackState != ((ILiveXferMeasStatus)data3).DelayTrackState)
                        {
                            _events.Publish(new MeasurementTrackDelayStateChanged { ChannelName = channel.DisplayName, IsTrackDelay = ((ILiveXferMeasStatus)data3).DelayTrackState }, null);
                        }
                    }
                }

                _msrmtControlPanelVM.SelectedChannel.DataCollection = data1;

                // Transfer-function channels also keep the raw blocks and coherence points. The
                // graph is told whether Y is phase and whether blanking is on. Other group types
                // pass only the channel.
                if (_msrmtControlPanelVM.SelectedChannel.GroupType == SAPI_GROUP_TYPE.TRANSFERFUNCTION)
                {
                    _msrmtControlPanelVM.SelectedChannel.RawData = message.OutputBlocks;
                    _msrmtControlPanelVM.SelectedChannel.CohDataCollection = data2;
                    _eqTuningPanelVM.EQGraph.SetMeasurementData(_msrmtControlPanelVM.SelectedChannel, _msrmtManager.TransferDataInput == SAPI_DATA_TYPE.PHASE, _msrmtSettingsModel.IsCohBlankingEnabled);
                }
                else
                {
                    _eqTuningPanelVM.EQGraph.SetMeasurementData(_msrmtControlPanelVM.SelectedChannel);
                }
            }
        }

        /// <summary>
        /// Creates one group per returned name, typed with the request's group type. It returns
        /// true whenever a name list is present, so an empty list still returns true and adds
        /// nothing.
        /// </summary>
        private bool CreateGroupsFromMsgReceived(ISAPICmdGroupGetNames msg)
        {
            if (msg != null && msg.GroupNamesOutput != null)
            {
                foreach (var item in msg.GroupNamesOutput)
                {
                    var group = _msrmtManager.CreateMeasurementGroup(item);
                    group.GroupType = msg.GroupTypeInput;
                    _msrmtManager.AddMeasurementGroup(group);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds every channel in the reply to the named group. Running flags are set only when the
        /// reply is for the active group of the selected measurement type; other groups get their
        /// channels with no running flag set. If that active group is null, no flags are set at
        /// all. MsrmtChannelsPopulated is published once, after the loop.
        /// </summary>
        private bool UpdateGroupStatus(ISAPICmdGroupGetStatus msg)
        {
            if (msg == null || msg.Channels == null || msg.RunningChannels == null)
            {
                return false;
            }

            foreach (var item in msg.Channels)
            {
                var channel = _msrmtManager.CreateMeasurementParam(item);
                _msrmtManager.AddMeasurementChannel(msg.GroupNameInput, channel);
                // The active group is chosen again on each pass: the transfer group for
                // TRANSFERFUNCTION, and the spectrum group for every other type.
                var selectedMeasurementGroup = _msrmtManager.SelectedMeasurementType == SAPI_GROUP_TYPE.TRANSFERFUNCTION ? _msrmtManager.ActiveXferGroup : _msrmtManager.ActiveSpecGroup;

                if (selectedMeasurementGroup != null)
                {
                    if (selectedMeasurementGroup.Name != msg.GroupNameInput)
                    {
                        continue;
                    }

                    if (msg.RunningChannels.Contains(item))
                    {
                        _msrmtManager.SetRunningMeasurementChannel(msg.GroupNameInput, item, true);
                    }
                    else
                    {
                        _msrmtManager.SetRunningMeasurementChannel(msg.GroupNameInput, item, false);
                    }
                }
            }

            _events.Publish(new MsrmtChannelsPopulated(), null);

            return true;
        }

        /// <summary>
        /// Returns true only for a SPECTRUM or TRANSFERFUNCTION request with a current name. Any
        /// other group type changes nothing and returns false.
        /// </summary>
        private bool UpdateActiveGroup(ISAPICmdGroupGetCurrent msg)
        {
            if (msg != null && msg.CurrentGroupNameOutput != null)
            {
                if (msg.GroupTypeInput == SAPI_GROUP_TYPE.SPECTRUM)
                {
                    _msrmtManager.UpdateActiveSpecGroup(msg.CurrentGroupNameOutput);
                    return true;
                }

                if (msg.GroupTypeInput == SAPI_GROUP_TYPE.TRANSFERFUNCTION)
                {
                    _msrmtManager.UpdateActiveXferGroup(msg.CurrentGroupNameOutput);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// After groups are created, the active group and then the status of each named group are
        /// requested. Nothing is requested unless the reply is an ISAPICmdGroupGetNames with a
        /// non-null name list.
        /// </summary>
        private void HandleGetGroupNamesReply(MsrmtMsgReceived message)
        {
            var msgRcvd = message.Message as ISAPICmdGroupGetNames;
            if (CreateGroupsFromMsgReceived(msgRcvd))
            {
                _events.Publish(new MeasurementAllGroupsAdded { GroupType = msgRcvd.GroupTypeInput, GroupNames = msgRcvd.GroupNamesOutput }, null);
            }
            else
            {
                return;
            }

            // This runs only when CreateGroupsFromMsgReceived returned true.
            _msrmtManager.RequestActiveGroup(msgRcvd.GroupTypeInput);
            foreach (var item in msgRcvd.GroupNamesOutput)
            {
                _msrmtManager.RequestGroupStatus(msgRcvd.GroupTypeInput, item);
            }
        }

        /// <summary>
        /// Second step of the chain that starts with the group names reply. After the channels are
        /// added, one status request is sent per channel of the group, chosen by group type. Those
        /// replies return as MEAS_GETSTATUS and are applied in UpdateChannelStatus.
        /// </summary>
        private void HandleGetGroupStatusReply(MsrmtMsgReceived message)
        {
            var sapiMsg = message.Message as ISAPICmdGroupGetStatus;
            UpdateGroupStatus(sapiMsg);
            // The group is looked up after UpdateGroupStatus has run, so the loops below include
            // the channels that call just added.
            IMeasurementGroup group = _msrmtManager.MsrmtGroups.FirstOrDefault(d => d.Name == sapiMsg.GroupNameInput);
            if (group == null)
            {
                return;
            }

            if (sapiMsg.GroupTypeInput == SAPI_GROUP_TYPE.TRANSFERFUNCTION)
            {
                foreach (var channel in group.Channels)
                {
                    _msrmtManager.RequestXferChannelStatus(group, channel);
                }
            }
            else if (sapiMsg.GroupTypeInput == SAPI_GROUP_TYPE.SPECTRUM)
            {
                foreach (var channel in group.Channels)
                {
                    _msrmtManager.RequestSpecChannelStatus(group, channel);
                }
            }
        }

        /// <summary>
        /// Applies a status reply to the named channel. The status object is tested against two
        /// interfaces and may satisfy both. Live status carries sample rate, FFT and average, and
        /// live transfer status carries delay and track state.
        /// </summary>
        private void UpdateChannelStatus(ISAPICmdMeasGetStatus message)
        {
            if (message == null)
            {
                return;
            }

            var groupName = message.MeaStatusOutput.GroupName;
            if (string.IsNullOrWhiteSpace(groupName))
            {
                return;
            }

            IMeasurementGroup group = _msrmtManager.MsrmtGroups.FirstOrDefault(d => d.Name.Equals(groupName));
            if (group == null)
            {
                return;
            }

            IMeasurementParam channel = group.FindChannelByName(message.MeaStatusOutput.ChannelName);
            if (channel == null)
            {
                return;
            }

            channel.MeasurementType = message.MeaStatusOutput.MeasType;
            var liveMeasStatus = message.MeaStatusOutput as ILiveMeasStatus;
            if (liveMeasStatus != null)
            {
                channel.SampleRate = liveMeasStatus.SampleRate;
                channel.FFT = liveMeasStatus.FFT;
                _msrmtManager.SetAverageVal(channel.GroupType, liveMeasStatus.Avg);
            }

            var liveXferMseasStatus = message.MeaStatusOutput as ILiveXferMeasStatus;
            if (liveXferMseasStatus != null)
            {
                channel.Delay = liveXferMseasStatus.Delay;
                channel.DelayTrackState = liveXferMseasStatus.DelayTrackState;
                // The panel row is matched to the channel by display name. Its properties are
                // refreshed after the delay and track state are written to the channel model.
                var found =
                    _msrmtControlPanelVM.Channels.FirstOrDefault(ch => ch.ChannelInfo != null && ch.ChannelInfo.Name == channel.DisplayName);
                if (found != null)
                {
                    found.RefreshProperties();
                }
            }
        }

        /// <summary>
        /// Only sends a discovery broadcast when an endpoint is stored. The reconnect itself
        /// happens in Handle(PMSmaartAppDiscovered) when a reply matches that endpoint.
        /// </summary>
        private void TrySetupConnectionWithStored()
        {
            if (_msrmtSettingsModel.StoredAppEndPoint != null)
            {
                _connectionManager.SendBroadcastMessage();
            }
        }

        #endregion

        #region Event Handlers

        public void Handle(IModeEnteredMessage message)
        {
            if (message == null)
            {
                return;
            }
            // Entering either connection mode updates the status icon and blinks the button.
            if (message.CallingMode.Equals(PMMsrmtConnectionStatus.Connected) || message.CallingMode.Equals(PMMsrmtConnectionStatus.Disconnected))
            {
                ReEvaluateConnectionStatusButton();
            }

            // Runs only on a fresh entry into the measurement show, meaning ShowMeasurement is
            // entered and was not among the modes just left.
            if (message.CallingMode.Equals(PMOnlineControl.ShowMeasurement) && !message.ModesLeft.Contains(PMOnlineControl.ShowMeasurement))
            {
                TrySetupConnectionWithStored();
                ReEvaluateConnectionStatusButton();
                _stateMachine.ChangeMode(PMModeFunctions.SELECT);
                FireSelectionChangedEvent();
                // Stored traces are restored into the panel and then cleared, so the next fresh
                // entry does not add them a second time.
                _msrmtControlPanelVM.PopulateCaptureTraces(_msrmtSettingsModel.StoredTraces);
                _msrmtSettingsModel.StoredTraces.Clear();
                _eqTuningPanelVM.EQGraph.InvalidateEx();

            }

            // Runs on every entry into ShowMeasurement. It turns on the measurement graph, swaps
            // the venue view for the grouping tree, and selects the group named "Venue".
            if (message.CallingMode.Equals(PMOnlineControl.ShowMeasurement))
            {
                if (_eqTuningPanelVM.EQGraph != null)
                {
                    _eqTuningPanelVM.EQGraph.IsMeasurementGraphNeeded = true;
                }
                GroupingToolboxViewModel venueTreeVm = (GroupingToolboxViewModel)Caliburn.Micro.IoC.Get<IGroupingToolboxViewModel>();
                IWindowGovernor windowGoverner = ServiceLocator.Instance.GetService<IWindowGovernor>();

                if (venueTreeVm != null && venueTreeVm.VenueGroups != null && windowGoverner != null)
                {
                    venueTreeVm.InitializeTree();
                    windowGoverner.Hide(_pmVenueViewModel);
                    windowGoverner.Show(venueTreeVm);
                    GroupTemplateViewModel venueGroup = venueTreeVm.VenueGroups.Find(d => d.Name.Equals("Venue"));
                    if (venueGroup != null)
                    {
                        venueGroup.IsSelected = true;
                        venueTreeVm.ManualTreeSelectionChange(venueGroup);
                    }
                }
            }
            // With live data off, switching between Delay and XferMagnitude rebuilds the selected
            // channel's data from what the channel holds. Entering Delay from XferMagnitude passes
            // true in the argument position where UpdateGraph passes whether Y is phase; the
            // reverse switch passes no flag.
            if (_msrmtManager.IsLiveMsrmtOff && _msrmtControlPanelVM.SelectedChannel != null)
            {
                if (message.CallingMode.Equals(PMMeasurementShow.Delay) && message.ModesLeft.Contains(PMMeasurementShow.XferMagnitude))
                {
                    _msrmtControlPanelVM.SelectedChannel.SetDataCollection();
                    _eqTuningPanelVM.EQGraph.SetMeasurementData(_msrmtControlPanelVM.SelectedChannel, true);
                }
                else if (message.CallingMode.Equals(PMMeasurementShow.XferMagnitude) && message.ModesLeft.Contains(PMMeasurementShow.Delay))
                {
                    _msrmtControlPanelVM.SelectedChannel.SetDataCollection();
                    _eqTuningPanelVM.EQGraph.SetMeasurementData(_msrmtControlPanelVM.SelectedChannel);
                }
            }
        }

        public void Handle(IModeChangedMessage message)
        {
            // Exits the measurement show only when ShowMeasurement is left for a set of modes that
            // contains none of the three measurement views. Leaving it for one of those views
            // keeps groups and traces.
            var param = message as IModeLeavingMessage;
            if (param != null &&
                param.CallingMode.Equals(PMOnlineControl.ShowMeasurement)
                && !param.ModesEntering.Contains(PMMeasurementShow.XferMagnitude)
                && !param.ModesEntering.Contains(PMMeasurementShow.SpecRTA)
                && !param.ModesEntering.Contains(PMMeasurementShow.Delay))
            {
                ExitMeasurementShow();
            }
        }

        public void Handle(MsrmtMsgReceived message)
        {
            // A CommandID of -1 and any ID not listed below are ignored.
            if (message == null || message.Message == null || message.Message.CommandID == -1)
            {
                return;
            }

            // Replies are routed by CommandID, and each payload is cast with as. A payload of the
            // wrong type therefore reaches its handler as null, and the handler checks for that.
            switch (message.Message.CommandID)
            {
                case (short)SAPICommands.ECHO:
                    HandleEchoMsgReply(message.Message as ISAPICmdEcho);
                    break;
                case (short)SAPICommands.GROUPS_GETNAMES:
                    HandleGetGroupNamesReply(message);
                    break;
                case (short)SAPICommands.GROUPS_GETSTATUS:
                    HandleGetGroupStatusReply(message);
                    break;
                case (short)SAPICommands.GROUPS_GETCURRENT:
                    UpdateActiveGroup(message.Message as ISAPICmdGroupGetCurrent);
                    break;
                case (short)SAPICommands.MEAS_GETSTATUS:
                    UpdateChannelStatus(message.Message as ISAPICmdMeasGetStatus);
                    break;
                case (short)SAPICommands.MEAS_GETDATA:
                    UpdateGraph(message.Message as ISAPICmdMeasGetData);
                    break;
                case (short)SAPICommands.MEAS_START:
                    HandleMeasStartEvent(message.Message as ISAPICmdMeasStart);
                    break;
                case (short)SAPICommands.MEAS_STOP:
                    HandleMeasStopEvent(message.Message as ISAPICmdMeasStop);
                    break;
                case (short)SAPICommands.GENERATOR_GETSTATUS:
                    HandleSigGenStatus(message.Message as ISAPICmdGeneratorGetStatus);
                    break;
                case (short)SAPICommands.GENERATOR_START:
                    HandleSigGenStart(message.Message as ISAPICmdGeneratorStart);
                    break;
                case (short)SAPICommands.GENERATOR_STOP:
                    HandleSigGenStop(message.Message as ISAPICmdGeneratorStop);
                    break;
                case (short)SAPICommands.GENERATOR_SETLEVEL:
                    HandleSigGenLevelChange(message.Message as ISAPICmdGeneratorSetLevel);
                    break;
                case (short)SAPICommands.FIND_DELAY_1:
                    HandleSelectedMeasDelayMessage(message.Message as ISAPICmdDelayFind);
                    break;
                case (short)SAPICommands.SET_DELAY:
                    HandleSetDealyResponseMessage(message.Message as ISAPICmdDelaySet);
                    break;
                case (short)SAPICommands.TRACK_DELAY:
                    HandleTrackDealyResponseMessage(message.Message as ISAPICmdDelayTrack);
                    break;
                case (short)SAPICommands.SET_AVG_VAL:
                    HandlesSetAverageResponse(message.Message as ISAPICmdAvgSet);
                    break;
                default:
                break;
            }
        }

        public void Handle(ClearMsrmtGraph message)
        {
        }

        public void Handle(PMMsrmtConnectionStatusMsg message)
        {
            // Maps the flag to a connection mode. Entering that mode triggers the icon update in
            // Handle(IModeEnteredMessage).
            if (message.IsConnected)
            {
                _stateMachine.ChangeMode(PMMsrmtConnectionStatus.Connected);
            }
            else
            {
                _stateMachine.ChangeMode(PMMsrmtConnectionStatus.Disconnected);
            }
        }

        public void Handle(MsrmtConnectionAbruptlyClosed message)
        {
            // The endpoint is kept aside because Disconnect resets it to the any address when the
            // user answers Yes. The mode is forced to Disconnected whatever the answer. The
            // endpoint is then written back, the network settings view model is forced dirty, and
            // the loss is reported.
            var tempConEndPoint = _msrmtSettingsModel.AppEndPoint;
            Disconnect();
            _stateMachine.ChangeMode(PMMsrmtConnectionStatus.Disconnected);
            if (tempConEndPoint != null)
            {
                _msrmtSettingsModel.AppEndPoint = tempConEndPoint;
                _measurementNetworkSettingsVM.SetForcedIsDirty();
                WPFMessageBox.Show("Smaart connection", "Smaart connection is lost." + Environment.NewLine + " Please try again" + Environment.NewLine, WPFMessageBoxButtons.Ok, WPFMessageBoxImage.Error);
            }
        }

        public void Handle(PMSmaartAppDiscovered message)
        {
            // Reconnects only when the discovered endpoint equals the stored one. The stored
            // endpoint becomes current and is then cleared, so later discovery replies are
            // ignored.
            if (message != null && message.SmaartAPI != null && _msrmtSettingsModel.StoredAppEndPoint != null && _msrmtSettingsModel.StoredAppEndPoint.Equals(message.SmaartAPI))
            {
                _msrmtSettingsModel.AppEndPoint = _msrmtSettingsModel.StoredAppEndPoint;
                _msrmtSettingsModel.StoredAppEndPoint = null;
                // The broadcast listener is stopped and any active connection is dropped before a
                // new one is made. On success, default data is requested; on failure, a dialog is
                // shown.
                _connectionManager.StopBroadcastResponseListener();
                if (_connectionManager.IsSmaartConnectionActive)
                {
                    _msrmtManager.DisconnectSmaart();
                }
                bool rtnVal =  _msrmtManager.ConnectAndStartCommunication();
                if (rtnVal)
                    _msrmtManager.GetSmaartDefualtData();
                else
                    _msrmtManager.ShowConnectionFailedDialog();
            }
        }

        public void Handle(PMThemeChangeEvent msg)
        {
            // Re-reads the status icon template from the resources of the new theme.
            SetConnStatusCaptionAndImage();
        }
        #endregion
    }
}
