using System;
using System.Globalization;
using System.Windows.Media;
using Foundation;
using Foundation.Enumerations;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// ViewModel for AmpGlobalThermal header display
    ///
    /// Handles SV subscription and value updates for displaying amplifier global thermal values.
    /// </summary>
    public class AmpGlobalThermalViewModel : Components.QViewModel
    {
        /// <summary>
        /// Governs logging sensitivity threshold - only logs when value differs by at least this percentage
        /// Prevents log spam while still providing visibility into thermal fluctuations
        /// </summary>
        private const float LogThresholdPercent = 0.5f;

        /// <summary>
        /// Prefix for temperature display text
        /// </summary>
        private const string TextPrefix = "PSU: ";

        /// <summary>
        /// Placeholder text shown when no value is available
        /// </summary>
        private const string NoValueText = "PSU: --";

        /// <summary>
        /// State variable to monitor
        /// </summary>
        private readonly StateVariable _sv;

        /// <summary>
        /// Device label for logging purposes
        /// </summary>
        private readonly string _deviceLabel;

        /// <summary>
        /// Current value percentage (0-100)
        /// </summary>
        private float _valuePercent;

        /// <summary>
        /// Whether we have a valid value to display
        /// </summary>
        private bool _hasValue = false;

        /// <summary>
        /// Last logged value to prevent excessive logging
        /// </summary>
        private float _lastLoggedValue;

        /// <summary>
        /// Whether a value has been logged
        /// </summary>
        private bool _hasLogged = false;

        /// <summary>
        /// Whether this ViewModel has been disposed
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Initializes a new instance of AmpGlobalThermalViewModel with the specified state variable and device label
        /// Uses CurrentMode display mode by default
        /// </summary>
        /// <param name="sv">The AmpGlobalThermal state variable to monitor</param>
        /// <param name="deviceLabel">The device label for logging purposes</param>
        public AmpGlobalThermalViewModel(StateVariable sv, string deviceLabel) 
            : this(sv, deviceLabel, AmpGlobalThermalOptions.CurrentMode)
        {
        }

        /// <summary>
        /// The current display mode for this ViewModel
        /// </summary>
        public AmpGlobalThermalDisplayMode Mode { get; private set; }

        #region Bindable Properties

        /// <summary>
        /// Raw percentage value (0-100) for consumers that need numeric access
        /// </summary>
        public float ValuePercent => _valuePercent;

        /// <summary>
        /// Formatted text for display (e.g., "PSU: 42 %")
        /// </summary>
        private string _displayText = NoValueText;

        /// <summary>
        /// Color mapped from thermal thresholds
        /// </summary>
        private Color _displayColor = ThermalStatusPalette.NoneStatusColor;

        /// <summary>
        /// Initializes a new instance of AmpGlobalThermalViewModel with the specified state variable, device label, and display mode
        /// </summary>
        /// <param name="sv">The AmpGlobalThermal state variable to monitor</param>
        /// <param name="deviceLabel">The device label for logging purposes</param>
        /// <param name="mode">The display mode for this ViewModel</param>
        public AmpGlobalThermalViewModel(StateVariable sv, string deviceLabel, AmpGlobalThermalDisplayMode mode)
        {
            _sv = sv;
            // A null label becomes empty so log formatting never prints a null device.
            _deviceLabel = deviceLabel ?? "";
            Mode = mode;
            
            if (_sv != null)
            {
                _sv.SvChanged += OnSvChanged;
                // Log creation and parsed object address bytes for cross-process SV console correlation
                Utilities.IQNetAddress objAddr = _sv.Address?.ObjectAddress;
                string objAddrText = objAddr != null
                    ? string.Format("{0}.{1}.{2}.{3}", objAddr.vd, (objAddr.Obj >> 16) & 0xFF, (objAddr.Obj >> 8) & 0xFF, (objAddr.Obj & 0xFF))
                    : "null";
                HLogger.Information(string.Format(CultureInfo.InvariantCulture, "AmpGlobalThermalViewModel: Created for Device {0}, SV: Name={1}, SVID={2}, ClassID={3}, ObjectAddress={4}", deviceLabel, _sv.Name, _sv.ID, _sv.ClassID, objAddrText));
                // Reads the current value right away, so the display is correct before the first
                // change event. This runs on the constructing thread.
                TryUpdateFromSv(); // Initialize with current value
            }
        }        public string DisplayText => _displayText;

        public Color DisplayColor => _displayColor;

        public bool HasValue => _hasValue;

        #endregion

        #region Dispose

        protected override void OnDispose()
        {
            _disposed = true;
            if (_sv != null)
            {
                _sv.SvChanged -= OnSvChanged;
            }
            base.OnDispose();
        }

        #endregion

        #region State Variable Event Handling

        private void OnSvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            // Only value changes refresh the display; other change kinds are ignored.
            if (type != eSvChangeType.Value)
            {
                return;
            }

            MarshalToUiThread(TryUpdateFromSv);
        }

        private static void MarshalToUiThread(System.Action action)
        {
            // Application.Current may be null, in which case the action runs on the calling thread
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            // If we are already on the UI thread, or have no dispatcher, the action runs
            // synchronously. Otherwise it is queued, and it may run after disposal; the _disposed
            // check in TryUpdateFromSv covers that case.
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
                return;
            }

            dispatcher.BeginInvoke(action);
        }

        private void TryUpdateFromSv()
        {
            if (_disposed || _sv == null)
            {
                return;
            }

            float newValue;
            if (!TryParseSvValue(out newValue))
            {
                ApplyNoValueState();
                return;
            }

            ApplyValidValue(newValue);
            LogIfThresholdExceeded(newValue);
        }

        private bool TryParseSvValue(out float value)
        {
            try
            {
                // A value that cannot be converted, including null-to-float failures or overflow,
                // falls back to the no-value state instead of throwing.
                if (_sv.Value == null)
                {
                    value = 0f;
                    return false;
                }
                value = System.Convert.ToSingle(_sv.Value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (System.Exception)
            {
                value = 0f;
                HLogger.Warning(string.Format(CultureInfo.InvariantCulture, "AmpGlobalThermalViewModel: Failed to parse SV value as float for Device {0}, SV {1} (ID {2}), Value={3}", _deviceLabel, _sv.Name, _sv.ID, _sv.StringValue ?? "NA"));
                return false;
            }
        }

        private void ApplyNoValueState()
        {
            // Raises change notifications only on a real transition into the no-value state.
            // Repeated parse failures therefore stay quiet.
            if (_hasValue || _displayText != NoValueText)
            {
                _hasValue = false;
                _displayText = NoValueText;
                _displayColor = ThermalStatusPalette.NoneStatusColor;
                OnPropertyChanged(nameof(HasValue));
                OnPropertyChanged(nameof(DisplayText));
                OnPropertyChanged(nameof(DisplayColor));
            }
        }

        private void ApplyValidValue(float newValue)
        {
            _valuePercent = newValue;
            _hasValue = true;
            // The value is rounded to whole percent for display. For example, 42.6 shows as "PSU:
            // 43 %". The value is not clamped, so readings outside 0–100 show as they are.
            _displayText = string.Format(CultureInfo.InvariantCulture, TextPrefix + "{0:F0} %", newValue);
            _displayColor = ThermalStatusPalette.ColorForPercent(newValue);

            OnPropertyChanged(nameof(ValuePercent));
            OnPropertyChanged(nameof(DisplayText));
            OnPropertyChanged(nameof(DisplayColor));
            OnPropertyChanged(nameof(HasValue));
        }

        private void LogIfThresholdExceeded(float newValue)
        {
            // The first value is always logged. After that, a log is written only when the value
            // moves at least 0.5 from the last logged value. For example, after logging 40.0, a
            // value of 40.4 is skipped and 40.5 is logged. Drift is measured from the last logged
            // value, not the previous reading.
            if (_hasLogged && Math.Abs(newValue - _lastLoggedValue) < LogThresholdPercent)
            {
                return;
            }

            HLogger.Information(string.Format(CultureInfo.InvariantCulture, "AmpGlobalThermalViewModel: PS Thermal Pct - Device {0}: {1:F1} %", _deviceLabel, newValue));
            _lastLoggedValue = newValue;
            _hasLogged = true;
        }

        #endregion
    }
}
