/*
 * Drives one measurement channel in the view by turning selection and play toggles into start,
 * stop and get-data commands sent through the connection manager. State comes back through
 * event-aggregator messages filtered by this channel's name. Setters for play, delay and delay
 * tracking only send a request, and the model changes when the matching reply arrives. While the
 * channel is selected and playing, a System.Timers timer sends periodic get-data requests gated by
 * _canRequestMeasData. The constructor subscribes and creates the timer, so Dispose must run to
 * unsubscribe and stop it.
 */
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMComponents;
using PMComponents.Controls;
using Utilities;
using EventLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Timers;
using Caliburn.Micro;

namespace Measurement
{
    public class MeasurementParamViewModel : MeasurementChannelBaseViewModel, IMeasurementParamViewModel, IDisposable,
                                             IHandle<MsrmtRunningStatusChangedEvent>, IHandle<StartMeasMsgReply>, IHandle<StopMeasMsgReply>, IHandle<UpdateMsrmtDisplayGraph>,
                                             IHandle<MeasurementSetDelayReply>, IHandle<MeasurementTrackDelayStateChanged>, IHandle<MsrmtSetDelayFromNetwork>, IHandle<MsrmtDelaySettingsChanged>
    {
        private readonly IMeasurementParam _model;
        private readonly ISAPIConnectionManager _commManager;
        private readonly IMeasurementFindDelayViewModel _findDelayViewModel;
        private readonly IEventAggregator _events;
        private bool _isSelected = false;

        /// <summary>
        /// Mirrors the running state reported by MsrmtRunningStatusChangedEvent; the IsPlayChannel
        /// setter never writes it.
        /// </summary>
        private bool _isPlayChannel = false;
        /// <summary>
        /// When true, timer ticks may send get-data requests; selection, PlayMeasurement and
        /// UpdateMsrmtDisplayGraph set it, and only StopMeasurement clears it.
        /// </summary>
        private bool _canRequestMeasData = false;
        private Timer _sendDataRequestTimer;
        /// <summary>
        /// Lets GetDataTimerTick skip a tick while the previous one is still running, since Elapsed
        /// can fire again on another thread-pool thread.
        /// </summary>
        private bool _stillWorking = false;


        public MeasurementParamViewModel(IMeasurementParam model, ISAPIConnectionManager commManager, IStateMachine stateMachine, IMeasurementMessageManager msrmtManager,
                                         IMeasurementSettingModel msrmtSettingsModel, IWindowGovernor windowGovernor, PMComponents.Interfaces.IEQTuningPanelViewModel eqTuningPanelVM,
                                         IMeasurementFindDelayViewModel findDelayViewModel, IChannelTraceInfoViewModel channelInfoViewModel,
                                         IEventAggregator events, System.Windows.Media.Color color, IMeasurementInfo measurementInfo)
            : base(msrmtManager, msrmtSettingsModel, stateMachine, windowGovernor, eqTuningPanelVM, channelInfoViewModel)
        {            
            GuardClause.Confirm("MeasurementParamViewModel c'tor", model, commManager, windowGovernor, findDelayViewModel, events, color);

            _model = model;
            _commManager = commManager;
            _findDelayViewModel = findDelayViewModel;
            _events = events;
            // Handlers receive every message of the listed types, not just this channel's, so each
            // one filters by ChannelInfo.Name; Dispose undoes this subscription.
            _events.Subscribe(this);

            // ChannelInfo is created first because the following lines and UpdateInfo write into
            // it.
            this.ChannelInfo = new MeasChannelInfo(model);
            Initialize(color);
            ChannelInfo.GroupName = model.GroupName;

            // measurementInfo is optional; when given, its values are applied last, after
            // Initialize and the group name.
            if (measurementInfo != null)
            {
                UpdateInfo(measurementInfo); 
            }

            // The interval is read from the manager only once, here; the timer stays stopped until
            // StartGetDataThread starts it.
            _sendDataRequestTimer = new Timer(_msrmtManager.MsrmtTimeoutInterval);
            _sendDataRequestTimer.Elapsed += new ElapsedEventHandler(GetDataTimerTick);

            MouseDoubleClickCommand = new RelayCommand((param) => OnMouseDoubleClick());
        }

        /// <summary>
        /// Copies color, line thickness, offset and inversion from measurementInfo into
        /// ChannelInfo, assigning each one only when it differs; Offset is compared with Equals
        /// rather than the != operator.
        /// </summary>
        private void UpdateInfo(IMeasurementInfo measurementInfo)
        {
            if (measurementInfo.Color != ChannelInfo.Color)
            {
                ChannelInfo.Color = measurementInfo.Color;
            }

            if (measurementInfo.GraphLineThickness != ChannelInfo.GraphLineThickness)
            {
                ChannelInfo.GraphLineThickness = measurementInfo.GraphLineThickness;
            }

            if (!measurementInfo.Offset.Equals(ChannelInfo.Offset))
            {
                ChannelInfo.Offset = measurementInfo.Offset;
            }

            if (measurementInfo.IsInverted != ChannelInfo.IsInverted)
            {
                ChannelInfo.IsInverted = measurementInfo.IsInverted;
            }
        }

        /// <summary>
        /// Unsubscribes first so no further messages arrive, then stops the timer and detaches its
        /// handler before disposing it.
        /// </summary>
        public void Dispose()
        {
            if (_events != null)
            {
                _events.Unsubscribe(this);
            }

            if (_sendDataRequestTimer != null)
            {
                _sendDataRequestTimer.Stop();
                _sendDataRequestTimer.Elapsed -= GetDataTimerTick;
                _sendDataRequestTimer.Dispose();
            }
        }

        public override bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;

                    // Selecting enables requests, stops the timer, sends one immediate forced
                    // get-data request and restarts polling, so data is requested without waiting
                    // a full interval.
                    if (value)
                    {
                        _canRequestMeasData = true;
                        CancelIfGetDataRunning();
                        SendRequest(true);
                        StartGetDataThread();
                    }
                    else
                    {
                        // Deselecting stops polling and tells listeners to clear this channel's
                        // graph, identified by name and group type.
                        CancelIfGetDataRunning();
                        _events.Publish(new ClearMsrmtGraph() { MeasName = this.ChannelInfo.Name, GroupType = _model.GroupType });
                    }
                }

