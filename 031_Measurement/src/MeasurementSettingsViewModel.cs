/*
 * Edits measurement options in a Caliburn Screen through a buffer: LoadDataFromModel copies the
 * model's coherence and delay-step values into fields, the setters validate input and raise
 * IsDirty, and AcceptChanges writes the buffer back and publishes change events. IsDirty compares
 * each buffered value with the model, so reloading clears it. The timeout interval skips this
 * buffer and goes straight to the message manager on each valid entry. Deactivation reloads from
 * the model, so changes that were not accepted are discarded.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using PMComponents.Controls;
using Utilities;
using System.Windows;
using System.Windows.Input;
using Expression = System.Linq.Expressions.Expression;

namespace Measurement
{
    public class MeasurementSettingsViewModel : Screen, IMeasurementSettingsViewModel
    {
        private readonly IMeasurementSettingModel _settingsModel = null;
        private readonly IEventAggregator _events = null;
        private readonly IPMPreferences _preferences = null;
        private readonly IMeasurementMessageManager _msrmtMsgManager = null;

        private bool _isCohEnabled = false;
        private bool _isCohBlankingEnabled = false;
        private string _coherenceBlanking;
        private bool _isControlsEnabled = false;
        private string _timeoutInterval;
        private float _delayChange = 0;

        
        public MeasurementSettingsViewModel(IMeasurementSettingModel settingsModel, IPMPreferences preferences, IMeasurementMessageManager msrmtMsgManager, IEventAggregator events)
        {
            GuardClause.Confirm("PlatformSelectionViewModel", settingsModel, preferences, msrmtMsgManager, events);

            _settingsModel = settingsModel;
            _events = events;
            _preferences = preferences;
            _msrmtMsgManager = msrmtMsgManager;

            // Seeded once from the manager; LoadDataFromModel never touches it, so cancelling does
            // not revert it.
            _timeoutInterval = _msrmtMsgManager.MsrmtTimeoutInterval.ToString();
            LoadDataFromModel();

            this.DisplayName = "Measurement Options";
        }

        public bool IsCohEnabled
        {
            get { return _isCohEnabled; }
            set
            {
                if (value != _isCohEnabled)
                {
                    _isCohEnabled = value;
                    this.NotifyOfPropertyChange(() => IsCohEnabled);
                    this.NotifyOfPropertyChange(() => IsDirty);
                }
            }
        }

        public bool IsCohBlankingEnabled
        {
            get { return _isCohBlankingEnabled; }
            set
            {
                if (value != _isCohBlankingEnabled)
                {
                    _isCohBlankingEnabled = value;
                    this.NotifyOfPropertyChange(() => IsCohBlankingEnabled);
                    this.NotifyOfPropertyChange(() => IsDirty);
                }
            }
        }

        /// <summary>
        /// Accepts only text that parses to an integer from 0 to 100; "150", "abc" or blank input
        /// is ignored and the old text kept. Text is stored as typed, so "050" is kept, IsDirty
        /// compares the model's "50" with "050" and reports a change, and AcceptChanges writes 50.
        /// </summary>
        public string CoherenceBlanking
        {
            get { return _coherenceBlanking; }
            set
            {
                int val = 0;

                if (value != _coherenceBlanking &&
                    !string.IsNullOrWhiteSpace(value) &&
                    int.TryParse(value, out val) &&
                    val >= 0 && val <= 100)
                {
                    _coherenceBlanking = value;
                    this.NotifyOfPropertyChange(() => CoherenceBlanking);
                    this.NotifyOfPropertyChange(() => IsDirty);
                }
            }
        }

        public float DelayChange
        {
            get { return _delayChange; }
            set
            {
                // Accepted range is above 0 up to 99999; 0 or a negative value is ignored.
                if (value != _delayChange && value > 0f && value <= 99999f)
                {
                    _delayChange = value;

                    this.NotifyOfPropertyChange(() => DelayChange);
                    this.NotifyOfPropertyChange(() => IsDirty);
                }
            }
        }

        public string TimeoutInterval
        {
            get { return _timeoutInterval; }
            // Any parsable integer is applied to the manager at once, with no range check and no
            // IsDirty notification.
            set
            {
                int val = 0;

                if (value != _timeoutInterval &&
                    !string.IsNullOrWhiteSpace(value) &&
                    int.TryParse(value, out val))
                {
                    _timeoutInterval = value;
                    _msrmtMsgManager.MsrmtTimeoutInterval = val;
                }
            }
        }

        public bool IsControlsEnabled
        {
            get { return _isControlsEnabled; }
            set { _isControlsEnabled = value; }
        }

        public bool DisplayUtilityMenu
        {
            get { return _preferences.DisplayUtilitiesMenu; }
        }

        /// <summary>
        /// Covers the coherence flags, the blanking text and the delay step; TimeoutInterval is not
        /// part of it.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return !(_settingsModel.IsCohEnabled.Equals(IsCohEnabled) &&
                         _settingsModel.IsCohBlankingEnabled.Equals(IsCohBlankingEnabled) &&
                        _settingsModel.CoherenceBlanking.ToString().Equals(CoherenceBlanking) &&
                         _settingsModel.DelayChange.Equals(DelayChange));
            }
        }

        public void CoheranceBlanking_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(sender, false);
        }

        /// <summary>
        /// Opens a keypad with sign entry disabled. Cancelling or unparsable text changes nothing,
        /// and a parsed value still passes the DelayChange range check.
        /// </summary>
        public void Delay_PreviewMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad keypad = new OnScreenKeypad(DelayChange.ToString(), false);
            keypad.IsPosNegEnabled = false;
            bool? result = keypad.ShowDialog();

            float val = 0;

            if (result.HasValue && result.Value && float.TryParse(keypad.Value, out val))
            {
                DelayChange = val;
            }
        }

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;

            return true;
        }

        /// <summary>
        /// Returns false and leaves the dialog open when nothing changed. Old model values are
        /// captured before writing so that each event is published only when its values actually
        /// changed.
        /// </summary>
        public bool AcceptChanges()
        {
            if (!IsDirty)
            {
                return false;
            }

            bool oldCohEnabled = _settingsModel.IsCohEnabled;
            bool oldCohBlankingEnabled = _settingsModel.IsCohBlankingEnabled;
            int oldCoherenceBlanking = _settingsModel.CoherenceBlanking;
            float delay = _settingsModel.DelayChange;

            _settingsModel.IsCohEnabled = IsCohEnabled;
            _settingsModel.IsCohBlankingEnabled = IsCohBlankingEnabled;
            int cohBlanking = 0;
            if (int.TryParse(CoherenceBlanking, out cohBlanking))
            {
                _settingsModel.CoherenceBlanking = cohBlanking;
            }

            if (!oldCohEnabled.Equals(_settingsModel.IsCohEnabled) ||
                !oldCohBlankingEnabled.Equals(_settingsModel.IsCohBlankingEnabled) ||
                !oldCoherenceBlanking.Equals(_settingsModel.CoherenceBlanking))
            {
                // One MsrmtCohSettingsChanged is published if any of the three coherence values
                // changed.
                _events.Publish(new MsrmtCohSettingsChanged());
            }

            _settingsModel.DelayChange = DelayChange;
            if (!delay.Equals(_settingsModel.DelayChange))
            {
                // MeasurementParamViewModel handles this by re-raising its DelayChange property.
                _events.Publish(new MsrmtDelaySettingsChanged());
            }

            TryClose();
            return true;
        }

        public void CancelChanges()
        {
            LoadDataFromModel();
            TryClose();
        }

        /// <summary>
        /// Writes the fields directly, skipping setter validation, then raises the notifications,
        /// including IsDirty, which becomes false.
        /// </summary>
        public void LoadDataFromModel()
        {
            _isCohEnabled = _settingsModel.IsCohEnabled;
            _isCohBlankingEnabled = _settingsModel.IsCohBlankingEnabled;
            _coherenceBlanking = _settingsModel.CoherenceBlanking.ToString();
            _delayChange = _settingsModel.DelayChange;

            this.NotifyOfPropertyChange(() => IsCohEnabled);
            this.NotifyOfPropertyChange(() => IsCohBlankingEnabled);
            this.NotifyOfPropertyChange(() => CoherenceBlanking);
            this.NotifyOfPropertyChange(() => DelayChange);
            this.NotifyOfPropertyChange(() => IsDirty);
        }

        /// <summary>
        /// Reloads so the view opens showing the model's current values rather than an older
        /// buffer.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            LoadDataFromModel();
        }

        protected override void OnDeactivate(bool close)
        {
            // Always reloads from the model; after AcceptChanges the model already holds the new
            // values, so they survive.
            CancelChanges();

            base.OnDeactivate(close);
        }
    }
}
