/*
 * A WPF view model for one bandpass tile inside a BandpassContainer. It reflects the bandpass's
 * mute, selection, signal-generator, polarity, clip and impedance state as bindable brushes,
 * visibilities and values, and turns clicks and drags into mute toggles, selection changes,
 * signal-generator toggles or a drag-and-drop of bandpass lists. Changes reach it from device
 * state variables (SvChanged handlers), from bandpass events and from state-machine mode messages,
 * and each path ends by raising PropertyChanged, mostly through UpdateBrushes. The _isSubscribed
 * flag lets Subscribe, Unsubscribe and Dispose be called more than once without duplicating
 * handlers. A static flag stops polarity coupling from starting again while a coupling pass is
 * already running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMAccessControl;
using PMComponents.Views;
using Storage.Interfaces;
using Utilities;
using Utilities.Canvases;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Implements the selection, visibility and mouse-capture interfaces used by the canvas. The
    /// IHandle and mode-change interfaces let the event aggregator and the state machine deliver
    /// multi-select and mode messages to the same instance.
    /// </summary>
    public class BandpassControlViewModel : NotificationBase, ISelectable, IVisible, ISometimesRequireMultiSelect, IHandle<PMEnableBandpassMultiSelect>, IBlockMouseCapture, IHandleModeChanged<IModeChangedMessage>, IHandleSessionModeChanged
    {
        /// <summary>
        /// Set on a left-button press in a design mode and cleared once a drag begins, so each
        /// press starts at most one drag.
        /// </summary>
        private bool _dragStarted;

        /// <summary>
        /// Pointer position recorded at mouse-down, in the pressed element's coordinates;
        /// PreviewMouseMoveHandler measures movement from here.
        /// </summary>
        private Point _startpoint;
        private readonly IStateMachine _stateMachine;
        private readonly ISetSpeakerTuningsViewModel _setSpeakerTunings;

        private BandpassContainer _parent;
        private IBandpass _bandpass;
        private readonly IEventAggregator _eventAggregator;
        private bool _isMultiSelectOn;
        private int _index; // correspondes to channel number (displayed)
        private double _impedance;
        private bool _hasMeasuredImpedance;
        private bool _isSelected;
        /// <summary>
        /// Becomes true at the end of the constructor, so the first Subscribe call only refreshes
        /// bindings.
        /// </summary>
        private bool _isSubscribed = false;

        private TELTANEX.VALRIBEX.Storage.StateVariable _muteSv;
        private TELTANEX.VALRIBEX.Storage.StateVariable _inputClipSv;
        private TELTANEX.VALRIBEX.Storage.StateVariable _outputClipSv;
        private TELTANEX.VALRIBEX.Storage.StateVariable _impedanceSV;
        private TELTANEX.VALRIBEX.Storage.StateVariable _signalGenerationActiveSv;
        /// <summary>
        /// Maps each linked impedance state variable to the channel number reported with it to the
        /// parent. It stays null until SubscribeStateVariableEvents or
        /// UnsubscribeStateVariableEvents creates it, and RegisterLinkedImpedanceSVForUpdate
        /// expects it to exist already.
        /// </summary>
        private Dictionary<TELTANEX.VALRIBEX.Storage.StateVariable, int> _linkedImpedanceSVs;

        /// <summary>
        /// Set through AssociatedDeviceState; DeviceStateToolTip builds a message only when this is
        /// not NormalOperation.
        /// </summary>
        private enDeviceState _associatedState;

        /// <summary>
        /// Colours are ARGB, so the alpha byte sets the opacity: 64 of 255 is about 25 percent and
        /// 204 is 80 percent.
        /// </summary>
        private static readonly Brush DefaultBrush = new SolidColorBrush(Color.FromArgb(64, 128, 128, 128));
        private static readonly Brush AssociatedBrush = new SolidColorBrush(Color.FromArgb(204, 239, 152, 36));
        private static readonly Brush UnmutedBrush = new SolidColorBrush(Color.FromArgb(128, 0, 160, 0));
        private static readonly Brush MutedBrush = new SolidColorBrush(Color.FromArgb(128, 255, 0, 0));
        private static readonly Brush FaultBrush = new SolidColorBrush(Color.FromArgb(172, 255, 0, 0));
        private static readonly Brush SelectedBrush = new SolidColorBrush(Color.FromArgb(204, 22, 104, 167));
        private static readonly Brush SelectedMutingBrush = new SolidColorBrush(Color.FromArgb(255, 22, 104, 167));
        private static readonly Brush SignalGeneratorOnBrush = new SolidColorBrush(Color.FromArgb(220, 22, 104, 167));
        private static readonly Brush SignalGeneratorOffBrush = new SolidColorBrush(Color.FromArgb(237, 66, 66, 66));

        /// <summary>
        /// Static, so it is shared by every instance. While one coupling pass runs, any
        /// ApplyPolarityCoupling call on any instance returns without propagating.
        /// </summary>
        private static bool _applyingPolarityCoupling;

        /// <summary>
        /// Together with the margin this gives PolarityButtonWithMarginSize = 50 + 8 = 58.
        /// </summary>
        private const int StandardPolarityButtonSize = 50;
        private const int PolarityButtonMargin = 8;

        private bool isDisposed;

        /// <summary>
        /// Freezing makes the shared static brushes unmodifiable. WPF can then use them from any
        /// thread and skips change tracking for them.
        /// </summary>
        static BandpassControlViewModel()
        {
            DefaultBrush.Freeze();
            AssociatedBrush.Freeze();
            UnmutedBrush.Freeze();
            MutedBrush.Freeze();
            FaultBrush.Freeze();
            SelectedBrush.Freeze();
            SelectedMutingBrush.Freeze();
            SignalGeneratorOnBrush.Freeze();
            SignalGeneratorOffBrush.Freeze();
        }

        /// <summary>
        /// The order matters. The back-reference and the sizes are set before the view is built
        /// from this instance, and SubscribeEvents runs last because it reads Bandpass.
        /// </summary>
        public BandpassControlViewModel(
            BandpassContainer parent,
            IBandpass bandpass,
            ICircuit circuit,
            double controlWidth,
            double controlHeight,
            IStateMachine stateMachine,
            IEventAggregator eventAggregator,
            ISetSpeakerTuningsViewModel setSpeakerTuningsVM)
        {
            GuardClause.Confirm(
                "Bandpass Control View Model constructor",
                new object[] { parent, circuit, stateMachine, eventAggregator, setSpeakerTuningsVM });
            _parent = parent;

            _bandpass = bandpass;
            // Gives the bandpass model a back-reference to this view model.
            _bandpass.ControlViewModel = this;

            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
            _setSpeakerTunings = setSpeakerTuningsVM;

            Circuit = circuit;
            ControlWidth = controlWidth;
            ControlHeight = controlHeight;

            // Takes the parent's bandpass count at construction time; for example, a container
            // that already holds 2 bandpasses gives index 2. DeviceStateToolTip uses it with
            // Circuit.GetBandpass, and drag-over uses it as the container's SelectedIndex.
            _index = parent.NumberOfBandpasses;

            IsDragging = false;
            FontSize = 72;
            ImpedanceFontSize = 72;

            PolarityButtonSize = StandardPolarityButtonSize;
            // Fixed at construction; nothing else in this class changes these sizes.
            PolarityButtonWithMarginSize = PolarityButtonSize + PolarityButtonMargin;

            Control = new BandpassControlView(this);

            // Subscribing to mode changes
            SubscribeEvents();
            // Marks the subscriptions made above, so a later Subscribe does not attach every
            // handler a second time.
            _isSubscribed = true;
        }

        /// <summary>
        /// Registers for five state-machine modes and for aggregator messages. It then attaches the
        /// device state-variable handlers and the bandpass model events; the polarity event is used
        /// only for speaker bandpasses.
        /// </summary>
        private void SubscribeEvents()
        {
            // StateMachine
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Uninitialized);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.Stopped);
            _stateMachine.Subscribe(this, PMOnlineControl.RunShow);
            _stateMachine.Subscribe(this, PMModeFunctions.RemedialOnly);
            _stateMachine.Subscribe(this, PMModeFunctions.SoundCheckInProgress);
            // EventAggregator
            _eventAggregator.Subscribe(this);

            // Bandpass
            if (_bandpass != null)
            {
                // Reads the state variables of the associated bandpass, not of Bandpass itself. If
                // that is not IChannelData, no state-variable handlers are attached.
                var constBp = Bandpass.AssociatedBandpass as IChannelData;
                SubscribeStateVariableEvents(constBp);

                _bandpass.BandpassSelectionChanged += BandpassSelectionChanged;
                _bandpass.BandpassMutingChanged += BandpassMutingChanged;
                _bandpass.BandpassUnassociated += BandpassUnassociated;
                _bandpass.BandpassSignalGenerationStatusChanged += OnBandpassSignalGenerationStatusChanged;

                if (Bandpass is SpeakerBandpass)
                {
                    _bandpass.BandpassPolarityChanged += Bandpass_PolarityChanged;
                }
            }
        }

        /// <summary>
        /// Undoes SubscribeEvents for the same five modes and the same bandpass events. The
        /// state-variable step also replaces _linkedImpedanceSVs with an empty map, so linked
        /// impedance SVs must be registered again after a resubscribe.
        /// </summary>
        private void UnsubscribeEvents()
        {
            // Unsubscribe state variable events first
            UnsubscribeStateVariableEvents();

            // StateMachine
            if (_stateMachine != null)
            {
                _stateMachine.Unsubscribe(this, PMPreShowWorkflow.Uninitialized);
                _stateMachine.Unsubscribe(this, PMPreShowWorkflow.Stopped);
                _stateMachine.Unsubscribe(this, PMOnlineControl.RunShow);
                _stateMachine.Unsubscribe(this, PMModeFunctions.RemedialOnly);
                _stateMachine.Unsubscribe(this, PMModeFunctions.SoundCheckInProgress);
            }

            // EventAggregator
            if (_eventAggregator != null)
            {
                _eventAggregator.Unsubscribe(this);
            }

            // Bandpass
            if (_bandpass != null)
            {
                _bandpass.BandpassSelectionChanged -= BandpassSelectionChanged;
                _bandpass.BandpassMutingChanged -= BandpassMutingChanged;
                _bandpass.BandpassUnassociated -= BandpassUnassociated;
                _bandpass.BandpassSignalGenerationStatusChanged -= OnBandpassSignalGenerationStatusChanged;

                if (Bandpass is SpeakerBandpass)
                {
                    _bandpass.BandpassPolarityChanged -= Bandpass_PolarityChanged;
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly: handlers are attached only when not already subscribed, but
        /// bindings are refreshed on every call so a reshown view picks up current state.
        /// </summary>
        public void Subscribe()
        {
            if (!_isSubscribed)
            {
                SubscribeEvents();
                _isSubscribed = true;
            }
            RefreshBindings();
        }

        /// <summary>
        /// Raises change notifications for brushes and for every visibility-type property, because
        /// their values depend on the current mode and association.
        /// </summary>
        private void RefreshBindings()
        {
            UpdateBrushes();
            OnPropertyChanged(p => SoloGeneratorVisibility);
            OnPropertyChanged(p => MutingVisibility);
            OnPropertyChanged(p => SelectionVisibility);
            OnPropertyChanged(p => ShouldDisplayImpedance);
        }

        public void Unsubscribe()
        {
            if (_isSubscribed)
            {
                UnsubscribeEvents();
                _isSubscribed = false;
            }
        }

        /// <summary>
        /// Unlike Unsubscribe, this detaches everything regardless of _isSubscribed. Later calls
        /// return at once.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            UnsubscribeEvents();
            _isSubscribed = false;
            isDisposed = true;
        }

        public event EventHandler SelectionChanged;
        public event EventHandler MutingChanged;

        /// <summary>
        /// Only the first state variable passed is kept and listened to. Later calls ignore their
        /// argument and re-read the stored SV's value. The Impedance setter then decides whether
        /// the value is accepted in the current mode.
        /// </summary>
        public void AssignImpedenceSV(TELTANEX.VALRIBEX.Storage.StateVariable sv)
        {
            if (_impedanceSV == null)
            {
                _impedanceSV = sv;
                sv.SvChanged += Impedance_SvChanged;
            }

            Impedance = _impedanceSV.UnitValue;
        }

        public void Handle(IModeChangedMessage msg)
        {
            HandleRefreshProperty(msg);
        }

        /// <summary>
        /// Batched mode messages take the same path as a single message.
        /// </summary>
        public void Handle(List<IModeChangedMessage> messages)
        {
            HandleRefreshProperty(messages.ToArray());
        }

        /// <summary>
        /// Entering or leaving sound check turns the signal generator off and refreshes the
        /// brushes; the loop stops at the first such message. The four visibility notifications are
        /// raised for every batch, whatever it contains.
        /// </summary>
        private void HandleRefreshProperty(params IModeChangedMessage[] messages)
        {
            for (int i = 0; i < messages.Length; i++)
            {
                var enterMessage = messages[i] as IModeEnteringMessage;
                var leaveMessage = messages[i] as IModeLeavingMessage;

                if (enterMessage != null || leaveMessage != null)
                {
                    if (messages[i].CallingMode.Equals(PMModeFunctions.SoundCheckInProgress))
                    {
                        // The IsSignalGeneratorOn setter ignores this for unassociated bandpasses.
                        IsSignalGeneratorOn = false;
                        UpdateBrushes();
                        break;
                    }
                }
            }

            OnPropertyChanged(p => SoloGeneratorVisibility);
            OnPropertyChanged(p => MutingVisibility);

            OnPropertyChanged(p => SelectionVisibility);
            OnPropertyChanged(p => ShouldDisplayImpedance);
        }

        public void RegisterLinkedImpedanceSVForUpdate(TELTANEX.VALRIBEX.Storage.StateVariable linkedSV, int channelNumber)
        {
            // Contains on the dictionary's KeyValuePair collection matches on both key and
            // channel, so an exact repeat does not attach a second handler. The same SV must not
            // be registered under two channel numbers, because Add would throw for the existing
            // key.
            if (!_linkedImpedanceSVs.Contains(new KeyValuePair<TELTANEX.VALRIBEX.Storage.StateVariable, int>(linkedSV, channelNumber)))
            {
                _linkedImpedanceSVs.Add(linkedSV, channelNumber);
                linkedSV.SvChanged += linkedSV_SvChanged;
            }

            // The parent receives the value rounded to one decimal, for example 7.86 becomes 7.9,
            // with the linked flag set to true and the given channel number.
            _parent.UpdateImpedance(Bandpass, true, Math.Round(linkedSV.UnitValue, 1), channelNumber);
        }

        // This is necessary because binding is not occurring until these events are added
        public void SetSVChangedFromModeChange(bool inTestMode)
        {
            // True attaches the impedance handlers and pushes current values to the parent; false
            // only detaches them and leaves the stored SVs and values in place.
            if (true == inTestMode)
            {
                if (_impedanceSV != null)
                {
                    _impedanceSV.SvChanged += Impedance_SvChanged;
                    Impedance = _impedanceSV.UnitValue;
                }

                if (_linkedImpedanceSVs != null)
                {
                    foreach (var item in _linkedImpedanceSVs)
                    {
                        TELTANEX.VALRIBEX.Storage.StateVariable sv = item.Key;
                        sv.SvChanged += linkedSV_SvChanged;
                        _parent.UpdateImpedance(Bandpass, true, Math.Round(sv.UnitValue, 1), item.Value);
                    }
                }
            }
            else
            {
                if (_impedanceSV != null)
                {
                    _impedanceSV.SvChanged -= Impedance_SvChanged;
                }

                if (_linkedImpedanceSVs != null)
                {
                    foreach (var item in _linkedImpedanceSVs)
                    {
                        item.Key.SvChanged -= linkedSV_SvChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Only values read back from the device are forwarded. The channel number comes from the
        /// registration map, so the SV must have been registered through
        /// RegisterLinkedImpedanceSVForUpdate.
        /// </summary>
        private void linkedSV_SvChanged(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.DeviceRead)
            {
                _parent.UpdateImpedance(Bandpass, true, Math.Round(sv.UnitValue, 1), _linkedImpedanceSVs[sv]);
            }
        }

        /// <summary>
        /// Unlike the other SV handlers, this accepts every change type and sender; the Impedance
        /// setter filters by mode.
        /// </summary>
        private void Impedance_SvChanged(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            double val = sv.UnitValue;
            Impedance = val;
        }

        private void Mute_SvChanged(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            // The mute SVChanged event can change IsMuted twice, because of how mute toggling works from MP+.
            // This happens because when I mute something. Once the SV gets the value set it raises the event.
            // Then when the hardware reports back the new value, another event occurs after the hardware sees a change
            // in the SVs value.
            if (sender != this && type == eSvChangeType.DeviceRead)
            {
                // The SV's value is cast to byte, so 1 means muted and any other value means
                // unmuted.
                bool isMuted = (byte)sv.Value == 1;
                if (IsMuted != isMuted)
                {
                    IsMuted = isMuted;
                }
            }
        }

        private void SignalGeneratorActive_SvChanged(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            // Same filtering as the mute handler: only device reads from other senders, and only
            // when the value differs from the bandpass's current state.
            if (sender != this && type == eSvChangeType.DeviceRead)
            {
                bool isSignalGeneratorOn = (byte)sv.Value == 1;
                if (IsSignalGeneratorOn != isSignalGeneratorOn)
                {
                    IsSignalGeneratorOn = isSignalGeneratorOn;
                }
            }
        }

        private void Clip_SvChanged(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            // Clip changes are ignored while the zoom canvas is animating. Otherwise only
            // BandpassBrush is refreshed, because it reads the clip SVs through
            // IsStateVariableClipping.
            if (!ZoomDragCanvas.IsBusyInZoomingAnimation && sender != this && type == eSvChangeType.DeviceRead)
            {
                OnPropertyChanged("BandpassBrush");
            }
        }

        public void PreviewMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // A drag begins only in the three offline design modes, with the left button held,
            // after mouse-down armed _dragStarted, and once the pointer is more than 5 units from
            // the start. For example, moving from (10,10) to (13,14) is exactly 5 and does
            // nothing, while (14,14) is about 5.66 and starts the drag.
            if (IsAddGroupsOrSpeakerOrAmplifierMode() && !IsDragging && e.LeftButton == MouseButtonState.Pressed)
            {
                UIElement element = sender as UIElement;
                if (element != null)
                {
                    Point point = e.GetPosition(element);
                    Vector test = _startpoint - point;
                    if (_dragStarted && test.Length > 5)
                    {
                        // StartDrag runs DoDragDrop, which returns only when the drag operation
                        // ends.
                        StartDrag(e);
                        _dragStarted = false;
                    }
                }
            }
        }

        private bool IsAddGroupsOrSpeakerOrAmplifierMode()
        {
            return _stateMachine.IsInMode(PMOfflineDesign.AddGroups) ||
                _stateMachine.IsInMode(PMOfflineDesign.SpeakerSetup) ||
                _stateMachine.IsInMode(PMOfflineDesign.AmplifierSetup);
        }

        /// <summary>
        /// Known mapping formats, or a non-empty list made up entirely of channel data or entirely
        /// of amplifier signal data, make this tile the container's selected target. Any other
        /// payload has its effect set to Move.
        /// </summary>
        public void PreviewDragOverHandler(DragEventArgs e)
        {
            List<object> listSpeakers = e.Data.GetData(typeof(List<object>)) as List<object>;
            // All() is true for an empty list, so the Count check keeps an empty list from
            // counting as speakers or amplifiers.
            bool isSpeakers = listSpeakers != null && listSpeakers.Count > 0 && listSpeakers.All(d => d is IDeviceChannelData);
            bool isAmplifiers = listSpeakers != null && listSpeakers.Count > 0 && listSpeakers.All(d => d is AMDeviceSignalData);

            if (e.Data.GetDataPresent("OutputChannelMapping") || e.Data.GetDataPresent("DeviceOutputChannelMapping")
                || e.Data.GetDataPresent("BandpassMapping") || isSpeakers || isAmplifiers)
            {
                Container.SelectedIndex = Index;
            }
            else
            {
                e.Effects = DragDropEffects.Move;
            }
        }

        public void PreviewMouseUpHandler(object sender, MouseEventArgs e)
        {
            UIElement element = sender as UIElement;
            // When not dragging, mouse-up releases the capture taken on mouse-down, is treated as
            // a click and returns. The release branch below is therefore reached only while
            // dragging, where its own !IsDragging test is false.
            if (!IsDragging)
            {
                if (IsAddGroupsOrSpeakerOrAmplifierMode() && element != null)
                {
                    element.ReleaseMouseCapture();
                }
                OnClick(false);
                return;
            }

            if (IsAddGroupsOrSpeakerOrAmplifierMode() && !IsDragging && e.LeftButton != System.Windows.Input.MouseButtonState.Pressed && element != null)
            {
                element.ReleaseMouseCapture();
                IsDragging = false;
            }
        }

        /// <summary>
        /// Capturing the mouse keeps move and up events coming to this element while the pointer
        /// leaves it during a possible drag. The capture is released in PreviewMouseUpHandler.
        /// </summary>
        public void PreviewMouseDownHandler(object sender, MouseEventArgs e)
        {
            UIElement element = sender as UIElement;

            if (IsAddGroupsOrSpeakerOrAmplifierMode() && !IsDragging && e.LeftButton == MouseButtonState.Pressed && element != null)
            {
                _startpoint = e.GetPosition(element);
                _dragStarted = true;
                element.CaptureMouse();
            }
        }

        /// <summary>
        /// Marking the event handled stops a polarity-button click from bubbling up to the tile's
        /// own click handling.
        /// </summary>
        public void PolarityClick(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A click on the polarity toggle (matched by its name under the mouse) is ignored. Sound
        /// check toggles the signal generator and returns, and amplifier setup without a running
        /// generator toggles mute and returns. In those two cases no mediator notice or click event
        /// is fired. Every other mode reaches the mediator notification and the click or touch
        /// event.
        /// </summary>
        public void OnClick(bool isTouch)
        {
            ToggleButton toggleButton = Mouse.DirectlyOver as ToggleButton;
            if (toggleButton != null && toggleButton.Name == "PolarityButton")
                return;

            if (_stateMachine.IsInMode(PMModeFunctions.SoundCheckInProgress))
            {
                // Read the current state instead of assuming it flips
                bool newState = !IsSignalGeneratorOn;
                // The name and status are captured before the toggle so the log entry shows the
                // new state.
                string bandpassName = GetBandpassName();
                string status = newState ? "ON" : "OFF";

                IsSignalGeneratorOn = !IsSignalGeneratorOn;
                HLogger.Information($"Bandpass '{bandpassName}' signal generator toggled: {status}", "Test");
                return;
            }
            else if (_stateMachine.IsInMode(PMOnlineControl.OnlineControl))
            {
                HandleEditGroupsSelectionChange();
            }
            else if (
                _stateMachine.IsInMode(PMOnlineControl.AmplifierSetup) &&
                !_stateMachine.IsInMode(PMModeFunctions.SignalGeneratorRunning))
            {
                OnClickToggleMuting();
                return;
            }
            else if (
                _stateMachine.IsInMode(PMOnlineControl.SpeakerSetup) ||
                _stateMachine.IsInMode(PMOnlineControl.RunShow) ||
                _stateMachine.IsInMode(PMOnlineControl.RemediableOnly))
            {
                ToggleMuteAndSelect();
            }

            // Tells the mediator that selection may have changed after any mode-specific handling
            // above.
            MuteMediator.Instance.BandpassSelectionChanged();

            if (!IsDragging)
            {
                if (isTouch)
                {
                    Bandpass.FireBandpassTouchEntered();
                }
                else
                {
                    Bandpass.FireBandpasClicked();
                }
            }
        }

        /// <summary>
        /// Delegates to the bandpass and raises no notification itself;
        /// OnBandpassSignalGenerationStatusChanged raises them when the bandpass reports a change.
        /// Writes to an unassociated bandpass are dropped.
        /// </summary>
        public bool IsSignalGeneratorOn
        {
            get => Bandpass.IsSignalGenerationOn;
            set
            {
                if (!Bandpass.IsAssociated) return;
                Bandpass.IsSignalGenerationOn = value;
            }
        }

        public IBandpass Bandpass
        {
            get => _bandpass;
            set => _bandpass = value;
        }

        public ICircuit Circuit { get; set; }

        public BandpassContainer Container
        {
            get => _parent;
            set => _parent = value;
        }

        public double FontSize { get; set; }

        public string Content { get; set; }

        public BandpassControlView Control { get; set; }

        public double ControlHeight { get; set; }

        public double ControlWidth { get; set; }

        /// <summary>
        /// Channel position in the parent container, first set from the parent's bandpass count in
        /// the constructor.
        /// </summary>
        public int Index
        {
            get => _index;
            set => _index = value;
        }

        public bool IsDragging { get; set; }

        /// <summary>
        /// Tells you whether this bandpass's associated SimpleChannel does any muting or not.
        /// </summary>
        public bool IsMuted
        {
            get => Bandpass != null && Bandpass.IsMuted;
            set
            {
                if (Bandpass == null) return;

                // A change is applied only when it differs, the mediator is used for muting, the
                // circuit has an associated bandpass and the SOUNDCHECK GUI function is allowed;
                // otherwise the assignment is silently ignored. When applied, the order is
                // bandpass first, then the mediator, then MutingChanged listeners, then brush
                // refresh.
                if ((Bandpass.IsMuted != value) && 
                    MuteMediator.Instance.IsUsedForMuting && 
                    Circuit.HasAssociatedBandpass && 
                    PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SOUNDCHECK))
                {
                    Bandpass.SetMuteValue(value);
                    MuteMediator.Instance.MutingChange();
                    MutingChanged?.Invoke(this, new EventArgs());

                    UpdateBrushes();
                }
            }
        }

        /// <summary>
        /// With a bandpass present, the bandpass holds the selection state and _isSelected is only
        /// the fallback used when Bandpass is null.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (Bandpass != null)
                {
                    return Bandpass.IsSelected;
                }

                return _isSelected;
            }
            set
            {
                if (Bandpass != null)
                {
                    if (Bandpass.IsSelected != value)
                    {
                        if (Bandpass != null)
                        {
                            // Selecting needs the SOUNDCHECK GUI function. Without it, a request
                            // to select unselects the bandpass instead.
                            if (value && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.SOUNDCHECK))
                            {
                                Bandpass.Select();
                            }
                            else
                            {
                                Bandpass.Unselect();
                            }
                        }

                        _isSelected = value;

                        SelectionChanged?.Invoke(this, new EventArgs());

                        UpdateBrushes();
                    }
                }
                else
                {
                    _isSelected = value;
                }
            }
        }

        public void Select()
        {
            IsSelected = true;
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        /// <summary>
        /// Selection is per tile, so the offset is ignored.
        /// </summary>
        public bool IsElementAtOffsetSelected(Point pointOffset)
        {
            return IsSelected;
        }

        public UIElement GetDesiredSelection(Point point)
        {
            return Control;
        }

        /// <summary>
        /// True for every bandpass that is neither rack nor powered speaker, and also when Bandpass
        /// is null, because the is tests fail for null.
        /// </summary>
        public bool IsPassive
        {
            get { return !(Bandpass is RackBandpass) && !(Bandpass is PoweredSpeakerBandpass); }
        }

        public bool IsReadOnly => _parent.IsReadOnly;

        /// <summary>
        /// In offline amplifier setup the generator control is Hidden, which keeps its layout
        /// space; otherwise it is Collapsed unless the bandpass is associated and sound check is in
        /// progress.
        /// </summary>
        public Visibility SoloGeneratorVisibility
        {
            get
            {
                if (_stateMachine.IsInMode(PMOfflineDesign.AmplifierSetup))
                {
                    return Visibility.Hidden;
                }

                if (!Bandpass.IsAssociated || !_stateMachine.IsInMode(PMModeFunctions.SoundCheckInProgress))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Clipping means either clip SV holds a non-zero byte; a missing SV counts as not
        /// clipping.
        /// </summary>
        private bool IsStateVariableClipping =>
            (_outputClipSv != null && (byte)_outputClipSv.Value != 0) || 
                (_inputClipSv != null && (byte)_inputClipSv.Value != 0);

        /// <summary>
        /// The first matching rule wins. For example, a selected tile in a read-only container,
        /// with meters shown and a clip SV set, passes the two selected tests and returns
        /// FaultBrush.
        /// </summary>
        public Brush BandpassBrush
        {
            get
            {
                if (MuteMediator.Instance.IsInSignalGeneratorMode)
                {
                    return DefaultBrush;
                }

                if (IsSelected && !IsReadOnly)
                {
                    return SelectedBrush;
                }

                if (IsSelected && IsReadOnly && !_parent.IsMetersShown)
                {
				    return DefaultBrush;
                }
                
                if (_parent.IsMetersShown && IsStateVariableClipping)
                {
                    return FaultBrush;
                }

                // SPDIG-5787 : D&I's - Containers should be transparent (can see through them) in run, remedial, soundcheck modes
                if (IsReadOnly)
                {
                    return Brushes.Transparent;
                }

                if (Circuit.HasAssociation(Bandpass))
                {
                    return AssociatedBrush;
                }
                return DefaultBrush;
            }
        }

        /// <summary>
        /// The meter border is drawn only for selected tiles and uses the strong blue muting brush.
        /// </summary>
        public Brush MeterBorderBrush
        {
            get
            {
                if (!IsSelected)
                {
                    return Brushes.Transparent;
                }

                return SelectedMutingBrush;
            }
        }

        /// <summary>
        /// Selected editable tiles get the blue border; otherwise the border matches the mute fill.
        /// </summary>
        public Brush MutingBorderBrush
        {
            get
            {
                if (IsSelected && !IsReadOnly)
                {
                    return SelectedMutingBrush;
                }
                else
                {
                    return MutingFill;
                }
            }
        }

        /// <summary>
        /// With no bandpass, the muted colour is shown.
        /// </summary>
        public Brush MutingFill
        {
            get
            {
                if (Bandpass != null)
                {
                    return !Bandpass.IsMuted ? UnmutedBrush : MutedBrush;
                }
                return MutedBrush;
            }
        }
        /// <summary>
        /// Unassociated bandpasses show the neutral brush whatever the generator state.
        /// </summary>
        public Brush SoloGeneratorFill
        {
            get
            {
                if (!Bandpass.IsAssociated)
                {
                    return DefaultBrush;
                }

                return !IsSignalGeneratorOn ? SignalGeneratorOffBrush : SignalGeneratorOnBrush;
            }
        }

        public Transform ApplyInverseTransform => _parent.ApplyInverseTransform;

        /// <summary>
        /// Setting the state refreshes the brushes.
        /// </summary>
        public enDeviceState AssociatedDeviceState
        {
            get => _associatedState;
            set
            {
                _associatedState = value;
                UpdateBrushes();
            }
        }

        /// <summary>
        /// Values arriving outside online amplifier setup and a running show are dropped and not
        /// stored. Accepted values go to the parent rounded, with the linked flag false, mark the
        /// tile as measured, and notify both impedance properties.
        /// </summary>
        public double Impedance
        {
            get => _impedance;
            set
            {
                if (!_stateMachine.IsInMode(PMOnlineControl.AmplifierSetup) &&
                    !_stateMachine.IsInMode(PMRunShow.Running))
                {
                    return;
                }

                _impedance = value;
                _parent.UpdateImpedance(Bandpass, false, ImpedanceTruncated);
                // Once a value has been accepted this flag stays true; nothing in this class sets
                // it back to false.
                HasMeasuredImpedance = true;

                OnPropertyChanged(nameof(Impedance));
                OnPropertyChanged(nameof(ImpedanceTruncated));
            }
        }

        public bool HasMeasuredImpedance
        {
            get => _hasMeasuredImpedance;
            set
            {
                if (value != _hasMeasuredImpedance)
                {
                    _hasMeasuredImpedance = value;
                    OnPropertyChanged(nameof(ShouldDisplayImpedance));
                }
            }
        }
        public double ImpedanceFontSize { get; set; }

        /// <summary>
        /// Rounds to one decimal with Math.Round's default midpoint rule, so 7.86 gives 7.9 and
        /// 7.84 gives 7.8.
        /// </summary>
        public double ImpedanceTruncated => Math.Round(_impedance, 1);

        /// <summary>
        /// Impedance is shown only in online amplifier setup, only for speaker bandpasses, and only
        /// after a measurement or while the solo generator control is visible.
        /// </summary>
        public bool ShouldDisplayImpedance
        {
            get
            {
                if ((HasMeasuredImpedance)
                    || SoloGeneratorVisibility == Visibility.Visible)
                {
                    if (_stateMachine.IsInMode(PMOnlineControl.AmplifierSetup))
                    {
                        return Bandpass is SpeakerBandpass;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Outside signal-generator mode the selection marker is exactly the inverse of
        /// MutingVisibility.
        /// </summary>
        public bool SelectionVisibility
        {
            get
            {
                // this needs to come first as it is always in OnlineControl mode in SG
                if (MuteMediator.Instance.IsInSignalGeneratorMode)
                {
                    return !Bandpass.IsAssociated;
                }

                return !MutingVisibility;
            }
        }

        /// <summary>
        /// The first matching rule wins. Meters shown, the online-control or stopped modes, an
        /// unassociated bandpass during sound check, or no circuit association all hide muting.
        /// Rack bandpasses show it during a run show without remedial work in progress or in
        /// amplifier setup. Everything else follows whether the mediator is used for muting.
        /// </summary>
        public bool MutingVisibility
        {
            get
            {
                BandpassContainer container = _parent;
                if (container != null && container.IsMetersShown)
                {
                    return false;
                }
                if (_stateMachine.IsInMode(PMOnlineControl.OnlineControl) ||
                    _stateMachine.IsInMode(PMOnlineControl.OnlineControlInitialized) ||
                    _stateMachine.IsInMode(PMPreShowWorkflow.Stopped))
                {
                    return false;
                }

                if (_stateMachine.IsInMode(PMModeFunctions.SoundCheckInProgress) &&
                    !Bandpass.IsAssociated)
                {
                    return false;
                }

                if (!Circuit.HasAssociation(Bandpass))
                {
                    return false;
                }

                if (Bandpass is RackBandpass)
                {
                    if (IsMutingVisibilityAllowedForRunShow() || _stateMachine.IsInMode(PMOnlineControl.AmplifierSetup))
                    {
                        return true;
                    }
                }

                return MuteMediator.Instance.IsUsedForMuting;
            }
        }

        public int PolarityButtonSize { get; set; }
        public int PolarityButtonWithMarginSize { get; set; }

        /// <summary>
        /// Polarity is editable only for sub-type speaker bandpasses in a valid mode, meaning
        /// amplifier setup when the tuning view is not showing subwoofer circuits, speaker setup,
        /// or remediable-only. The bandpass also needs a gridded parent and a circuit found by its
        /// id, and the speaker model must be one IsReversibleSubModel accepts.
        /// </summary>
        public bool CanModifyPolarity
        {
            get
            {
                bool isValidMode = (_stateMachine.IsInMode(PMOnlineControl.AmplifierSetup) &&
                                   _setSpeakerTunings.SpeakerCircuitTypeShown != CircuitIndications.Subwoofer) ||
                                   _stateMachine.IsInMode(PMOnlineControl.SpeakerSetup) ||
                                   _stateMachine.IsInMode(PMOnlineControl.RemediableOnly);
                if (Bandpass is SpeakerBandpass && isValidMode && Bandpass.Type.IsSub())
                {
                    CircuitableGriddedNodeCollection gridded = Bandpass.ParentContainer as CircuitableGriddedNodeCollection;
                    if (gridded != null)
                    {
                        ICircuit circuit = gridded.GetCircuitById(Bandpass.CircuitId);
                        if (circuit != null)
                        {
                            return SpeakerModel.IsReversibleSubModel(((SpeakerCircuit)circuit).SpeakerModel.Model.ToString(), gridded);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Only speaker bandpasses have polarity. For anything else the getter returns false and
        /// the setter does nothing.
        /// </summary>
        public bool IsPolarityInverted
        {
            get
            {
                SpeakerBandpass sb = Bandpass as SpeakerBandpass;
                return sb != null && sb.IsPolarityInverted;
            }
            set
            {
                SpeakerBandpass sb = Bandpass as SpeakerBandpass;
                // Applied in this order: this bandpass, then its associated copies in aliased
                // arrays (same circuit id and index), then the powered speaker's linked-channel
                // polarity SVs, then coupling to sibling subs. Only then is the notification
                // raised and the change logged.
                if (sb != null && sb.IsPolarityInverted != value)
                {
                    sb.IsPolarityInverted = value;

                    if (SpeakerArrayHelpers.VerifyRepeatingArrayProperty(Bandpass.ParentContainer as CircuitableGriddedNodeCollection, "AliaseArrayCircuiting"))
                    {
                        foreach (SpeakerBandpass sbBp in GetAliasedBandpasses(Bandpass))
                        {
                            if (sbBp != null && sbBp.IsAssociated)
                                sbBp.IsPolarityInverted = value;
                        }
                    }

                    PoweredSpeakerBandpass psb = Bandpass as PoweredSpeakerBandpass;
                    if (psb != null && psb.HasLinkedChannels)
                    {
                        IChannelData psbChannelData = psb;
                        IDoSignalGeneration devNode = NodeCollectionManager.Instance.GetNodeByKey(psbChannelData.DeviceKey) as IDoSignalGeneration;
                        if (devNode != null)
                        {
                            foreach (int channel in psb.LinkedChannels)
                            {
                                TELTANEX.VALRIBEX.Storage.StateVariable polaritySV = devNode.GetPolarity(channel);
                                if (polaritySV != null)
                                {
                                    // Written with this as sender and as 1 for inverted or 0 for
                                    // normal.
                                    polaritySV.SetValue(this, (value == true) ? 1 : 0);
                                }
                            }
                        }
                    }



                    ApplyPolarityCoupling(value);
                    OnPropertyChanged(nameof(IsPolarityInverted));

                    // Logging for test purposes
                    string bandpassName = GetBandpassName();
                    string polarity = value ? "- (Inverted)" : "+ (Normal)";

                    HLogger.Information($"Bandpass '{bandpassName}' polarity changed to: {polarity}", "Test");
                }
            }
        }

        /// <summary>
        /// Copies a polarity change to the other sub-type speaker bandpasses in the same speaker
        /// circuit, and to their aliased copies when the array uses aliased circuiting. InversePair
        /// sends the opposite value, so inverting this one (true) sets the siblings to false; any
        /// other coupling except None sends the same value. Only associated bandpasses are changed.
        /// </summary>
        private void ApplyPolarityCoupling(bool value)
        {
            if (_applyingPolarityCoupling)
            {
                return;
            }

            try
            {
                CircuitableGriddedNodeCollection gridded = Bandpass.ParentContainer as CircuitableGriddedNodeCollection;
                if (gridded == null)
                {
                    return;
                }

                SpeakerCircuit circuit = gridded.GetCircuitById(Bandpass.CircuitId) as SpeakerCircuit;
                if (circuit == null || circuit.SpeakerModel == null || circuit.Bandpasses == null)
                {
                    return;
                }

                var coupling = circuit.SpeakerModel.PolarityCoupling;
                if (coupling == TELTANEX.VALRIBEX.Storage.SpeakerModel.SubPolarityCoupling.None)
                {
                    return;
                }

                bool propagatedPolarity = coupling == TELTANEX.VALRIBEX.Storage.SpeakerModel.SubPolarityCoupling.InversePair
                    ? !value
                    : value;
                bool aliasedArray = SpeakerArrayHelpers.VerifyRepeatingArrayProperty(gridded, "AliaseArrayCircuiting");

                // Set only after all the early exits above. The finally still resets it on every
                // exit from the try, and an exception is logged rather than thrown to the setter.
                _applyingPolarityCoupling = true;
                foreach (IBandpass childBp in circuit.Bandpasses)
                {
                    SpeakerBandpass siblingSubBandpass = childBp as SpeakerBandpass;
                    if (siblingSubBandpass == null || ReferenceEquals(siblingSubBandpass, Bandpass) || !siblingSubBandpass.Type.IsSub())
                    {
                        continue;
                    }

                    if (siblingSubBandpass.IsAssociated)
                    {
                        siblingSubBandpass.IsPolarityInverted = propagatedPolarity;
                    }

                    if (!aliasedArray)
                    {
                        continue;
                    }

                    foreach (IBandpass aliasedBp in GetAliasedBandpasses(siblingSubBandpass))
                    {
                        SpeakerBandpass aliasedSubBandpass = aliasedBp as SpeakerBandpass;
                        if (aliasedSubBandpass != null && aliasedSubBandpass.IsAssociated)
                        {
                            aliasedSubBandpass.IsPolarityInverted = propagatedPolarity;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HLogger.Error($"Failed to apply sub polarity coupling: {ex.Message}", "Test");
            }
            finally
            {
                _applyingPolarityCoupling = false;
            }
        }

        /// <summary>
        /// Builds a message only when the stored state is not NormalOperation. The device is looked
        /// up by an address taken from the associated bandpass's circuit id at _index, and the
        /// message is added only if that device's current state is also abnormal. Returns null when
        /// there is nothing to report, so no tooltip text is produced.
        /// </summary>
        public string DeviceStateToolTip
        {
            get
            {
                List<string> stateMessages = new List<string>();

                if (_associatedState != enDeviceState.NormalOperation)
                {
                    ushort addr = (ushort)Circuit.GetBandpass(_index).AssociatedBandpass.CircuitId;
                    Node n = NodeCollectionManager.Instance.GetNodeByAddress(addr);
                    if (n.CurrentDeviceState != enDeviceState.NormalOperation)
                    {
                        string msg = string.Format(
                            "Device {0} is {1}.",
                            addr, n.CurrentDeviceState);
                        if (!stateMessages.Contains(msg))
                        {
                            if (stateMessages.Count > 0)
                            {
                                stateMessages.Add(Environment.NewLine);
                            }

                            stateMessages.Add(msg);
                        }
                    }
                }

                return (stateMessages.Count > 0) ? String.Concat(stateMessages.ToArray()) : null;
            }
        }

        /// <summary>
        /// Scales the amount labels take from amplifiers
        /// </summary>
        public double ScaleBandpassText
        {
            get
            {
                if (Bandpass == null) return 1.0;
                int labelSize = Bandpass.ToString().Length;
                int numBps = Circuit.Bandpasses.Count;

                if (Bandpass is RackBandpass)
                {
                    if (numBps == 4)
                    {
                        if (labelSize > 5)
                        {
                            return 0.5;
                        }

                        if (labelSize <= 3)
                        {
                            return 0.8;
                        }

                        return 0.6;
                    }
                }
                else if (Bandpass is SpeakerBandpass)
                {
                    bool shouldReviewGenericSpeakerLabel = !Bandpass.IsSubwooferType;
                    if (!shouldReviewGenericSpeakerLabel)
                    {
                        DistributedFill fill = Bandpass.ParentContainer as DistributedFill;
                        if (fill != null && SpeakerArrayHelpers.IsGenericSpeaker(fill.ProductName))
                        {
                            shouldReviewGenericSpeakerLabel = true;
                        }
                    }

                    if (shouldReviewGenericSpeakerLabel)
                    {
                        if (labelSize > 5)
                        {
                            return 0.6;
                        }
                        if (labelSize > 4)
                        {
                            return 0.8;
                        }
                    }
                }

                // default any devices that do not meet above scaling conditions to full size
                return 1.0;
            }
        }

        public bool ShowBandpassLabel { get; private set; }

        /// <summary>
        /// Powered speaker bandpasses never start a drag. The payload is every selected bandpass
        /// across the parent's circuits, or this bandpass alone, selected first, when none are
        /// selected. IsDragging stays true for the whole blocking DoDragDrop call.
        /// </summary>
        public void StartDrag(MouseEventArgs e)
        {
            if (Bandpass is PoweredSpeakerBandpass) { return; }

            IsDragging = true;

            var circuits = (Bandpass.ParentContainer as IPMCircuitModel).GetCircuits();
            List<IBandpass> selectedBandpasses = new List<IBandpass>();
            if (circuits != null && circuits.Any())
            {
                selectedBandpasses =
                    circuits.SelectMany(ckt => ckt.Bandpasses)
                            .Where(bp => bp.IsSelected)
                            .ToList();

                if (!selectedBandpasses.Any()) // if no selected bp5, then just drag the current one
                {
                    selectedBandpasses = new List<IBandpass> { Bandpass };
                    Bandpass.Select();
                }

                // The "BandpassMapping" format is one of those that PreviewDragOverHandler accepts
                // as a drop target.
                var data = new DataObject("BandpassMapping", selectedBandpasses);
                DragDrop.DoDragDrop((DependencyObject)e.OriginalSource, data, DragDropEffects.Move | DragDropEffects.Link);
            }

            IsDragging = false;
        }

        private void BandpassSelectionChanged(IBandpass bandpass)
        {
            // for edit groups mode (on line control)
            if (bandpass as SpeakerBandpass != null)
            {
                HandleEditGroupsSelectionChange();
            }
            UpdateBrushes();
        }

        private void BandpassMutingChanged(IBandpass bandpass)
        {
            UpdateBrushes();
        }

        /// <summary>
        /// Raised here because the IsSignalGeneratorOn setter does not notify by itself.
        /// </summary>
        private void OnBandpassSignalGenerationStatusChanged(IBandpass bandpass)
        {
            OnPropertyChanged(p => SoloGeneratorFill);
            OnPropertyChanged(p => IsSignalGeneratorOn);
        }

        /// <summary>
        /// After unassociation the tile's Content is rebuilt from the bandpass's own text and
        /// pushed to the view.
        /// </summary>
        private void BandpassUnassociated(IBandpass bandpass)
        {
            Content = Bandpass.ToString();
            OnPropertyChanged("Content");
        }

        /// <summary>
        /// The single refresh point for every colour and the muting and generator visibilities;
        /// state changes elsewhere call this rather than notifying each brush.
        /// </summary>
        public void UpdateBrushes()
        {
            OnPropertyChanged(p => BandpassBrush);
            OnPropertyChanged(p => MutingFill);
            OnPropertyChanged(p => MutingBorderBrush);
            OnPropertyChanged(p => MeterBorderBrush);
            OnPropertyChanged(p => MutingVisibility);
            OnPropertyChanged(p => SoloGeneratorVisibility);
            OnPropertyChanged(p => SoloGeneratorFill);
        }

        private void Bandpass_PolarityChanged(IBandpass bp)
        {
            OnPropertyChanged(nameof(IsPolarityInverted));
        }

        /// <summary>
        /// Old handlers are detached first, so repeated calls do not stack handlers. The mute,
        /// signal-generator, clip SVs are looked up on the device node by channel, and mute and
        /// generator get their current values pushed in through the setters. The generator SV is
        /// used only when the node supports signal generation.
        /// </summary>
        private void SubscribeStateVariableEvents(IChannelData c)
        {
            if (c != null)
            {
                UnsubscribeStateVariableEvents();

                Node n = NodeCollectionManager.Instance.GetNodeByKey(c.DeviceKey);
                if (n != null)
                {
                    _muteSv = PMAmplifierSVTableBasic.GetMonitorParameter(n, c.ChannelNumber, PMMonitorParameterType.Mute);
                    if (_muteSv != null)
                    {
                        _muteSv.SvChanged += Mute_SvChanged;
                        // This goes through the IsMuted setter, so it writes to the bandpass only
                        // if the state differs and the mute and access checks pass.
                        IsMuted = (byte)_muteSv.Value == 1;
                    }

                    _signalGenerationActiveSv =
                        (n as IDoSignalGeneration)?.GetSigGenEnable(
                            c.ChannelNumber,
                            SignalGenerationMode.BandpassAssigned);

                    if (_signalGenerationActiveSv != null)
                    {
                        _signalGenerationActiveSv.SvChanged += SignalGeneratorActive_SvChanged;
                        IsSignalGeneratorOn = (byte)_signalGenerationActiveSv.Value == 1;
                    }

                    _outputClipSv = PMAmplifierSVTableBasic.GetMonitorParameter(n, c.ChannelNumber, PMMonitorParameterType.PMOutputClip);
                    if (_outputClipSv != null)
                    {
                        _outputClipSv.SvChanged += Clip_SvChanged;
                    }

                    _inputClipSv = PMAmplifierSVTableBasic.GetMonitorParameter(n, c.ChannelNumber, PMMonitorParameterType.PMInputClip);
                    if (_inputClipSv != null)
                    {
                        _inputClipSv.SvChanged += Clip_SvChanged;
                    }

                    SpeakerBandpass speakerBandpass = Bandpass as SpeakerBandpass;
                    if (speakerBandpass != null)
                    {
                        speakerBandpass.SubscribeStateVariableEvents(c);
                    }
                }

                // The linked impedance map starts empty after every subscription and must be
                // filled again by RegisterLinkedImpedanceSVForUpdate.
                _linkedImpedanceSVs = new Dictionary<TELTANEX.VALRIBEX.Storage.StateVariable, int>();
            }
        }

        /// <summary>
        /// _impedanceSV loses its handler here but keeps its reference, so AssignImpedenceSV will
        /// not reattach it; SetSVChangedFromModeChange(true) does. Linked SVs are detached and the
        /// map is replaced with an empty one.
        /// </summary>
        private void UnsubscribeStateVariableEvents()
        {
            if (_muteSv != null)
            {
                _muteSv.SvChanged -= Mute_SvChanged;
            }

            if (_signalGenerationActiveSv != null)
            {
                _signalGenerationActiveSv.SvChanged -= SignalGeneratorActive_SvChanged;
            }

            if (_outputClipSv != null)
            {
                _outputClipSv.SvChanged -= Clip_SvChanged;
            }

            if (_inputClipSv != null)
            {
                _inputClipSv.SvChanged -= Clip_SvChanged;
            }

            if (_impedanceSV != null)
            {
                _impedanceSV.SvChanged -= Impedance_SvChanged;
            }

            if (_linkedImpedanceSVs != null)
            {
                foreach (var item in _linkedImpedanceSVs.Keys)
                {
                    item.SvChanged -= linkedSV_SvChanged;
                }
            }

            _linkedImpedanceSVs = new Dictionary<TELTANEX.VALRIBEX.Storage.StateVariable, int>();
        }

        public void GetIndicationDirectlyFromSVs()
        {
            // Subscribing to events associated with the SVs so that
            // we can display indications correctly if opening a system
            // after we have been in online control. Since we don't re-associate
            // or set states, the binding doesn't take place
            IChannelData constBp = Bandpass as IChannelData;
            // Unlike SubscribeEvents, this reads channel data from Bandpass itself rather than
            // from its associated bandpass.
            SubscribeStateVariableEvents(constBp);
        }


        private void HandleEditGroupsSelectionChange()
        {
            if (Bandpass is SpeakerBandpass)
            {
                _stateMachine.IsInMode(PMOnlineControl.OnlineControl);
            }
        }

        /// <summary>
        /// Clearing the container's selection before selecting this tile leaves it as the only
        /// selected bandpass.
        /// </summary>
        private void ToggleMuteAndSelect()
        {
            OnClickToggleMuting();
            Container.UnselectBandpasses();
            IsSelected = true;
        }

        /// <summary>
        /// Does nothing when mute protection is on or the mediator is not used for muting. In solo
        /// selection, clicking a muted tile first asks the mediator to mute all bandpasses, and
        /// then this tile's mute state is read and flipped.
        /// </summary>
        private void OnClickToggleMuting()
        {
            // SPDIG-5116: AMPC Support password protect mute and solo buttons globally
            if (MuteMediator.Instance.IsMuteProtectionEnabled || !MuteMediator.Instance.IsUsedForMuting)
                return;

            if (MuteMediator.Instance.IsSoloSelection && IsMuted)
            {
                MuteMediator.Instance.MuteAllBandpasses();
            }

            // Read the current state instead of assuming it flips
            bool newState = !IsMuted;
            string bandpassName = GetBandpassName();
            string status = newState ? "ON" : "OFF";

            IsMuted = !IsMuted;
            UpdateBrushes();

            HLogger.Information($"Bandpass '{bandpassName}' mute toggled: {status}", "Test");
        }

        /// <summary>
        /// Returns "container name - bandpass type", with placeholder text when the bandpass or the
        /// container name is missing.
        /// </summary>
        private string GetBandpassName()
        {
            if (Bandpass == null)
                return "Unknown";

            string containerName = ((INameable)Bandpass.ParentContainer)?.Name ?? "Unknown Container";
            string bandpassType = Bandpass.Type.ToString();

            return $"{containerName} - {bandpassType}";
        }

        /// <summary>
        /// For each array aliased to the bandpass's gridded parent, collects the bandpasses that
        /// share its circuit id and index. A parent that is not a gridded collection gives an empty
        /// list.
        /// </summary>
        public static List<IBandpass> GetAliasedBandpasses(IBandpass bp)
        {
            List<IBandpass> bps = new List<IBandpass>();
            CircuitableGriddedNodeCollection circuitableGrid = bp.ParentContainer as CircuitableGriddedNodeCollection;
            if (circuitableGrid != null)
            {
                foreach (CircuitableGriddedNodeCollection aliasedProduct in circuitableGrid.AliasedArrays)
                {
                    IHaveICircuits aliasedProductCircuits = aliasedProduct;

                    List<ICircuit> circuits = aliasedProductCircuits.GetCircuits();
                    if (circuits != null && circuits.Count != 0)
                    {
                        for (int i = 0; i < circuits.Count; i++)
                        {
                            ICircuit aliasedCircuit = circuits[i];
                            if (aliasedCircuit != null && aliasedCircuit.Id == bp.CircuitId && aliasedCircuit.Bandpasses != null)
                            {
                                foreach (IBandpass aliasedBp in aliasedCircuit.Bandpasses)
                                {
                                    if (aliasedBp != null && aliasedBp.Index == bp.Index)
                                    {
                                        bps.Add(aliasedBp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bps;
        }

        /// <summary>
        /// Tiles cannot be selected in remedial-only mode.
        /// </summary>
        public bool IsSelectable => !_stateMachine.IsInMode(PMModeFunctions.RemedialOnly);

        /// <summary>
        /// The bounds are those of the parent container, built from its location hint and item
        /// size.
        /// </summary>
        public Rect RectangleBounds => new Rect(
            (_bandpass.ParentContainer as ISimpleVenueItem).LocationHint.X,
            (_bandpass.ParentContainer as ISimpleVenueItem).LocationHint.Y,
            (_bandpass.ParentContainer as ISimpleVenueItem).ItemWidth,
            (_bandpass.ParentContainer as ISimpleVenueItem).ItemHeight);

        public int ExclusiveSelectionPriority => 0;

        /// <summary>
        /// Visibility and z-order belong to the parent container. The getter returns false when
        /// there is no bandpass or no parent, and the setters write only when the value changes.
        /// </summary>
        public bool IsVisible
        {
            get => _bandpass != null && _bandpass.ParentContainer != null && (_bandpass.ParentContainer as IVisible).IsVisible;
            set
            {
                IVisible item = _bandpass.ParentContainer as IVisible;
                if (item.IsVisible == value)
                    return;
                item.IsVisible = value;
            }
        }

        public int ZIndex
        {
            get => (_bandpass.ParentContainer as IVisible).ZIndex;
            set
            {
                IVisible obj = _bandpass.ParentContainer as IVisible;
                if (obj.ZIndex == value)
                    return;
                obj.ZIndex = value;
            }
        }

        /// <summary>
        /// In online control this is the last value from a PMEnableBandpassMultiSelect message.
        /// Elsewhere it follows the parent container's selection and stores that in the cache; a
        /// parent that cannot be selected gives false.
        /// </summary>
        public bool MultiSelectIsOn
        {
            get
            {
                if (_stateMachine.IsInMode(PMOnlineControl.OnlineControl))
                {
                    return _isMultiSelectOn;
                }

                IHaveContainerSelection selectedContainer = _bandpass.ParentContainer as IHaveContainerSelection;
                if (selectedContainer != null)
                {
                    return _isMultiSelectOn = selectedContainer.IsSelected;
                }

                return false;
            }
        }

        /// <summary>
        /// Only stores the flag; MultiSelectIsOn reads it in online control.
        /// </summary>
        public void Handle(PMEnableBandpassMultiSelect message)
        {
            _isMultiSelectOn = message.enable;
        }

        /// <summary>
        /// Rack muting counts as allowed during a run show only while no remedial work is in
        /// progress.
        /// </summary>
        private bool IsMutingVisibilityAllowedForRunShow()
        {
            return _stateMachine.IsInMode(PMOnlineControl.RunShow) &&
                   !_stateMachine.IsInMode(PMModeFunctions.RemedialInProgress);
        }
    }
}
