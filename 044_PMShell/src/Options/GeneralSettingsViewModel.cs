/*
 * Presents the general options page and keeps its editable flags in sync with two preference
 * objects, Prefs and PMPrefs. Loading the view copies the stored preferences into backing fields
 * through the public setters. From then on, each setter writes straight back to the preferences
 * and raises a change notification. When an ApplicationPreferencesEvent arrives, Handle sends the
 * current name-display flags to other listeners, applies the stored theme and applies the sleep
 * setting. The two DPDA flags are kept mutually exclusive by their setters calling each other.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Enumerations;
using Foundation.Events;
using Foundation.Interfaces;
using Microsoft.Win32;
using PMShell.Interfaces;
using System;
using System.Linq.Expressions;
using System.Windows;
using Categories = Foundation.PMLogCategory;

namespace PMShell.Options {
	/// <summary>
	/// Implements IOptionPage interface to support managing General options
	/// </summary>
	public class GeneralSettingsViewModel : ViewAware, IOptionsPage, IHandle<ApplicationPreferencesEvent>, IGeneralSettingsViewModel {
		/// <summary>
		/// Every persisted setting is read from here in Initialize and written here by the setters;
		/// this class has no separate apply or save step.
		/// </summary>
		private readonly IPMSupportOptions _prefsContainer;
		private readonly ICrashReporterOption _errorReporterOption;
		private readonly IEventAggregator _event;
		/// <summary>
		/// Labels returned by DPDAVersion4Text and DPDAVersion5Text; the stored preference values
		/// themselves are the integers 42 and 50.
		/// </summary>
		private const string DPDA_VERSION_4 = "Version 4";
		private const string DPDA_VERSION_5 = "Version 5";

		/// <summary>
		/// Backs IsControlsEnabled, which is held and notified here but is never written to either
		/// preference object.
		/// </summary>
		private bool _isControlsEnabled;
		private bool _showHiQnetAppWarning;
		private bool _showWarnings;
		private bool _loadPreviousFile;
		private bool _displayBandwidthInQ;
		private bool _displayBandwidthInOctaves;
		/// <summary>
		/// Mutually exclusive pair kept in step by the DPDAVersion42 and DPDAVersion50 setters.
		/// </summary>
		private bool _dpdaVersion42;
		private bool _dpdaVersion50;
		private bool _showDeviceNames;
		private bool _preventComputerFromSleep;
		private bool _showContainerNames;
		private bool _automaticZoomFitEnabled;
		private bool _specifyHiQnetAddOnAutoAmp;
		private bool _isMeasurementTabEnabled;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralSettingsViewModel"/> class.
		/// </summary>
		public GeneralSettingsViewModel(IPMSupportOptions prefsContainer, ICrashReporterOption errorReporterOption, IEventAggregator events) {
			HLogger.Debug("GeneralSettingsViewModel: Constructor - Creating General Settings page", Categories.ApplicationOptions);
			GuardClause.Confirm(nameof(GeneralSettingsViewModel) + " constructor.", prefsContainer, errorReporterOption,events);
			_prefsContainer = prefsContainer;
			_errorReporterOption = errorReporterOption;
			_event = events;
			// Registers this instance for ApplicationPreferencesEvent, so Handle can run as soon
			// as construction finishes, even before the view has loaded.
			_event.Subscribe(this);
			HLogger.Debug("GeneralSettingsViewModel: Constructor - General Settings page created", Categories.ApplicationOptions);
		}

		/// <summary>
		/// Called when the view is loaded; loads the current preferences.
		/// </summary>
		protected override void OnViewLoaded(object view) {
			HLogger.Debug("GeneralSettingsViewModel: OnViewLoaded - Entry", Categories.ApplicationOptions);
			base.OnViewLoaded(view);
			// Preferences are reloaded on every view load, so the page shows values that may have
			// changed since construction.
			Initialize();
			HLogger.Debug("GeneralSettingsViewModel: OnViewLoaded - Exit", Categories.ApplicationOptions);
		}

		private void Initialize() {
			HLogger.Information("GeneralSettingsViewModel: Initialize - Loading preferences", Categories.ApplicationOptions);
			// Assigning through the properties raises change notifications for the view; each
			// setter also writes the value back to the preference it was just read from, which
			// leaves that preference unchanged.
			ShowHiQnetAppWarning = _prefsContainer.Prefs.ShowHiQnetAppWarning;
			ShowWarnings = _prefsContainer.Prefs.ShowWarnings;
			LoadPreviousFile = _prefsContainer.Prefs.LoadVenueFileOnStartup;
			// Both bandwidth flags come from one stored boolean: ConvertQtoBandwidth true gives Q
			// false and Octaves true, and false gives the reverse.
			DisplayBandwidthInQ = !_prefsContainer.Prefs.ConvertQtoBandwidth;
			DisplayBandwidthInOctaves = _prefsContainer.Prefs.ConvertQtoBandwidth;
			ShowDeviceNames = _prefsContainer.PMPrefs.ShowDeviceNames;
			PreventComputerFromSleep = _prefsContainer.PMPrefs.PreventComputerFromSleep;
			ShowContainerNames = _prefsContainer.PMPrefs.ShowContainerNames;
			AutomaticZoomFitEnabled = _prefsContainer.PMPrefs.AutomaticZoomFitEnabled;
			SpecifyHiQnetAddOnAutoAmp = _prefsContainer.PMPrefs.SpecifyHiQnetAddOnAutoAmp;
			IsMeasurementTabEnabled = _prefsContainer.PMPrefs.IsMeasurementTabEnabled;
			// On a first load, while both fields are still false, a stored 42 sets only
			// DPDAVersion42 and a stored 50 only DPDAVersion50; any other value leaves both false
			// because each assignment meets the equality check and returns.
			DPDAVersion42 = _prefsContainer.PMPrefs.DPDAVersion == 42;
			DPDAVersion50 = _prefsContainer.PMPrefs.DPDAVersion == 50;
			HLogger.Debug($"GeneralSettingsViewModel: Initialize - Loaded: ShowWarnings={ShowWarnings}, LoadPreviousFile={LoadPreviousFile}, DisplayBandwidthInQ={DisplayBandwidthInQ}, ShowDeviceNames={ShowDeviceNames}", Categories.ApplicationOptions);
		}

		public OptionsDialogViewModel OptionsDialogViewModel { get; set; }
		/// <summary>
		/// The flags sent here are this view model's fields, which stay at their default of false
		/// until Initialize or a setter has run.
		/// </summary>
		public void Handle(ApplicationPreferencesEvent message) {
			HLogger.Debug("GeneralSettingsViewModel: Handle(ApplicationPreferencesEvent) - Processing preferences change", Categories.ApplicationOptions);
			// Two messages are sent, one for each changed-option kind, and each carries both the
			// device-name flag and the container-name flag.
			PublishDisplayOptionsChangedMessage(VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.DisplayDeviceName);
			PublishDisplayOptionsChangedMessage(VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED.ContainerName);

			// SetTheme reports whether the theme actually changed, and PMThemeChangeEvent is
			// published only in that case; an unchanged PMTheme produces no theme event.
			bool themeChanged = Utilities.SystemThemeHelper.GetInstance.SetTheme(_prefsContainer.PMPrefs.PMTheme);
			if (themeChanged) {
				HLogger.Information($"GeneralSettingsViewModel: Handle - Theme changed to {Utilities.TeltaNexApplication.AppTheme}", Categories.ApplicationOptions);
				_event.Publish(new PMThemeChangeEvent(Utilities.TeltaNexApplication.AppTheme), null);
			}
			
			// Applied on every preferences event, whether or not PreventComputerFromSleep changed.
			Utilities.SystemSleepHelper.Instance.Set(_prefsContainer.PMPrefs.PreventComputerFromSleep);
			HLogger.Debug($"GeneralSettingsViewModel: Handle - PreventComputerFromSleep set to {_prefsContainer.PMPrefs.PreventComputerFromSleep}", Categories.ApplicationOptions);
		}

		public bool IsControlsEnabled {
			get {
				return _isControlsEnabled;
			}
			set {
				if (_isControlsEnabled == value) {
					return;
				}
				_isControlsEnabled = value;
				NotifyOfPropertyChange(() => IsControlsEnabled);
			}
		}

		/// <summary>
		/// Show hiqnet application warning
		/// </summary>
		public bool ShowHiQnetAppWarning {
			get {
				return _showHiQnetAppWarning;
			}
			set {
				// As in every persisted setter here, the equality check skips both the preference
				// write and the notification when the value is unchanged.
				if (_showHiQnetAppWarning == value) {
					return;
				}
				_showHiQnetAppWarning = value;
				_prefsContainer.Prefs.ShowHiQnetAppWarning = _showHiQnetAppWarning;
				NotifyOfPropertyChange(() => ShowHiQnetAppWarning);
			}
		}

		/// <summary>
		/// Whether warnings should be displayed.
		/// </summary>
		public bool ShowWarnings {
			get {
				return _showWarnings;
			}
			set {
				if (_showWarnings == value) {
					return;
				}
				_showWarnings = value;
				_prefsContainer.Prefs.ShowWarnings = _showWarnings;
				NotifyOfPropertyChange(() => ShowWarnings);
			}
		}

		/// <summary>
		/// Whether to load last opened venue file
		/// </summary>
		public bool LoadPreviousFile {
			get {
				return _loadPreviousFile;
			}
			set {
				if (_loadPreviousFile == value) {
					return;
				}
				_loadPreviousFile = value;
				_prefsContainer.Prefs.LoadVenueFileOnStartup = _loadPreviousFile;
				NotifyOfPropertyChange(() => LoadPreviousFile);
			}
		}

		/// <summary>
		/// Display bandwidth Q or Octaves
		/// </summary>
		public bool DisplayBandwidthInQ {
			get {
				return _displayBandwidthInQ;
			}
			set {
				if (_displayBandwidthInQ == value) {
					return;
				}
				_displayBandwidthInQ = value;
				// Stored inverted: choosing Q (true) writes ConvertQtoBandwidth false. This setter
				// does not update DisplayBandwidthInOctaves, so whichever of the two bandwidth
				// setters runs last decides the stored value.
				_prefsContainer.Prefs.ConvertQtoBandwidth = !_displayBandwidthInQ;
				NotifyOfPropertyChange(() => DisplayBandwidthInQ);
			}
		}

		/// <summary>
		/// Display bandwidth Q or Octaves
		/// </summary>
		public bool DisplayBandwidthInOctaves {
			get {
				return _displayBandwidthInOctaves;
			}
			set {
				if (_displayBandwidthInOctaves == value) {
					return;
				}
				_displayBandwidthInOctaves = value;
				// Written directly rather than inverted. For example, setting Octaves true stores
				// true, and then setting Q true stores false.
				_prefsContainer.Prefs.ConvertQtoBandwidth = _displayBandwidthInOctaves;
				NotifyOfPropertyChange(() => DisplayBandwidthInOctaves);
			}
		}

		/// <summary>
		/// Specify if HiQnet Add On in lieu of Auto Amp should be used
		/// </summary>
		public bool SpecifyHiQnetAddOnAutoAmp
		{
			get
			{
				return _specifyHiQnetAddOnAutoAmp;
			}
			set
			{
				if (_specifyHiQnetAddOnAutoAmp == value)
				{
					return;
				}
				_specifyHiQnetAddOnAutoAmp = value;
				_prefsContainer.PMPrefs.SpecifyHiQnetAddOnAutoAmp = _specifyHiQnetAddOnAutoAmp;
				NotifyOfPropertyChange(() => SpecifyHiQnetAddOnAutoAmp);
			}
		}

		/// <summary>
		/// Measurement tab enabled
		/// </summary>
		public bool IsMeasurementTabEnabled
		{
			get
			{
				return _isMeasurementTabEnabled;
			}
			set
			{
				if (_isMeasurementTabEnabled == value)
				{
					return;
				}

				_isMeasurementTabEnabled = value;
				_prefsContainer.PMPrefs.IsMeasurementTabEnabled = _isMeasurementTabEnabled;
				NotifyOfPropertyChange(() => IsMeasurementTabEnabled);
			}
		}

		/// <summary>
		/// Whether device names should be displayed.
		/// </summary>
		public bool ShowDeviceNames {
			get {
				return _showDeviceNames;
			}
			set {
				if (_showDeviceNames == value) {
					return;
				}
				_showDeviceNames = value;
				// Persisted immediately; this class publishes VenueDisplayOptionsMessage only from
				// Handle, not from this setter.
				_prefsContainer.PMPrefs.ShowDeviceNames = _showDeviceNames;
				NotifyOfPropertyChange(() => ShowDeviceNames);
			}
		}

		/// <summary>
		/// Whether the computer should be prevented from sleeping when the app is running.
		/// </summary>
		public bool PreventComputerFromSleep {
			get {
				return _preventComputerFromSleep;
			}
			set {
				if (_preventComputerFromSleep == value) {
					return;
				}
				_preventComputerFromSleep = value;
				_prefsContainer.PMPrefs.PreventComputerFromSleep = _preventComputerFromSleep;
				NotifyOfPropertyChange(() => PreventComputerFromSleep);
			}
		}

		/// <summary>
		/// Whether container names should be displayed.
		/// </summary>
		public bool ShowContainerNames {
			get {
				return _showContainerNames;
			}
			set {
				if (_showContainerNames == value) {
					return;
				}
				_showContainerNames = value;
				_prefsContainer.PMPrefs.ShowContainerNames = _showContainerNames;
				NotifyOfPropertyChange(() => ShowContainerNames);
			}
		}

		/// <summary>
		/// Builds the message from the current field values rather than from the stored
		/// preferences.
		/// </summary>
		private void PublishDisplayOptionsChangedMessage(VenueDisplayOptionsMessage.DISPLAY_OPTION_CHANGED optionChanged) {
			_event.Publish(new VenueDisplayOptionsMessage() {
				OptionChanged = optionChanged,
				IsShowingContainerNames = ShowContainerNames,
				IsShowingDeviceNames = ShowDeviceNames 
			}, null);
		}

		/// <summary>
		/// Flag for Automatic Zoom Fit
		/// </summary>
		public bool AutomaticZoomFitEnabled {
			get {
				return _automaticZoomFitEnabled;
			}
			set {
				if (_automaticZoomFitEnabled == value) {
					return;
				}
				_automaticZoomFitEnabled = value;
				_prefsContainer.PMPrefs.AutomaticZoomFitEnabled = _automaticZoomFitEnabled;
				NotifyOfPropertyChange(() => AutomaticZoomFitEnabled);
			}
		}

		/// <summary>
		/// The selected theme
		/// </summary>
		public PMThemes SelectedTheme {
			// Has no backing field, because the value lives only in PMPrefs.PMTheme. Changing it
			// here does not apply the theme; Handle does that through SystemThemeHelper when a
			// preferences event arrives.
			get {
				return _prefsContainer.PMPrefs.PMTheme;
			}
			set {
				if (_prefsContainer.PMPrefs.PMTheme == value) {
					return;
				}
				_prefsContainer.PMPrefs.PMTheme = value;
				NotifyOfPropertyChange(() => SelectedTheme);
			}
		}

		/// <summary>
		/// Visible only when the installed operating system is Windows 10
		/// </summary>
		public Visibility IsSystemSettingAvailable {
			get {
				// Read on every get with no caching. Registry.GetValue returns null when the key
				// is missing, and returns the supplied default null when the value is missing, so
				// both cases collapse the option.
				var installedOS = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", null);

				// A substring match, so any ProductName that contains "Windows 10" makes the
				// option visible.
				if (installedOS != null && installedOS.Contains("Windows 10")) {
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Flag for DPDA version 42
		/// </summary>
		public bool DPDAVersion42 {
			get {
				return _dpdaVersion42;
			}
			set {
				if (_dpdaVersion42 == value) {
					return;
				}
				_dpdaVersion42 = value;
				// Setting true calls DPDAVersion50 = false, whose setter tries DPDAVersion42 =
				// true and stops at the equality check because the field is already updated.
				// Setting false instead turns DPDAVersion50 on, which stores 50, so clearing one
				// option selects the other.
				DPDAVersion50 = !_dpdaVersion42;
				// Only the option being turned on writes the preference; turning one off leaves
				// DPDAVersion alone.
				if(_dpdaVersion42) 
					_prefsContainer.PMPrefs.DPDAVersion = 42;
				NotifyOfPropertyChange(() => DPDAVersion42);
				NotifyOfPropertyChange(() => DPDAVersion50);
			}
		}

		/// <summary>
		/// Flag for DPDA version 50
		/// </summary>
		public bool DPDAVersion50 {
			get {
				return _dpdaVersion50;
			}
			set {
				if (_dpdaVersion50 == value) {
					return;
				}
				_dpdaVersion50 = value;
				// Mirrors DPDAVersion42. The field is assigned before the cross call, and that
				// order is what lets the nested setter's equality check end the recursion.
				DPDAVersion42 = !_dpdaVersion50;
				if(_dpdaVersion50) 
					_prefsContainer.PMPrefs.DPDAVersion = 50;
				NotifyOfPropertyChange(() => DPDAVersion50);
				NotifyOfPropertyChange(() => DPDAVersion42);
			}
		}

		/// <summary>
		/// The content for the DPDA version 4.2 option text
		/// </summary>
		public string DPDAVersion4Text {
			get {
				return DPDA_VERSION_4;
			}
		}

		/// <summary>
		/// The content for the DPDA version 5 option text
		/// </summary>
		public string DPDAVersion5Text {
			get {
				return DPDA_VERSION_5;
			}
		}

		/// <summary>
		/// Clicking disclaimer text allows the users to change their error reporting option, which is allow/ask/disallow
		/// </summary>
		public void ChangeErrorReportingOption(object sender, RoutedEventArgs args) {
			HLogger.Information("GeneralSettingsViewModel: ChangeErrorReportingOption - Opening error reporting options dialog", Categories.ApplicationOptions);
			// The sender and args are not used; the dialog and the choice it offers are handled
			// entirely by the injected ICrashReporterOption.
			_errorReporterOption.ShowDialog();
		}
	}
}
