/*
 * Connects the ribbon's application (file) menu to the venue document: New, Open, Save, Save As,
 * Switch User, Options, Check for Updates and Exit, plus the recent-files list kept in the
 * registry. Before any action that would drop the open venue, it prompts to save through
 * PromptForUnsavedChanges, and it uses the Caretaker's dirty flag to decide when that prompt is
 * needed and when the title bar shows an asterisk. Each action checks a Can* guard property built
 * from the access-control session and the preferences. A session change raises notifications on
 * those guards so the buttons refresh. After a load or a user switch, SetDeviceToolboxVisiblity
 * moves the ribbon and state machine off any mode the current user is not allowed to use.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;
using Screen = Caliburn.Micro.Screen;
using Infragistics.Windows.Ribbon;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.Xml.Linq;
using AccessControl;
using PMAccessControl;
using PMComponents;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace PMShell.ViewModels
{
    /// <summary>
    /// View model the ribbon composer registers as the application menu; it receives mode and
    /// session messages from the event aggregator and caretaker change events from the Caretaker
    /// singleton.
    /// </summary>
    internal class PMApplicationMenuViewModel : PropertyChangedBase,
        IPMApplicationMenuViewModel,
        IDisposable,
        IHandleModeChanged<IModeEnteredMessage>,
        IHandleModeChanged<IModeChangedMessage>,
        IHandle<ISessionChangedMessage>
    {


        protected readonly IRibbonComposer _composer;
        protected readonly IEventAggregator _events;
        protected readonly IStateMachine _stateMachine;
        protected readonly IWindowGovernor _windowGovernor;
        protected readonly IVenueFile _venueFile;
        protected readonly INodeEvents _nodeEvents;
        protected readonly IGenericViewModelFactory _vmFactory;
        protected readonly IPMPreferences _preferences;
        protected readonly PMComponents.Interfaces.IPMVenueItemMediator _pmVenueMediator;
        protected readonly ISpeakerTuningMediator _speakerTuningMediator;
        protected readonly IHaveSpeakerAndAmplifierCount _speakerAndAmpCounter;
        protected readonly INetworkInitializer _networkInitializer;
        protected IGrimReaper _grimReaper;
        protected readonly IFileLoadNotifier _fileLoadNotifier;
        protected Screen _shellObject;
        /// <summary>
        /// Window options passed to the window governor each time Options opens; the constructor
        /// builds them once.
        /// </summary>
        private Dictionary<string, object> _optionsWindowSettings;
        /// <summary>
        /// The registry loops run from 1 while i is below this value, so with 18 the list uses
        /// value slots 1 to 17, that is 17 entries.
        /// </summary>
        private int MaxRecentFileEntries = 18;
        /// <summary>
        /// Prefix of the registry value names; the slot number is appended, giving RecentFile1,
        /// RecentFile2 and so on.
        /// </summary>
        private string RecentFile = "RecentFile";
        /// <summary>
        /// Used as both the first and third argument of the ribbon attribute on OpenForDesign.
        /// </summary>
        private const string PM_OPEN_FOR_DESIGN = "Open";
        private IFileDialog _fileDialog;


        /// <summary>
        /// Every argument is a service from the container; all are stored before the menu is built,
        /// except that _nodeEvents is assigned after the options and recent-file setup.
        /// </summary>
        public PMApplicationMenuViewModel(IFileDialog fileDialog, IRibbonComposer composer, IWindowGovernor windowGovernor, IVenueFile venueFile,
            IEventAggregator events, IStateMachine stateMachine, INodeEvents nodeEvents, IGenericViewModelFactory vmFactory, IPMPreferences preferences,
            ISpeakerTuningMediator speakerTuningMediator, PMComponents.Interfaces.IPMVenueItemMediator pmVenueMediator, IHaveSpeakerAndAmplifierCount speakerAndAmpCounter,
            INetworkInitializer networkInitializer, IFileLoadNotifier fileLoadNotifier, IGrimReaper grimReaper)        
        {
            IsNewing = false;

            // fileLoadNotifier is not part of this check, but it is used without a null check a
            // few lines below.
            if ((fileDialog == null) || (composer == null) || (windowGovernor == null) || (venueFile == null) || 
                (events == null) || (stateMachine == null) || (nodeEvents == null) || (vmFactory == null) || 
                (preferences == null) || (speakerTuningMediator == null) || (pmVenueMediator == null) || 
                (speakerAndAmpCounter == null) || (networkInitializer == null) || (grimReaper == null))
            {
                HLogger.Error("PMApplicationMenuViewModel: One or more constructor arguments are null", "FileMenu");
                throw new ArgumentNullException("ApplicationMenuViewModel Constructor");
            }

            _fileDialog = fileDialog;

            _composer = composer;
            // Registers this view model with the ribbon composer; the RibbonCompositionAttribute
            // methods below are what the composer places on the menu.
            _composer.Add(this);

            _venueFile = venueFile;

            _windowGovernor = windowGovernor;
            _vmFactory = vmFactory;
            _preferences = preferences;
            _events = events;
            // The event aggregator subscription is what delivers the IHandle messages, including
            // ISessionChangedMessage, to the Handle methods below.
            _events.Subscribe(this);
            _stateMachine = stateMachine;
            _speakerTuningMediator = speakerTuningMediator;
            _pmVenueMediator = pmVenueMediator;
            _speakerAndAmpCounter = speakerAndAmpCounter;
            _networkInitializer = networkInitializer;
            _fileLoadNotifier = fileLoadNotifier;
            // SetDeviceToolboxVisiblity runs after each file load this notifier reports; Dispose
            // removes the subscription.
            _fileLoadNotifier.Subscribe(SetDeviceToolboxVisiblity, int.MaxValue);        //for properly refreshing Device Toolbox button visiblity
            _grimReaper = grimReaper;

            HLogger.Trace("PMApplicationMenuViewModel: Initializing options window settings", "FileMenu");
            // Runs before the recent-file setup so the options dictionary exists whether or not a
            // WPF Application is present.
            InitializeOptionsWindowSettings();

            HLogger.Trace("PMApplicationMenuViewModel: Initializing MRU file list", "FileMenu");
            InitializeMRUFileList();

            _nodeEvents = nodeEvents;

            // Keeps the title bar's dirty marker in step with the Caretaker; Dispose detaches this
            // handler.
            Caretaker.Instance.CaretakerChanged += CaretakerChanged;

            HLogger.Trace("PMApplicationMenuViewModel: Constructor completed successfully", "FileMenu");
        }

        /// <summary>
        /// Undoes the fileLoadNotifier and Caretaker subscriptions made in the constructor; the
        /// event aggregator subscription is left as is.
        /// </summary>
        public void Dispose()
        {
            HLogger.Debug("Dispose: Entry - Disposing PMApplicationMenuViewModel", "FileMenu");
            _fileLoadNotifier.Unsubscribe(SetDeviceToolboxVisiblity);        //for properly refreshing Device Toolbox button visiblity
            Caretaker.Instance.CaretakerChanged -= CaretakerChanged;
        }

        /// <summary>
        /// Set to true while New, Load or a recent-file open is running and reset to false when
        /// they finish, so other code can see that a venue is being replaced.
        /// </summary>
        public bool IsNewing { get; set; }

        /// <summary>
        /// The shell screen whose DisplayName serves as the window title; it must be set before any
        /// action that changes the title or calls Exit.
        /// </summary>
        public Screen ShellInstance
        {
            get
            {
                return _shellObject;
            }
            set
            {
                _shellObject = value;
            }
        }

        #region New

        /// <summary>
        /// Resets to an empty venue: guard check, optional save prompt, session reset, then
        /// clearing and republishing inside a suspended scope.
        /// </summary>
        [RibbonCompositionAttribute("New", 0, "New")]
        public void New()
        {
            HLogger.Information("New: Entry - Starting new venue creation", "FileMenu");
            
            // New is also called from Load and the recent-file handler after a failed load, so a
            // missing FileMenu_New permission stops that reset too.
            if (!CanNew)
            {
                HLogger.Warning("New: Aborted - CanNew guard property returned false", "FileMenu");
                return;
            }

            IsNewing = true;
            HLogger.Debug("New: IsNewing set to true", "FileMenu");

            // While something has the Unsaved action suspended, the save prompt is skipped and
            // unsaved changes are discarded without asking; a No answer also discards them.
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Unsaved))
            {
                if (Caretaker.Instance.IsDirty)     // prompt for saving unless Access Control says don't
                {
                    HLogger.Debug("New: Venue has unsaved changes, prompting user", "FileMenu");
                    WPFMessageBoxResult result = PromptForUnsavedChanges();
                    if (result == WPFMessageBoxResult.Cancel)
                    {
                        HLogger.Information("New: User cancelled operation due to unsaved changes", "FileMenu");
                        IsNewing = false;
                        return;
                    }
                    HLogger.Debug(string.Format("New: User responded to unsaved changes prompt with: {0}", result), "FileMenu");
                }
                else
                {
                    HLogger.Trace("New: Venue has no unsaved changes, proceeding with new venue creation", "FileMenu");
                }
            }

            //file new resets user back to first user
            if (PMAccessControlManager.Instance.IsAccessControlEnabled)
            {
                HLogger.Debug("New: Access Control is enabled, creating new session", "FileMenu");
                PMAccessControlManager.Instance.CreateNewSession();
            }
            else
            {
                HLogger.Trace("New: Access Control is not enabled, skipping session creation", "FileMenu");
            }

            // The suspend flags stay active until the using block ends, so the clearing, tab
            // switch and events below run with caretaker, dirty and project tracking suspended.
            using (new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty | SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Project))
            {
                HLogger.Debug("New: Setting busy state and closing tabs", "FileMenu");
                BusyState.SetBusy();

                _events.Publish(new SystemEvents(SystemAction.TabsClose));

                HLogger.Debug("New: Clearing all venue data", "FileMenu");
                // Clears the loaded venue before FilePath is emptied, so the title and later saves
                // see a venue with no file.
                _venueFile.FileIO.ClearAllData(true);

                _venueFile.FilePath = string.Empty;
                // An unsaved venue gets the title "application name - New Venue"; Save shows the
                // bare file name instead.
                ShellInstance.DisplayName = TeltaNexStrings.APP_NAME + " - " + "New Venue";

                HLogger.Debug("New: Selecting PMDesign tab", "FileMenu");
                _composer.SelectTab(RibbonTabs.PMOfflineDesign);

                HLogger.Trace("New: Clearing caretaker and forcing garbage collection", "FileMenu");
                // Clearing the caretaker after the data removal means the empty venue starts out
                // not dirty.
                Caretaker.Instance.Clear();

                // Forces a full collection and waits for finalizers, so the objects dropped by
                // ClearAllData are reclaimed before the new venue's events go out.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                HLogger.Debug("New: Publishing FileNewEvent and PMBandpassSelectionChangeEvent", "FileMenu");
                // The FileNewEvent and a null bandpass selection are published last, after the
                // data, tab and caretaker are already reset.
                _events.Publish(new FileNewEvent());
                _events.Publish(new PMBandpassSelectionChangeEvent() { Bandpass = null });
            }

            // Cleared here and on the cancel path above; an exception thrown in between would
            // leave IsNewing true.
            IsNewing = false;
            HLogger.Information("New: Exit - New venue created successfully", "FileMenu");
        }

        /// <summary>
        /// New Guard property
        /// </summary>
        public bool CanNew
        {
            // By Caliburn.Micro convention a Can-prefixed property acts as the guard of the
            // same-named action; New also checks it directly.
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_New); }
        }

        /// <summary>
        /// OpenForDesign Guard property
        /// </summary>
        public bool CanOpenForDesign
        {
            // Both the session check in CanLoad and the PMAccessControlHelper permission must
            // pass; recent-file buttons use this same guard.
            get { return CanLoad && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Open); }
        }

        #endregion


        #region Load

        /// <summary>
        /// This is the public method for loading a venue file
        /// </summary>
        [RibbonCompositionAttribute(PM_OPEN_FOR_DESIGN, 2, PM_OPEN_FOR_DESIGN)]
        public void OpenForDesign()
        {
            HLogger.Information("OpenForDesign: Entry - Opening venue in design mode", "FileMenu");
            // Delegates to Load; the result is only logged, and Load itself checks CanLoad, not
            // the full CanOpenForDesign.
            bool wasLoaded = Load();
            HLogger.Information("OpenForDesign: Exit - Load operation completed", "FileMenu");
        }

        /// <summary>
        /// Save guard property
        /// </summary>
        public bool CanSave
        {
            // Requires the EnableSave preference, the session's save permission (see
            // CheckACPrefsKioskSaveOK) and the FileMenu_Save permission.
            get { return CheckACPrefsKioskSaveOK && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Save); }
        }

        /// <summary>
        /// Writes to the venue's current path; returns true only when _venueFile.Save succeeds, and
        /// the prompt logic relies on that result to turn a failed Yes into Cancel.
        /// </summary>
        [RibbonCompositionAttribute("Save", 8, "Save")]
        public bool Save()
        {
            HLogger.Information("Save: Entry - Starting save operation", "FileMenu");
            
            if (!CanSave)
            {
                HLogger.Warning("Save: Aborted - CanSave guard property returned false", "FileMenu");
                return false;
            }

            using (new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty | SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Project))
            {
                HLogger.Debug("Save: Calling _venueFile.Save()", "FileMenu");
                // On failure nothing else changes: the caretaker, title and recent list stay as
                // they were and no event-log entry is written.
                if (_venueFile.Save())
                {
                    string name = _venueFile.FileName;
                    HLogger.Debug("Save: File saved successfully, updating caretaker and display name to: " + name, "FileMenu");
                    // Records the save with the Caretaker only after the write succeeded.
                    Caretaker.Instance.Save();
                    ShellInstance.DisplayName = name;

                    // Moves the saved path to the top of the recent-file list, which also rebuilds
                    // the ribbon's recent items.
                    AddToRecentFileList(_venueFile.FilePath);
                    
                    // Log to event log for tracking of all file saves
                    EventLog.TeltaNexLog.Log(new EventLog.LogEntry(0,
                            EventLog.logType.Information, EventLog.logCategory.SystemEvents, EventLog.logPriority.ModeratePriority,
                            DateTime.Now, "File Save", "Successfully saved file " + name + ". "));
                    HLogger.Information("Save: Exit - Successfully saved file: " + name, "FileMenu");
                    return true;
                }
                HLogger.Warning("Save: _venueFile.Save() returned false", "FileMenu");
            }

            HLogger.Information("Save: Exit - Save operation failed", "FileMenu");
            return false;
        }

        #endregion

        #region Save As...

        /// <summary>
        /// Uses the same conditions as CanSave, so Save and Save As are always enabled or disabled
        /// together.
        /// </summary>
        public bool CanSaveAs
        {
            get { return CheckACPrefsKioskSaveOK && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Save); }
        }


        /// <summary>
        /// Like Save, but lets _venueFile choose a new path; a cancelled dialog and a failed write
        /// both return false and both write an error entry to the event log.
        /// </summary>
        [RibbonCompositionAttribute("Save As", 10, "Save As")]
        public bool SaveAs()
        {
            HLogger.Information("SaveAs: Entry - Starting Save As operation", "FileMenu");
            
            if (!CanSaveAs)
            {
                HLogger.Warning("SaveAs: Aborted - CanSaveAs guard property returned false", "FileMenu");
                return false;
            }

            using (SuspendAction suspendAll = new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty |
                SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Project))
            {
                HLogger.Debug("SaveAs: Calling _venueFile.SaveAs(null) to show Save As dialog", "FileMenu");
                // On success the new FilePath, not the old one, is added to the recent-file list.
                if (_venueFile.SaveAs(null))
                {
                    string name = _venueFile.FileName;
                    HLogger.Debug("SaveAs: File saved successfully, updating caretaker and display name to: " + name, "FileMenu");
                    Caretaker.Instance.Save();
                    ShellInstance.DisplayName = name;

                    AddToRecentFileList(_venueFile.FilePath);
                    
                    // Log to event log for tracking of all file save as renamings
                    EventLog.TeltaNexLog.Log(new EventLog.LogEntry(0,
                            EventLog.logType.Information, EventLog.logCategory.SystemEvents, EventLog.logPriority.ModeratePriority,
                            DateTime.Now, "File Save As", "Successfully saved file " + name + ". "));
                    HLogger.Information("SaveAs: Exit - Successfully saved file as: " + name, "FileMenu");
                    return true;
                }
                HLogger.Warning("SaveAs: _venueFile.SaveAs() returned false (user cancelled or save failed)", "FileMenu");
                EventLog.TeltaNexLog.Log(new EventLog.LogEntry(0,
                            EventLog.logType.Error, EventLog.logCategory.SystemEvents, EventLog.logPriority.HighPriority,
                            DateTime.Now, "File Save As", "Failed to save file"));
            }

            HLogger.Information("SaveAs: Exit - Save As operation failed or cancelled", "FileMenu");
            return false;
        }

        #endregion

        #region SwitchUser

        /// <summary>
        /// Prompts for unsaved changes, then shows the switch-user dialog; the method itself does
        /// not check CanSwitchUser.
        /// </summary>
        [RibbonCompositionAttribute("Logout", 12, "Switch User")]
        public void SwitchUser()
        {
            HLogger.Information("SwitchUser: Entry - Starting user switch operation", "FileMenu");
            
            // If the user answers No, the switch goes ahead and the unsaved changes stay in
            // memory; they are not cleared.
            if (Caretaker.Instance.IsDirty)
            {
                HLogger.Debug("SwitchUser: Venue has unsaved changes, prompting user", "FileMenu");
                WPFMessageBoxResult result = PromptForUnsavedChanges();
                if (result == WPFMessageBoxResult.Cancel)
                {
                    HLogger.Information("SwitchUser: User cancelled operation due to unsaved changes", "FileMenu");
                    return;
                }
                HLogger.Debug(string.Format("SwitchUser: User responded to unsaved changes prompt with: {0}", result), "FileMenu");
            }

            HLogger.Debug("SwitchUser: Showing Switch User dialog", "FileMenu");
            SwitchUserDialog loginWin = new SwitchUserDialog();
            // ShowDialog returns a nullable bool; only an explicit true counts as a successful
            // login, so null and false both fall to the else branch.
            bool? dialogResult = loginWin.ShowDialog();
            bool isLoginSuccessful = dialogResult == true;
            HLogger.Debug(string.Format("SwitchUser: Switch User dialog result - isLoginSuccessful={0}", isLoginSuccessful), "FileMenu");
            if (isLoginSuccessful == true)
            {
                HLogger.Information("SwitchUser: Login successful, publishing SessionChangedMessage", "FileMenu");
                // Publishing the message also reaches this class's own
                // Handle(ISessionChangedMessage), which refreshes the guard properties for the new
                // user.
                _events.Publish(new SessionChangedMessage());

                //update all touring toolbox buttons that ae allowed to go online in this session
                SetDeviceToolboxVisiblity();

                //close all running panels if this user is not allowed to Device Access
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_DeviceAccess))
                {
                    HLogger.Debug("SwitchUser: Device Access not allowed, closing running panels", "FileMenu");
                    CloseAllRunningPanelsThatAreNotAllowed();
                }
            }
            else
            {
                HLogger.Information("SwitchUser: Login cancelled or failed", "FileMenu");
            }
            HLogger.Information("SwitchUser: Exit - User switch operation completed", "FileMenu");
        }

        /// <summary>
        /// Enabled only when the access-control manager exists and has a SystemEngineer.
        /// </summary>
        public bool CanSwitchUser
        {
            get
            {
                PMAccessControlManager m = PMAccessControlManager.Instance;
                return m != null && m.SystemEngineer != null;
            }
        }

        #endregion

        #region Options

        public bool CanOptions
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Options); }
        }

        /// <summary>
        /// Option menu button click event handler
        /// </summary>
        [RibbonCompositionAttribute("Application Options", 14, "Options")]
        public void Options()
        {
            HLogger.Information("Options: Entry - Opening Application Options dialog", "FileMenu");
            
            HLogger.Debug("Options: Creating Options dialog view model", "FileMenu");
            // A new options view model is created for each opening and reaped once the modal
            // dialog returns.
            IOptionsDialog opt = _vmFactory.CreateViewModel<IOptionsDialog>();
            
            //check general settings always. Scanning is not set first and will direct user to general settings
            HLogger.Debug("Options: Running general settings check", "FileMenu");
            opt.DoGeneralSettingsCheck();
            
            HLogger.Debug("Options: Showing Options dialog", "FileMenu");
            // The dialog is modal, so the reap below runs only after the user closes it.
            _windowGovernor.ShowDialog(opt, null, _optionsWindowSettings);            
            
            HLogger.Debug("Options: Cleaning up Options dialog via GrimReaper", "FileMenu");
            // Reaps through the static GrimReaper.Instance rather than the injected _grimReaper
            // field.
            GrimReaper.Instance.Reap(opt);
            HLogger.Information("Options: Exit - Options dialog closed", "FileMenu");
        }

        #endregion

        #region Check for Updates

        [RibbonCompositionAttribute("Check for Updates", 15, "Check for Updates")]
        public void CheckForUpdates()
        {
            HLogger.Information("CheckForUpdates: Entry - Starting update check", "FileMenu");
            // Starts the check and returns at once; any result arrives later from the update
            // checker.
            ApplicationUpdateChecker.CheckForUpdateAsync(true);
            HLogger.Information("CheckForUpdates: Exit - Update check initiated (async)", "FileMenu");
        }

        #endregion

        #region Exit

        public bool CanExit
        {
            get { return PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_Exit); }
        }

        /// <summary>
        /// Has no explicit CanExit check inside; the guard works only through Caliburn's binding
        /// convention.
        /// </summary>
        [RibbonCompositionAttribute("Exit", 18, "Exit")]
        public void Exit()
        {
            HLogger.Information("Exit: Entry - Initiating application exit", "FileMenu");
            
            // The Exit flag is part of this suspend scope, so the close request runs while it is
            // active; it ends when TryClose returns.
            using (new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty |
                SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Exit))
            {
                HLogger.Debug("Exit: Calling TryClose on shell object", "FileMenu");
                // TryClose asks the shell screen to close; it does not force the process to end.
                _shellObject.TryClose();
            }
            
            HLogger.Information("Exit: Exit - Application exit initiated", "FileMenu");
        }

        #endregion

        #region IHandleModeChanged<IModeChangedMessage<EnumType>>

        /// <summary>
        /// Mode messages are received but cause no action here; the mode is checked when
        /// SetDeviceToolboxVisiblity runs.
        /// </summary>
        public void Handle(IModeEnteredMessage message)
        {
        }

        public void Handle(IModeChangedMessage message)
        {
        }

        #endregion

        #region ISessionChangedMessage


        /// <summary>
        /// Raises change notifications for each guard so bound ribbon buttons re-read them under
        /// the new session; CanLoad is not among them, unlike UpdateACProperties.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanSwitchUser);
            NotifyOfPropertyChange(() => CanNew);
            NotifyOfPropertyChange(() => CanOpenForDesign);
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveAs);
            NotifyOfPropertyChange(() => CanOptions);
            NotifyOfPropertyChange(() => CanExit);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs on each caretaker change; it redraws the whole title from the current file name and
        /// dirty state.
        /// </summary>
        private void CaretakerChanged(object sender, CaretakerChangedEventArgs e)
        {
            HLogger.Trace(string.Format("CaretakerChanged: Caretaker dirty state changed, IsDirty={0}", Caretaker.Instance.IsDirty), "FileMenu");
            SetFileNameDirty(Caretaker.Instance.IsDirty);
        }

        /// <summary>
        /// Returns Yes only when the user chose Yes and Save succeeded, No to go on without saving,
        /// and Cancel when the user cancelled or the chosen save failed.
        /// </summary>
        private WPFMessageBoxResult PromptForUnsavedChanges()
        {
            HLogger.Debug("PromptForUnsavedChanges: Entry - Checking if save is allowed", "FileMenu");
            // When the user may neither Save nor Save As, no dialog is shown and No is returned,
            // so callers go on and the changes are discarded.
            if (!CanSave && !CanSaveAs)     // Cannot save or Save As actions are not allowed
            {
                HLogger.Debug("PromptForUnsavedChanges: Neither CanSave nor CanSaveAs is true, returning No", "FileMenu");
                return WPFMessageBoxResult.No;
            }

            WPFMessageBoxResult result;
            using (new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty | SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Project))
            {
                HLogger.Debug("PromptForUnsavedChanges: Showing save changes dialog", "FileMenu");

                // The dialog is shown inside the suspend scope, so the prompt and a save chosen
                // from it run with dirty tracking suspended.
                result = WPFMessageBox.Show("Save Changes", "This venue has been edited. Do you want to save your changes?", WPFMessageBoxButtons.YesNoCancel);
                HLogger.Debug(string.Format("PromptForUnsavedChanges: User selected: {0}", result), "FileMenu");

                //if user hit Yes, try to save
                if (result == WPFMessageBoxResult.Yes)
                {
                    HLogger.Debug("PromptForUnsavedChanges: User chose Yes, attempting to save", "FileMenu");
                    // Save checks CanSave again; if only Save As is allowed, Save returns false
                    // and the answer becomes Cancel.
                    if (!Save())
                    {
                        HLogger.Warning("PromptForUnsavedChanges: Save failed, changing result to Cancel", "FileMenu");
                        result = WPFMessageBoxResult.Cancel;
                    }
                    else
                    {
                        HLogger.Debug("PromptForUnsavedChanges: Save succeeded", "FileMenu");
                    }
                }
            }

            HLogger.Debug(string.Format("PromptForUnsavedChanges: Exit - Returning result: {0}", result), "FileMenu");
            return result;
        }

        /// <summary>
        /// Builds the settings that keep the options window off the taskbar, fix its size and give
        /// it the Options icon.
        /// </summary>
        private void InitializeOptionsWindowSettings()
        {
            HLogger.Trace("InitializeOptionsWindowSettings: Entry - Initializing options window settings", "FileMenu");
            _optionsWindowSettings = new Dictionary<string, object>();

            _optionsWindowSettings.Add("ShowInTaskbar", false);
            _optionsWindowSettings.Add("ResizeMode", ResizeMode.NoResize);
            // A WPF pack URI that loads Options.png from the PerformanceManager assembly's
            // resources.
            string imageUri = "pack://application:,,,/" + "PerformanceManager" + ";component/Resources/LargeIcons/Options.png";
            BitmapImage optionsImg = new BitmapImage(new Uri(imageUri, UriKind.RelativeOrAbsolute));

            _optionsWindowSettings.Add("Icon", optionsImg);
            HLogger.Trace("InitializeOptionsWindowSettings: Exit - Options window settings initialized", "FileMenu");
        }

        /// <summary>
        /// Sets up the header of the ribbon's recent-items area and fills it from the registry; it
        /// does nothing without a running WPF Application.
        /// </summary>
        private void InitializeMRUFileList()
        {
            HLogger.Trace("InitializeMRUFileList: Entry - Initializing MRU file list", "FileMenu");
            if (Application.Current != null)
            {
                HLogger.Trace("InitializeMRUFileList: Setting up Recent Items header template", "FileMenu");
                // The header template comes from the application resources; if the key is missing,
                // the as cast yields null.
                _composer.Ribbon.ApplicationMenu.RecentItemsHeaderTemplate = Application.Current.Resources["AppMenuRecentItems"] as DataTemplate;
                _composer.Ribbon.ApplicationMenu.RecentItemsHeader = new TextBlock()
                {
                    Text = "Recent Items",
                    Style = WpfThemesResource.Kaxaml["DaylightTextblockStyle"] as Style
                };

                LoadRecentFileMenuItems();
            }
            else
            {
                HLogger.Warning("InitializeMRUFileList: Application.Current is null, skipping MRU initialization", "FileMenu");
            }
            HLogger.Trace("InitializeMRUFileList: Exit - MRU file list initialized", "FileMenu");
        }

        /// <summary>
        /// Moves fileName to the front of the registry list. Example: slots 1 to 17 hold A to Q and
        /// R is saved, so the list becomes R, A to Q (18 items) and only the first 17 are written
        /// back, which drops Q. Saving C instead gives C, A, B, D to Q.
        /// </summary>
        private void AddToRecentFileList(string fileName)
        {
            HLogger.Debug("AddToRecentFileList: Entry - Adding file to MRU list: " + fileName, "FileMenu");
            List<string> recentFileEntries = new List<string>();
            // Empty slots are read as the empty string, so the list always has 17 items and the
            // write loop below never indexes past its end.
            for (int i = 1; i < this.MaxRecentFileEntries; i++)
            {
                string s = i.ToString();
                string item = RegistryAccess.GetStringRegistryValue(RecentFile + s, "");
                recentFileEntries.Add(item);
            }

            // Paths are compared with exact string equality, so the same file spelled with
            // different casing gets a second entry.
            if (!recentFileEntries.Contains(fileName))
            {
                HLogger.Trace("AddToRecentFileList: File not in MRU list, inserting at position 0", "FileMenu");
                recentFileEntries.Insert(0, fileName);
            }
            else
            {
                HLogger.Trace("AddToRecentFileList: File already in MRU list, moving to position 0", "FileMenu");
                recentFileEntries.Remove(fileName);
                recentFileEntries.Insert(0, fileName);
            }

            HLogger.Trace("AddToRecentFileList: Saving MRU list to registry", "FileMenu");
            // The inner check skips i = 17, so only indices 0 to 16 go to RecentFile1 to
            // RecentFile17 and any eighteenth item is dropped.
            for (int i = 0; i < this.MaxRecentFileEntries; i++)
            {
                if ((i + 1) < this.MaxRecentFileEntries)
                {
                    string s = (i + 1).ToString();
                    string filePath = recentFileEntries[i];
                    RegistryAccess.SetStringRegistryValue(RecentFile + s, filePath);
                }
            }

            HLogger.Trace("AddToRecentFileList: Reloading recent file menu items", "FileMenu");
            // Rebuilds the ribbon items after every change, so the menu matches the registry.
            LoadRecentFileMenuItems();
            HLogger.Debug("AddToRecentFileList: Exit - File added to MRU list", "FileMenu");
        }

        /// <summary>
        /// Replaces the ribbon's recent items with one button per entry from GetRecentFileList; the
        /// button shows the file name and its tooltip the full path.
        /// </summary>
        private void LoadRecentFileMenuItems()
        {
            HLogger.Trace("LoadRecentFileMenuItems: Entry - Loading recent file menu items", "FileMenu");
            try
            {
                // An InvalidOperationException from the ribbon collection is logged and reported,
                // and filling goes on with the old items still present.
                _composer.Ribbon.ApplicationMenu.RecentItems.Clear();
                HLogger.Trace("LoadRecentFileMenuItems: Cleared existing recent items", "FileMenu");
            }
            catch (InvalidOperationException ioe)
            {
                HLogger.Warning("LoadRecentFileMenuItems: Failed to clear recent items - " + ioe.Message, "FileMenu");
                ExceptionTracker.Send(ioe);
            }

            // The dictionary keys are file names without folders, so two recent files with the
            // same name in different folders show as one entry.
            Dictionary<string, string> recentFileList = GetRecentFileList();
            HLogger.Trace(string.Format("LoadRecentFileMenuItems: Found {0} recent files", recentFileList.Count), "FileMenu");
            foreach (string fileName in recentFileList.Keys)
            {
                //create a ButtonTool that does not DecreaseIndentOnClick()
                ButtonTool recentFile = new ButtonTool()
                {
                    Caption = fileName.Replace("_", "__")
                };

                // The underscore doubling in the caption keeps WPF from reading an underscore as
                // an access-key marker, so the name shows as is.
                recentFile.ToolTip = recentFileList[fileName];
                // The command captures this iteration's button and file name, and it stays enabled
                // only while CanOpenForDesign is true.
                recentFile.Command = new RelayCommand(o => MRUVenueClickCommand(recentFile, fileName), o => CanOpenForDesign);

                try
                {
                    // A failure to add one item is logged and reported, and the loop goes on to
                    // the next.
                    _composer.Ribbon.ApplicationMenu.RecentItems.Add(recentFile);
                    HLogger.Trace("LoadRecentFileMenuItems: Added recent file: " + fileName, "FileMenu");
                }                
                catch (InvalidOperationException ioe)
                {
                    HLogger.Warning("LoadRecentFileMenuItems: Failed to add recent file '" + fileName + "' - " + ioe.Message, "FileMenu");
                    ExceptionTracker.Send(ioe);
                }
            }
            HLogger.Trace("LoadRecentFileMenuItems: Exit - Recent file menu items loaded", "FileMenu");
        }

        /// <summary>
        /// Opens a recent venue: save prompt, session reset, then a load from the registry path
        /// with the same success and failure handling as Load, but without the file dialog.
        /// </summary>
        private void MRUVenueClickCommand(ButtonTool recentFile, string recentFileName)
        {
            HLogger.Information("MRUVenueClickCommand: Entry - Opening recent venue file: " + recentFileName, "FileMenu");
            
            // Unlike Load, this path does not check CanLoad before prompting; only the button's
            // command guard stands in front of it.
            if (Caretaker.Instance.IsDirty)     //prompt user for saving if venue is dirty
            {
                HLogger.Debug("MRUVenueClickCommand: Venue has unsaved changes, prompting user", "FileMenu");
                WPFMessageBoxResult result = PromptForUnsavedChanges();
                if (result == WPFMessageBoxResult.Cancel)
                {
                    HLogger.Information("MRUVenueClickCommand: User cancelled operation due to unsaved changes", "FileMenu");
                    return;
                }
                HLogger.Debug(string.Format("MRUVenueClickCommand: User responded to unsaved changes prompt with: {0}", result), "FileMenu");
            }

            //file new resets user back to first user
            if (PMAccessControlManager.Instance.IsAccessControlEnabled)
            {
                HLogger.Debug("MRUVenueClickCommand: Access Control is enabled, creating new session", "FileMenu");
                PMAccessControlManager.Instance.CreateNewSession();
            }
            
            // Both checks guard the lookup below; with a null button or an empty name only the
            // toolbox update at the end runs.
            if (recentFile != null && !String.IsNullOrEmpty(recentFileName))
            {
                HLogger.Debug("MRUVenueClickCommand: Selecting PMDesign tab", "FileMenu");
                _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                // The full path is read from the registry again at click time, not captured when
                // the button was built; the indexer needs the name to still be in that list.
                string filePath = GetRecentFileList()[recentFileName];
                HLogger.Debug("MRUVenueClickCommand: Full file path resolved: " + filePath, "FileMenu");
                if (File.Exists(filePath))
                {
                    // IsNewing is set only for the load attempt and is reset after any of the
                    // three outcomes below.
                    IsNewing = true;
                    HLogger.Debug("MRUVenueClickCommand: File exists, loading: " + filePath, "FileMenu");
                    // On success this title includes the application name, while Load's
                    // SetFileNameInTitleBar shows only the file name.
                    if (_venueFile.Load(filePath))
                    {
                        HLogger.Information("MRUVenueClickCommand: Successfully loaded file: " + filePath, "FileMenu");
                        ShellInstance.DisplayName = TeltaNexStrings.APP_NAME + " - " + _venueFile.FileName;
                        AddToRecentFileList(filePath);
                        // Cleared after the recent list is updated, so the freshly loaded venue
                        // starts out not dirty.
                        Caretaker.Instance.Clear();
                        EventLog.TeltaNexLog.Log(new EventLog.LogEntry(0,
                            EventLog.logType.Information, EventLog.logCategory.SystemEvents, EventLog.logPriority.ModeratePriority,
                            DateTime.Now, "File Open", "Successfully opened file " + filePath + ". "));                        
                    }
                    else if ((_venueFile.FileName != null) && (!_venueFile.FileName.Equals(string.Empty)))
                    {
                        // A load that fails while _venueFile still reports a file name falls back
                        // to New to reset the venue; New again checks its own guard and prompt.
                        HLogger.Warning("MRUVenueClickCommand: Failed to load file: " + filePath + ", initiating new session", "FileMenu");
                        New();
                    }
                    else
                    {
                        HLogger.Warning("MRUVenueClickCommand: Venue file load returned false for: " + filePath, "FileMenu");
                    }
                    IsNewing = false;
                }
                else
                {
                    HLogger.Warning("MRUVenueClickCommand: File not found: " + filePath, "FileMenu");
                    // A missing file is only reported; its entry stays in the registry list.
                    WPFMessageBoxResult res = WPFMessageBox.Show(
                                "Open File",
                                "Warning: The file '" + filePath + "' was not found.",
                                WPFMessageBoxButtons.OK,
                                WPFMessageBoxImage.Warning);
                }
            }
            else
            {
                HLogger.Warning("MRUVenueClickCommand: recentFile is null or recentFileName is empty", "FileMenu");
            }

            HLogger.Debug("MRUVenueClickCommand: Calling SetDeviceToolboxVisiblity", "FileMenu");
            // Runs on every path that gets past the save prompt, including a missing file or a
            // failed load.
            SetDeviceToolboxVisiblity();
            HLogger.Information("MRUVenueClickCommand: Exit - Recent venue file operation completed", "FileMenu");
        }

        /// <summary>
        /// Reads slots 1 to 17 and maps each file name (the text after the last backslash) to its
        /// full path, stopping at the first empty slot.
        /// </summary>
        private Dictionary<string, string> GetRecentFileList()
        {
            HLogger.Trace("GetRecentFileList: Entry - Retrieving recent file list from registry", "FileMenu");
            Dictionary<string, string> recentFileList = new Dictionary<string, string>();
            try
            {
                // Any exception here is logged, reported and audited, and the entries read so far
                // are still returned, so a partial or empty list is possible.
                for (int i = 1; i < this.MaxRecentFileEntries; i++)
                {
                    string filePath = RegistryAccess.GetStringRegistryValue(RecentFile + i.ToString(), "");
                    // Only backslashes split the path; a path with forward slashes gives the whole
                    // string as the name.
                    string[] parsedFilePath = filePath.Split('\\');
                    string fileName = parsedFilePath[parsedFilePath.Length - 1];
                    if (!String.IsNullOrEmpty(fileName))
                    {
                        // The first, most recent path with a given name wins, and later ones with
                        // the same name are skipped.
                        if (!recentFileList.ContainsKey(fileName))
                        {
                            recentFileList.Add(fileName, filePath);
                        }
                    }
                    else
                    {
                        // An empty slot ends the list, so entries after a gap are never shown.
                        break;
                    }
                }
                HLogger.Trace(string.Format("GetRecentFileList: Retrieved {0} recent files", recentFileList.Count), "FileMenu");
            }
            catch (Exception e)
            {
                HLogger.Error("GetRecentFileList: Exception while retrieving recent files - " + e.Message, "FileMenu");
                ExceptionTracker.Send(e);
                TelnetLog.Fail(e.ToString());
                EventLog.TeltaNexLog.Log(0, EventLog.logType.FailureAudit,
                    EventLog.logCategory.SystemEvents, EventLog.logPriority.ModeratePriority, DateTime.Now, "GetRecentFileList", e.ToString());
            }
            HLogger.Trace("GetRecentFileList: Exit - Returning recent file list", "FileMenu");
            return recentFileList;
        }

        // Check that the current session (if any) allows loading
        public bool CanLoad
        {
            get
            {
                // With no current session, loading is allowed.
                Session session = AccessControlManager.CurrentSession;
                return session == null || session.IsAllowedGuiFunction(GuiFunctionIndexes.FileMenu_Open);
            }
        }

        /// <summary>
        /// Opens a venue chosen in the file dialog; returns true only when _venueFile.Load
        /// succeeds. Early returns for the guard, a cancelled prompt or a cancelled dialog skip the
        /// toolbox update at the end.
        /// </summary>
        public bool Load()
        {
            HLogger.Information("Load: Entry - Starting venue file load operation", "FileMenu");
            
            if (!CanLoad)
            {
                HLogger.Warning("Load: Aborted - CanLoad guard property returned false", "FileMenu");
                return false;
            }

            // As in the other callers, a No answer goes on to load and drops the unsaved changes.
            if (Caretaker.Instance.IsDirty)
            {
                HLogger.Debug("Load: Venue has unsaved changes, prompting user", "FileMenu");
                WPFMessageBoxResult result = PromptForUnsavedChanges();
                if (result == WPFMessageBoxResult.Cancel)
                {
                    HLogger.Information("Load: User cancelled operation due to unsaved changes", "FileMenu");
                    return false;
                }
                HLogger.Debug(string.Format("Load: User responded to unsaved changes prompt with: {0}", result), "FileMenu");
            }

            bool isLoaded = false;

            // Returning from inside this block still disposes the SuspendAction, so the cancel
            // path below ends the suspension too.
            using (new SuspendAction(SuspendAction.SuspendActionType.CaretakerDirty | SuspendAction.SuspendActionType.Dirty | SuspendAction.SuspendActionType.Project))
            {
                IsNewing = true;
                HLogger.Debug("Load: IsNewing set to true, showing file dialog", "FileMenu");
                // A null or empty result means the user cancelled the dialog.
                string fileName = _fileDialog.ShowDialog(FileDialogType.ReadFile);
                if (String.IsNullOrEmpty(fileName))
                {
                    HLogger.Information("Load: User cancelled file selection dialog", "FileMenu");
                    IsNewing = false;
                    return false;
                }
                HLogger.Debug("Load: User selected file: " + fileName, "FileMenu");
                HLogger.Debug("Load: Selecting PMDesign tab", "FileMenu");
                // The design tab is selected before the load, so a failed load also leaves the
                // user on that tab.
                _composer.SelectTab(RibbonTabs.PMOfflineDesign);

                HLogger.Debug("Load: Calling _venueFile.Load for file: " + fileName, "FileMenu");
                // The success path hands off to SetFileNameInTitleBar, which also updates the
                // recent list and clears the caretaker.
                if (_venueFile.Load(fileName))
                {
                    HLogger.Information("Load: Successfully loaded venue file: " + fileName, "FileMenu");
                    SetFileNameInTitleBar();
                    isLoaded = true;
                    EventLog.TeltaNexLog.Log(new EventLog.LogEntry(0,
                        EventLog.logType.Information, EventLog.logCategory.SystemEvents, EventLog.logPriority.ModeratePriority,
                        DateTime.Now, "File Open", "Successfully opened file " + _venueFile.FileName + ". "));
                }
                else if ((_venueFile.FileName != null) && (!_venueFile.FileName.Equals(string.Empty)))
                {
                    HLogger.Warning("Load: Failed to load file: " + fileName + ", initiating new session", "FileMenu");
                    // This New runs inside this method's suspend scope and sets IsNewing to false
                    // itself before this method does so again below.
                    New();
                }
                else
                {
                    HLogger.Warning("Load: Venue file load returned false for: " + fileName, "FileMenu");
                }

                HLogger.Debug("Load: IsNewing set to false", "FileMenu");
                IsNewing = false;
            }

            HLogger.Debug("Load: Calling SetDeviceToolboxVisiblity", "FileMenu");
            // The fileLoadNotifier subscription may also call this method for the same load.
            SetDeviceToolboxVisiblity();

            HLogger.Information(string.Format("Load: Exit - Load operation completed, isloaded={0}", isLoaded), "FileMenu");
            return isLoaded;
        }

        /// <summary>
        /// Used after a successful Load: the title is the bare file name, or "application name -
        /// New Venue" when there is none. It then updates the recent list and marks the venue
        /// clean.
        /// </summary>
        private void SetFileNameInTitleBar()
        {
            HLogger.Debug("SetFileNameInTitleBar: Entry - Updating title bar with file name", "FileMenu");
            bool fileIsNew = String.IsNullOrEmpty(_venueFile.FileName);

            string name = fileIsNew ? "New Venue" : _venueFile.FileName;
            if (!fileIsNew)
            {
                ShellInstance.DisplayName = name;
                HLogger.Debug("SetFileNameInTitleBar: Display name set to file name: " + name, "FileMenu");
            }
            else
            {
                ShellInstance.DisplayName = TeltaNexStrings.APP_NAME + " - " + name;
                HLogger.Debug("SetFileNameInTitleBar: Display name set to app name + file: " + ShellInstance.DisplayName, "FileMenu");
            }

            HLogger.Trace("SetFileNameInTitleBar: Adding file to recent file list", "FileMenu");
            // Runs even when the name is empty, in which case an empty or stale FilePath goes to
            // the top of the recent list.
            AddToRecentFileList(_venueFile.FilePath);

            HLogger.Trace("SetFileNameInTitleBar: Clearing caretaker", "FileMenu");
            // Clearing comes last so the steps above do not leave the venue marked dirty.
            Caretaker.Instance.Clear();
            HLogger.Debug("SetFileNameInTitleBar: Exit - Title bar updated", "FileMenu");
        }

        /// <summary>
        /// Builds the title the same way as SetFileNameInTitleBar and appends "*" when dirty; for
        /// example, a saved file named venue.x with edits shows "venue.x*".
        /// </summary>
        private void SetFileNameDirty(bool isDirty)
        {
            HLogger.Trace(string.Format("SetFileNameDirty: Entry - Updating title bar dirty indicator, isDirty={0}", isDirty), "FileMenu");
            bool fileIsNew = String.IsNullOrEmpty(_venueFile.FileName);

            string fileName = fileIsNew ? "New Venue" : _venueFile.FileName;

            string pathName = string.Empty;
            if (!fileIsNew)
            {
                pathName = fileName;
            }
            else
            {
                pathName = TeltaNexStrings.APP_NAME + " - " + fileName;
            }

            if (isDirty)
                pathName += "*";

            ShellInstance.DisplayName = pathName;
            HLogger.Trace("SetFileNameDirty: Exit - Display name set to: " + pathName, "FileMenu");
        }

        #endregion

        #region Methods Invoked By TouringMenu

        /// <summary>
        /// Lets the touring menu refresh these guard bindings after access control changes;
        /// CanOptions, CanExit and CanOpenForDesign are not included.
        /// </summary>
        public void UpdateACProperties()
        {
            NotifyOfPropertyChange(() => CanSwitchUser);
            NotifyOfPropertyChange(() => CanLoad);
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveAs);
            NotifyOfPropertyChange(() => CanNew);
        }

        /// <summary>
        /// True only when the user chose Yes and the save succeeded.
        /// </summary>
        public bool PromptAndSaveVenue()
        {
            return PromptForUnsavedChanges() == WPFMessageBoxResult.Yes;
        }

        /// <summary>
        /// True when the user cancelled or chose Yes and the save failed; false for No, including
        /// the silent No when saving is not allowed.
        /// </summary>
        public bool PromptAndCancelSaveVenue()
        {
            return PromptForUnsavedChanges() == WPFMessageBoxResult.Cancel;
        }

        #endregion

        #region IPMApplicationMenuViewModel press save menu button

        // check access control and preferences for save menu information
        private bool CheckACPrefsKioskSaveOK
        {
            get
            {
                Session session = AccessControlManager.CurrentSession;

                // The EnableSave preference must be on; the session check then passes when there
                // is no session.
                return _preferences.EnableSave && (session == null || session.IsAllowedGuiFunction(GuiFunctionIndexes.FileMenu_Save));
            }
        }

        #endregion

        #region Methods for showing design mode or show mode upon open

        /// <summary>
        /// Loads a venue through Load, then tries to go online in show mode. Each failed check
        /// below leaves the file in offline design mode after a warning.
        /// </summary>
        private void FileOpenShowMode(bool receive)
        {
            // A failed or cancelled load ends here with no warning shown.
            if (!Load())
            {
                return;
            }

            // Determine if this appears to be a design file or a show mode file            
            bool hasSpeakerTunings = (_speakerAndAmpCounter.VenueSpeakerCount > 0 && _pmVenueMediator.HasAmplifiedContainers && !_speakerTuningMediator.HasOldTuningData);            
            // The file counts as show-ready only with at least one speaker, at least one amplified
            // container and no old tuning data.
            if (!hasSpeakerTunings)  // it is not an online PM design file
            {
                // send message to HMessage box. do not open in Show Mode
                WPFMessageBox.Show(
                   "Open File in Show Mode",
                    "The selected file does not contain any HiQnet devices," + Environment.NewLine +
                    "or has not had speaker tunings sent to these devices." + Environment.NewLine +
                    "The file will be opened in offline design mode.",
                    WPFMessageBoxButtons.OK,
                    WPFMessageBoxImage.Warning);
            }
            else if (!_pmVenueMediator.AllContainersHaveLegalCircuits)  // if any container has illegal circuiting, go to Design Mode
            {
                // Only reached when tunings exist; one container with illegal circuits is enough
                // to stay offline.
                WPFMessageBox.Show(
                   "Open File in Show Mode",
                    "Selected venue file has at least one container with illegal circuiting." + Environment.NewLine +
                    "The file will be opened in offline design mode.",
                    WPFMessageBoxButtons.OK,
                    WPFMessageBoxImage.Warning);
            }                
            else
            {                
                // all Online mode permissions are disabled. do not auto match                
                bool online = PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.FileMenu_OpenForShow);
                // The first two warnings do not select a tab because Load has already selected the
                // offline design tab; this branch and the next select it again.
                if (!online)
                {
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    WPFMessageBox.Show(
                      "Open File in Show Mode",
                       "All the Online mode permissions are disabled in Access Control." + Environment.NewLine +
                       "The file will be opened in offline design mode.",
                       WPFMessageBoxButtons.OK,
                       WPFMessageBoxImage.Warning);                    
                }
                else
                {
                    // Going online needs both FileMenu_OpenForShow and TouringMenu_RunShow.
                    bool allow = PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_RunShow);
                    if (!allow)
                    {
                        _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                        WPFMessageBox.Show(
                         "Open File in Show Mode",
                          "All the Run Show mode permissions are disabled in Access Control." + Environment.NewLine +
                          "The file will be opened in offline design mode.",
                          WPFMessageBoxButtons.OK,
                          WPFMessageBoxImage.Warning);
                    }
                    else
                    {
                        // Device matching is flagged on before the venue mediator goes online with
                        // auto-match and run show.
                        NodeCollectionManager.Instance.MatchingDevices = true;
                        _pmVenueMediator.GoOnlineAutoMatchRunShow(receive);

                        // When receive is true, EQ graph analysis is switched on through the IoC
                        // container after the online request.
                        if (receive)
                        {
                            PMComponents.Interfaces.IEQGraphAnalysisMediator eq = IoC.Get<PMComponents.Interfaces.IEQGraphAnalysisMediator>();
                            eq.SetDoAnalysis(true);
                        }                        
                    }
                }                                    
            }
        }

        #endregion

        #region Close All Form Panes that the user is not allowed to access

        /// <summary>
        /// Reaps every window whose view model is an IFormPane; it does not check each pane's
        /// permission, since SwitchUser calls it only when Device Access is denied.
        /// </summary>
        private void CloseAllRunningPanelsThatAreNotAllowed()
        {
            HLogger.Debug("CloseAllRunningPanelsThatAreNotAllowed: Entry - Closing panels not allowed by access control", "FileMenu");
            // FindAll filters on the view model, and the cast cannot fail because only IFormPane
            // view models pass the filter.
            IEnumerable<IFormPane> formPanes = _windowGovernor.FindAll(
                viewModel => viewModel is IFormPane)
                .Select(mobilePane => mobilePane.ViewModel)
                .Cast<IFormPane>();
            
            int closedCount = 0;
            foreach (IFormPane fp in formPanes)
            {
                HLogger.Trace("CloseAllRunningPanelsThatAreNotAllowed: Closing panel: " + fp.GetType().Name, "FileMenu");
                // Uses the injected _grimReaper while iterating the lazy query over the window
                // governor.
                _grimReaper.Reap(fp);
                closedCount++;
            }
            HLogger.Debug(string.Format("CloseAllRunningPanelsThatAreNotAllowed: Exit - Closed {0} panels", closedCount), "FileMenu");
        }

        #endregion

        #region Enable Device Toolbox Buttons, update access control toggles

        // Menu buttons need to turn on "not allowed" toggles when user does not have permission to access.
        // Commands cannot do this, and it seems too hard to deal with all possabilities using events alone.
        private void SetDeviceToolboxVisiblity()
        {
            // Three stages: keep a mode the user is allowed to use, otherwise move off a denied
            // online editing mode to the first allowed online tab, otherwise pick the first
            // allowed design mode.
            HLogger.Debug("SetDeviceToolboxVisiblity: Entry - Checking mode and access control permissions", "FileMenu");

            // Each mode is paired with the permission it needs. Example: in PMOfflineDesign.BoxAdd
            // with DesignMenu_AddSpeakers granted, the method returns here without changes.
            if (
                //offline                
                (_stateMachine.IsInMode(PMOfflineDesign.AmpTemplateAdd) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddArrays)) ||
                (_stateMachine.IsInMode(PMOfflineDesign.BoxAdd) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddSpeakers)) ||
                (_stateMachine.IsInMode(PMOfflineDesign.Import) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_ImportDesignFile)) ||
                (_stateMachine.IsInMode(PMOfflineDesign.AmpAdd) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddAmplifiers)) ||
                (_stateMachine.IsInMode(PMOfflineDesign.TuneSpeakers) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_SetSpeakerTunings)) ||
                (_stateMachine.IsInMode(PMPreShowWorkflow.InterforwContainerGroups) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_GoOnline)) ||
                //online                
                (_stateMachine.IsInMode(PMOnlineControl.EditAmpGroups) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_EditGroups)) ||
                (_stateMachine.IsInMode(PMOnlineControl.EditInputSources) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_EditInputSources)) ||
                (_stateMachine.IsInMode(PMOnlineControl.CheckBox) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_TestSystem)) ||
                (_stateMachine.IsInMode(PMOnlineControl.TuneBox) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_TuneSystem)) ||
                (_stateMachine.IsInMode(PMOnlineControl.Connect) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_GoOnline)) ||                
                (_stateMachine.IsInMode(PMOnlineControl.Run) && PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_RunShow))                
                )
            {
                HLogger.Trace("SetDeviceToolboxVisiblity: Current mode is legal, no change needed", "FileMenu");
                return;     // nothing to do here; mode is legal with respect to access control
            }

            HLogger.Trace("SetDeviceToolboxVisiblity: Current mode is not valid, checking for alternative modes", "FileMenu");
            // Only these four online modes get the tab fallback. Example: in CheckBox without
            // TestSystem, without EditGroups but with EditInputSources, the input-source tab is
            // selected.
            if (_stateMachine.IsInMode(PMOnlineControl.EditAmpGroups) ||
                _stateMachine.IsInMode(PMOnlineControl.EditInputSources) ||
                _stateMachine.IsInMode(PMOnlineControl.CheckBox) ||
                _stateMachine.IsInMode(PMOnlineControl.TuneBox))
            {
                // Only the ribbon tab is selected in this chain; ChangeMode is not called, so the
                // mode follows whatever the tab selection does.
                if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_EditGroups))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Edit Groups mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOnlineEditGroup);
                    return;
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_EditInputSources))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Select Input Sources mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOnlineSelectInputSource);
                    return;
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_TestSystem))
                {
                    HLogger.Trace("SetDevice ToolboxVisiblity: Switching to Test System mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOnlineTestSystem);
                    return;
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_TuneSystem))
                {
                    HLogger.Trace("SetDevice ToolboxVisiblity: Switching to Tune System mode", "FileMenu");
                    // The TuneSystem permission leads to the offline design tab, not an online
                    // tab.
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    return;
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_RunShow))
                {
                    HLogger.Trace("SetDevice ToolboxVisiblity: Switching to PMConnect tab for Run Show mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOnlinePMConnect);
                    return;
                }
            }

            // While the system is in GoOnlineMode, neither the tab nor the mode is changed.
            if (_stateMachine.IsInMode(PMOnlineControl.GoOnlineMode))          // don't switch ribbon when measuring system
            {
                HLogger.Trace("SetDeviceToolboxVisiblity: In Measurement mode, switching to PMConnect tab", "FileMenu");
                //do not let user change mode
            }
            else if (_stateMachine.IsInMode(PMOnlineControl.Run) && !PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_RunShow))
            {
                HLogger.Trace("SetDevicetoolboxVisiblity: In Run Show mode but not allowed, switching to PMConnect tab", "FileMenu");
                // Example: in Run without RunShow, the first two stages do not apply, so the
                // PMConnect tab is selected.
                _composer.SelectTab(RibbonTabs.PMOnlinePMConnect);
            }
            else
            {
                //start from first mode and see if user is allowed.
                if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddArrays))      //offline
                {
                    // The design permissions are tried in a fixed order, and the first one granted
                    // decides both the tab and the new mode.
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Add Array Templates mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.AmpTemplateAdd);
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddSpeakers))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Add Speakers mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.BoxAdd);
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_ImportDesignFile))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Import Design mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.Import);
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_AddAmplifiers))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Add Amplifiers mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.AmpAdd);
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.DesignMenu_SetSpeakerTunings))
                {
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Set Speaker Tunings mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.TuneSpeakers);
                }
                else if (PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.TouringMenu_GoOnline) && !_stateMachine.IsInMode(PMOfflineDesign.DefaultMode))
                {
                    // Chosen only when the mode is not already DefaultMode; it selects the connect
                    // tab and returns, skipping the exit log.
                    HLogger.Trace("SetDeviceToolboxVisiblity: Switching to Go Online mode", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOnlinePMConnect);
                    return;
                }
                else
                {
                    // With no design or online permission, the offline tab is shown in
                    // DefaultMode.
                    HLogger.Debug("SetDeviceToolboxVisiblity: No allowed modes found, switching to PMAccessControlHidePanes", "FileMenu");
                    _composer.SelectTab(RibbonTabs.PMOfflineDesign);
                    _stateMachine.ChangeMode(PMOfflineDesign.DefaultMode);
                }                
                HLogger.Debug("SetDeviceToolboxVisiblity: Exit - Device toolbox visibility updated", "FileMenu");
            }            
        }

        #endregion

    }  // end class
}  // end namespace
