/*
 * Imports a design configuration file into an SGF tree view and keeps the tree in step with later
 * edits to that file. OnOpen asks for a file and parses it with SGFParser, showing any non-success
 * message. On a non-error result it initializes the tree on the UI dispatcher, stores the path and
 * display name, and starts watching that one file. A change event starts a 200 ms DispatcherTimer
 * whose tick stops it and re-parses silently, while deletion, rename or a watcher error only stop
 * watching. OnClear and a published FileClearEvent both end in Clear, which stops watching,
 * empties the tree and resets the name.
 */
using Caliburn.Micro;
using Controls;
using Foundation;
using Foundation.Events;
using Foundation.Extensions;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat;
using PMComponents.SystemGroupFormat.SGFTreeviewItems;
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Utilities;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// ViewModel for ImportDesignView.
    /// After the user browses to the configuration file, the system imports the file and initializes the tree.
    /// A file watcher refreshes the tree every time the opened file is updated.
    /// </summary>
    [UseView("PMComponents.Views.ImportDesignView", true)]
    public class ImportDesignViewModel : AuxiliaryScreen, IImportDesign, IHandle<FileClearEvent>
    {
        /// <summary>
        /// Caption used for every parser message box.
        /// </summary>
        private readonly string errorMessageTitle = "SGF Import";
        private readonly ISGFParser _parser;

        private readonly SGFTreeview _sgfTreeview;

        /// <summary>
        /// Setting FileName also notifies CanOnClear, which Caliburn.Micro uses as the guard for
        /// OnClear, so clearing is enabled only while a name is shown.
        /// </summary>
        public string FileName
        {
            get => _fileName;
            set
            {
                _fileName = value;
                NotifyOfPropertyChange(() => FileName);
                NotifyOfPropertyChange(() => CanOnClear);
            }
        }

        public bool CanOnClear
        {
            get
            {
                return !string.IsNullOrEmpty(FileName);
            }
            
        }

        public SGFTreeview SGFTreeview => _sgfTreeview;

        /// <summary>
        /// Copied from the parsed model on every successful open and on every refresh.
        /// </summary>
        public bool IsLACFile
        {
            get => _isLACFile;
            set
            {
                _isLACFile = value;
                NotifyOfPropertyChange(() => IsLACFile);
            }
        }

        private bool _isLACFile;

        /// <summary>
        /// Full path of the open file, which RefreshFile re-parses; FileName holds only the name,
        /// without folder or extension.
        /// </summary>
        private string _filePath = string.Empty;
        private string _fileName = string.Empty;

        public ImportDesignViewModel(
            ICommonRemoteFactory commonRemoteFactory,
            IEventAggregator events,
            ISGFSelectionMediator mediator,
            IDeleteContainer deleteContainer,
            IPMVenueViewModel surface)
        {
            GuardClause.Confirm(nameof(ImportDesignViewModel), commonRemoteFactory, events, mediator, deleteContainer);
            Remote = commonRemoteFactory.CreateRemote(() => this);
            DisplayName = "Import Design";

            _parser = new SGFParser();
            var enumConverter = Utilities.ServiceLocator.Instance.GetService<IEnumDescConverterCache>();
            _sgfTreeview = new SGFTreeview(mediator, enumConverter, deleteContainer, surface, events);

            // Subscribing registers Handle(FileClearEvent), so a clear published through the
            // aggregator also empties this import.
            events.Subscribe(this);
        }

        public void OnOpen()
        {
            HLogger.Information("ImportDesign - OnOpen");

            // An empty result leaves the current import untouched.
            var fileName = ConfigurationFileFactory.OpenConfigurationFile();
            if (!string.IsNullOrEmpty(fileName))
            {
                // Path, name and watcher change only after a non-error parse; a failed parse keeps
                // the previously loaded file and its watcher.
                if (InitializeTreeview(fileName, false))
                {
                    // Expects a backslash-separated path with an extension: for
                    // C:\Designs\venue.sgf, sepPos is 10 and dotPos is 15, giving FileName
                    // "venue", path "C:\Designs" and filter "venue.sgf".
                    var sepPos = fileName.LastIndexOf("\\");
                    var dotPos = fileName.LastIndexOf(".") - 1;

                    _filePath = fileName;
                    FileName = fileName.Substring(sepPos + 1, (dotPos - sepPos));

                    var path = fileName.Substring(0, sepPos);
                    var filter = fileName.Substring(sepPos + 1);

                    // Replaces any watcher left over from a previously opened file.
                    InitializeFileWatcher(path, filter);
                    HLogger.Information($"SUCCESS File: {FileName}, IsLAC: {IsLACFile}");
                }
                else
                {
                    HLogger.Warning("InitializeTreeview FAILED.");
                }
                
            }
            else
            {
                HLogger.Trace("File not selected.");
            }
        }

        /// <summary>
        /// IHandle interface; clears the imported design when a file clear event is published.
        /// </summary>
        /// <param name="message">The file clear event message.</param>
        public void Handle(FileClearEvent message)
        {
            HLogger.Information($"ImportDesign - FileClearEvent");
            Clear();
        }


        /// <summary>
        /// Clears the imported design.
        /// This will destroy all tree nodes.
        /// </summary>
        public void OnClear()
        {
            HLogger.Information("ImportDesign - Clear: " + (FileName ?? "NA"));
            Clear();
        }

        private void Clear()
        {
            HLogger.Trace("ImportDesign - Clear");
            // The watcher and timer are torn down before the tree is cleared, so no later refresh
            // tick can repopulate the emptied tree.
            UninitializeFileWatcher();
            _sgfTreeview.Clear();
            _filePath = string.Empty;
            FileName = string.Empty;
        }

        private bool InitializeTreeview(string fileName, bool isRefresh)
        {
            HLogger.Trace($"ImportDesign - InitializeTreeview, Refresh: {isRefresh}");

            // Parsing runs on the caller's thread; only tree initialization is marshalled to the
            // application dispatcher with a blocking Invoke.
            var response = _parser.Parse(fileName);
            bool success = EvaluateResponse(response, isRefresh);
            if (success)
            {
                IsLACFile = response.Model.IsLACFile;
                Application.Current.Dispatcher.Invoke(() => _sgfTreeview.Initialize(response.Model));
            }
            return success;
        }

        private bool EvaluateResponse(SGFFileParserResponse response, bool suppressMessage)
        {
            HLogger.Information($"ParserResponse - MessageType: {response.MessageType}, Message: {response.Message ?? string.Empty}");
            // Anything other than Error counts as success, so a warning-type response still loads
            // the tree and shows its message as information.
            bool success = response.MessageType != SGFFileParserMessageType.Error;
            // Refreshes pass true, so a background re-parse never opens a message box; an Error on
            // refresh leaves the previous tree in place.
            if (!suppressMessage)
            {
                if (response.MessageType != SGFFileParserMessageType.Success)
                {
                    WPFMessageBoxImage messageType = response.MessageType == SGFFileParserMessageType.Error ? WPFMessageBoxImage.Error : WPFMessageBoxImage.Information;
                    WPFMessageBox.Show(errorMessageTitle, response.Message, messageType);
                }
            }
            return success;
        }

        #region FileWatcher

        /// <summary>
        /// Debounce timer between watcher change events and the re-parse; null whenever no file is
        /// being watched.
        /// </summary>
        private DispatcherTimer _timer;

        private void InitializeFileWatcher(string path, string filter)
        {
            UninitializeFileWatcher();

            // Created disabled with a 200 ms interval; FileWatcher_Changed starts it and
            // RefreshFile stops it, so change events arriving before the tick lead to a single
            // refresh.
            _timer = new DispatcherTimer()
            {
                IsEnabled = false,
                Interval = TimeSpan.FromMilliseconds(200)
            };
            _timer.Tick += RefreshFile;

            FileSystemWatcherHelper.Instance.Initialize(path, filter);
            SubscribeFileWatcher();
        }

        private void UninitializeFileWatcher()
        {
            // Always release the refresh timer when we shutdown the surface.
            if (_timer != null)
            {
                // With Tick detached, a timer that is still running no longer triggers refreshes.
                _timer.Tick -= RefreshFile;
                _timer = null;
            }

            // Skipped when the helper holds no watcher, as on a Clear before any file was opened.
            if (FileSystemWatcherHelper.Instance.FileWatcher != null)
            {
                // Always unsubscribe before you shutdown the watcher.
                UnSubscribeFileWatcher();
                FileSystemWatcherHelper.Instance.Uninitialize();
            }
        }

        private void SubscribeFileWatcher()
        {
            // Weak handlers keep the singleton's watcher from holding this view model alive; the
            // RemoveHandler calls must use the same watcher instance and event names.
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.FileSystemEventArgs>.AddHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Changed), FileWatcher_Changed);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.FileSystemEventArgs>.AddHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Deleted), FileWatcher_Deleted);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.ErrorEventArgs>.AddHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Error), FileWatcher_Error);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.RenamedEventArgs>.AddHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Renamed), FileWatcher_Renamed);
        }

        private void UnSubscribeFileWatcher()
        {
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.FileSystemEventArgs>.RemoveHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Changed), FileWatcher_Changed);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.FileSystemEventArgs>.RemoveHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Deleted), FileWatcher_Deleted);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.ErrorEventArgs>.RemoveHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Error), FileWatcher_Error);
            WeakEventManager<System.IO.FileSystemWatcher, System.IO.RenamedEventArgs>.RemoveHandler(FileSystemWatcherHelper.Instance.FileWatcher, nameof(FileSystemWatcher.Renamed), FileWatcher_Renamed);
        }

        private void FileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Only starts the debounce timer; the parse itself runs later on the timer's tick.
            _timer?.Start();
        }

        private void RefreshFile(object sender, EventArgs e)
        {
            HLogger.Information("ImportDesign - RefreshFile: " + FileName);
            // Stopped first, so one refresh runs per burst of changes, and the next one needs a
            // new Changed event.
            _timer?.Stop();
            InitializeTreeview(_filePath, true);
            HLogger.Information("ImportDesign - SUCCESS RefreshFile");
        }

        /// <summary>
        /// Deletion, rename and watcher errors only stop watching; the tree and FileName keep the
        /// last parsed content.
        /// </summary>
        private void FileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            UninitializeFileWatcher();
        }

        private void FileWatcher_Error(object sender, ErrorEventArgs e)
        {
            UninitializeFileWatcher();
        }

        private void FileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            UninitializeFileWatcher();
        }
        #endregion FileWatcher

        #region IImportDesign
        /// <summary>
        /// This screen exposes no associated element key.
        /// </summary>
        public IVenueElementKey AssociatedElementKey => null;
        #endregion IImportDesign

        #region IWindowViewModel
        public IWindowRemote Remote { get; set; }

        /// <summary>
        /// A new settings object is built on each read, docking the pane on the left.
        /// </summary>
        public DockManagerSettings DefaultDisplaySettings => new DockManagerSettings(false, Infragistics.Windows.DockManager.PaneLocation.DockedLeft, true, false, true, false, false, false, null);

        public bool ReplacesViewsOfSameOrder => false;

        public DocumentOrderOptions DockOrder => DocumentOrderOptions.Primary;
        #endregion
    }
}
