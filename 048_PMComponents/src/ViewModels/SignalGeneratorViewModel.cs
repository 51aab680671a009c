/*
 * Connects the signal generator panel to amplifier channels and saves and restores channel
 * settings around mode changes. Setting Mode, IsGeneratorActive, Attenuation or Frequency writes
 * the value to every channel reached from the surface's speakers, circuits and associated
 * bandpasses. Handle reacts to the state-machine modes subscribed in the constructor. On one
 * connect path it saves fader, mute, load-monitoring and DPDA max-gain values and forces test
 * levels. On the matching disconnect path it writes the saved values back. Attenuation changes are
 * logged once per burst through a 500 ms DispatcherTimer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Utilities;
using IEventAggregator = Caliburn.Micro.IEventAggregator;
using System;
using System.Windows.Threading;
using PMComponents.Interfaces;

namespace PMComponents.ViewModels
{
	/// <summary>
	/// Signal generator view model for Speaker Management application.
	/// </summary>
	public class SignalGeneratorViewModel : ISignalGeneratorViewModel, IHandleModeChanged<IModeChangedMessage>, INotifyPropertyChanged
	{
		#region Nested classes
		/// <summary>
		/// Dictionary key for one channel of one device. Two keys are equal when their node address
		/// and channel match, so a second save for the same pair can be detected.
		/// </summary>
		private class InputRouterCompositeKey
		{
			public InputRouterCompositeKey(ushort nodeAddress, int channel)
			{
				NodeAddress = nodeAddress;
				Channel = channel;
			}

			private ushort NodeAddress { get; set; }
			private int Channel { get; set; }

			/// <summary>
			/// Multiplication binds tighter than XOR, so this is 2 ^ (address hash * 3) ^ channel
			/// hash. For example, address 4 and channel 1 give 2 ^ 12 ^ 1 = 15.
			/// </summary>
			public override int GetHashCode()
			{
				return 2 ^ NodeAddress.GetHashCode() * 3 ^ Channel.GetHashCode();
			}

			/// <summary>
			/// Compares with the private properties, which is allowed because both objects are the
			/// same nested class. Any other type, or null, returns false.
			/// </summary>
			public override bool Equals(object obj)
			{
				InputRouterCompositeKey otherKey = obj as InputRouterCompositeKey;
				return otherKey != null && otherKey.Channel == Channel && otherKey.NodeAddress == NodeAddress;
			}
		}

		/// <summary>
		/// Holds the outer fader and outer mute values that a channel had before
		/// MakeInputRouterAudible overwrote them.
		/// </summary>
		private class InputRouterCompositeValue
		{
			private readonly object _faderValue;
			private readonly object _muteValue;

			public InputRouterCompositeValue(object faderValue, object muteValue)
			{
				_faderValue = faderValue;
				_muteValue = muteValue;
			}

			public object FaderValue
			{
				get { return _faderValue; }
			}

			public object MuteValue
			{
				get { return _muteValue; }
			}
		}

        /// <summary>
        /// Key for a saved monitor parameter: device address, channel and parameter type. All three
        /// must match for equality.
        /// </summary>
        private class MonitorStateVariableKey
        {
            private readonly ushort _nodeAddress;
            private readonly int _channel;
            private readonly PMMonitorParameterType _parameterType;

            public MonitorStateVariableKey(ushort nodeAddress, int channel, PMMonitorParameterType mpt)
            {
                _nodeAddress = nodeAddress;
                _channel = channel;
                _parameterType = mpt;
            }

            private ushort NodeAddress { get { return _nodeAddress; } }
            private int Channel { get { return _channel; } }
            private PMMonitorParameterType ParameterType { get { return _parameterType; } }

            /// <summary>
            /// Same XOR-of-products scheme as InputRouterCompositeKey, with the parameter type's
            /// hash times 5 as a third term.
            /// </summary>
            public override int GetHashCode()
            {
                return 2 ^ _nodeAddress.GetHashCode() * 3 ^ _channel.GetHashCode() * 5 ^ _parameterType.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                MonitorStateVariableKey otherKey = obj as MonitorStateVariableKey;
                return otherKey != null && otherKey.Channel == _channel && otherKey.NodeAddress == _nodeAddress && otherKey.ParameterType == _parameterType;
            }
        }
		#endregion

        private readonly ISurface _surface;

		#region Constants
		private const SignalGenerationMode DefaultMode = SignalGenerationMode.Pink;
		private const bool DefaultEnabled = false;
		/// <summary>
		/// Also serves as MinAttenuation, so the default output level is the lowest level the clamp
		/// allows.
		/// </summary>
		private const double DefaultAttenuation = -100;
		private const double DefaultFrequency = 1000;
		private const byte TestModeFaderValue = 160;    // = 10dB.
		private const byte TestModeMuteValue = 0;       // = unmute.
		/// <summary>
		/// Level that DoubleClickHandler applies. It lies inside the -100 to 20 clamp range, so it
		/// is stored unchanged.
		/// </summary>
		private const double DoubleClickAttenuationValue = -30;
		#endregion

		#region Fields
		private SignalGenerationMode _mode;
		private bool _isGeneratorActive;
		private double _attenuation;
		private double _frequency;
		private bool _isFrequencyEnabled;

		private readonly IStateMachine _stateMachine;
		private readonly IWindowGovernor _windowGoverner;
		private readonly IGoOnlineAlertViewModel _goOnlineAlertViewModel;
		private readonly IMuteMediator _muteMediator;
		private readonly IPMVenueItemMediator _pmVenueItemMediator;
		/// <summary>
		/// Original fader and mute per device channel, written on the first MakeInputRouterAudible
		/// call only. Handle clears it after the restore loop for the same mode change.
		/// </summary>
		private readonly Dictionary<InputRouterCompositeKey, InputRouterCompositeValue> _inputRouterDictionary = new Dictionary<InputRouterCompositeKey, InputRouterCompositeValue>();
		/// <summary>
		/// Load-monitoring values saved before being forced. Each save replaces the earlier entry,
		/// and restore leaves the entry in place.
		/// </summary>
		private readonly Dictionary<MonitorStateVariableKey, object> _monitorVariableMap = new Dictionary<MonitorStateVariableKey, object>();
        /// <summary>
        /// Static, so it is shared by every instance of this view model. Each device address holds
        /// at most one saved max gain until RestoreMaxGainOnDPDA removes it.
        /// </summary>
        private static readonly Dictionary<ushort, object> _DPDAmaxGainSavedValues = new Dictionary<ushort, object>();
		/// <summary>
		/// True only while the constructor applies defaults. The IsGeneratorActive and Attenuation
		/// setters use it to skip logging and the log timer.
		/// </summary>
		private bool _isInitializing = true;
		/// <summary>
		/// Debounce timer: each attenuation change restarts it, and it fires 500 ms after the last
		/// change.
		/// </summary>
		private DispatcherTimer _attenuationLogTimer;
		/// <summary>
		/// Attenuation before the first change of the current burst, so the log shows the start and
		/// end of the whole burst.
		/// </summary>
		private double _attenuationStartValue;
		private bool _isAttenuationChanging;
		#endregion
        /// <summary>
        /// Signal generator view model constructor - set defaults.
        /// </summary>
        /// <param name="stateMachine">state machine instance</param>
        /// <param name="commonRemoteFactory">common remote factory instance</param>
        /// <param name="surface">surface instance</param>
        /// <param name="windowGoverner">window governor instance</param>
        /// <param name="goOnlineAlertViewModel">go online alert instance</param>
        /// <param name="events">event aggregator instance</param>
        /// <param name="muteMediator">mute mediator instance</param>
        /// <param name="pmVenueItemMediator">venue item mediator instance</param>
        public SignalGeneratorViewModel(IStateMachine stateMachine, ICommonRemoteFactory commonRemoteFactory, ISurface surface, IWindowGovernor windowGoverner, IGoOnlineAlertViewModel goOnlineAlertViewModel, IEventAggregator events, IMuteMediator muteMediator, IPMVenueItemMediator pmVenueItemMediator)
        {
            GuardClause.Confirm("SignalGeneratorViewModel", stateMachine, commonRemoteFactory, surface, windowGoverner, goOnlineAlertViewModel, events, muteMediator, pmVenueItemMediator);

            _stateMachine = stateMachine;
            _surface = surface;
            _windowGoverner = windowGoverner;
            _goOnlineAlertViewModel = goOnlineAlertViewModel;
            _muteMediator = muteMediator;
            _pmVenueItemMediator = pmVenueItemMediator;

            // Handle must be registered before any mode message arrives. The five state-machine
            // subscriptions match the modes that Handle tests for.
            events.Subscribe(this);
            _stateMachine.Subscribe(this, PMOnlineControl.Online);
            _stateMachine.Subscribe(this, PMOnlineControl.Connecting);
            _stateMachine.Subscribe(this, PMModeFunctions.DoSyncReMute);
            _stateMachine.Subscribe(this, PMRunShow.Run);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.ConfigDiscovery);

            DoubleClickCommand = new RelayCommand(DoubleClickHandler);
            
            // The tick handler must be attached before RestoreDefaultValues runs, although during
            // construction the setters do not start the timer.
            _attenuationLogTimer = new DispatcherTimer();
            _attenuationLogTimer.Interval = TimeSpan.FromMilliseconds(500);
            _attenuationLogTimer.Tick += OnAttenuationLogTimerTick;

            // Runs while _isInitializing is still true. The fields start at their type defaults,
            // so Attenuation moves from 0 to -100 and is sent to every associated channel.
            RestoreDefaultValues();
            _isInitializing = false;
        }

		/// <summary>
		/// Restores the default value of signal generator's parameter.
		/// </summary>
		private void RestoreDefaultValues()
		{
			// Each setter pushes a value to the channels only when it differs from the current
			// one. Calling this again pushes just the values that were changed since.
			Mode = DefaultMode;
			IsGeneratorActive = DefaultEnabled;
			Attenuation = DefaultAttenuation;
			Frequency = DefaultFrequency;
		}

		#region ISignalGeneratorViewModel control properties
		/// <summary>
		/// Gets or sets the SignalGenerationMode property - this is the menu binding.
		/// </summary>
		public SignalGenerationMode Mode
		{
			get { return _mode; }

			set
			{
				if(_mode != value)
				{
					_mode = value;
					// Hardware is updated before listeners are told, so bindings reading back see
					// channels already switched.
					ForAllAssociatedChannels(UpdateSignalGeneratorMode, value);
					NotifyOfPropertyChanged();
                    // The frequency control is only enabled in Sine mode. The getter is read after
                    // _mode is assigned, so it reflects the new value.
                    IsFrequencyEnabled = (Mode == SignalGenerationMode.Sine);

                    string logData = _mode.ToString();
                    HLogger.Information("Signal generator mode changed to: " + logData, "SignalGenrator");
				}
			}
		}

		/// <summary>
		/// Gets or sets the IsGeneratorActive property. This is the control checkbox binding.
		/// </summary>
		public bool IsGeneratorActive
		{
			get { return _isGeneratorActive; }
            set
            {
                if (_isGeneratorActive != value)
			    {
				    _isGeneratorActive = value;

                    var logData = _isGeneratorActive ? "ON" : "OFF";
                    // UpdateSignalGeneratorActive picks the enable variable by the current Mode,
                    // so Mode should already hold the intended mode when this is toggled.
                    ForAllAssociatedChannels(UpdateSignalGeneratorActive, value);
                    NotifyOfPropertyChanged();

                    // Suppresses the log line for the constructor's default assignment.
                    if (!_isInitializing)
                    {
                        HLogger.Information("Test System signal generator toggled: " + logData, "SignalGenrator");
                    }
			    }
            }
		}

		/// <summary>
		/// Gets the dB value of the maximum attenuation.
		/// </summary>
		public double MaxAttenuation { get { return 20; } }

		/// <summary>
		/// Gets the dB value of the minimum attenuation.
		/// </summary>
		public double MinAttenuation { get { return DefaultAttenuation; } }

		/// <summary>
		/// Gets or sets the dB value of the signal generator's output. The permitted
		/// range of values is bounded with MaxAttenuation and MinAttenuation.
		/// </summary>
		public double Attenuation
		{
			get { return _attenuation; }

		    set
		    {
		        var oldValue = _attenuation;

		        // Clamps to the range -100 to 20. For example, 35 is stored as 20 and -150 as
		        // -100.
		        if (value < MinAttenuation)
		        {
		            _attenuation = MinAttenuation;
		        }
		        else if (value > MaxAttenuation)
		        {
		            _attenuation = MaxAttenuation;
		        }
		        else
		        {
		            _attenuation = value;
		        }

		        // Compared after clamping, so a value already at a bound (for example 30 when at
		        // 20) causes no channel write, notification or log.
		        if (oldValue != _attenuation)
		        {
		            ForAllAssociatedChannels(UpdateSignalGeneratorAttenuation, _attenuation);
		            NotifyOfPropertyChanged();
                    
                    if (!_isInitializing)
                    {
                        // Only the first change in a burst records the start value. Later changes
                        // keep it until the timer tick resets the flag.
                        if (!_isAttenuationChanging)
                        {
                            _attenuationStartValue = oldValue;
                            _isAttenuationChanging = true;
                        }
                        
                        // Stop then Start restarts the 500 ms interval. A drag from -30 to -20
                        // through many values gives one log line, -30.0 dB -> -20.0 dB, half a
                        // second after the last step.
                        _attenuationLogTimer.Stop();
                        _attenuationLogTimer.Start();
                    }
		        }
		    }
		}

        /// <summary>
        /// Fires once per quiet period. Stopping the timer first keeps it from ticking again
        /// without a new change.
        /// </summary>
        private void OnAttenuationLogTimerTick(object sender, EventArgs e)
        {
            _attenuationLogTimer.Stop();
            
            if (_isAttenuationChanging)
            {
                HLogger.Information($"Signal generator attenuation changed: {_attenuationStartValue:F1} dB -> {_attenuation:F1} dB", "SignalGenrator");
                _isAttenuationChanging = false;
            }
        }        

		/// <summary>
		/// Sent to every associated channel whenever it changes. Unlike Attenuation, it has no
		/// clamp and no initialization guard on logging.
		/// </summary>
		public double Frequency
		{
			get { return _frequency; }
			set
			{
				if (_frequency != value)
				{
				    double oldValue = _frequency;
					_frequency = value;
					ForAllAssociatedChannels(UpdateSignalGeneratorFrequency, value);
					NotifyOfPropertyChanged();
                    HLogger.Information($"Signal generator frequency changed: {oldValue:F0} Hz -> {_frequency:F0} Hz", "SignalGenrator");
				}
			}
		}

		/// <summary>
		/// Raises a change notification on every set, even when the value is unchanged.
		/// </summary>
		public bool IsFrequencyEnabled
		{
			get { return _isFrequencyEnabled; }
			set
			{
				_isFrequencyEnabled = value;
				NotifyOfPropertyChanged();
			}
		}
		#endregion /// ISignalGeneratorViewModel control properties

		#region IVMSignalGenerator additional properties
		/// <summary>
		/// Gets if app is in Signal Generator test mode. Required by SignalGenerator.xaml view.
		/// </summary>
		public bool IsInGeneratorMode { get { return MuteMediator.Instance.IsInSignalGeneratorMode; } }

		/// <summary>
		/// Gets the collection command handler for double-click event reset.
		/// </summary>
		public ICommand DoubleClickCommand { get; private set; }

		/// <summary>
		/// Implements IVMSignalGenerator interface "DoubleClickCommand" handler.
		/// Resets selected attenuation value to a fixed level.
		/// </summary>
		/// <param name="obj">object from the caller</param>
		private void DoubleClickHandler(object obj)
		{
			// Goes through the Attenuation setter, so the value is clamped, pushed to channels and
			// included in debounced logging.
			Attenuation = DoubleClickAttenuationValue;
		}

		#endregion /// IVMSignalGenerator additional properties

		#region Methods
		#region Helper methods

		/// <summary>
		/// Common shape of the per-channel writers, so ForAllAssociatedChannels and UpdateChannel
		/// can apply any of them to the main and linked channels alike.
		/// </summary>
		private delegate void UpdateParameterMethod(Node device, int channelNumber, object newValue);

		/// <summary>
		/// Sets the generator mode on one channel. A device that is not an IDoSignalGeneration is
		/// skipped after the cast.
		/// </summary>
		private void UpdateSignalGeneratorMode(Node device, int channelNumber, object newValue)
		{
			IDoSignalGeneration signalGenDevice = device as IDoSignalGeneration;
			var mode = (SignalGenerationMode)newValue;

			if(signalGenDevice == null)
			{
				return;
			}

			var sgMode = signalGenDevice.GetSigGenMode(channelNumber, mode);

			// A variable with unit strings takes the mode as an integer index. Otherwise it is
			// treated as an on/off switch driven by IsGeneratorActive.
			if (sgMode.UnitStrings != null)
			{
				sgMode.SetValue(this, (int)mode);

				// When leaving Sine on a device whose Sine variable is separate from the mode
				// variable, that Sine variable is set to 0. When both are the same variable, the
				// mode value just written is kept.
				if(mode != SignalGenerationMode.Sine)
				{
					StateVariable sgSine = signalGenDevice.GetSigGenMode(channelNumber, SignalGenerationMode.Sine);

					if(sgSine != sgMode)
					{
                        sgSine.SetValue(this, 0);
					}
				}
			}
			else
			{
				// The variable that GetSigGenEnable returns for the Off mode is always set to 0 in
				// this branch.
				sgMode.SetValue(this, IsGeneratorActive ? 1 : 0);
				StateVariable sgSine = signalGenDevice.GetSigGenEnable(channelNumber, SignalGenerationMode.Off);
				sgSine.SetValue(this, 0);
			}
		}

		/// <summary>
		/// Updates the frequency of signal generator.
		/// </summary>
		/// <param name="device">SpeakerManagement device object</param>
		/// <param name="channelNumber">channel to update</param>
		/// <param name="newValue">new frequency</param>
		private void UpdateSignalGeneratorFrequency(Node device, int channelNumber, object newValue)
		{
			IDoSignalGeneration signalGenDevice = device as IDoSignalGeneration;
		    double newFrequency = (double) newValue;

			if(signalGenDevice == null)
			{
				return;
			}

            // The frequency variable is fetched without a channel number, so linked channels
            // rewrite the same variable with the same value.
            StateVariable sgFreq = signalGenDevice.GetSigGenFrequency();
            sgFreq.SetValue(this, newFrequency);
		}

		/// <summary>
		/// Updates the signal generator on/off state.
		/// </summary>
		/// <param name="device">SpeakerManagement device object</param>
		/// <param name="channelNumber">channel to update</param>
		/// <param name="newValue">new on/off state</param>
		private void UpdateSignalGeneratorActive(Node device, int channelNumber, object newValue)
		{
			IDoSignalGeneration signalGenDevice = device as IDoSignalGeneration;
		    bool isEnabled = (bool) newValue;
			// Mode is read here, so the enable variable for the current generation mode is the one
			// switched.
			SignalGenerationMode mode = Mode;

			if (signalGenDevice == null)
			{
				return;
			}

			var sgEnable = signalGenDevice.GetSigGenEnable(channelNumber, mode);
			sgEnable.SetValue(this, isEnabled ? 1 : 0);
		}

		/// <summary>
		/// Updates the signal generator's attenuation.
		/// </summary>
		/// <param name="device">SpeakerManagement device object</param>
		/// <param name="channelNumber">channel to update</param>
		/// <param name="newValue">new attenuation</param>
		private void UpdateSignalGeneratorAttenuation(Node device, int channelNumber, object newValue)
		{
			IDoSignalGeneration signalGenDevice = device as IDoSignalGeneration;
			
			if (signalGenDevice == null)
			{
				return;
			}

            StateVariable sgA = signalGenDevice.GetSigGenAttenuation(channelNumber, Mode);
			// The attenuation is given in dB, so it is converted to the variable's raw value
			// before being written, unlike frequency, which is written as given.
			sgA.SetValue(this, sgA.UnitValueToValue((double)newValue));
		}

		/// <summary>
		/// Sets the signal generator state for a bandpass.
		/// </summary>
		/// <param name="bandpass">bandpass object</param>
		/// <param name="status">status to set</param>
		public void SetSignalGenerationForBandpass(IBandpass bandpass, bool status)
		{
			// Applies only to this bandpass's channel and its linked channels, with the same
			// association and device checks as a full sweep.
			UpdateChannel(UpdateSignalGeneratorActive, status, true, bandpass);
		}

		/// <summary>
		/// Walks every speaker collection on the surface, then each circuit that has an associated
		/// bandpass, then each of its bandpasses. Callers in this class keep the default of true,
		/// so devices without signal generation are skipped.
		/// </summary>
		private void ForAllAssociatedChannels(UpdateParameterMethod updateMethod, object newValue, bool checkForSignalGenerator=true)
		{
			foreach(ISurfaceObject so in _surface.SurfaceObjects)
			{
				SpeakerCollectionBaseViewModel speaker = so as SpeakerCollectionBaseViewModel;
				if (speaker != null)
				{
					foreach(ICircuit circuit in speaker.GetCircuits())
					{
						if(circuit.HasAssociatedBandpass)
						{
							foreach(IBandpass bandpass in circuit.Bandpasses)
							{
								UpdateChannel(updateMethod, newValue, checkForSignalGenerator, bandpass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing for an unassociated bandpass or one whose associated bandpass is not
		/// channel data.
		/// </summary>
		private static void UpdateChannel(UpdateParameterMethod updateMethod, object newValue, bool checkForSignalGenerator, IBandpass bandpass)
		{
			if(bandpass.IsAssociated)
			{
				var channelData = bandpass.AssociatedBandpass as IChannelData;
				if(channelData == null)
				{
					return;
				}

				Node device = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);

				// With the check turned off, a device without signal generation still reaches
				// updateMethod. The writers in this class return early for such a device.
				if (checkForSignalGenerator && !(device is IDoSignalGeneration))
				{
					return;
				}

				updateMethod(device, channelData.ChannelNumber, newValue);
				// Linked channels get the same value after the main channel, so a linked pair
				// never keeps different generator settings.
				if(channelData.HasLinkedChannels)
				{
					foreach (int channel in channelData.LinkedChannels)
					{
						updateMethod(device, channel, newValue);
					}
				}
			}
		}

		/// <summary>
		/// Raises and unmutes the amp's outer fader, saving the previous values.
		/// </summary>
		private void MakeInputRouterAudible(Node device, int channelNumber)
		{
			StateVariable faderVariable = PMAmplifierSVTableBasic.GetMonitorParameter(device, channelNumber, PMMonitorParameterType.PMouterFader);
			StateVariable muteVariable = PMAmplifierSVTableBasic.GetMonitorParameter(device, channelNumber, PMMonitorParameterType.PMOuterMute);

			if(faderVariable == null || muteVariable == null)
			{
				return;
			}

			// Saves the values read before forcing the test fader and mute. A second call for the
			// same channel keeps the first saved values rather than the forced ones.
			var key = new InputRouterCompositeKey(device.Address, channelNumber);
			var value = new InputRouterCompositeValue(faderVariable.Value, muteVariable.Value);
			// Only the first saved value for this device address and channel is kept, for
			// example when a channel is entered twice before the dictionary is cleared on leaving
			// online mode.
			if (!_inputRouterDictionary.ContainsKey(key))
			{
				_inputRouterDictionary.Add(key, value);
			}
			faderVariable.SetValue(this, TestModeFaderValue);    // Value = 160 = 10dB -> (-80 + ~10)
			muteVariable.SetValue(this, TestModeMuteValue);     // = unmute.
		}

		/// <summary>
		/// Restores any previously masked input router value from test mode entry.
		/// </summary>
		/// <param name="device">SpeakerManagement device object</param>
		/// <param name="channelNumber">channel</param>
		private void RestoreInputRouterValue(Node device, int channelNumber)
		{
			StateVariable faderVariable = PMAmplifierSVTableBasic.GetMonitorParameter(device, channelNumber, PMMonitorParameterType.PMouterFader);
			StateVariable muteVariable = PMAmplifierSVTableBasic.GetMonitorParameter(device, channelNumber, PMMonitorParameterType.PMOuterMute);

			if (faderVariable == null || muteVariable == null)
			{
				return;
			}

			// When this method is called independently, the dictionary key might not exist.
			// This could occur when normal offline Ctrl-T toggling, user does not do an online Ctrl-T toggle.
            var key = new InputRouterCompositeKey(device.Address, channelNumber);
            // Asserts that a saved entry exists, then restores only when one does. The entry is
            // not removed here: Handle clears the whole dictionary after its restore loop.
            TelnetLog.Assert(_inputRouterDictionary.ContainsKey(key));
			
			if(_inputRouterDictionary.ContainsKey(key))
			{
				InputRouterCompositeValue originalValue = _inputRouterDictionary[key];
				faderVariable.SetValue(this, originalValue.FaderValue);
				muteVariable.SetValue(this, originalValue.MuteValue);
			}
		}

		/// <summary>
		/// Only devices with these two class IDs are changed. Both input insert parameters of
		/// channel 1 get the unit string "Custom".
		/// </summary>
		private void ResetVRackInputSources(Node device)
		{
			if(device.ClassID == 76 || device.ClassID == 140)
			{
				StateVariable inputA = PMAmplifierSVTableBasic.GetMonitorParameter(device, 1, PMMonitorParameterType.PMInput1InsertID);
				StateVariable inputB = PMAmplifierSVTableBasic.GetMonitorParameter(device, 1, PMMonitorParameterType.PMInput2InsertID);
                inputA.SetUnitString(eSvUnits.eUnits, "Custom");
                inputB.SetUnitString(eSvUnits.eUnits, "Custom");
            }
		}

        /// <summary>
        /// Talvato DPDA hardware has a configurable outer SPL limit power setting that uses maxGain to determine the limit.
        /// The 3dB has to be removed before running continuous + DPDA max power.
        /// </summary>
        /// <param name="device"></param>
		private void SaveAndSetMaxGainOnDPDA(Node device)
		{
		    StateVariable maxGain;
            GetMaxGainOfDPDA(device, out maxGain);
            
		    // A device that already has a saved value is left alone. Handle calls this once per
		    // channel, so only the first channel of a device saves and overwrites max gain.
		    if(maxGain == null || _DPDAmaxGainSavedValues.ContainsKey(device.Address))
            {
		        return;
            }

		    // The value is saved before it is overwritten, so RestoreMaxGainOnDPDA can write it
		    // back.
		    _DPDAmaxGainSavedValues.Add(device.Address, maxGain.Value);
            maxGain.SetValue(null, 0xF0);
        }

        /// <summary>
        /// Writes the saved max gain back once per device and then removes the entry, so calls for
        /// the device's other channels return early.
        /// </summary>
        private void RestoreMaxGainOnDPDA(Node device)
        {
            StateVariable maxGain;
            TELTANEX.VALRIBEX.Storage.Object dpdaOut = GetMaxGainOfDPDA(device, out maxGain);

            if (maxGain == null || !_DPDAmaxGainSavedValues.ContainsKey(device.Address))
            {
                return;
            }

            StateVariable maxGainOut = dpdaOut.StateVariables[2];
            var storedGainValue = _DPDAmaxGainSavedValues[device.Address];

            // Both sides are compared in units. For example, if the output variable reads 6 and
            // the saved max gain converts to 3, the output is lowered to the saved value before
            // max gain is restored.
            if (maxGainOut.UnitValue > maxGain.ValueToUnitValue(storedGainValue))
            {
                maxGainOut.SetValue(this, storedGainValue);
            }
            
            // A non-null maxGain means dpdaOut was found, so the dpdaOut access above cannot see
            // null.
            maxGain.SetValue(this, storedGainValue);
            _DPDAmaxGainSavedValues.Remove(device.Address);
        }

        /// <summary>
        /// Returns null, with maxGain null, when the product is not a DPDA powered input or the
        /// object is not found at that address. Otherwise it returns the object and its max-gain
        /// variable.
        /// </summary>
        private TELTANEX.VALRIBEX.Storage.Object GetMaxGainOfDPDA(Node device, out StateVariable maxGain)
        {
            maxGain = null;
            SpeakerModel amp = new SpeakerModel(device.ProductName);
            
            //must be DPDA Basic, else exit
            if (amp.PoweredInput != PoweredInput.DPDA)
            {
                return null;
            }

            IQNetAddress address = new IQNetAddress(device.Address, 1509120u);
            TELTANEX.VALRIBEX.Storage.Object dpdaOut = device.FindObjectByAddress(address);

            if (dpdaOut != null)
            {
                maxGain = dpdaOut.StateVariables[9];
            }

            return dpdaOut;
        }
        
		/// <summary>
		/// Gain Structure V3 requires the LOAD_MONITORING_ENABLE parameter to be set.
		/// </summary>
		public void SaveAndSetIndividualLoadMonitoring(Node device, int chNum, object newValue)
		{
			StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IndividualLoadMonitoring);
		    if (sv == null)
		    {
		        return;
		    }

            var key = new MonitorStateVariableKey(device.Address, chNum, PMMonitorParameterType.IndividualLoadMonitoring);
            // The indexer replaces any saved value, so the value kept is the one read at the most
            // recent call.
            _monitorVariableMap[key] = sv.Value;
            sv.SetValue(this, newValue);
		}

        /// <summary>
        /// Gain Structure V3 requires the LOAD_MONITORING_ENABLE parameter to be reseted.
        /// </summary>
        public void RestoreIndividualLoadMonitoring(Node device, int chNum)
        {
            StateVariable sv = PMAmplifierSVTableBasic.GetMonitorParameter(device, chNum, PMMonitorParameterType.IndividualLoadMonitoring);
            
            if (sv == null)
            {
                return;
            }

            var key = new MonitorStateVariableKey(device.Address, chNum, PMMonitorParameterType.IndividualLoadMonitoring);
            
            // Restores only when a value was saved for this device, channel and parameter. The map
            // entry stays in place afterward.
            if (_monitorVariableMap.ContainsKey(key))
            {
                object oldValue = _monitorVariableMap[key];
                sv.SetValue(this, oldValue);
            }
        }
		#endregion /// Helper methods

		#region event handlers
		/// <summary>
		/// Turns the incoming mode message into seven flags: entering or leaving Online, entering
		/// or leaving Run, entering Connecting, and entering or leaving DoSyncReMute. It then walks
		/// every associated channel and applies the saves or restores that those flags select.
		/// </summary>
		public void Handle(IModeChangedMessage modeChange)
		{
			IModeEnteringMessage modeEntering = modeChange as IModeEnteringMessage;
			IModeLeavingMessage modeLeaving = modeChange as IModeLeavingMessage;
			
            bool offlineConnected = (modeEntering != null && modeEntering.CallingMode.Equals(PMOnlineControl.Online));
			bool offlineDisconnected = (modeLeaving != null && modeLeaving.CallingMode.Equals(PMOnlineControl.Online));

			bool onlineConnected = (modeEntering != null && modeEntering.CallingMode.Equals(PMRunShow.Run));
			bool onlineDisconnected = (modeLeaving != null && modeLeaving.CallingMode.Equals(PMRunShow.Run));

			bool onlineAttemptingConnection = (modeEntering != null && modeEntering.CallingMode.Equals(PMOnlineControl.Connecting));

			bool inTestMode = (modeEntering != null && modeEntering.CallingMode.Equals(PMModeFunctions.DoSyncReMute));
			bool isQuitting = (modeLeaving != null && modeLeaving.CallingMode.Equals(PMModeFunctions.DoSyncReMute));
			
            // The per-channel sweep runs only when at least one flag is set. The non-short-circuit
            // operators evaluate every flag, which costs nothing for plain bools.
            if(offlineConnected | offlineDisconnected | onlineConnected | onlineDisconnected | onlineAttemptingConnection | inTestMode | isQuitting)
			{
				NodeCollectionManager manager = NodeCollectionManager.Instance;
				foreach (ISurfaceObject so in _surface.SurfaceObjects)
				{
					SpeakerCollectionBaseViewModel speaker = so as SpeakerCollectionBaseViewModel;
					if(speaker != null)
					{
						foreach(ICircuit circuit in speaker.GetCircuits())
						{
							if(circuit.HasAssociatedBandpass)
							{
								foreach(IBandpass band in circuit.Bandpasses)
								{
									var id = band.AssociatedBandpass as IChannelData;
									if(id != null)
									{
										Node device = manager.GetNodeByKey(id.DeviceKey);
										bool isSignalGenerationDevice = device is IDoSignalGeneration;
										// The main channel and every linked channel get the same
										// save or restore, so a linked pair is handled as one.
										var channels = new List<int> { id.ChannelNumber };
										if(id.HasLinkedChannels)
										{
											channels.AddRange(id.LinkedChannels);
										}

										foreach(int chNum in channels)
										{
											// Restores run before the saves in the block below. A
											// message that only leaves Online never reaches the
											// save block.
											if (offlineDisconnected)
											{
												RestoreInputRouterValue(device, chNum);
												RestoreMaxGainOnDPDA(device);
											}

											// Router, generator-mode and DPDA changes happen only
											// when entering Online. Load monitoring is forced on
											// for both Online and Run.
											if(offlineConnected | onlineConnected)
											{
												if (offlineConnected)
												{
													MakeInputRouterAudible(device, chNum);

													if (isSignalGenerationDevice)
													{
														UpdateSignalGeneratorMode(device, chNum, Mode);
													}

													SaveAndSetMaxGainOnDPDA(device);
												}

												SaveAndSetIndividualLoadMonitoring(device, chNum, 1);
											}

											// Load monitoring is restored when leaving either
											// Online or Run, matching the two entry paths that
											// forced it.
											if (offlineDisconnected | onlineDisconnected)
											{
												RestoreIndividualLoadMonitoring(device, chNum);
											}
										}

										// Runs once per bandpass, outside the channel loop,
										// because ResetVRackInputSources always works on channel 1
										// of the device.
										if(onlineAttemptingConnection)
										{
											ResetVRackInputSources(device);
										}
									}
								}
							}
						}
					}
				}
			}
			
            if (offlineDisconnected)
			{
				// Must come after the restore loop, which still reads the saved router values.
				_inputRouterDictionary.Clear();
				IsGeneratorActive = false;
			}

			// Runs after the sweep. Defaults go through the setters, and _isInitializing is now
			// false, so the changed values are pushed to channels and logged.
			if(offlineConnected)
			{
				RestoreDefaultValues();
			}
			
            // Entering or leaving DoSyncReMute turns the generator off and leaves mode, level and
            // frequency unchanged.
            if(inTestMode | isQuitting)
			{
				// In test mode, only restore active state.
				IsGeneratorActive = false;
			}

		    // The alert is offered only on entering ConfigDiscovery straight from ConfigUpdate
		    // while the node manager reports that devices do not match.
		    if (modeEntering != null &&
		        modeEntering.CallingMode.Equals(PMPreShowWorkflow.ConfigDiscovery) &&
		        modeEntering.ModesLeaving.Contains(PMPreShowWorkflow.ConfigUpdate) &&
		        !NodeCollectionManager.Instance.MatchingDevices)
		    {
		        TryDisplayGoOnlineAlertWindow();
		    }

			// Sent on every message because IsInGeneratorMode reads MuteMediator.Instance and has
			// no change notification of its own.
			NotifyOfPropertyChanged("IsGeneratorActive");
			NotifyOfPropertyChanged("IsInGeneratorMode");
		}

		/// <summary>
		/// Shows the go-online alert, sends parameters for the venue's circuitable containers, then
		/// applies or skips a global mute according to the alert's CanMute.
		/// </summary>
		private void TryDisplayGoOnlineAlertWindow()
		{
		    HLogger.Information("Connect button clicked - displaying Go Online alert window", "Connect");

			_windowGoverner.ShowDialog(_goOnlineAlertViewModel);

            AmpChannelInfoUtility.SendParameters(_pmVenueItemMediator.CircuitableContainers, 3);

			// The mute is applied only when the surface can list all its associated bandpasses.
			// Otherwise the else branch logs that mute states were left unchanged.
			var surfaceMuteable = _surface as IHaveAllBandpasses;
			if (_goOnlineAlertViewModel.CanMute && surfaceMuteable != null)
			{
                HLogger.Information("Applying mute to all bandpasses as per user selection", "Connect");
                // Bandpass linking, associated mute and speaker actions are suspended while each
                // associated bandpass is muted, and they resume when the using scope ends.
                using(new SuspendAction(SuspendAction.SuspendActionType.BandpassLinking | SuspendAction.SuspendActionType.AssociatedMute | SuspendAction.SuspendActionType.Speakers))
                {
                    surfaceMuteable.GetAllAssociatedBandpasses().Apply(bp => bp.SetMuteValue(true));
                }
                // Called once after all bandpasses are muted rather than once per bandpass.
                _muteMediator.MutingChange();
			}
			else
			{
			    HLogger.Information("Bandpass mute states left unchanged as per user selection", "Connect");
			}
		}
		#endregion /// event handlers

		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so setters call this with no
		/// argument. Nothing is raised when there are no subscribers.
		/// </summary>
		private void NotifyOfPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion /// INotifyPropertyChanged implementation

		#endregion /// Methods
	}

	public class DragDropItem
	{
		public System.Windows.UIElement SourceElement
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Holds a list of drag-drop items, each carrying the source UI element.
	/// </summary>
	public class DragDropWrapper
	{
		public List<DragDropItem> Items
		{
			get;
			set;
		}
	}
}
