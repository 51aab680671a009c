/*
 * Backs the application options dialog. When the view loads, it takes a snapshot of the
 * preferences, picks a start page and then swaps settings pages made by the factory into
 * CurrentPage. On OK (the button or the Return key), it checks the email settings, asks for
 * confirmation if the proxy or static route lists differ from the snapshot, then saves, applies
 * runtime side effects, publishes ApplicationPreferencesEvent and closes. On Cancel, or when the
 * dialog closes without OK, it copies the snapshot back into the container's preferences, then
 * saves and reloads them. The flags _okClicked and _closed decide which of these paths a
 * deactivation takes, and every page still referenced is reaped on close.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Caliburn.Micro;
using System.Windows.Forms;
using CyriTix;

using Foundation;
using Foundation.Interfaces;
using Utilities;
using EventLog;
using EQGraphControl;

using Storage;
using TELTANEX.VALRIBEX.Storage;

using Controls;

namespace PMShell.Options
{
    public class OptionsDialogViewModel : Caliburn.Micro.Screen, IOptionsDialog
    {
        #region Members and Constructor
        private readonly IPMSupportOptions _prefsContainer;
        private readonly IPreferencesSettingsFactory _settingsFactory;
        private readonly IEventAggregator _events;
        /// <summary>
        /// Snapshot of the preferences taken in Initialize. It stays null until the view loads, and
        /// Cancel copies it back to undo changes.
        /// </summary>
        private IPMPreferences _prefs;
        /// <summary>
        /// Latch: AcceptPreferencesHelper only updates it while it is false, so once it becomes
        /// true it stays true for this instance and stops EnableNetworking calls.
        /// </summary>
        private bool _networkingPermanentlyDisabled;
        /// <summary>
        /// True from the moment OK is pressed until validation fails. CancelPreferencesChanges does
        /// nothing while this is true.
        /// </summary>
        private bool _okClicked;
        /// <summary>
        /// Set before any close this class starts itself, so OnDeactivate rolls back at most once
        /// and never after an accepted close.
        /// </summary>
        private bool _closed;
        private IOptionsPage _currentPage;
        /// <summary>
        /// Page references are kept for validation, network-change checks and reaping in
        /// ClearOptionsVM. Every Display method except DisplayNetworkSettings overwrites its field
        /// with a new instance.
        /// </summary>
        private IOptionsPage _eventLogMessagingViewModel;
        private IOptionsPage _networkConnectivityViewModel;
        private IOptionsPage _networkSettingsViewModel;
        private IOptionsPage _eventLogViewModel;
        private IOptionsPage _generalSettingsViewModel;
        private IOptionsPage _speakerSettingsViewModel;

        public OptionsDialogViewModel(IPMSupportOptions prefsContainer, IPreferencesSettingsFactory settingsFactory, 
            IEventAggregator events)
        {
            HLogger.Debug("OptionsDialogViewModel: Constructor - Creating Options Dialog");
            // All three dependencies are passed to GuardClause.Confirm before any of them is
            // stored.
            GuardClause.Confirm(nameof(OptionsDialogViewModel), new object[] {prefsContainer, settingsFactory, events});
            DisplayName = "Application Options";
            _prefsContainer = prefsContainer;
            _settingsFactory = settingsFactory;
            _events = events;
            _okClicked = false;
            HLogger.Debug("OptionsDialogViewModel: Constructor - Options Dialog created successfully");
        }

        /// <summary>
        /// Initialize runs here rather than in the constructor, so the snapshot reflects the
        /// preferences at the moment the view appears.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("OptionsDialogViewModel: OnViewLoaded - Entry");
            base.OnViewLoaded(view);
            Initialize();
            HLogger.Debug("OptionsDialogViewModel: OnViewLoaded - Exit");
        }

        protected override void OnDeactivate(bool close)
        {
            HLogger.Debug($"OptionsDialogViewModel: OnDeactivate - Entry, close={close}, _closed={_closed}, _okClicked={_okClicked}");
            // The first deactivation sets _closed. If OK was not pressed, for example when the
            // window's X is clicked, the changes are rolled back. CancelPreferencesChanges then
            // calls TryClose again, and that nested deactivation finds _closed already true and
            // skips this block.
            if (!_closed)
            {
                _closed = true;
                if (!_okClicked)
                {
                    HLogger.Information("OptionsDialogViewModel: OnDeactivate - Dialog closed via X button, cancelling preferences");
                    CancelPreferencesChanges();
                }
            }
            base.OnDeactivate(close);
            HLogger.Debug("OptionsDialogViewModel: OnDeactivate - Exit");
        }
        #endregion

        #region Properties
        public IOptionsPage CurrentPage
        {
            get { return _currentPage; }
            set
            {
                // Assigning the same page again is ignored, so there is no log entry and no change
                // notification. A null page is logged as "None".
                if (_currentPage == value) return;
                string oldPageName = _currentPage?.GetType().Name ?? "None";
                string newPageName = value?.GetType().Name ?? "None";
                HLogger.Information($"OptionsDialogViewModel: CurrentPage changed from '{oldPageName}' to '{newPageName}'");
                _currentPage = value;
                NotifyOfPropertyChange(() => CurrentPage);
            }
        }

        /// <summary>
        /// Plain auto-properties with no change notification, so Initialize raises
        /// NotifyOfPropertyChange for them by hand after setting them.
        /// </summary>
        public bool StartupPage { get; set; }
        public bool NetworkConnectivityPage { get; set; }

        public ISession CurrentSession
        {
            // Always returns null.
            get { return null; }
        }
        #endregion

        #region Private Methods
        private bool CanDoGuiFunction(GuiFunctionIndexes index)
        {
            // Ignores the index and always returns true, so every page's IsControlsEnabled ends up
            // true and the jump to AddConnection is never blocked by this check.
            return true;
        }
        #endregion

        #region Public Functions - Settings Pages Navigation
        public void DoGeneralSettingsCheck()
        {
            HLogger.Trace("OptionsDialogViewModel: DoGeneralSettingsCheck - Entry");
            // Only re-evaluates IsControlsEnabled when the visible page is the general settings
            // page. Other pages are left untouched.
            if (CurrentPage != null)
            {
                if (CurrentPage is GeneralSettingsViewModel)
                {
                    CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdatePreferencesOption);
                    HLogger.Debug($"OptionsDialogViewModel: DoGeneralSettingsCheck - IsControlsEnabled set to {CurrentPage.IsControlsEnabled}");
                }
            }
        }

        public void DisplayGeneralSettings()
        {
            HLogger.Information("OptionsDialogViewModel: DisplayGeneralSettings - Navigating to General Settings page");
            // Creates a new page on every call. The factory must return a GeneralSettingsViewModel
            // here, because the cast result is dereferenced without a null check to give the page
            // its back-reference to this dialog.
            _generalSettingsViewModel = _settingsFactory.CreateSettings(SettingsType.LevelGeneralSettings);
            var settings = _generalSettingsViewModel as GeneralSettingsViewModel;
            settings.OptionsDialogViewModel = this;
            CurrentPage = _generalSettingsViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdatePreferencesOption);
        }

        public void DisplayWindowSettings()
        {
            HLogger.Information("OptionsDialogViewModel: DisplayWindowSettings - Navigating to Window Settings page");
            // Not kept in a field, so this page is reaped only if it is still CurrentPage when the
            // dialog closes.
            var windowSettingsViewModel = _settingsFactory.CreateSettings(SettingsType.LevelWindowSettings);
            CurrentPage = windowSettingsViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdatePreferencesOption);
        }

        public void DisplayNetworkSettings()
        {
            HLogger.Information("OptionsDialogViewModel: DisplayNetworkSettings - Navigating to Network Settings page");
            
            // Unlike the other pages, this one is created once and reused, so edits made on it
            // persist when the user navigates away and back.
            if (_networkSettingsViewModel == null)
            {
                HLogger.Debug("OptionsDialogViewModel: DisplayNetworkSettings - Creating new NetworkSettingsViewModel");
                _networkSettingsViewModel = _settingsFactory.CreateSettings(SettingsType.LevelNetworkSettings);
            }
            
            CurrentPage = _networkSettingsViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdateNetworkOption);
        }

        public void DisplayNetworkConnectivity()
        {
            DisplayNetworkConnectivity(false);
        }

        public void DisplayNetworkConnectivity(bool jumpToAddNIC)
        {
            HLogger.Information($"OptionsDialogViewModel: DisplayNetworkConnectivity - Navigating to Network Connectivity page, jumpToAddNIC={jumpToAddNIC}");
            // A new connectivity page replaces the field on each call. CancelPreferencesChanges
            // later reads ChangedNetworkConfig from whichever instance is stored last.
            _networkConnectivityViewModel = _settingsFactory.CreateSettings(SettingsType.LevelNetworkConnectivity);
            CurrentPage = _networkConnectivityViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdateNetworkOption);

            // AddConnection is queued with BeginInvoke on the current thread's dispatcher, so it
            // runs after this navigation, and the caller's page notifications, have finished. The
            // call is skipped if the factory did not return a NetworkConnectivityViewModel.
            if (CurrentPage.IsControlsEnabled && jumpToAddNIC)
            {
                HLogger.Debug("OptionsDialogViewModel: DisplayNetworkConnectivity - Triggering AddConnection dialog");
                var networkConnectivityViewModel = _networkConnectivityViewModel as NetworkConnectivityViewModel;

                if (networkConnectivityViewModel != null)
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(new VoidFunctionDelegate(networkConnectivityViewModel.AddConnection));
                }
            }
        }

        public void DisplayEventLog()
        {
            HLogger.Information("OptionsDialogViewModel: DisplayEventLog - Navigating to Event Log page");
            // Enabled through the ChangeEventLogPrefsOrClearLog function index rather than the
            // preferences index used by the general pages.
            _eventLogViewModel = _settingsFactory.CreateSettings(SettingsType.LevelEventLog);
            CurrentPage = _eventLogViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.ChangeEventLogPrefsOrClearLog);
        }

        public void DisplayEventLogMessaging()
        {
            HLogger.Information("OptionsDialogViewModel: DisplayEventLogMessaging - Navigating to Event Log Messaging page");
            // ValidatePages checks the email settings only on this field, so they are checked only
            // if this page was opened during the session.
            _eventLogMessagingViewModel = _settingsFactory.CreateSettings(SettingsType.LevelEventLogMessaging);
            CurrentPage = _eventLogMessagingViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.ChangeEventLogPrefsOrClearLog);
        }

        public void DisplaySpeakerSettings()
        {
            HLogger.Information("OptionsDialogViewModel: DisplaySpeakerSettings - Navigating to Speaker Settings page");
            _speakerSettingsViewModel = _settingsFactory.CreateSettings(SettingsType.LevelSpeakerSettings);
            CurrentPage = _speakerSettingsViewModel;
            CurrentPage.IsControlsEnabled = CanDoGuiFunction(GuiFunctionIndexes.UpdatePreferencesOption);
        }
        #endregion

        #region Public Functions - Dialog Actions
        public void AcceptUserPreferences()
        {
            HLogger.Information("OptionsDialogViewModel: AcceptUserPreferences - Entry, user clicked OK");
            // Set before validation so that any close started during the prompts does not roll
            // back. It is reset to false if validation fails, which keeps the dialog open and lets
            // a later X close cancel normally.
            _okClicked = true;

            // The && short-circuits: if the email check fails, the proxy and static route prompts
            // are never shown.
            if (ValidatePages() && AreChangesConfirmed())
            {
                HLogger.Debug("OptionsDialogViewModel: AcceptUserPreferences - Validation passed, accepting preferences");
                AcceptPreferencesHelper();
            }
            else
            {
                HLogger.Information("OptionsDialogViewModel: AcceptUserPreferences - Validation failed or changes not confirmed, cancelling");
                _okClicked = false;
                return;
            }

            // Runs after AcceptPreferencesHelper, which still needed the opening values in _prefs
            // for its DPDA comparison. Only now is the snapshot replaced with the saved
            // preferences.
            _prefs.Copy(_prefsContainer.Prefs);
            HLogger.Information("OptionsDialogViewModel: AcceptPreferencesHelper - Preferences AFTER save: " + _prefs.ToJsonString());
            HLogger.Debug("OptionsDialogViewModel: AcceptUserPreferences - Publishing ApplicationPreferencesEvent");
            _events.Publish(new ApplicationPreferencesEvent());
            // Marked closed before TryClose, so OnDeactivate does not treat this close as a
            // cancel.
            _closed = true;
            ClearOptionsVM();
            HLogger.Information("OptionsDialogViewModel: AcceptUserPreferences - Exit, preferences accepted successfully");
            TryClose();
        }

        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e == null) return;
            // Return acts like OK. The event is marked handled so the key press does not reach
            // other handlers. Null arguments are ignored.
            if (e.Key == Key.Return)
            {
                AcceptUserPreferences();
                e.Handled = true;
            }
        }

        public void CancelPreferencesChanges()
        {
            HLogger.Information("OptionsDialogViewModel: CancelPreferencesChanges - Entry");
            
            // Skipped entirely, including the close, while an OK is being processed.
            if (!_okClicked)
            {
                HLogger.Debug("OptionsDialogViewModel: CancelPreferencesChanges - Restoring original preferences");
                // Restore order matters: first the snapshot is copied back, then it is saved so
                // the disk matches, then it is reloaded so the rest of the application picks up
                // the restored values.
                _prefsContainer.Prefs.Copy(_prefs);
                _prefsContainer.SavePreferences();
                _prefsContainer.LoadPreferences(false);

                var networkConnectivityViewModel = _networkConnectivityViewModel as NetworkConnectivityViewModel;
                if (networkConnectivityViewModel != null)
                {
                    // The container is told about network configuration changes only when the last
                    // connectivity page opened reports that it changed the configuration.
                    if (networkConnectivityViewModel.ChangedNetworkConfig)
                    {
                        HLogger.Debug("OptionsDialogViewModel: CancelPreferencesChanges - Reverting network config changes");
                        _prefsContainer.NetworkConfigChanged(this);
                    }
                }

                // Networking is turned back on unless an earlier accept latched it as permanently
                // disabled.
                if (_networkingPermanentlyDisabled == false)
                {
                    HLogger.Debug("OptionsDialogViewModel: CancelPreferencesChanges - Re-enabling networking");
                    EnableNetworking();
                }
                // Set before TryClose so the resulting deactivation does not run this cancel a
                // second time.
                _closed = true;
                ClearOptionsVM();
                HLogger.Information("OptionsDialogViewModel: CancelPreferencesChanges - Exit, preferences cancelled");
                TryClose();
            }
        }

        public void HelpRequested()
        {
            // Uses the Windows Forms help API with no parent control to open the Application
            // Options topic inside the application's help namespace.
            Help.ShowHelp(null, TeltaNexApplication.PerformanceManagerHelpNamespace, @"/Overview/Application_Options/Application_Options.htm");
        }
        #endregion

        #region Private Functions - Dialog Lifecycle
        private void AcceptPreferencesHelper()
        {
            HLogger.Debug("OptionsDialogViewModel: AcceptPreferencesHelper - Entry");
            // Saves first, so every side effect below acts on preferences that are already
            // persisted.
            _prefsContainer.SavePreferences();
            HLogger.Debug("OptionsDialogViewModel: AcceptPreferencesHelper - Preferences saved");
            
            if (_networkingPermanentlyDisabled == false)
            {
                // The container's current disabled state is copied into the latch. Once it is
                // true, later accepts and cancels skip re-enabling networking.
                _networkingPermanentlyDisabled = _prefsContainer.NetworkingCurrentlyDisabled;
            }

            TeltaNexLog.Preferences = _prefsContainer.Prefs.LogPrefs;

            // The global Q/bandwidth switch is updated, and its callback raised with this dialog
            // as sender, only when the saved value differs from it. Repeated accepts with no
            // change do not re-fire the callback.
            if (QBandwidthConversion.ConvertQtoBandwidth != _prefsContainer.Prefs.ConvertQtoBandwidth)
            {
                HLogger.Debug($"OptionsDialogViewModel: AcceptPreferencesHelper - Q/Bandwidth conversion changed to {_prefsContainer.Prefs.ConvertQtoBandwidth}");
                QBandwidthConversion.ConvertQtoBandwidth = _prefsContainer.Prefs.ConvertQtoBandwidth;
                if(QBandwidthConversion.QBandwidthCovertEvent != null)
                {
                    QBandwidthConversion.QBandwidthCovertEvent(this);
                }
            }
            
            // Compares the saved DPDA version with the snapshot taken when the dialog opened. For
            // example, if the snapshot holds version 1 and the page set version 2,
            // VersionChangeEvent fires once.
            if (_prefsContainer.PMPrefs.DPDAVersion != _prefs.DPDAVersion)
            {
                HLogger.Debug($"OptionsDialogViewModel: AcceptPreferencesHelper - DPDA version changed from {_prefs.DPDAVersion} to {_prefsContainer.PMPrefs.DPDAVersion}");
                if (DPDAVersionChanger.VersionChangeEvent != null) DPDAVersionChanger.VersionChangeEvent();
            }
            
            if (_networkingPermanentlyDisabled == false)
            {
                HLogger.Debug("OptionsDialogViewModel: AcceptPreferencesHelper - Re-enabling networking");
                EnableNetworking();
            }
            HLogger.Debug("OptionsDialogViewModel: AcceptPreferencesHelper - Exit");
        }

        private void Initialize()
        {
            HLogger.Information("OptionsDialogViewModel: Initialize - Entry");
            // A fresh PMPreferences copy, so later edits to the container's preferences do not
            // alter the snapshot.
            _prefs = new PMPreferences();
            IPMPreferences pmPrefs = _prefsContainer.PMPrefs;
            _prefs.Copy(pmPrefs);
            _okClicked = false;

            // Start page priority: first, the one-shot OpenNetworkAdapter request; second, a
            // client with no adapter list or one starting with "All Adapters"; otherwise the
            // general settings page. Neither network branch is taken on a server.
            if (pmPrefs.OpenNetworkAdapter && !ApplicationState.IsServer && CanDoGuiFunction(GuiFunctionIndexes.UpdateNetworkOption))
            {
                HLogger.Information("OptionsDialogViewModel: Initialize - Opening Network Connectivity page (OpenNetworkAdapter flag set)");
                NetworkConnectivityPage = true;
                DisplayNetworkConnectivity(true);
                NotifyOfPropertyChange(() => NetworkConnectivityPage);
                // Clears the request on the container's preferences so the next opening does not
                // jump to AddConnection again. The snapshot was copied before this and still holds
                // true.
                pmPrefs.OpenNetworkAdapter = false;
            }
            else if (!ApplicationState.IsServer && CanDoGuiFunction(GuiFunctionIndexes.UpdateNetworkOption) && (IsNICListEmpty() || IsAllAdaptersSpecified()))
            {
                HLogger.Information("OptionsDialogViewModel: Initialize - Opening Network Connectivity page (first time after install)");
                NetworkConnectivityPage = true;
                // Also opens the AddConnection dialog, so a client with no specific adapter chosen
                // is led straight to picking one.
                DisplayNetworkConnectivity(true);
                NotifyOfPropertyChange(() => NetworkConnectivityPage);
            }
            else
            {
                HLogger.Information("OptionsDialogViewModel: Initialize - Opening General Settings page (default)");
                StartupPage = true;
                DisplayGeneralSettings();
                NotifyOfPropertyChange(() => StartupPage);
            }

            // Logs the snapshot as it stands before any edits, for comparison with the log entry
            // written after an accept.
            HLogger.Information("OptionsDialogViewModel: AcceptPreferencesHelper - Preferences BEFORE save: " + _prefs.ToJsonString());
            HLogger.Debug("OptionsDialogViewModel: Initialize - Exit");
        }

        private void ClearOptionsVM()
        {
            HLogger.Debug("OptionsDialogViewModel: ClearOptionsVM - Cleaning up view models");
            if (CurrentPage != null)
            {
                // CurrentPage is reaped first because it may be the window settings page, which
                // has no field. A page that is both current and stored in a field is passed to
                // Reap through each reference.
                GrimReaper.Instance.Reap(CurrentPage);
            }
            if (_eventLogMessagingViewModel != null)
            {
                GrimReaper.Instance.Reap(_eventLogMessagingViewModel);
            }
            if (_networkConnectivityViewModel != null)
            {
                GrimReaper.Instance.Reap(_networkConnectivityViewModel);
            }
            if (_networkSettingsViewModel != null)
            {
                GrimReaper.Instance.Reap(_networkSettingsViewModel);
            }
            if (_eventLogViewModel != null)
            {
                GrimReaper.Instance.Reap(_eventLogViewModel);
            }
            if (_generalSettingsViewModel != null)
            {
                GrimReaper.Instance.Reap(_generalSettingsViewModel);
            }
            if (_speakerSettingsViewModel != null)
            {
                GrimReaper.Instance.Reap(_speakerSettingsViewModel);
            }
            HLogger.Debug("OptionsDialogViewModel: ClearOptionsVM - Cleanup complete");
        }

        private bool IsAllAdaptersSpecified()
        {
            // Only the first entry is checked. For example, ["All Adapters", "eth1"] gives true,
            // ["eth1", "All Adapters"] gives false, and an empty list gives false.
            return _prefsContainer.Prefs.EthernetInfo.Count > 0 && _prefsContainer.Prefs.EthernetInfo[0].Contains("All Adapters");
        }

        private bool IsNICListEmpty()
        {
            return _prefsContainer.Prefs.EthernetInfo.Count == 0;
        }

        private void EnableNetworking()
        {
            HLogger.Debug("OptionsDialogViewModel: EnableNetworking - Entry");
            // Asserts that the node manager exists before querying it. The container's
            // EnableNetworking is called only when the network is not already active.
            TelnetLog.Assert(NodeCollectionManager.Instance != null);
            if (!NodeCollectionManager.Instance.IsNetworkActive())
            {
                HLogger.Debug("OptionsDialogViewModel: EnableNetworking - Network not active, enabling");
                _prefsContainer.EnableNetworking();
            }
            else
            {
                HLogger.Debug("OptionsDialogViewModel: EnableNetworking - Network already active");
            }
        }
        #endregion

        #region Validation and Confirmation
        private bool AreChangesConfirmed()
        {
            HLogger.Debug("OptionsDialogViewModel: AreChangesConfirmed - Entry");
            // Both confirmations are evaluated before they are combined, so the static routes
            // prompt still appears after the user cancels the proxy prompt.
            bool passedProxyWarning = ConfirmProxyChanges();
            bool passedStaticRoutesWarning = ConfirmStaticRoutesChanges();
            HLogger.Debug($"OptionsDialogViewModel: AreChangesConfirmed - Exit, passedProxyWarning={passedProxyWarning}, passedStaticRoutesWarning={passedStaticRoutesWarning}");
            return passedProxyWarning && passedStaticRoutesWarning;
        }

        private bool ConfirmStaticRoutesChanges()
        {
            // A null snapshot list means there is nothing to compare, so no prompt is shown.
            if (_prefs.StaticRoutes == null) return true;
            // Any difference in count triggers the warning. With equal counts, each snapshot IP
            // must still appear in the current list. For example, snapshot {A, B} against current
            // {A, C} warns because B is missing, while {A, B} against {B, A} does not warn, since
            // order and fields other than the IP are ignored.
            bool needsWarning = _prefs.StaticRoutes.Count != _prefsContainer.Prefs.StaticRoutes.Count;
            if (!needsWarning)
            {
                foreach (var route in _prefs.StaticRoutes)
                {
                    bool found = _prefsContainer.Prefs.StaticRoutes.Any(x => x.IP == route.IP);
                    if (!found)
                    {
                        needsWarning = true;
                        break;
                    }
                }
            }

            bool passedStaticRoutesWarning = true;

            if (needsWarning)
            {
                var proceeding =
                    WPFMessageBox.Show(
                        "Static Routes",
                        "The Static Routes have been modified. Hitting OK will overwrite the file on disk shared with the HiQnet NetSetter and Performance Manager. Do you want to proceed?",
                        WPFMessageBoxButtons.OkCancel,
                        WPFMessageBoxImage.Warning);
                // Only an explicit OK lets the accept continue. Cancel makes AcceptUserPreferences
                // abandon the save and keep the dialog open.
                passedStaticRoutesWarning = proceeding == WPFMessageBoxResult.OK;
            }
            return passedStaticRoutesWarning;
        }

        private bool ConfirmProxyChanges()
        {
            if (_prefs.ProxyInfo == null) return true;
            bool needsWarning = _prefs.ProxyInfo != null && _prefs.ProxyInfo.Count != _prefsContainer.Prefs.ProxyInfo.Count;
            if (!needsWarning)
            {
                foreach (var proxy in _prefs.ProxyInfo)
                {
                    bool found = _prefsContainer.Prefs.ProxyInfo.Any(x => x.IPAddressWithPort == proxy.IPAddressWithPort);
                    if (!found)
                    {
                        needsWarning = true;
                        break;
                    }
                }
            }

            bool passedProxyWarning = true;

            if (needsWarning)
            {
                var proceeding =
                    WPFMessageBox.Show(
                        "Proxy Connections",
                        "The Proxy Connections have been modified. Hitting OK will overwrite the file on disk shared with the HiQnet NetSetter and Performance Manager. Do you want to proceed?",
                        WPFMessageBoxButtons.OkCancel,
                        WPFMessageBoxImage.Warning);
                // Cancelling here aborts the accept, even if the static routes prompt is answered
                // with OK.
                passedProxyWarning = proceeding == WPFMessageBoxResult.OK;
            }
            return passedProxyWarning;
        }

        private bool ValidatePages()
        {
            HLogger.Debug("OptionsDialogViewModel: ValidatePages - Entry");
            bool passedEmailChecks = true;

            // Only the event log messaging page takes part in validation, and only if it was
            // opened. Otherwise the check passes.
            EventLogMessagingViewModel eventMessaging = _eventLogMessagingViewModel as EventLogMessagingViewModel;
            if (eventMessaging != null)
            {
                HLogger.Debug("OptionsDialogViewModel: ValidatePages - Checking email settings");
                // CheckEmailSettings receives the container and must return OK. Any other result
                // blocks the accept and keeps the dialog open.
                passedEmailChecks = eventMessaging.CheckEmailSettings(_prefsContainer) == WPFMessageBoxResult.OK;
            }
            HLogger.Debug($"OptionsDialogViewModel: ValidatePages - Exit, passedEmailChecks={passedEmailChecks}");
            return passedEmailChecks;
        }
        #endregion
    }
}