                // These three notifications are raised on every assignment, even when the value
                // did not change; AreDelayOptionsVisible depends on IsSelected.
                OnPropertyChanged("AreDelayOptionsVisible");
                OnPropertyChanged("IsPlayChannel");
                OnPropertyChanged("IsSelected");
            }
        }

        public bool IsPlaying
        {
            get { return _model.IsPlaying; }
        }

        public bool AreDelayOptionsVisible
        {
            // Delay options show only for a selected channel whose model type is SPECTRUM_A.
            get { return IsSelected && _model.MeasurementType == SAPI_MEAS_TYPE.SPECTRUM_A; }
        }

        public override SAPI_GROUP_TYPE GroupType
        {
            get { return _model.GroupType; }
            set
            {
                if (value != _model.GroupType)
                {
                    _model.GroupType = value;
                }
            }
        }

        public bool IsPlayChannel
        {
            get { return _isPlayChannel; }
            // The setter does not store the value: it sends start or stop and shows or hides the
            // graph. Raising IsPlayChannel makes the binding read back the old field until
            // MsrmtRunningStatusChangedEvent reports the new state.
            set
            {
                if (value != _isPlayChannel)
                {
                    if (value)
                    {
                        PlayMeasurement();
                        IsHideGraph = false;
                    }
                    else
                    {
                        StopMeasurement();
                        IsHideGraph = true;
                    }

                    OnPropertyChanged("IsPlayChannel");
                }
            }
        }

        public override bool IsHideGraph
        {
            get { return _isHideGraph; }
            set
            {
                if (value != _isHideGraph)
                {
                    _isHideGraph = value;
                    OnPropertyChanged("IsHideGraph");
                }
            }
        }

        public RectangleF[] RTAGraphData { get; set; }

        /// <summary>
        /// Does nothing if the model already reports playing; otherwise it restarts polling (stop,
        /// then start) and sends SAPICmdMeasStart with the third argument true.
        /// </summary>
        public void PlayMeasurement()
        {
            // If already playing, don't play again.
            if (!_model.IsPlaying)
            {
                CancelIfGetDataRunning();
                StartGetDataThread();

                // Send command
                SAPICmdMeasStart cmd = new SAPICmdMeasStart();

                cmd.GroupTypeInput = _model.GroupType;
                cmd.MeasNameInput = this.ChannelInfo.Name;

                _commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
                _canRequestMeasData = true;
            }
        }

        /// <summary>
        /// The stop command is sent only while the model reports playing, but ClearMsrmtGraph is
        /// published in every case.
        /// </summary>
        public void StopMeasurement()
        {
            if (_model.IsPlaying)
            {
                CancelIfGetDataRunning();
                // Send command
                SAPICmdMeasStop cmd = new SAPICmdMeasStop();

                cmd.GroupTypeInput = _model.GroupType;
                cmd.MeasNameInput = this.ChannelInfo.Name;

                _commManager.SendSmaartRequest(cmd.CommandID, cmd, true);
                _canRequestMeasData = false;
            }

            _events.Publish(new ClearMsrmtGraph() { MeasName = this.ChannelInfo.Name, GroupType = _model.GroupType }); // Clean the graph
        }

        /// <summary>
        /// The setter leaves _model.Delay unchanged and asks the manager to set the delay. The
        /// getter keeps the old value until MeasurementSetDelayReply or MsrmtSetDelayFromNetwork
        /// for this channel writes the model.
        /// </summary>
        public float MeasurementDelay
        {
            get { return _model.Delay; }
            set
            {
                if (_model.Delay != value)
                {
                    _msrmtManager.SetDelay(ChannelInfo.Name, value);
                }
            }
        }

        /// <summary>
        /// Same request/reply pattern as MeasurementDelay: the manager is asked to change tracking,
        /// and MeasurementTrackDelayStateChanged later updates the model.
        /// </summary>
        public bool IsDelayTrackOn
        {
            get { return _model.DelayTrackState; }
            set
            {
                if (_model.DelayTrackState != value)
                {
                    _msrmtManager.TrackDelay(ChannelInfo.Name, value);
                }
            }
        }

        /// <summary>
        /// Read-only pass-through to the settings model; Handle(MsrmtDelaySettingsChanged)
        /// re-raises it when the settings dialog changes it.
        /// </summary>
        public double DelayChange
        {
            get { return _msrmtSettingsModel.DelayChange; }
        }

        /// <summary>
        /// An unselected channel only gets a warning. A selected one opens the find-delay dialog,
        /// and the measured delay is used only when the dialog returns true with IsInsertDelay set.
        /// </summary>
        public void FindDelay()
        {
            if (!IsSelected)
            {
                WPFMessageBox.Show(TeltaNexStrings.APP_NAME, "Please select the channel first", WPFMessageBoxButtons.Ok, WPFMessageBoxImage.Warning);
            }

            if (IsSelected)
            {
                _findDelayViewModel.Initialize(ChannelInfo.Name);
                bool? result = _windowGovernor.ShowDialog(_findDelayViewModel);

                if (result.HasValue && result.Value && _findDelayViewModel.IsInsertDelay)
                {
                    // Goes through the MeasurementDelay setter, so this sends a delay request
                    // rather than writing the model directly.
                    this.MeasurementDelay = _findDelayViewModel.MeasuredDelay;
                }
            }
        }

        /// <summary>
        /// This is the only place _isPlayChannel changes; messages that are null, have a blank name
        /// or name another channel are ignored.
        /// </summary>
        public void Handle(MsrmtRunningStatusChangedEvent message)
        {
            if (message != null &&
                !string.IsNullOrWhiteSpace(message.ChannelName) &&
                message.ChannelName.Equals(ChannelInfo.Name))
            {
                _isPlayChannel = message.IsPlaying;
                OnPropertyChanged("IsPlayChannel");
            }
        }

        public void OnMouseDoubleClick()
        {
            OpenInfoDialog();
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// For this channel's stop reply, clears the graph and asks for the group status; a null
        /// message or name is ignored.
        /// </summary>
        public void Handle(StopMeasMsgReply message)
        {
            if (message == null || message.MeasName == null || !message.MeasName.Equals(ChannelInfo.Name))
            {
                return;
            }

            _events.Publish(new ClearMsrmtGraph() { MeasName = this.ChannelInfo.Name, GroupType = _model.GroupType }); // Clean the graph
            _msrmtManager.RequestGroupStatus(_model.GroupType, _model.GroupName);
        }

        /// <summary>
        /// A start reply only triggers a group status request; the graph is not cleared.
        /// </summary>
        public void Handle(StartMeasMsgReply message)
        {
            if (message == null || message.MeasName == null || !message.MeasName.Equals(ChannelInfo.Name))
            {
                return;
            }

            _msrmtManager.RequestGroupStatus(_model.GroupType, _model.GroupName);
        }

        /// <summary>
        /// The reply's DelayOutput is written to the model directly, then MeasurementDelay is
        /// re-raised so the view shows it.
        /// </summary>
        public void Handle(MeasurementSetDelayReply message)
        {
            if (message != null && message.ChannelName == ChannelInfo.Name)
            {
                _model.Delay = message.DelayOutput;
                OnPropertyChanged("MeasurementDelay");
            }
        }

        public void Handle(MeasurementTrackDelayStateChanged message)
        {
            if (message != null && message.ChannelName == ChannelInfo.Name)
            {
                _model.DelayTrackState = message.IsTrackDelay;
                OnPropertyChanged("IsDelayTrackOn");
            }
        }

        public void Handle(MsrmtSetDelayFromNetwork message)
        {
            if (message != null && message.ChannelName == ChannelInfo.Name)
            {
                _model.Delay = message.DelayOutput;
                OnPropertyChanged("MeasurementDelay");
            }
        }

        /// <summary>
        /// Re-enables get-data requests on any such message, without checking which channel it
        /// names.
        /// </summary>
        public void Handle(UpdateMsrmtDisplayGraph message)
        {
            _canRequestMeasData = true;
        }

        public void Handle(MsrmtDelaySettingsChanged message)
        {
            OnPropertyChanged("DelayChange");
        }

        public void Delay_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // PMComponents' OnScreenKeypad is causing unhandled Click events to be sent for each Multiselect item
            //  Set the Handled flag so the Multiselect doesn't see the click and toggle its value
            // Only set handled for the spinner control, otherwise the context menu isn't come up with a right click
            if (sender == null || e == null)
            {
                // Both arguments are needed to test the control type and set Handled.
                return;
            }

            if (sender is NumericSpinnerWithScreenPad)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-raises the delay-related notifications without changing any state.
        /// </summary>
        public void RefreshProperties()
        {
            OnPropertyChanged("MeasurementDelay");
            OnPropertyChanged("AreDelayOptionsVisible");
            OnPropertyChanged("IsDelayTrackOn");
        }

        #region Private Methods

        /// <summary>
        /// Starts the timer only if it is not already enabled; callers pair it with
        /// CancelIfGetDataRunning to get a restart.
        /// </summary>
        private void StartGetDataThread()
        {
            // Don't start again if already running
            if (!_sendDataRequestTimer.Enabled)
            {
                _sendDataRequestTimer.Start();
            }
        }

        private void CancelIfGetDataRunning()
        {
            _sendDataRequestTimer.Stop();
        }

        /// <summary>
        /// Runs on a thread-pool thread. It sends a non-forced get-data request only when the
        /// channel is selected, playing and allowed to request, and live measurement is not off.
        /// </summary>
        private void GetDataTimerTick(object sender, ElapsedEventArgs e)
        {
            if (_stillWorking)
            {
                return;
            }

            try
            {
                _stillWorking = true;

                if (IsSelected && IsPlaying && _canRequestMeasData && !_msrmtManager.IsLiveMsrmtOff)
                {
                    SendRequest();
                }

            }
            catch (Exception ex)
            {
                // Explicitly trap exception, this method shouldn't exit with an exception and crash the app.
                TeltaNexLog.Log(0, logType.Error, logCategory.PMOnly, logPriority.Normal, DateTime.Now, "MeasurementGraphDataRequest",
                    ex.ToString());
            }
            finally
            {
                // Reset in finally so a failed tick does not block all later ticks.
                _stillWorking = false;
            }
        }

        /// <summary>
        /// Looks up the channel's group to read its magnitude and phase smoothing; if no group
        /// matches, nothing is sent. isForced goes through as the third argument: true from
        /// selection, false from timer ticks.
        /// </summary>
        private void SendRequest(bool isForced = false)
        {
            IMeasurementGroup group = null;
            if (!_msrmtManager.FindGroupByName(_model.GroupName, out group))
            {
                return; // Fail to find correct group name
            }

            SAPICmdMeasGetData cmd = new SAPICmdMeasGetData();
            cmd.GroupTypeInput = _model.GroupType;
            cmd.MeasNameInput = this.ChannelInfo.Name;
            cmd.DataTypeInput = _msrmtManager.TransferDataInput;
            cmd.MagSmoothInput = group.SelectedMagSmooth;
            cmd.PhaseSmoothInput = group.SelectedPhaseSmooth;
            cmd.SpecBandInput = _msrmtManager.SpecBand;

            _commManager.SendSmaartRequest(cmd.CommandID, cmd, isForced);
        }

        #endregion
    }
}
