/*
 * Loads and saves venue (performance) files and resets the whole venue to an empty state. Write
 * validates the target, may ask before overwriting a file of another format version, and sends
 * every section through a PMVenueFileWriter into a temporary file. That temporary file replaces
 * the target only after every section has been written and the writer has closed. Read first
 * clears the venue through ClearAllData(false), accepts header versions 4 to 6, reads the sections
 * in a fixed order, restarts the rule-engine timer with the loaded statements, queues the window
 * restore, upgrades older files and rebuilds the group EQ cache. The Items collection must be set
 * before Read, Write, ClearAllData or GetVenueEntryCount runs. The class keeps the venue surface,
 * the opened window sets, the last writer, the last temporary path and the rule timer between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using AccessControl;
using Caliburn.Micro;
using EventLog;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Panels;
using TELTANEX.VALRIBEX.Components;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.AVB;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Infragistics.Windows.DockManager;
using PMAccessControl;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Utilities;
using Utilities.ViewModels;
using Venue.ViewModels;

namespace PMShell
{
    /// <summary>
    /// Implements IVenueFileIO for this shell. Read and Write are the entry points. ClearAllData,
    /// the rule-engine helpers and SaveWindowSet are also public, so other code can reset the
    /// venue, replace the rules or capture the window layout without a full file operation.
    /// </summary>
    public class PMVenueFileIO : IVenueFileIO
    {
        #region Data Members

        /// <summary>
        /// Injected services that the reader and writer are handed section by section. The
        /// constructor checks all of them before storing any, and none of them is replaced
        /// afterwards.
        /// </summary>
        private readonly IVenuePresetRecall _venueRecall;
        private readonly IRuleEngine _ruleEngine;
        private readonly INodeAggregator _nodeAggregator;
        private readonly IWindowGovernor _windowGovernor;
        private readonly IEventAggregator _events;
        private readonly INavigationElement _navigationElement;
        private readonly IControlPanelFactory _panelFactory;
        private readonly ICustomPanelGallery _customPanelGallery;
        private readonly IMasterPanelGalleryViewModel _masterPanelGallery;
        private readonly IHaveDefaultState _haveDefaultState;
        private readonly IFileFactory _fileFactory;
        private readonly ITimeZoneSettings _timeZoneInfo;
        private readonly IFileVersionSettings _fileVersionInfo;
        private readonly IBLULinkBusManager _bluLinkBusManager;
        private readonly IPresetConfigurationViewModel _presetVM;
        private readonly INetworkPreferences _preferences;
        private readonly IFunctionStateVariableFactory _fsvFactory;
        private readonly ICrownFunctionSVStore _crownFsvStore;
        private readonly IFileLoadNotifier _fileLoadNotifier;
        private readonly ILogEvents _logEvents;
        private readonly INonHiQNetAVBTalkerStreamManager _nonHiQnetAVBManager;
        private readonly ICombinableRoomManager _combinableRoomManager;
        private readonly IPartitionManager _partitionManager;
        private readonly IRoomConfigManager _roomConfigManager;
        private readonly IRoomGroupsToPOMappingStore _roomGroupsToPOMappingStore;
        private readonly IGlobalContextTracker _globalContextTracker;
        private readonly IEQTuningPanelViewModel _eqTuningPanelViewModel;
        private readonly IGroupArrayTaperingViewModel _groupArrayTaperingViewModel;
        private readonly ICacheManager _cacheManager;
        private readonly ISpeakerTuningMediator _speakerTuningMediator;

        /// <summary>
        /// Holds the path given to the most recent Write. Write records it before saving, and
        /// ClearAllData resets it to an empty string through the property; Read does not change it.
        /// </summary>
        private string _currentVenueFileName;
        // Venue only has a single venue openned at any given time.
        //  Reading initializes/instantiates this by iterating over the Items collection.
        //  SurfaceFactory just creates one, which overwrites this.
        // This rats nest has to do with boot sequence dependency, principally.
        private IPMVenueViewModel _venueSurface;
        /// <summary>
        /// This timer exists only while the rule engine is running. RuleEngineStart creates it and
        /// RuleEngineSuspend stops it, detaches it, disposes it and sets it back to null, so null
        /// means that no evaluation is scheduled. Because it is a Windows Forms timer, Tick runs on
        /// the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _rulesEngineTimer;
        private const int TimerInterval = 1000;   // In milliseconds, run rules engine every 1 seconds.

        // create a window set along side of original window set (window 0). This window set is not saved with the venue, but is used only during menu navigation.
        List<FormStateCollection> _openedWindows;
        /// <summary>
        /// Kept after WriteVenueFile returns so that CancelWritingAndDeleteFile can close the
        /// writer of the latest save. Nothing in this class sets it back to null after the factory
        /// releases it.
        /// </summary>
        PMVenueFileWriter _venueWriter;
        /// <summary>
        /// Serialises WriteVenueFile. A second save waits up to LockTimeout for the first to finish
        /// and otherwise returns Canceled.
        /// </summary>
        private readonly object _lock = new object();
        private const int LockTimeout = 3000;  // 3 second timeout for lock
        /// <summary>
        /// Path of the temporary file from the latest WriteVenueFile, remembered for
        /// CancelWritingAndDeleteFile.
        /// </summary>
        private string _venueFileNameTemp;


        /// <summary>
        /// The constructor checks every dependency, stores the ones this class uses, and registers
        /// with the event aggregator and the grim reaper. It ends with one empty window set so that
        /// SaveWindowSet can index slot 0 even before any file has been read.
        /// </summary>
        public PMVenueFileIO(
            IVenuePresetRecall venueRecall,
            IRuleEngine ruleEngine,
            ISupportSchedulerIO schedulerIO,
            INodeAggregator nodeAggregator,
            IVenueModel venueModel,
            IWindowGovernor windowGovernor,
            IEventAggregator events,
            IVenueViewModelFactory venueViewModelFactory,
            ProductInfoCollection productInfoCollection,
            INodeCollectionFactory nodeCollectionFactory,
            IProductFactory productFactory,
            INavigationElement navigationElement,
            IControlPanelFactory panelFactory,
            IPanelDesignerFactory panelDesignerFactory,
            ICustomPanelGallery customPanelGallery,
            ISurfaceFactory surfaceFactory,
            IMasterPanelGalleryViewModel masterPanelGallery,
            IHaveDefaultState haveDefaultState,
            IFileFactory fileFactory,
            ITimeZoneSettings timeZoneInfo,
            IFileVersionSettings fileVersionInfo,
            IBLULinkBusManager bluLinkBusManager,
            IPresetConfigurationViewModel presetVM,
            IGrimReaper grimReaper,
            IExplorer explorer,
            INetworkPreferences preferences,
            IFunctionStateVariableFactory fsvFactory,
            ICrownFunctionSVStore crownFsvStore,
            IFileLoadNotifier fileLoadNotifier,
            ILogEvents logEvents,
            INonHiQNetAVBTalkerStreamManager nonHiQnetAVBManager,
            ICombinableRoomManager combinableRoomManager,
            IPartitionManager partitionManager,
            IRoomConfigManager roomConfigManager,
            IRoomGroupsToPOMappingStore roomGroupsToPOMappingStore,
            IGlobalContextTracker globalContextTracker,
            ISpeakerTuningMediator speakerTuningMediator,
            IEQTuningPanelViewModel eqTuningPanelViewModel,
            IGroupArrayTaperingViewModel groupArrayTaperingViewModel,
            ICacheManager cacheManager)
        {
            // Every argument is handed to the guard together with the failure message before any
            // field is assigned, so the guard rejects the whole set at once.
            GuardClause.Confirm(
                "VenueFileIO constructor failed.",
                venueRecall,
                ruleEngine,
                schedulerIO,
                nodeAggregator,
                venueModel,
                windowGovernor,
                events,
                venueViewModelFactory,
                productInfoCollection,
                nodeCollectionFactory,
                productFactory,
                navigationElement,
                panelFactory,
                panelDesignerFactory,
                customPanelGallery,
                surfaceFactory,
                masterPanelGallery,
                haveDefaultState,
                fileFactory,
                timeZoneInfo,
                fileVersionInfo,
                bluLinkBusManager,
                presetVM,
                grimReaper,
                explorer,
                preferences,
                fsvFactory,
                crownFsvStore,
                fileLoadNotifier,
                logEvents,
                nonHiQnetAVBManager,
                combinableRoomManager,
                partitionManager,
                roomConfigManager,
                roomGroupsToPOMappingStore,
                globalContextTracker,
                speakerTuningMediator,
                eqTuningPanelViewModel,
                groupArrayTaperingViewModel,
                cacheManager);

            _venueRecall = venueRecall;
            _ruleEngine = ruleEngine;
            _nodeAggregator = nodeAggregator;
            _windowGovernor = windowGovernor;
            _events = events;
            // Registers this instance with the aggregator. The same aggregator later publishes the
            // model-loaded, session, lockout and file-clear events from this class.
            _events.Subscribe(this);
            _navigationElement = navigationElement;
            _panelFactory = panelFactory;
            _customPanelGallery = customPanelGallery;
            _masterPanelGallery = masterPanelGallery;
            _haveDefaultState = haveDefaultState;
            _fileFactory = fileFactory;
            _timeZoneInfo = timeZoneInfo;
            _fileVersionInfo = fileVersionInfo;
            _bluLinkBusManager = bluLinkBusManager;
            _presetVM = presetVM;
            _preferences = preferences;
            _fsvFactory = fsvFactory;
            _crownFsvStore = crownFsvStore;
            _fileLoadNotifier = fileLoadNotifier;
            _logEvents = logEvents;
            _nonHiQnetAVBManager = nonHiQnetAVBManager;
            _combinableRoomManager = combinableRoomManager;
            _partitionManager = partitionManager;
            _roomConfigManager = roomConfigManager;
            _roomGroupsToPOMappingStore = roomGroupsToPOMappingStore;
            _globalContextTracker = globalContextTracker;
            _speakerTuningMediator = speakerTuningMediator;
            _eqTuningPanelViewModel = eqTuningPanelViewModel;
            _groupArrayTaperingViewModel = groupArrayTaperingViewModel;
            _cacheManager = cacheManager;

            // When the object is reaped, ReapFileIO clears the rule engine.
            grimReaper.SubscribeForFuneralInvitation(this, ReapFileIO);

            // Gives _openedWindows exactly one set from the start, because SaveWindowSet and
            // WriteVenueFile assume that index 0 exists.
            InitOpenedWindows();
        }

        /// <summary>
        /// Creates the list if needed, or empties the existing one, and then adds a single set, so
        /// after the call the count is always 1.
        /// </summary>
        void InitOpenedWindows()
        {
            if (_openedWindows == null) _openedWindows = new List<FormStateCollection >();
            else _openedWindows.Clear();

            // With the argument 1 this yields the name "Window Set 1". SaveWindowSet copies that
            // name and its caption onto every later snapshot of slot 0.
            _openedWindows.Add(new FormStateCollection(string.Format("Window Set {0}", 1)));
        }


        #endregion
        #region Properties

        public string CurrentVenueFileName
        {
            get { return _currentVenueFileName; }
            set { _currentVenueFileName = value; }
        }

        /// <summary>
        /// Read, Write, ClearAllData and GetVenueEntryCount filter this collection with OfType, so
        /// it must be assigned before any of them is called.
        /// </summary>
        public IObservableCollection<IScreen> Items { get; set; } // Set by Conductor

        /// <summary>
        /// Mirrors the notifier flag that ReadVenueFile raises at its start and lowers in its
        /// finally block, so it is true only while a read is in progress.
        /// </summary>
        public bool IsReading { get { return _fileLoadNotifier.IsFileLoading; } }

        #endregion
        #region Methods

        /// <summary>
        /// The suspend scopes are opened from outer to inner and disposed in reverse, so background
        /// idle work, selection, device updates, refresh, the property grid and batch processing
        /// all stay held until the read and any revert have finished.
        /// </summary>
        public FileOperationResult Read(string fileName, bool loadingTemplate)
        {
            FileOperationResult result;

            // Initialization: Prevent background idle processing from corrupting the data.
            //  Thereafter, these background idle requests will be queued until the suspend scope is closed.
            using (new SuspendAction(SuspendAction.SuspendActionType.BackgroundIdle))
            {
                using (new DisablingWindowWaitCursor(_events))
                {
                    // Installs a deserialization coordinator with isTemplate set to false for the
                    // duration of the read, and disposing it removes the coordinator again.
                    using (DeserializationGlobalService.SetCoordinator(new DeserializationCoordinator(isTemplate: false)))
                    {
                        using (new SuspendAction(SuspendAction.SuspendActionType.Selection))
                        {
                            using (new SuspendAction(SuspendAction.SuspendActionType.CrownDevices))
                            {
                                using (new VERefreshSuspendAction(true))
                                {
                                    using (new PropertyGridSuspendAction())
                                    {
                                        using (new BatchProcessingSuspendAction(SuspendAction.SuspendActionType.BatchProcessing))
                                        {
                                            result = ReadVenueFile(fileName);

                                            // Any result other than Success, Canceled included,
                                            // takes this branch. In those cases the venue has
                                            // normally already been cleared by
                                            // ClearAllData(false), which skips RevertToDefault, so
                                            // this call brings back the default surface.
                                            if (result != FileOperationResult.Success)
                                            {
                                                _venueSurface.RevertToDefault();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs after every suspend scope has closed, and only for a successful read, so the
            // muting update sees the loaded venue with normal processing resumed.
            if (result == FileOperationResult.Success)
                MuteMediator.Instance.MutingChange();

            return result;
        }

        /// <summary>
        /// Shows a wait cursor while saving and passes the logging choice through to
        /// WriteVenueFile.
        /// </summary>
        public FileOperationResult Write(string fileName, bool logExceptionsAsErrors = true)
        {
            FileOperationResult result;

            using(new WaitCursor())
            {
                // The name is recorded before the save runs, so it changes even when
                // WriteVenueFile returns Error or Canceled.
                _currentVenueFileName = fileName;
                result = WriteVenueFile(fileName, logExceptionsAsErrors);
            }
            return result;
        }

        public void CancelAutoSaveAndDeleteFile()
        {
        }

        /// <summary>
        /// Works on the writer and temporary path left behind by the latest WriteVenueFile. If no
        /// save has happened yet, the writer is null and File.Exists returns false for a null path,
        /// so nothing is closed or deleted.
        /// </summary>
        public void CancelWritingAndDeleteFile()
        {
            // This deletes the temporary file, not the target file name.
            if (_venueWriter != null) _venueWriter.Close();
            if (File.Exists(_venueFileNameTemp))
            {
                File.Delete(_venueFileNameTemp);
            }
        }

        /// <summary>
        /// Estimates how many entries the writer will hold: a base of 20 plus one per node
        /// collection, device, master panel, custom panel, venue view model and window set. For
        /// example, 3 collections, 10 devices, 2 master panels, 4 custom panels, 1 view model and 1
        /// window set give 20+3+10+2+4+1+1 = 41. WriteVenueFile passes this value to
        /// CreateFileWriter.
        /// </summary>
        public int GetVenueEntryCount()
        {
            int objCount = 20;   // start with default 20; plus one for the open windows
            objCount += _nodeAggregator.CollectionCount;
            objCount += _nodeAggregator.VenueDeviceCount;
            objCount += _masterPanelGallery.MasterPanelGallery.Count;
            objCount += _customPanelGallery.Panels.Count;
            objCount += Items.OfType<IVenueViewModel>().Count();
            objCount += _openedWindows.Count;
            return objCount;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Writes the performance file.
        /// </summary>
        /// <param name="venueFileName">original venue file name</param>
        /// <returns>FileOperationResult: Failure or Success.</returns>
        private FileOperationResult WriteVenueFile(string venueFileName, bool logExceptionsAsErrors)
        {
            // CheckOutput reports through the ref flag whether the target already exists. A failed
            // check, or an existing file that is in use elsewhere, returns Error before any
            // temporary file is created.
            bool bIfFileExists = false;
            if (!FileHelper.CheckOutput(venueFileName, ref bIfFileExists))
            {
                return FileOperationResult.Error;
            }
            else if (bIfFileExists && FileHelper.FileInUseElsewhere(venueFileName))
            {
                return FileOperationResult.Error;
            }

            // Asks only when running as Performance Manager. IsCurrentVenueFileVersion returns
            // true for a file that does not exist, so new files never prompt. An existing file
            // prompts unless its header reads version 6, and a header that cannot be read also
            // prompts.
            if (ApplicationState.IsPerformanceManager && !IsCurrentVenueFileVersion(venueFileName))
            {
                WPFMessageBoxResult result = WPFMessageBox.Show("Save Venue File", "The chosen file was not created with this version of " + TeltaNexStrings.APP_NAME + "." + Environment.NewLine + " Overwriting will make it unable to open from a previous version." + Environment.NewLine + "Continue with save?", WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.Question);
                if (result == WPFMessageBoxResult.Cancel)
                {
                    // Returning Canceled here happens before the temporary file, the lock or the
                    // writer exist.
                    return FileOperationResult.Canceled;
                }
            }

            // Path.GetTempFileName creates an empty file and returns its path. The path is also
            // stored in a field so that a cancellation can delete it.
            string venueFileNameTemp = Path.GetTempFileName();
            _venueFileNameTemp = venueFileNameTemp;

            // This check, and the ones between the later sections, return Error as soon as
            // HaveAvailableUserResources reports false. That stops the save before the next group
            // of writes.
            if (!UserObjectInterop.HaveAvailableUserResources())
                return FileOperationResult.Error;

            FileOperationResult saveResult = FileOperationResult.None;
            bool lockTaken = false;

            try
            {
                // Idle processing is paused before the lock is attempted. Both branches of the
                // outer finally set Pause back to false, whatever path left the try block.
                IdleMethodManager.Pause = true;
                // TryEnter waits at most LockTimeout, which is 3000 ms. If it times out, lockTaken
                // stays false, the save returns Canceled, and the finally block skips
                // Monitor.Exit.
                Monitor.TryEnter(_lock, LockTimeout, ref lockTaken);
                if (!lockTaken)
                {
                    return FileOperationResult.Canceled;
                }
                // The count is worked out before the writer exists and passed to the factory with
                // the temporary path. The NOTE further down ties any new section to this count.
                int venueObjCount = GetVenueEntryCount();
                _venueWriter = _fileFactory.CreateFileWriter(venueFileNameTemp, venueObjCount) as PMVenueFileWriter;

                // The header goes first, followed by recalls, access control and the rule engine's
                // current statements.
                _venueWriter.WriteVenueHeader();
                _venueWriter.WriteVenueRecalls();
                _venueWriter.WriteAccessControl();
                _venueWriter.WriteLogicStatements(_ruleEngine.RuleStatements);

                // The node collection list is fetched once and used for both the device-group and
                // the bandpass-association sections, so both see the same snapshot.
                List<NodeCollection> nlACBList = NodeCollectionManager.Instance.GetNodeCollectionList();
                _venueWriter.WriteDeviceGroups(nlACBList);
                _venueWriter.WriteDevices();
                _venueWriter.WriteBandpassAssociations(nlACBList);

                if (!UserObjectInterop.HaveAvailableUserResources())
                    return FileOperationResult.Error;

                // Write control panels
                IEnumerable<string> panelNames = _customPanelGallery.Panels.Select(p => p.Text);
                // ToList turns the panel titles into a list before the writer receives it.
                List<string> panelNameList = panelNames.ToList();
                _venueWriter.WriteCustomControlPanels(panelNameList);
                // The same list is emptied and reused for the master panel titles, so the custom
                // panel names are not written a second time as master panels.
                panelNameList.Clear();

                if (!UserObjectInterop.HaveAvailableUserResources())
                    return FileOperationResult.Error;

                IEnumerable<string> masterPanelNames = _masterPanelGallery.MasterPanelGallery.Select(p => p.Text);
                panelNameList.AddRange(masterPanelNames);
                _venueWriter.WriteMasterControlPanels(panelNameList);

                //  Image Librarian Combo box temporarily removed from VM, but has been place in the ViewModels namespace.
                if (!UserObjectInterop.HaveAvailableUserResources())
                    return FileOperationResult.Error;
                // The image librarian section is written with all three arguments null.
                _venueWriter.WriteImageLibrarianCB(null, null, null);
                if (!UserObjectInterop.HaveAvailableUserResources())
                    return FileOperationResult.Error;


                // Save open window set
                SaveWindowSet();
                // SaveWindowSet has just replaced slot 0 with the current layout captured on the
                // UI thread, so the saved window set reflects the screen at save time.
                _venueWriter.WriteOpenedWindows(_openedWindows);

                // Only Items that implement IVenueViewInfo are written as venue views.
                List<IVenueViewInfo> items = Items.OfType<IVenueViewInfo>().ToList();
                _venueWriter.WriteVenueViews(items);

                // The venue model section is written with a null argument.
                _venueWriter.WriteVenueModel(null);

                _venueWriter.WriteVenueInfoStore();

                // Write link data
                _venueWriter.WriteLinks();

                _venueWriter.WriteVenuePreferences(_timeZoneInfo, _fileVersionInfo);

                _venueWriter.WriteBLULinkBus(_bluLinkBusManager);
                _venueWriter.WritePresets(_presetVM);
                _venueWriter.WriteVenueNode(_fsvFactory);
                _venueWriter.WriteCrownFsvStore(_crownFsvStore);
                _venueWriter.WriteAVBStreams();
                _venueWriter.WriteRoomCombine(_combinableRoomManager, _partitionManager, _roomGroupsToPOMappingStore, _roomConfigManager);
                _venueWriter.WriteNonHiQnetAVBManager(_nonHiQnetAVBManager);
                _venueWriter.WriteEQMapping();
                _venueWriter.WriteVenueGroups(); //ChannelPort legacy data format
                _venueWriter.WriteUserGroups();
                _venueWriter.WriteRackTemplates();
                _venueWriter.WriteGenericSpeakerManager();

                // NOTE: If adding more save objects, need update GetVenueEntryCount() to reflect correct count.

                saveResult = FileOperationResult.Success;

            }
            catch (IOException exp)
            {
                // IOException is caught before the general handler. Both handlers set Error, and
                // they log only when logExceptionsAsErrors is true; otherwise the failure shows up
                // only in the returned result.
                if (logExceptionsAsErrors)
                {
                    ExceptionTracker.Send(exp);
                    LogFileException("An IO exception is thrown while writing to the file", exp);
                }
                saveResult = FileOperationResult.Error;
            }
            catch (Exception exp)
            {
                if(logExceptionsAsErrors)
                {
                    ExceptionTracker.Send(exp);
                    LogFileException("An exception is thrown while writing to the file ", exp);
                }
                saveResult = FileOperationResult.Error;
            }
            finally
            {
                // Cleanup runs only if a writer was created. Closing it can downgrade Success to
                // Error, the factory then releases it, and only a result that is still Success
                // moves the temporary file over the target.
                if (_venueWriter != null)
                {
                    try // - move file operation will throw on success because no files in the temp space.
                    {
                        // A writer that reports a failed close turns the result into Error, which
                        // also skips the move below.
                        if (!_venueWriter.Close())
                            saveResult = FileOperationResult.Error;

                        _fileFactory.Release(_venueWriter);

                        // if operation is successful, replace the original file with the temporary file
                        if (saveResult == FileOperationResult.Success)
                        {
                            try
                            {
                                // The target file is touched only here, after every section has
                                // been written and the writer has closed. A save that fails
                                // earlier therefore leaves the existing file as it was.
                                FileHelper.MoveTemporaryFileToOriginal(venueFileNameTemp, venueFileName);
                            }
                            catch (Exception exp)
                            {
                                if(logExceptionsAsErrors)
                                {
                                    ExceptionTracker.Send(exp);
                                    LogFileException("Save File Failed - ", exp);
                                }
                                saveResult = FileOperationResult.Error;
                            }
                        }

                        // The temporary path is deleted whether or not the move happened.
                        File.Delete(venueFileNameTemp);
                    }
                    catch (Exception exp)
                    {
                        if (logExceptionsAsErrors)
                        {
                            ExceptionTracker.Send(exp);
                            LogFileException("Cannot close file ", exp);
                        }
                        saveResult = FileOperationResult.Error;
                    }
                    finally
                    {
                        // This inner finally releases the lock and resumes idle processing even
                        // when closing, releasing or moving throws.
                        if (lockTaken)
                        {
                            Monitor.Exit(_lock);
                        }
                        IdleMethodManager.Pause = false;
                    }
                }
                else
                {
                    // This branch covers exits before any writer was created, such as an exception
                    // from GetVenueEntryCount or from the factory.
                    if (lockTaken)
                    {
                        Monitor.Exit(_lock);
                    }
                    IdleMethodManager.Pause = false;
                }
            }

            return saveResult;
        }


        /// <summary>
        /// Walks the docked panes in visible order and records one FormState for each pane whose
        /// DataContext is an IFormPane with a non-null Form. A ControlPanelForm is recorded through
        /// its MenuForm and marked to load in the designer. Panes that match neither are skipped.
        /// </summary>
        public FormStateCollection GetFormStateCollection()
        {
            // The "invalid" name is only a placeholder, because SaveWindowSet overwrites Name and
            // Caption on the result.
            FormStateCollection state = new FormStateCollection("invalid");
            ContentPane[] windows;
            windows = _windowGovernor.GetPanesInVisisbleOrder(PaneNavigationOrder.VisibleOrder);
            foreach (ContentPane contentPane in windows)
            {
                bool loadInDesigner = false;

                IFormPane window = contentPane.DataContext as IFormPane;
                ControlPanelForm panelForm = contentPane.DataContext as ControlPanelForm;
                if (panelForm != null)
                {
                    // A designer-hosted panel is saved as its menu form, so when reopened it comes
                    // back through that form with LoadInDesigner set.
                    window = panelForm.MenuForm as IFormPane;
                    loadInDesigner = true;
                }

                if (window != null)
                {
                    // Make sure Form is valid to open, (Industrial Inputs per Customer bug.)
                    if (window.Form != null)
                    {
                        FormState formState = new FormState(window.FormId, window.FormType);
                        formState.LoadInDesigner = loadInDesigner;

                        Form form = window as Form;
                        if (form != null)
                        {
                            formState.WindowState = form.WindowState;
                            // For a minimized Form the restore location is saved instead of the
                            // minimized position, so the window reopens where it sat before it was
                            // minimized.
                            formState.Location = form.WindowState == FormWindowState.Minimized ? form.RestoreBounds.Location : window.Location;
                        }
                        else
                        {
                            formState.Location = window.Location;
                        }

                        // Floating state and the recycle flag are copied from the pane itself,
                        // whether or not it is a Windows Forms Form.
                        formState.IsFloating = window.IsFloating;
                        formState.IsRecyclePoint = window.IsRecycable;
                        state.Add(formState);
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Read passes only the file name, so the import flag stays false and the other defaults
        /// apply. Every return, including the version and access-control cancels, goes through the
        /// finally block, which closes the reader and lowers the loading flags.
        /// </summary>
        private FileOperationResult ReadVenueFile(
            string venueFileName,
            bool isImport = false,
            SyncReasonType syncReason = SyncReasonType.Normal,
            FileLoadReasonSubtype fileLoadReason = FileLoadReasonSubtype.New,
            bool isCommandLine = false)
        {
            // IsReading reports true from this point until the finally block resets the flag.
            _fileLoadNotifier.IsFileLoading = true;

            // Have to get this because venue file reader sets the venue view name.
            _venueSurface = Items.OfType<IPMVenueViewModel>().FirstOrDefault();

            // Node ID assignment is deferred for the whole read. InitReadOperation sets the same
            // flag again, and the finally block clears it.
            NodeCollectionManager.Instance.LoadingXML = true;

            FileOperationResult venueFileOperationResult = FileOperationResult.Success;

            PMVenueFileReader venueFileReader = null;
            try
            {
                // A FileLoadContext is declared for the whole read and disposed when the using
                // block ends, after the sections and the EQ mapping have run.
                using (_globalContextTracker.DeclareContext<IFileLoadContext>(new FileLoadContext()))
                {
                    // Initialize the Venue.
                    InitReadOperation();

                    // The reader is created only after InitReadOperation has emptied the venue. It
                    // receives the surface captured above, and the version checks that follow use
                    // the static PMVenueFileHeader.loadingVersion.
                    venueFileReader = _fileFactory.CreateFileReader(venueFileName, _venueSurface) as PMVenueFileReader;

                    // Versions 4 to 6 inclusive are accepted. Version 3 gets the legacy message
                    // and version 7 gets the newer-version message, both returning Canceled.
                    // Version 5 is accepted and later upgraded.
                    if (PMVenueFileHeader.loadingVersion < 4)
                    {
                        string prompt = string.Format("The performance file {0} cannot be opened because it was created with a legacy version of " + TeltaNexStrings.APP_NAME + ".", venueFileName);
                        WPFMessageBox.Show("File Open", prompt, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                        return FileOperationResult.Canceled;
                    }
                    if (PMVenueFileHeader.loadingVersion > 6)
                    {
                        string prompt = string.Format("The performance file {0} cannot be opened because it was created with a more recent version of " + TeltaNexStrings.APP_NAME + ".", venueFileName);
                        WPFMessageBox.Show("File Open", prompt, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Warning);
                        return FileOperationResult.Canceled;
                    }

                    // If access control rejects the file, the read returns Canceled without a
                    // message from this method.
                    if (!venueFileReader.ReadAccessControl())
                    {
                        return FileOperationResult.Canceled;
                    }

                    venueFileReader.ReadImageLibrarian(isImport);
                    venueFileReader.ReadBLULinkBus(_bluLinkBusManager);
                    venueFileReader.ReadPresets(_presetVM);
                    venueFileReader.ReadRackTemplates();
                    venueFileReader.ReadGenericSpeakerManager();

                    // ReadDeviceGroups fills this list through a ref parameter. Later it is
                    // checked by VerifyCollection and handed to Finalize.
                    IList<IVenueObject> rootCollection = new List<IVenueObject>();

                    // Registry updates and element creation stay suspended while devices are read
                    // and then grouped, so both steps finish before any registration runs.
                    using (new SuspendAction(SuspendAction.SuspendActionType.Registry))
                    {
                        using (new SuspendAction(SuspendAction.SuspendActionType.HiQnetElementCreation))
                        {
                            venueFileReader.ReadDevices();
                            venueFileReader.ReadDeviceGroups(ref rootCollection);
                        }
                    }

                    venueFileReader.ReadVenueNode(_fsvFactory);
                    venueFileReader.ReadCrownFsvStore(_crownFsvStore);
                    venueFileReader.ReadVenueRecalls();

                    using (_globalContextTracker.DeclareContext<ICustomPanelBeingCreatedContext>(new CustomPanelBeingCreatedContext()))
                    {
                        // Custom panels are read inside a panel-being-created context that ends as
                        // soon as they have loaded.
                        venueFileReader.ReadCustomControlPanels();
                    }

                    venueFileReader.ReadMasterControlPanels();

                    // we have to read the logic statements, add them to the rule engine, but not start
                    var logicStatements = new List<LogicStatement>();
                    venueFileReader.ReadLogicStatements(ref logicStatements);
                    // ClearAllData has already cleared the rule engine, so the append normally
                    // leaves only the file's statements. The call goes through
                    // RuleEngineSetRuleStatements, which suspends the one-second timer and starts
                    // it again if any statements exist.
                    RuleEngineAppendRuleStatements(logicStatements);

                    venueFileReader.ReadVenueView();

                    // This replaces the window-set list with whatever the file holds.
                    // LoadWindowSet later reads slot 0 of this list.
                    _openedWindows = venueFileReader.ReadOpenedWindows();

                    // The data must be read in deserially so the back pointers are initialized. SuspendAction is done for performace of initializing back pointers.
                    using (new SuspendAction(SuspendAction.SuspendActionType.VenueElement))
                    {
                        using (new SuspendAction(SuspendAction.SuspendActionType.HiQnetElementCreation))
                        {
                            venueFileReader.ReadVenueModel();

                            // Debug.Assert will confuse execution so using TelnetLog.Assert
                            TelnetLog.Assert(VerifyCollection(rootCollection));

                            // Set this here, so all other actions that happen after venue reading has completed can do something else, if they need to.
                            _events.Publish(new VenueModelLoadedEvent(), null);
                        }
                    }

                    using (new SuspendAction(SuspendAction.SuspendActionType.HiQnetElementCreation))
                    {
                        // Grouping, user groups, EQ band mapping and bandpass associations are
                        // read after the model, inside an element-creation suspension.
                        venueFileReader.ReadGroupingTree();
                        venueFileReader.ReadUserGroups();
                        venueFileReader.ReadEQBandMapping();
                        venueFileReader.ReadBandpassAssocations();
                    }
                    venueFileReader.ReadVenueInfoStore();

                    using (new SuspendAction(SuspendAction.SuspendActionType.Registry))
                    {
                        // Links are read while registry updates are suspended.
                        venueFileReader.ReadLinks();
                    }

                    venueFileReader.ReadVenuePreferences(_timeZoneInfo, _fileVersionInfo);

                    venueFileReader.ReadAVBStreams();
                    venueFileReader.ReadRoomCombine(_combinableRoomManager, _partitionManager, _roomConfigManager, _roomGroupsToPOMappingStore);
                    venueFileReader.ReadNonHiQnetAVBManager(_nonHiQnetAVBManager);

                    // The options window(s) can hang if this takes place on the current thread.
                    IdleMethodManager.Queue(LoadWindowSet);
                    // NU-1963: We should update the locked user security role
                    _events.Publish(new SessionChangedMessage(), null);

                    // The subwoofer calibration reset runs for every loaded file. The
                    // array-compensation migration runs only for versions 4 and 5, because the
                    // check requires a version below 6.
                    ResetCalibrationFiltersforSubs();
                    if (PMVenueFileHeader.loadingVersion < 6)
                        UpgradeArrayCompensation();

                    // Finalize receives the root collection once every section and upgrade has
                    // run.
                    venueFileReader.Finalize(rootCollection);

                    if (_venueSurface != null)
                    {
                        #region List all the Bandpasses in Group Eq Panel for mapping purpose.
                        List<IBandpass> allBandpasses = new List<IBandpass>();
                        HashSet<IVenueElementKey> existingNodes = new HashSet<IVenueElementKey>();
                        try
                        {
                            // Every circuitable container on the surface is visited. Its grid data
                            // is cached and its rack bandpasses are disabled for preset recall,
                            // and the bandpasses from its circuit model are collected.
                            // existingNodes is shared by all containers, so each rack device is
                            // handled once for the whole venue.
                            var allGroupChassis = _venueSurface?.GetElements<ICircuitableContainerViewModel>()?.Cast<ICircuitableContainerViewModel>().ToList();
                            if (allGroupChassis != null && allGroupChassis.Count > 0)
                            {
                                foreach (var chassis in allGroupChassis)
                                {
                                    if (chassis != null)
                                    {
                                        if (chassis.CircuitGridModel != null)
                                        {
                                            chassis.CircuitGridModel.CacheData(true);
                                            EvaluatePresetRecall(chassis.CircuitGridModel, existingNodes);
                                        }
                                        List<ICircuit> circuits = chassis.CircuitModel?.GetCircuits(); //Under Rack node
                                        if (circuits != null)
                                        {
                                            foreach (ICircuit circuit in circuits)
                                            {
                                                if (circuit?.Bandpasses != null)
                                                {
                                                    allBandpasses.AddRange(circuit.Bandpasses);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The EQ cache is cleared and rebuilt from every collected
                                // bandpass, but only when at least one container was found.
                                _cacheManager.ClearEQCache();
                                _cacheManager.CacheEQMapping(allBandpasses, EQTuningPanelViewModel.GroupEQMapping);
                            }
                        }
                        finally
                        {
                            // The finally block empties the temporary collections even if caching
                            // throws, and the exception then reaches the outer catch.
                            allBandpasses?.Clear();
                            allBandpasses = null;
                            existingNodes?.Clear();
                            existingNodes = null;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception from the read is logged as a high-priority file-access error and
                // returns Error. The finally block still runs afterwards.
                TeltaNexLog.Log(
                    nodeId: 0,  // A value of 0x00 indicates the TeltaNex doesn't have a HiQnet node id
                    type: logType.Error,
                    category: logCategory.FileAccess,
                    priority: logPriority.High,
                    timeOfEvent: DateTime.Now,
                    source: "ReadVenueFile",
                    message: exp.ToString());
                return FileOperationResult.Error;
            }
            finally
            {
                // Cleanup closes and releases the reader if one was created, clears the caretaker,
                // notifies the surface, fits the view and lowers both loading flags. An exception
                // here is logged and sets venueFileOperationResult, which changes the returned
                // value only when the try block finished without its own return.
                try
                {
                    if (venueFileReader != null)
                    {
                        venueFileReader.Close();
                        _fileFactory.Release(venueFileReader);
                    }

                    // Make sure  No changes to session respect file settings, nor item view -- i.e. Venue setup
                    Caretaker.Instance.Clear();
                    if (_venueSurface != null) _venueSurface.FileLoaded();

                // The view model to zoom is looked up through the service locator rather than
                // taken from _venueSurface. The as-cast together with ?. skips the zoom when it is
                // not a PMVenueViewModel.
                PMVenueViewModel venueSurface = ServiceLocator.Instance.GetService<IPMVenueViewModel>() as PMVenueViewModel;
                venueSurface?.ZoomToFit();

                NodeCollectionManager.Instance.LoadingXML = false;
                _fileLoadNotifier.IsFileLoading = false;
            }
                catch (Exception exp)
                {
                    TeltaNexLog.Log(
                        nodeId: 0,  // A value of 0x00 indicates the TeltaNex doesn't have a HiQnet node id
                        type: logType.Error,
                        category: logCategory.FileAccess,
                        priority: logPriority.High,
                        timeOfEvent: DateTime.Now,
                        source: "ReadVenueFile",
                        message: exp.ToString());
                    venueFileOperationResult = FileOperationResult.Error;
                }
            }

            return venueFileOperationResult;
        }

        /// <summary>
        /// For a group grid with associated bandpasses, every rack device reached through an
        /// associated RackBandpass has preset recall turned off. HashSet.Add returns false for a
        /// device seen before, so if two bandpasses point to the same rack, only the first one
        /// updates it.
        /// </summary>
        private void EvaluatePresetRecall(CircuitableGriddedNodeCollection cgnc, HashSet<IVenueElementKey> existingNodes)
        {
            if (cgnc.HasAssociatedBandpass)
            {
                List<ICircuit> circuits = cgnc.GetCircuits(); //Group connection wiring
                if (circuits != null)
                {
                    foreach (ICircuit circuit in circuits)  //loop around circuits
                    {
                        if (circuit?.Bandpasses == null) continue;
                        foreach (IBandpass bp in circuit.Bandpasses) //bandpasses for each circuit
                        {
                            if (bp != null && bp.IsAssociated && bp.AssociatedBandpass is RackBandpass)
                            {
                                IVenueElementKey device = (bp.AssociatedBandpass as RackBandpass).DeviceKey;
                                if (existingNodes.Add(device))
                                {
                                    if (NodeCollectionManager.Instance.GetByElementKey(device) is IAllowPresetRecall rack)
                                    {
                                        rack.AllowPresetRecall = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for a null collection. Only ICollectionViewModel entries are checked, and
        /// entries whose Items is null are passed over. The first null child returns false.
        /// </summary>
        private bool VerifyCollection(IEnumerable<IVenueObject> rootCollection)
        {
            if (rootCollection == null) return true;

            foreach (ICollectionViewModel collection in rootCollection.OfType<ICollectionViewModel>())
            {
                if (collection?.Items != null)
                {
                    foreach (IVenueObject child in collection.Items)
                    {
                        if (child == null) return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Compares only the major and minor parts. It returns 1 when the file is newer, 0 when
        /// they match and -1 when the file is older, and also -1 for a null version or an
        /// unparsable application version. For example, file 4.0 against application 3.9 gives 1,
        /// 3.2 against 3.5 gives -1, and 3.5.7 against 3.5.1 gives 0.
        /// </summary>
        private static int CheckFileVersion(Version fileVersion)
        {
            if (fileVersion == null)
            {
                return -1;
            }

            Version appVersion;

            // Check if App Version is valid (Shall always be valid as it is coming from app).
            if (!Version.TryParse(System.Windows.Forms.Application.ProductVersion, out appVersion))
            {
                // An application version that cannot be parsed is reported as -1, the same result
                // as an older file.
                return -1;
            }

            // for Major Version
            if (fileVersion.Major > appVersion.Major)
            {
                return 1;
            }

            if (fileVersion.Major < appVersion.Major)
            {
                return -1;
            }

            // for Minor Version
            if (fileVersion.Minor > appVersion.Minor)
            {
                return 1;
            }

            if (fileVersion.Minor < appVersion.Minor)
            {
                return -1;
            }

            // Same Version.
            return 0;
        }

        /// <summary>
        /// Resets every store behind a venue inside background-processing, refresh, file-IO and
        /// selection-change suspensions. The surface is emptied and the shared services are set
        /// back to their defaults. Then the venue node, presets and recall are initialised again,
        /// and FileClearEvent is published last. InitReadOperation passes false so that a read does
        /// not apply the surface defaults.
        /// </summary>
        public void ClearAllData(bool restoreDefaults = true)
        {
            using (new SuspendAction(SuspendAction.SuspendActionType.BackgroundProcessing))
            {
                using (new VERefreshSuspendAction(true))
                {
                    using (new SuspendAction(SuspendAction.SuspendActionType.FileIO))
                    {
                        using (new SuspendAction(SuspendAction.SuspendActionType.SelectionChanged))
                        {
                            FileHelper.UnlockVenueFile();
                            // The venue file is unlocked and a lockout event is published before
                            // any data is cleared.
                            _events.Publish(new SystemEvents(SystemAction.Lockout), null);

                            _ruleEngine.Clear();
                            _presetVM.ClearPresets();
                            _timeZoneInfo.RevertToDefault();
                            _fileVersionInfo.RevertToDefault();
                            PMAccessControlManager.Instance.CreateNewSession();

                            // Clear EQ Mapping
                            _eqTuningPanelViewModel.ClearData();
                            _groupArrayTaperingViewModel.ClearData();


                            // The surface is looked up again here, because ClearAllData can be
                            // called without a prior read.
                            _venueSurface = Items.OfType<IPMVenueViewModel>().FirstOrDefault();
                            if (_venueSurface != null)
                            {
                                _venueSurface.RemoveAllElements();
                                _venueSurface.ResetOffsetAndOverrideZoom();
                                _haveDefaultState.RevertToDefault();
                                // With restoreDefaults set to false, as during a read, the surface
                                // stays empty and Read restores the defaults only if loading
                                // fails.
                                if (restoreDefaults)
                                {
                                    _venueSurface.RevertToDefault();
                                }
                            }

                            NonHiQNetAVBTalkerStreamManager.Instance.RevertToDefault();

                            _venueRecall.GetVenuePresetCollection().Clear();

                            HiQnetObjectCollectionManager.Instance.ClearCollection();
                            HiQnetStateVariableCollectionManager.Instance.ClearCollection();

                            // The venue node is rebuilt after both collection managers have been
                            // emptied, using the application network address from the preferences.
                            _fsvFactory.InitializeVenueNode(_preferences.AppIQNetAddrInfo, null);

                            // The presets were cleared earlier and are initialised again here,
                            // after the venue node exists, followed by the venue recall.
                            _presetVM.InitializePresets();
                            _venueRecall.Initialize();

                            TeltaNexApplication.VenueStorage?.Clear();

                            GroupingToolboxViewModel.Reset();

                            // Setting the name through the property leaves CurrentVenueFileName
                            // empty, so no file name carries over from the cleared venue.
                            CurrentVenueFileName = string.Empty;
                            Caretaker.Instance.Clear();

                            PMAccessControlManager.Instance.CreateNewSession();
                            PMGroupColorHelper.Instance.Reset();

                            // Published after all stores have been reset, so subscribers see an
                            // empty venue.
                            _events.Publish(new FileClearEvent(), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Append the Rule Engine statements with the given logic statements. 
        /// </summary>
        /// <param name="logicStatements">What to append the Rule Statements with. </param>
        public void RuleEngineAppendRuleStatements(List<LogicStatement> logicStatements)
        {
            // Returns without doing anything if there is no engine or it has no statement list.
            // Otherwise the new statements are appended to the engine's own list object, and that
            // same list is set back. For example, 2 existing statements and 3 new ones result in
            // 5.
            if (_ruleEngine == null || _ruleEngine.RuleStatements == null)
                return;

            List<LogicStatement> ruleStatements = _ruleEngine.RuleStatements;
            ruleStatements.AddRange(logicStatements);
            RuleEngineSetRuleStatements(ruleStatements);
        }

        /// <summary>
        ///  Set the Rule Engine statements with the given logic statements. 
        /// </summary>
        /// <param name="logicStatements">What to set the Rule Statements with. </param>
        public void RuleEngineSetRuleStatements(List<LogicStatement> logicStatements)
        {
            // Suspending first means the timer cannot tick while the statements are being
            // replaced. RuleEngineStart then decides whether a new timer is needed.
            RuleEngineSuspend();

            _ruleEngine.SetRuleStatements(logicStatements);

            RuleEngineStart();
        }

        /// <summary>
        ///  Suspends the Rule Engine (stops the evaluation).
        /// </summary>
        public void RuleEngineSuspend()
        {
            // Acts only when a timer exists. Shutdown is raised first, and the timer is stopped,
            // detached from RuleEngineEvent, disposed and set to null, so a later start always
            // builds a fresh timer. With no timer, Shutdown is left unchanged.
            if ((_rulesEngineTimer != null) && (_ruleEngine != null))
            {
                _ruleEngine.Shutdown = true;
                _rulesEngineTimer.Stop();
                _rulesEngineTimer.Tick -= RuleEngineEvent;
                _rulesEngineTimer.Dispose();
                _rulesEngineTimer = null;
            }
        }

        /// <summary>
        ///  Start the Rule Engine (runs the evaluation loop).
        /// </summary>
        private void RuleEngineStart()
        {
            // Suspend will shut-off the Venue watch dog.
            RuleEngineSuspend();

            // A timer is started only when the engine reports statements. Shutdown is cleared only
            // in that case, so an empty rule set leaves the engine without a timer.
            if (_ruleEngine != null && _ruleEngine.HasRuleStatements && _rulesEngineTimer == null)
            {
                _rulesEngineTimer = new System.Windows.Forms.Timer();
                _rulesEngineTimer.Tick += RuleEngineEvent;
                // TimerInterval is 1000 ms, so the rules are evaluated once per second on the UI
                // thread.
                _rulesEngineTimer.Interval = TimerInterval;
                _rulesEngineTimer.Start();

                //reset/anable the rules engine
                _ruleEngine.Shutdown = false;
            }
        }

        private void RuleEngineEvent(object sender, EventArgs e)
        {
            // Each tick evaluates all rules, and the result of Evaluate becomes the navigation
            // element's RulesEventActive flag.
            _navigationElement.RulesEventActive = _ruleEngine.Evaluate();
        }

        /// <summary>
        ///  Initializes all the maps, clears Venue.
        /// </summary>
        private void InitReadOperation()
        {
            NodeCollectionManager.Instance.LoadingXML = true;   // defer assigning node IDs until NodeLoading is done.
            // Passing false clears the venue without restoring the surface defaults, because the
            // file is about to supply that content.
            ClearAllData(false);
        }

        private void ReapFileIO(object doomedObject)
        {
            // When this object is reaped, only the rule engine is cleared.
            _ruleEngine.Clear();
        }

        /// <summary>
        /// Runs later from the idle queue and opens the forms of window set 0 in the order they are
        /// stored. It stops early when the user-object count goes past SafeWindowsUserObjectLimit
        /// or window creation throws Win32Exception. A null or empty list only raises the
        /// assertion.
        /// </summary>
        private void LoadWindowSet()
        {
            // Do Not publish anything yet, because that may cause modules to call in for something
            // that is not yet ready. This needs to happen before linking, or dependent hardware
            // may not open.
            if (_openedWindows != null && _openedWindows.Count > 0)
            {
                // load the first window set only.
                foreach (FormState form in _openedWindows[0])
                {
                    // The count is checked before each form, so creation stops as soon as the
                    // limit has been passed instead of failing partway through the set.
                    if (UserObjectInterop.GetUserObjectCount() > UserObjectInterop.SafeWindowsUserObjectLimit)
                    {
                        break;
                    }

                    try
                    {
                        // Exceptions other than Win32Exception are not caught here, so they leave
                        // this method.
                        _panelFactory.HostForm(form);
                    }
                    catch (Win32Exception)
                    {
                        // If the CreateWindow() call calls GetLastError and recieves an ERROR_NOT_ENOUGH_MEMORY error,
                        // the Win32Exception exception is thrown. However, if we're too close to the limit,
                        // simply stop creating windows.
                        break;
                    }
                }
            }
            else
            {
                TelnetLog.Assert(false, "Open window information null or empty");
            }
        }

        private StringBuilder LogFileException(string message, Exception exp)
        {
            // The message is laid out as the caller's text, a new line, exp.Message, a new line,
            // "Exception thrown was:", a new line and the full exception text.
            StringBuilder messageDetails = new StringBuilder(message);
            messageDetails.Append(Environment.NewLine);
            messageDetails.Append(exp.Message);
            messageDetails.Append(Environment.NewLine);
            messageDetails.Append("Exception thrown was:");
            messageDetails.Append(Environment.NewLine);
            messageDetails.Append(exp);

            // Log an exception in EventLog, so that it'll be sent from the field automatically.
            _logEvents.Log(nodeId: 0,//A value of 0x00 indicates the TeltaNex doesn't have a HiQnet node id
                    type: logType.Error,
                    category: logCategory.FileAccess,
                    priority: logPriority.High,
                    timeOfEvent: DateTime.Now,
                    source: "Save",
                    message: messageDetails.ToString());

            // The same text that was logged under source "Save" is returned.
            return messageDetails;
        }

        public void SaveWindowSet()
        {
            // Dispatcher.Invoke runs the capture synchronously on the UI thread, because the
            // docked panes belong to it, and the save waits until slot 0 has been replaced.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                FormStateCollection state = GetFormStateCollection();
                // The snapshot takes the name of the set it replaces and uses that name as its
                // caption. This requires _openedWindows to hold at least one set.
                state.Name = _openedWindows[0].Name;
                state.Caption = state.Name;
                _openedWindows[0] = state;
            });
        }

        #region Venue File Header

        /// <summary>
        /// Reads venue file header from the specified file.
        /// </summary>
        /// <param name="fileName">Venue file to read header from.</param>
        /// <returns>VenueFileHeader object on success, null otherwise.</returns>
        public static PMVenueFileHeader ReadVenueFileHeader(string fileName)
        {
            // Any failure to open or parse the file, such as a missing or locked file, returns
            // null instead of throwing.
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return ReadVenueFileHeader(fs);
                }
            }
            catch
            {
                return null;
            }
        }

        private static PMVenueFileHeader ReadVenueFileHeader(FileStream fs)
        {
            // The header occupies the first 12 bytes of the file, and FromByteArray builds the
            // header object from that buffer.
            byte[] buffer = new byte[12];

            fs.Read(buffer, 0, buffer.Length);

            // Build Venue Header Object
            PMVenueFileHeader venueHeader = PMVenueFileHeader.FromByteArray(buffer);

            return venueHeader;
        }

        public bool IsCurrentVenueFileVersion(string filename)
        {
            // A file that does not exist counts as current, so Write does not prompt when a new
            // file is created.
            if (!File.Exists(filename))
            {
                return true;
            }
            PMVenueFileHeader header = ReadVenueFileHeader(filename);
            // Only header version 6 counts as current. A version 5 header, or a header that cannot
            // be read, returns false and makes Write ask before overwriting.
            if (header != null) return header.Version == 6; 

            return false;
        }

        #endregion

        /// <summary>
        /// This migrates group array compensation values to the Low frequency secondary channel EQ filter. This was done before v6 file format.
        /// </summary>
        private void UpgradeArrayCompensation()
        {
            // Visits every venue device that is a Node and not a DPDA class. For channels 1
            // through the looked-up count, the gain of filter 0 is copied into array compensation
            // Gain1, and then every parameter of filter 0 is reset to its default. A channel is
            // skipped when either parameter set is missing. ReadVenueFile calls this only for
            // files older than version 6.
            List<ushort> dpdaClassIds = TeltaNexApplication.DPDAClassIDs;
            foreach (IVenueDevice venueDevice in NodeCollectionManager.Instance.GetAllVenueDevices())
            {
                Node node = venueDevice as Node;
                if (node == null) continue;

                // Only look for Amps/Subs, skip DPDAs as they have no compensation paramaters
                if (dpdaClassIds.Contains(node.ClassID)) continue;

                // For a class with 4 channels, the loop below visits channels 1, 2, 3 and 4.
                int nMaxNumberOfCHsPerNode = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID); 

                // loop through each channel on the given node
                for (int ch = 1; ch <= nMaxNumberOfCHsPerNode; ch++)
                {
                    PMAmplifierSVTableBasic.FilterParams  FP = PMAmplifierSVTableBasic.GetFilterParams(node, ch, 0);
                    if (FP == null)
                        continue;
                    PMAmplifierSVTableBasic.ArrayCompensationParams AP = PMAmplifierSVTableBasic.GetArrayCompensationParams(node, ch);
                    if (AP == null)
                        continue;

                    // Move Array Comp BAND1 to the Filter Gain Param
                    AP.Gain1.SetValue(null, FP.Gain.Value);

                    // Reset the Filter Params to default
                    FP.Gain.SetToDefault();
                    FP.Enable.SetToDefault();
                    FP.Frequency.SetToDefault();
                    FP.Q.SetToDefault();
                    FP.Slope.SetToDefault();
                    FP.Type.SetToDefault();
                }
            }
        }

        private void ResetCalibrationFiltersforSubs()
        {
            // For every non-DPDA Node, the rack bandpasses belonging to that node are collected
            // from its parent's circuits. The calibration filters are then reset on each channel
            // whose bandpass is an associated subwoofer.
            foreach (IVenueDevice venueDevice in NodeCollectionManager.Instance.GetAllVenueDevices())
            {
                Node node = venueDevice as Node;
                if (node == null) continue;

                // Only look at Amps/Subs, skip DPDAs as they have no rch2 eq filters
                if (TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID)) continue;
                
                // A null parent makes ?. return null, and the check below then skips the node.
                List<ICircuit> theCircuitList = ((IHaveICircuits)node.Parent)?.GetCircuits();

                // This can happen and below we actually use this to loop through a list of circuits...
                // it shouldn't, but it can, so this check is necessary.
                if (theCircuitList == null || theCircuitList.Count == 0)
                {
                    continue;
                }


                //Get bandpasses for the current (SUB) Node using every circuit on its group connection wiring
                Dictionary<int, RackBandpass> bandpassList = new Dictionary<int, RackBandpass>(); //grab all bandpasses for a group
                foreach (ICircuit circuit in theCircuitList)
                {
                    if (circuit?.Bandpasses == null) continue;
                    foreach (IBandpass bandpass in circuit.Bandpasses)
                    {
                        // Check for the DPDA
                        if (bandpass is RackBandpass dpbp)
                        {
                            // Match Bandpass to node
                            if (dpbp.DeviceKey.Equals(node.Key))
                            {
                                // The map is keyed by bandpass index, so a later bandpass with the
                                // same index replaces the earlier one.
                                bandpassList[dpbp.Index] = dpbp;
                            }
                        }
                    }
                }

                int nMaxNumberOfCHsPerNode = PMAmplifierSVTableBasic.LookupChanelCount(node.ClassID);

                for (int ch = 1; ch <= nMaxNumberOfCHsPerNode; ch++)
                {
                    //looop through all the bandpasses in a group
                    int chIndex = ch - 1;
                    // Channels are numbered from 1 and bandpass indexes from 0, so channel 1 looks
                    // up index 0 and channel 4 looks up index 3.
                    if (bandpassList.TryGetValue(chIndex, out RackBandpass bandpass))
                    {
                        if (bandpass.IsSubwooferType && bandpass.IsAssociated)
                        {
                            ResetCalibrateFilters(node, ch);
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Resets all five subwoofer calibration curves of one channel: low, mid, high and both
        /// high-pass filters.
        /// </summary>
        private void ResetCalibrateFilters(Node node, int ch)
        {
            PMAmplifierSVTableBasic.FilterParams Low = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, ch, CalibrateArrayCurves.SubLow);
            PMAmplifierSVTableBasic.FilterParams Mid = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, ch, CalibrateArrayCurves.SubBothMid);
            PMAmplifierSVTableBasic.FilterParams High = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, ch, CalibrateArrayCurves.SubBothHigh);
            PMAmplifierSVTableBasic.FilterParams HPF1 = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, ch, CalibrateArrayCurves.HPF1);
            PMAmplifierSVTableBasic.FilterParams HPF2 = PMAmplifierSVTableBasic.GetCalibrationFilterParams(node, ch, CalibrateArrayCurves.HPF2);

            SetParamstoDefault(Low);
            SetParamstoDefault(Mid);
            SetParamstoDefault(High);
            SetParamstoDefault(HPF1);
            SetParamstoDefault(HPF2);
        }

        /// <summary>
        /// Resets the gain, enable, frequency, Q, slope and type parameters to their defaults, the
        /// same six parameters UpgradeArrayCompensation resets.
        /// </summary>
        private void SetParamstoDefault(PMAmplifierSVTableBasic.FilterParams filterParams)
        {
            filterParams.Gain.SetToDefault();
            filterParams.Enable.SetToDefault();
            filterParams.Frequency.SetToDefault();
            filterParams.Q.SetToDefault();
            filterParams.Slope.SetToDefault();
            filterParams.Type.SetToDefault();
        }

        /// <summary>
        /// A marker object declared as the file-load context for the duration of a read. Dispose
        /// only records that the context has ended.
        /// </summary>
        private class FileLoadContext : IFileLoadContext
        {
            public bool IsDisposed { get; private set; }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }

        #endregion
    }
}
