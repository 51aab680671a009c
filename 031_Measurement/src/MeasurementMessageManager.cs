using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;
using System.Net;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Measurement
{
    /// <summary>
    /// Logic class for processing Request and Response messages in SAPI.
    /// </summary>
    public class MeasurementMessageManager : IMeasurementMessageManager,
                                             IHandleModeChanged<IModeLeavingMessage>, 
                                             IHandle<FileClearEvent>
    {
        #region Private Members

        private readonly IEventAggregator _events;
        private readonly ISAPIConnectionManager _commManager;
        private readonly IMeasurementSettingModel _settingsModel;
        private readonly IStateMachine _stateMachine;

        private IList<IMeasurementGroup> _msrmtGroups;
        private IMeasurementGroup _activeSpecGroup;
        private IMeasurementGroup _activeXferGroup;

        private SAPI_BAND _specBand;
        private bool _isLiveMsrmtOff;
        private SAPI_AVERAGE _averaging;

        private CancellationTokenSource _sigGenStatusLoopCancelToken;

        #endregion
        /// <summary>
        /// Registers with the state machine for the measurement mode so leaving that mode
        /// disconnects from the engine.
        /// </summary>
        public MeasurementMessageManager(IEventAggregator events, ISAPIConnectionManager commManager,
                                         IMeasurementSettingModel settingsModel, IStateMachine stateMachine)
        {
            GuardClause.Confirm("MeasurementMessageManager c'tor", events, commManager, settingsModel, stateMachine);
            this._msrmtGroups = new List<IMeasurementGroup>();
            this._events = events;
            this._commManager = commManager;
            this._settingsModel = settingsModel;
            this._stateMachine = stateMachine;
            this._specBand = SAPI_BAND.THIRD_OCT;
            this._isLiveMsrmtOff = false;

            //Timeout Interval : it will be updated after connection established!
            this.MsrmtTimeoutInterval = 40;

            _stateMachine.Subscribe(this, PMOnlineControl.Measurement);
        }

        #region Properties

        /// <summary>
        /// All available measurement groups
        /// </summary>
        public IEnumerable<IMeasurementGroup> MsrmtGroups
        {
            get { return this._msrmtGroups; }
        }

        public IMeasurementGroup ActiveSpecGroup
        {
            get { return _activeSpecGroup; }
        }

        public IMeasurementGroup ActiveXferGroup
        {
            get { return _activeXferGroup; }
        }

        /// <summary>
        /// Communication's timeout
        /// </summary>
        public int MsrmtTimeoutInterval { get; set; }

        /// <summary>
        /// Selected measurement's window type
        /// </summary>
        public SAPI_GROUP_TYPE SelectedMeasurementType
        {
            // Dual and single measurement both map to the transfer group, thermo hygrometer to the
            // spectrum group, and any other mode falls back to transfer.
            get
            {
                SAPI_GROUP_TYPE groupType = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
                if (_stateMachine.IsInMode(PMMeasurementShow.DUAL_MEASUREMENT) ||
                    _stateMachine.IsInMode(PMMeasurementShow.SINGLE_MEASUREMENT))
                {
                    groupType = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
                }
                else if (_stateMachine.IsInMode(PMMeasurementShow.THERMO_HYGROMETER))
                {
                    groupType = SAPI_GROUP_TYPE.SAPI_SPECTRUM_GROUP;
                }
                return groupType;
            }
        }

        public SAPI_BAND SpecBand
        {
            get { return this._specBand; }
            set { this._specBand = value; }
        }
        public SAPI_DATA_TYPE TransferDataInput
        {
            // Dual measurement reads output data and single measurement reads power data; every
            // other mode defaults to output data.
            get
            {
                if (_stateMachine.IsInMode(PMMeasurementShow.DUAL_MEASUREMENT))
                {
                    return SAPI_DATA_TYPE.SAPI_OUT_DATA;
                }
                else if (_stateMachine.IsInMode(PMMeasurementShow.SINGLE_MEASUREMENT))
                {
                    return SAPI_DATA_TYPE.SAPI_PWR_DATA;
                }
                else
                {
                    return SAPI_DATA_TYPE.SAPI_OUT_DATA;
                }
            }
        }

        public bool IsLiveMsrmtOff
        {
            get { return this._isLiveMsrmtOff; }
            set
            {
                if (this._isLiveMsrmtOff != value)
                {
                    this._isLiveMsrmtOff = value;
                }
            }
        }

        public SAPI_AVERAGE Averaging
        {
            get { return _averaging; }
        }

        #endregion

        #region Members


        public bool ConnectAndStartCommunication()
        {
            return (StartSAPICommunication());
        }

        /// <summary>
        /// Create a measurement group object and return it to the client
        /// </summary>
        public IMeasurementGroup CreateMeasurementGroup(string name)
        {
            return new MeasurementGroup(name);
        }

        /// <summary>
        /// Create a measurement parameter object and return it to the client
        /// </summary>
        public IMeasurementParam CreateMeasurementParam(string name)
        {
            return new MeasurementParam(name, _events);
        }

        /// <summary>
        /// The main storage of smaart control. It adds one group to the list of
        /// measurement group and notifies the world(UI) for change.
        /// </summary>
        public bool AddMeasurementGroup(IMeasurementGroup newGroup)
        {
            // Group names are unique and case-sensitive; a null, blank or duplicate name is
            // rejected without publishing an event.
            if (newGroup != null && !string.IsNullOrWhiteSpace(newGroup.Name)
                && !_msrmtGroups.Any(d => d.Name.Equals(newGroup.Name)))
            {
                this._msrmtGroups.Add(newGroup);
                this._events.Publish(new MeasurementGroupAdded() { MsrmtGroup = newGroup });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one measurement channel with supplied group information.
        /// </summary>
        public bool AddMeasurementChannel(string groupName, IMeasurementParam newParam)
        {
            IMeasurementGroup group = null;
            // An unknown or blank group name returns false before the channel is touched.
            if (!(this.FindGroupByName(groupName, out group)))
                return false;

            // The event is published only when the group accepts the channel, so duplicates never
            // reach the UI.
            if (group.AddChannel(newParam))
            {
                this._events.Publish(new MeasurementChannelAdded() { MsrmtGroup = group, MsrmtChannel = newParam });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes one measurement channel from given group.
        /// </summary>
        public bool RemoveMeasurementChannel(string groupName, IMeasurementParam toBeRemovedParam)
        {
            IMeasurementGroup group = null;
            if (!(this.FindGroupByName(groupName, out group)))
                return false;

            // No event is published on removal, unlike on add.
            return group.RemoveChannel(toBeRemovedParam);
        }

        public bool RemoveGroupChannels(string groupName)
        {
            IMeasurementGroup group = null;
            if (!(this.FindGroupByName(groupName, out group)))
                return false;

            return group.ClearAllChannels();
        }

        /// <summary>
        /// Sets the status for one Measurement
        /// </summary>
        public bool SetRunningMeasurementChannel(string groupName, string channelName, bool isPlaying)
        {
            IMeasurementGroup group = null;
            if (!(this.FindGroupByName(groupName, out group)))
                return false;

            // The channel name is trimmed and matched case-sensitively by the group.
            IMeasurementParam param = group.FindChannelByName(channelName);
            if (param == null)
                return false;

            param.SetRunningStatus(isPlaying);
            return true;
        }

        public bool UpdateMeasuremntChannel(IMeasurementParam toBeUpdatedParam)
        {
            return true;
        }

        /// <summary>
        /// Confirms the received message from the measurement engine for the active spec group.
        /// </summary>
        public bool UpdateActiveSpecGroup(string name)
        {
            IMeasurementGroup group = null;
            // The blank check comes first because FindGroupByName trims its argument and would
            // throw on null.
            if (!string.IsNullOrWhiteSpace(name) && FindGroupByName(name, out group))
            {
                // The active group must already be in the list; a name the engine reports before
                // the groups arrive is ignored.
                this._activeSpecGroup = group;
                this._events.Publish(new MsrmtActiveGroupChanged() { IsSpec = true });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Confirms the received message from the measurement engine for the active xfer group.
        /// </summary>
        public bool UpdateActiveXferGroup(string name)
        {
            IMeasurementGroup group = null;
            if (!string.IsNullOrWhiteSpace(name) && FindGroupByName(name, out group))
            {
                this._activeXferGroup = group;
                this._events.Publish(new MsrmtActiveGroupChanged() { IsSpec = false });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all the available groups of measurement.
        /// </summary>
        public bool ClealAllGroups()
        {
            // Publishes the cleared event even when the list was already empty, and always returns
            // true.
            this._msrmtGroups.Clear();
            this._events.Publish(new MsrmtGroupsCleared());
            return true;
        }

        /// <summary>
        /// Requests for all the measurement groups either spec or xfer.
        /// </summary>
        public void RequestMeasurementGroups()
        {
            // The request type follows the current UI mode through SelectedMeasurementType.
            if (this.SelectedMeasurementType == SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP)
                this.RequestXferFunGroup();
            else
                this.RequestSpecGroup();
        }

        /// <summary>
        /// Sends the request for all available spectrum group. Return false 
        /// when failed in creating or sending the request message.
        /// </summary>
        public bool RequestSpecGroup()
        {
            SAPICmdGroupGetNames cmd = new SAPICmdGroupGetNames();
            cmd.GroupTypeInput = SAPI_GROUP_TYPE.SAPI_SPECTRUM_GROUP;
            return this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        public bool RequestXferFunGroup()
        {
            SAPICmdGroupGetNames cmd = new SAPICmdGroupGetNames();
            cmd.GroupTypeInput = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
            return this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        public bool RequestAllGroupStatus()
        {
            // Works on a snapshot so the list can change while requests are being sent.
            List<IMeasurementGroup> allGroups = MsrmtGroups.ToList<IMeasurementGroup>();
            // An empty list means nothing was requested and returns false.
            if (allGroups.Count <= 0) return false;

            // for each group in group list we should send request to ask its available channels.
            for (int grpInd = 0; grpInd < allGroups.Count; grpInd++)
            {
                this.RequestGroupStatus(allGroups[grpInd].GroupType, allGroups[grpInd].Name);
            }
            return true;
        }

        public bool RequestGroupStatus(SAPI_GROUP_TYPE groupType, string groupName)
        {
            SAPICmdGroupGetStatus cmd = new SAPICmdGroupGetStatus();
            cmd.GroupTypeInput = groupType;
            cmd.GroupNameInput = groupName;
            return this._commManager.SendSmaartRequest(cmd.CommandID, cmd, false);
        }

        public bool RequestActiveGroup(SAPI_GROUP_TYPE groupType)
        {
            SAPICmdGroupGetCurrent cmd = new SAPICmdGroupGetCurrent();
            cmd.GroupTypeInput = groupType;
            return this._commManager.SendSmaartRequest(cmd.CommandID, cmd, false);
        }

        public bool SetActiveMeasGroup(SAPI_GROUP_TYPE groupType, string groupName)
        {
            // An empty name is refused locally instead of being sent to the engine.
            if (string.IsNullOrEmpty(groupName))
                return false;

            SAPICmdGroupSetCurrent cmd = new SAPICmdGroupSetCurrent();
            cmd.GroupTypeInput = groupType;
            cmd.CurrentGroupNameInOut = groupName;
            return this._commManager.SendSmaartRequest(cmd.CommandID, cmd, false);
        }

        /// <summary>
        /// Sends the request message to request the status of one of the transfer group's channels.
        /// </summary>
        public void RequestXferChannelStatus(IMeasurementGroup group, IMeasurementParam channel)
        {
            if (group == null || channel == null)
                return;

            SAPICmdMeasGetStatus status = new SAPICmdMeasGetStatus();
            status.GroupTypeInput = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
            status.GroupNameInput = group.Name;
            status.MeasNameInput = channel.DisplayName;
            // The channel is identified to the engine by its display name, not by a separate id.
            this._commManager.SendSmaartRequest(status.CommandID, status, false);
        }

        /// <summary>
        /// Sends the request message to request the status of one of the measurements channels.
        /// </summary>
        public void RequestSpecChannelStatus(IMeasurementGroup group, IMeasurementParam channel)
        {
            if (group == null || channel == null)
                return;

            SAPICmdMeasGetStatus status = new SAPICmdMeasGetStatus();
            status.GroupTypeInput = SAPI_GROUP_TYPE.SAPI_SPECTRUM_GROUP;
            status.GroupNameInput = group.Name;
            status.MeasNameInput = channel.DisplayName;
            this._commManager.SendSmaartRequest(status.CommandID, status, false);
        }

        public void RequestSignalGeneratorStatus()
        {
            SAPICmdGeneratorGetStatus cmd = new SAPICmdGeneratorGetStatus();
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        public void StartSignalGenerator()
        {
            SAPICmdGeneratorStart cmd = new SAPICmdGeneratorStart();
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Reset all averagers including default/spectrum process and other functional groups.
        /// </summary>
        public void ResetAveragers()
        {
            SAPICmdAvgReset cmd = new SAPICmdAvgReset();
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        public void StopSignalGenerator()
        {
            SAPICmdGeneratorStop cmd = new SAPICmdGeneratorStop();
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Changes the signal generator level with the give new value
        /// </summary>
        public void ChangeSignalGeneratorLevel(float newValue)
        {
            var cmd = new SAPICmdGeneratorSetLevel();
            cmd.InputGain = newValue;
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Sends the request message to start the measurement tool to find the delay between 2 measurement inputs.
        /// </summary>
        public void FindDelay(string measName)
        {
            SAPICmdDelayFind cmd = new SAPICmdDelayFind();
            cmd.MeasNameInput = measName;
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Sets the overwrite value for delay between 2 measurement inputs.
        /// </summary>
        public void SetDelay(string measName, float delayToSet)
        {
            SAPICmdDelaySet cmd = new SAPICmdDelaySet();
            cmd.MeasNameInput = measName;
            cmd.DelayInOut = delayToSet;
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Changes the track's on/off state for delay between 2 measurement inputs or turns the delay time tracking on/off.
        /// </summary>
        public void TrackDelay(string measName, bool enableTracking)
        {
            sapiCmdDelayTrack cmd = new sapiCmdDelayTrack();
            cmd.MeasName = measName;
            cmd.IsTrackOn = enableTracking;
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
        }

        /// <summary>
        /// Sets the averager dwell(averaging) on the input measurement.
        /// </summary>
        public void SendAverageVal(IMeasurementGroup groupInfo, string selectedChannelname, SAPI_AVERAGE newAverage)
        {
            // Sends only when the value differs from the cached averaging; the cache itself is
            // updated by SetAverageVal once the engine confirms.
            if (groupInfo != null && !Averaging.Equals(newAverage))
            {
                SAPICmdAvgSet cmd = new SAPICmdAvgSet();
                cmd.MeasName = selectedChannelname;
                cmd.AverageVal = newAverage;
                cmd.GroupType = groupInfo.GroupType;
                this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
            }
        }

        /// <summary>
        /// Sets the averager dwell(averaging) on all measurement engine ,either spec group or transfer functional groups
        /// based on the input 'groupType'.
        /// </summary>
        public void SetAverageVal(SAPI_GROUP_TYPE groupType, SAPI_AVERAGE newValue)
        {
            // Publishing only on a real change avoids repeated UI refreshes from identical engine
            // replies.
            if (!this.Averaging.Equals(newValue))
            {
                this._averaging = newValue;
                this._events.Publish(new MeasurementAveragingChanged() { GroupType = groupType, AvgValue = this._averaging });
            }
        }

        /// <summary>
        /// Sends the request to take a measurement's trace.
        /// </summary>
        public void CaptureTrace(IMeasurementParamViewModel selectedChannel, string traceName)
        {
            // Nothing is sent without a channel, its info, or a non-blank trace name.
            if (selectedChannel == null || selectedChannel.ChannelInfo == null || string.IsNullOrWhiteSpace(traceName))
                return;

            SAPICmdTraceCapture cmd = new SAPICmdTraceCapture();
            // Traces are always captured from the transfer group, whatever the current mode.
            cmd.ParamTypeInput = SAPI_GROUP_TYPE.SAPI_TRANSFER_GROUP;
            cmd.MeasNameInput = selectedChannel.ChannelInfo.Name;
            cmd.CapTraceNameInput = traceName;
            this._commManager.SendSmaartRequest(cmd.CommandID, cmd, true);

        }

        #endregion

        #region Private Members

        /// <summary>
        /// Searches for a group based on name(Case-sensitive search).
        /// Return false when not found
        /// </summary>
        public bool FindGroupByName(string groupName, out IMeasurementGroup group)
        {
            // Throws on a null name because Trim is called before the blank check.
            group = null;
            groupName = groupName.Trim();
            if (string.IsNullOrWhiteSpace(groupName))
                return false;

            // Exact, case-sensitive match; names are kept unique by AddMeasurementGroup so the
            // first match is the only one.
            IMeasurementGroup tempGroup = this._msrmtGroups.FirstOrDefault(d => d.Name.Equals(groupName));
            if (tempGroup == null)
                return false;

            group = tempGroup;
            return true;
        }

        public void Handle(IModeLeavingMessage message)
        {
            //we are going to leave measurement mode!
            if (message.CallingMode.Equals(PMOnlineControl.Measurement))
                DisconnectSmaart(true);
        }

        public void DisconnectSmaart(bool isExitingMsrmtMode = false)
        {
            StopSAPICommunication(isExitingMsrmtMode);
        }

        /// <summary>
        /// Clearing the file drops the connection but keeps the app in measurement mode.
        /// </summary>
        public void Handle(FileClearEvent message)
        {
            DisconnectSmaart(false);
        }

        public void GetSmaartDefualtData()
        {
            //request info when the connection is active.
            if (!_settingsModel.IsConnectionClosed)
            {
                _stateMachine.ChangeMode(PMMsrmtConnectionStatus.Connected);

                //Request for available xfer fun groups.
                this.RequestMeasurementGroups();
                this.RequestSignalGeneratorStatus();
            }
        }


        public void ShowConnectionFailedDialog()
        {
            WPFMessageBox.Show("Smaart connection", "Smaart connection failed to setup ." + Environment.NewLine +
                " Please try again" + Environment.NewLine, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
        }
        #endregion
  
        #region Generic Member functions

        /// <summary>
        /// Stops the SAPI communication : closes the connection and stops the control panel. It also
        /// clears the cached data.
        /// </summary>
        private void StopSAPICommunication(bool isExitingMode = false)
        {
            //sets the local state for _isConnectionClosed. For some reasons
            //we need to know the current state of connection to manage different states 
            //for control panel( ON/OFF ).
            _settingsModel.IsConnectionClosed = true;

            //clear local cache data.
            this.ClealAllGroups();
            // Active groups point into the cleared list, so they must be dropped with it.
            this._activeSpecGroup = null;
            this._activeXferGroup = null;

            //stop sending status request for generator message in background.
            if (_sigGenStatusLoopCancelToken != null)
            {
                // Ends the one-second generator status loop; without this it keeps sending on a
                // closed connection.
                _sigGenStatusLoopCancelToken.Cancel();
            }

            //Close SAPI connection 
            this._commManager.CloseSmaartComm();

            //Resel control panel
            this._events.Publish(new ResetMsrmtControlPanel() {IsExitingMsrmtMode = isExitingMode} );
        }


        /// <summary>
        /// Establish a SAPI connection between serve and remote client. 
        /// </summary>
        private bool StartSAPICommunication()
        {
            // The status loop starts only after the connection opened successfully.
            if (SetupAndSendRequests())
            {
                if (_sigGenStatusLoopCancelToken != null)
                {
                    // The previous source is dropped, not cancelled or disposed;
                    // StopSAPICommunication is what cancels a running loop.
                    _sigGenStatusLoopCancelToken = null;
                }
                _sigGenStatusLoopCancelToken = new CancellationTokenSource();
                CancellationToken token = _sigGenStatusLoopCancelToken.Token;
                // The token is checked once per iteration, so the loop stops within about one
                // second of cancellation.
                var task = Task.Factory.StartNew(() => StartSignalGeneratorStatusLoop(token), token);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the loop to request signal generator status every 1 second until cancelled.
        /// </summary>
        private void StartSignalGeneratorStatusLoop(CancellationToken token)
        {
            // Polls the generator status once a second on a worker thread until the token is
            // cancelled.
            while (!token.IsCancellationRequested)
            {
                this.RequestSignalGeneratorStatus();
                Thread.Sleep(new TimeSpan(0, 0, 1));
            }
        }

        /// <summary>
        /// Establish SAPI connection and send the 2 default messages for spec and transfer functional
        /// groups.
        /// </summary>
        private bool SetupAndSendRequests()
        {
            // An all-zero address counts as not configured, and no connection is attempted.
            if (this._settingsModel.AppEndPoint.Address.Equals(new IPAddress(0L)))
                return false;

            if (this._commManager.OpenSmaartComm(this._settingsModel.AppEndPoint.Address,
                _settingsModel.AppEndPoint.Port, MsrmtTimeoutInterval))
            {
                // The connection is marked open only after OpenSmaartComm succeeds.
                this._settingsModel.IsConnectionClosed = false;
                return true;
            }
            return false;
        }
        #endregion
    }
}
