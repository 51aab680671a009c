/*
 * Backs the event log options page: each bound property setter writes its value into the shared
 * _prefsContainer.Prefs.LogPrefs and then reassigns that object to
 * EventLog.TeltaNexLog.Preferences, so the change is applied straight away. When the view loads,
 * Initialize copies the stored log preferences back through those same setters, so any stored
 * value that differs from the field's current value is written back and reapplied. The Customize
 * Warnings and View Archive commands open helper views, and CheckMax keeps the maximum record
 * count within 100 to 3000.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Interfaces;
using Caliburn.Micro;
using PMComponents.Controls;
using System.Windows.Input;
using Utilities;
using EventLog;

namespace PMShell.Options
{
    /// <summary>
    /// Event log options page. Each setter updates LogPrefs and then reassigns TeltaNexLog.Preferences,
    /// so a change takes effect as soon as it is made.
    /// </summary>
    public class EventLogSettingsViewModel : ViewAware, IOptionsPage
    {
        readonly IPMSupportOptions _prefsContainer;
        readonly ICustomizeWarningsDialog _customizeWarningsDialog;

        /// <summary>
        /// All three dependencies go through GuardClause.Confirm before they are kept; the archive
        /// form is built here once and reused by every ViewArchive call.
        /// </summary>
        public EventLogSettingsViewModel(IPMSupportOptions prefsContainer,
                                         ICustomizeWarningsDialog customizeWarningsDialog,
                                         IDisplayEventLog displayEventLog)
        {
            HLogger.Debug("EventLogSettingsViewModel: Constructor - Creating Event Log Settings page");
            GuardClause.Confirm("EventLogSettingsViewModel", prefsContainer, customizeWarningsDialog, displayEventLog);
            _prefsContainer = prefsContainer;
            _customizeWarningsDialog = customizeWarningsDialog;
            _displayEventLog = displayEventLog;
            
            // Create archive form early
            if (archiveForm == null)
                archiveForm = new EventLogArchiveFormII();
                
            HLogger.Debug("EventLogSettingsViewModel: Constructor - Event Log Settings page created");
        }

        /// <summary>
        /// Initialize runs after the base handler on every view load, so reopening the page reloads
        /// its values from the stored preferences.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("EventLogSettingsViewModel: OnViewLoaded - Entry");
            base.OnViewLoaded(view);
            Initialize();
            HLogger.Debug("EventLogSettingsViewModel: OnViewLoaded - Exit");
        }

        #region Properties

        public bool ClearLog
        {
            get { return _clearLog; }
            set
            {
                if (_clearLog == value)
                    return;
                _clearLog = value;
                // Checked maps to eLogGrowthType.Clear and unchecked to Grow; no other growth type
                // can be chosen from this page.
                _prefsContainer.Prefs.LogPrefs.GrowthType = _clearLog ? eLogGrowthType.Clear : eLogGrowthType.Grow;
                this.NotifyOfPropertyChange(() => ClearLog);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        public ulong MaxVenueEvents
        {
            get { return _maxVenueEvents; }
            set
            {
                // The equality check compares the raw entered value with the stored one, before
                // CheckMax clamps it.
                if (_maxVenueEvents == value)
                    return;
                _maxVenueEvents = CheckMax(value);
                _prefsContainer.Prefs.LogPrefs.MaxSize = _maxVenueEvents;
                this.NotifyOfPropertyChange(() => MaxVenueEvents);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        public bool InstantUpdate
        {
            get { return _instantUpdate; }
            set
            {
                if (_instantUpdate == value)
                    return;
                _instantUpdate = value;
                // InstantUpdate and DelayedUpdate both drive the one LogPrefs.DelayedUpdate flag,
                // with InstantUpdate inverted; neither setter changes the other property's field,
                // so the two fields stay consistent only when both are set, as Initialize does.
                _prefsContainer.Prefs.LogPrefs.DelayedUpdate = !_instantUpdate;
                NotifyOfPropertyChange(() => InstantUpdate);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        public bool DelayedUpdate
        {
            get { return _delayedUpdate; }
            set
            {
                if (_delayedUpdate == value)
                    return;
                _delayedUpdate = value;
                _prefsContainer.Prefs.LogPrefs.DelayedUpdate = _delayedUpdate;
                NotifyOfPropertyChange(() => DelayedUpdate);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        public bool LoggingDisable
        {
            get { return _disableLogging; }
            set
            {
                if (_disableLogging == value)
                    return;
                _disableLogging = value;
                _prefsContainer.Prefs.LogPrefs.Disable = _disableLogging;
                NotifyOfPropertyChange(() => LoggingDisable);
                // The warning flag is kept as the inverse of the disable flag, so it reads true
                // while logging is enabled.
                DisableLogWarning = !_disableLogging;
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        public bool ShowCaptureRALRAREXLogs
        {
            get
            {
                // The capture option is hidden when the application runs as Performance Manager
                // and shown otherwise.
                if (ApplicationState.IsPerformanceManager)
                {
                    return false;
                }
                return true;
            }
        }

        public bool CaptureRALRAREXLogs
        {
            get { return _captureRALRAREXLogs; }
            set
            {
                if (_captureRALRAREXLogs == value)
                    return;
                _captureRALRAREXLogs = value;
                _prefsContainer.Prefs.LogPrefs.CaptureRALRAREXLogs = _captureRALRAREXLogs;
                NotifyOfPropertyChange(() => CaptureRALRAREXLogs);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }

        /// <summary>
        /// There is no equality check here, so every assignment raises a change notification, and
        /// nothing is written to the log preferences.
        /// </summary>
        public bool DisableLogWarning
        {
            get { return _disableLogWarning; }
            set
            {
                _disableLogWarning = value;
                NotifyOfPropertyChange(() => DisableLogWarning);
            }
        }

        public WarningOptions WarningPrefs
        {
            get { return _warningPrefs; }
            set
            {
                if (_warningPrefs == value)
                    return;
                _warningPrefs = value;
                _prefsContainer.Prefs.LogPrefs.WarningPrefs = _warningPrefs;
                NotifyOfPropertyChange(() => WarningPrefs);
                EventLog.TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;
            }
        }
        #endregion

        #region Commands
        public void CustomizeWarnings()
        {
            HLogger.Information("EventLogSettingsViewModel: CustomizeWarnings - Opening Customize Warnings dialog");
            // The cast throws InvalidCastException if the injected dialog is any other
            // ICustomizeWarningsDialog implementation.
            var customizeWarningsDialogVM = (CustomizeWarningsDialogViewModel)_customizeWarningsDialog;
            var view = ViewLocator.LocateForModel(_customizeWarningsDialog, null, null);
            ViewModelBinder.Bind(_customizeWarningsDialog, view, null);
            // UserOptions is read right after binding; assigning it through WarningPrefs both
            // stores it in LogPrefs and applies it to the log.
            WarningPrefs = customizeWarningsDialogVM.UserOptions;
        }

        public void ViewArchive()
        {
            HLogger.Information("EventLogSettingsViewModel: ViewArchive - Opening Event Log Archive dialog");
            if (archiveForm != null)
            {
                // ShowDialog is modal, so this command does not return until the archive form
                // closes.
                archiveForm.ShowDialog();
            }
        }
        #endregion Commands

        #region Helpers

        /// <summary>
        /// Accepts values from 100 to 3000 inclusive. Out of range, it keeps the current value if
        /// that is in range, otherwise it uses 2000: with a current value of 1500, entering 5000
        /// yields 1500; on first load, with the field still 0, a stored 50 yields 2000, which the
        /// setter then writes back to LogPrefs.
        /// </summary>
        private ulong CheckMax(ulong maxVenueEvents)
        {
            if (maxVenueEvents < MIN_VENUE_EVENTS || maxVenueEvents > MAX_VENUE_EVENTS)
            {
                HLogger.Warning($"EventLogSettingsViewModel: CheckMax - Invalid value {maxVenueEvents}, must be between {MIN_VENUE_EVENTS} and {MAX_VENUE_EVENTS}");
                Dialog<Answer> errWindow = new Dialog<Answer>(
                   DialogType.Error,
                   "Maximum Viewable Records",
                   "Please enter a value between " + MIN_VENUE_EVENTS + " and " + MAX_VENUE_EVENTS,
                   new Answer[] { Answer.Ok });

                   maxVenueEvents = _maxVenueEvents < MIN_VENUE_EVENTS || _maxVenueEvents > MAX_VENUE_EVENTS ? DEFAULT_VENUE_EVENTS : _maxVenueEvents; //default is 2000
            }
            return maxVenueEvents;
        }

        private void Initialize()
        {
            HLogger.Information("EventLogSettingsViewModel: Initialize - Loading event log preferences");
            // Each assignment goes through its setter, so a stored value equal to the field's
            // current value returns early and is not reapplied, while any other value is written
            // back to LogPrefs and pushed to the log.
            ClearLog = _prefsContainer.Prefs.LogPrefs.GrowthType == eLogGrowthType.Clear;
            MaxVenueEvents = _prefsContainer.Prefs.LogPrefs.MaxSize;
            InstantUpdate = !_prefsContainer.Prefs.LogPrefs.DelayedUpdate;
            DelayedUpdate = _prefsContainer.Prefs.LogPrefs.DelayedUpdate;
            LoggingDisable = _prefsContainer.Prefs.LogPrefs.Disable;
            // Set explicitly because LoggingDisable returns early when the stored flag equals the
            // field's current value, which skips its own update of this flag; for example, a
            // stored false against the default false would leave the warning flag false until this
            // line makes it true.
            DisableLogWarning = !_prefsContainer.Prefs.LogPrefs.Disable;
            CaptureRALRAREXLogs = _prefsContainer.Prefs.LogPrefs.CaptureRALRAREXLogs;
            WarningPrefs = _prefsContainer.Prefs.LogPrefs.WarningPrefs;
            HLogger.Debug($"EventLogSettingsViewModel: Initialize - Loaded: ClearLog={ClearLog}, MaxVenueEvents={MaxVenueEvents}, LoggingDisable={LoggingDisable}");
        }

        public void MaxVenueEvents_PreviewMouseUp(object source, MouseButtonEventArgs eventArgs)
        {
            OnScreenKeypad.IntegerKeypad(source);
        }

        /// <summary>
        /// Starts true, so the page's controls are enabled until something sets this false; it is
        /// not stored in the preferences.
        /// </summary>
        bool _isControlsEnabled = true;
        public bool IsControlsEnabled
        {
            get { return _isControlsEnabled; }
            set
            {
                if (_isControlsEnabled == value)
                    return;

                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }

        #endregion
        #region Fields

        bool _clearLog;
        ulong _maxVenueEvents;

        bool _instantUpdate;
        bool _delayedUpdate;
        bool _disableLogging;
        bool _disableLogWarning;
        bool _captureRALRAREXLogs;
        WarningOptions _warningPrefs;
        IDisplayEventLog _displayEventLog;

        /// <summary>
        /// Bounds and fallback used by CheckMax for the maximum number of viewable records.
        /// </summary>
        const ulong MIN_VENUE_EVENTS = 100;
        const ulong MAX_VENUE_EVENTS = 3000;
        const ulong DEFAULT_VENUE_EVENTS = 2000;
        EventLogArchiveFormII archiveForm = null;
        #endregion
    }
}
