/*
 * Handles pasting devices and containers onto the venue surface, saving and restoring the view's
 * XML state, the display-option flags, toolbox drops, bandpass selection and the startup load of a
 * venue or panel file. A paste goes from PasteViewModels to PasteDevices, which groups devices by
 * container type. AddContainerWithDevices then fills new containers, calling itself again when one
 * fills up, and records an undo step for each container. Startup begins in OnViewLoaded, which
 * arms a one-shot two-second timer. Its tick starts networking and then runs
 * CheckAndLoadVenueFile, LoadStartupFile and the command-line parsing. The _isVenueFileLoaded and
 * _isKioskModeActive fields carry state between these steps.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;
using Caliburn.Micro;
using Controls.Interfaces.Drawing;
using Foundation;
using Foundation.CustomPanels.Interfaces;
using Foundation.EventArgs;
using Foundation.Events;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation.Interfaces.ExtensionChannels;
using Foundation.Interfaces.Extensions;
using Foundation.Interfaces.TeltaNexExceptions;
using Foundation.Interfaces.Venue;
using Foundation.Interfaces.Venue.Compliance;
using Foundation.Interfaces.Venue.Services;
using Foundation.Venue;
using TeltaNexControlLibrary.Converters;
using TELTANEX.VALRIBEX.AccessControl;
using EventLog;
using TELTANEX.VALRIBEX.Networking.Extensions;
using TELTANEX.VALRIBEX.NetworkSynchronization;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.VenueExplorer.ViewModels;
using Infragistics.Windows.Helpers;
using PMComponents;
using PMComponents.Dialogs;
using PMComponents.Dialogs.AssignIP;
using PMComponents.Dialogs.AudioArchitect;
using PMComponents.Dialogs.Output;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using PMComponents.ViewModels.SignalPath;
using PMComponents.ViewModels.Venue;
using Utilities;
using Utilities.Dialogs.Options;
using Utilities.Extensions;
using Utilities.ViewModels;
using Factory = Foundation.Factory;
using Point = System.Windows.Point;
using Timer = System.Windows.Threading.DispatcherTimer;

#endregion
namespace Venue.ViewModels
{
    #region PMVenueViewModel Class

    /// <summary>
    /// View model for a Performance Manager venue file.
    /// </summary>
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel,
        IHaveSelectedItems, IHandleModeChanged<IModeChangedMessage>,
        IReapOnlyOnApplicationClose, IVenueDisplayOptions, IHandleModeChanged<IModeLeavingMessage>,
        IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeEnteringMessage>, IControlNavigationVisibility,
        ISurface, IEdit, IDelete, IOrder, ISupportImportExport, IImport, IExport, IZoomSupport,
        IClipboardCommands, IGuardClipboardCommands, ICanClipboard<ISerializable>, IHaveClipboardReadyItems,
        IHandle<SelectionEvent>, IHaveCustomMenu, IDisposable, IStreamXml, IVenueViewInfo, IHaveDefaultState,
        IDependency, IHandleDrop, IWindowViewModel, IHaveDockingPrecedence, INotifyOfMatchedDeviceCount,
        IHandle<ExplorerItemIsMatchChangedMessage>, IFindDevice, IHandle<PMAmplifyEvent>, IHandle<FileNewEvent>,
        IHandle<CustomCircuitChangedEvent>, IHandle<ISessionChangedMessage>, IVenueViewModelUndo,
        IHaveAllBandpasses, ISupportLAC, IHandle<VenueDisplayOptionsMessage>, IHandle<PMArrayConfigDialogChanged>,
        IHandle<FileClearEvent>, IHandle<PMRearFiringChangedEvent>, IHandle<ApplicationPreferencesEvent>
    {
        /// <summary>
        /// Moves the model into the active layer when there is one, placing it at the given
        /// location. The undo step is recorded either way, so a container added with no active
        /// layer can still be undone.
        /// </summary>
        private void MoveToActiveLayerAndAddUndo(INodeCollection model, Point location = default(Point))
        {
            if (_layerConductor.ActiveItem != null)
            {
                IVenueElementKey activeLayerKey = _layerConductor.ActiveItem.Key;
                MoveToContainer(model, activeLayerKey, location);
            }

            CreateUndoActionForModel(model, location);
        }

        /// <summary>
        /// Builds a view model for every child in the memento, but adds it to this surface only
        /// when the model is an ILayerModel.
        /// </summary>
        protected virtual void MakeChildViewModels(ICollectionMemento memento, INodeCollection model)
        {
            foreach (var child in memento)
            {
                var vm = MakeViewModel(child);
                if (model is ILayerModel)
                {
                    // Layers of PM are not in place (they always start at 0,0). Proper positioning will be handled
                    // explicitly by the LayerCollection (whose parent is the root node)
                    Add(vm);
                }
            }
        }

        /// <summary>
        /// Pastes the devices into containers, then adds the pasted collections.
        /// </summary>
        /// <param name="viewModels">The view models to paste.</param>
        /// <param name="modelsWithoutViewModels">The models that have no view model.</param>
        /// <returns>Returns a HashSet of the pasted view models.</returns>
        protected override HashSet<IVenueObject> PasteViewModels(HashSet<IVenueObject> viewModels, ICollection<ISerializable> modelsWithoutViewModels)
        {
            // Devices are pasted first, and their new containers go into the result set before the
            // collection view models are added.
            var devices = viewModels.OfType<IDeviceViewModel>().ToList();
            var pastedItems = PasteDevices(devices);

            // Collection view models that were copied whole are added as they are. The assert
            // expects each one to be a room or one of the supported container types.
            foreach (ICollectionViewModel collection in viewModels.OfType<ICollectionViewModel>())
            {
                TelnetLog.Assert(collection is IRoomViewModel || TeltaNexApplication.SUPPORTED_CONTAINERS.Contains(((IHaveContainerType)collection).ContainerType));
                Add(collection);
                pastedItems.Add(collection);
            }

            // The base paste handles the rest of the items, and the union makes the returned set
            // include devices, containers and whatever the base returns.
            pastedItems.UnionWith(base.PasteViewModels(viewModels, modelsWithoutViewModels));
            return pastedItems;
        }

        /// <summary>
        /// Converts the ViewModel to an XmlTextWriter
        /// </summary>
        /// <param name="w">The xml writer for this item.</param>
        public void ToXml(XmlTextWriter w)
        {
            // Writes one VenueView element holding the work group and the canvas size. Exceptions
            // are reported and logged but not rethrown, so the caller's writing carries on.
            try
            {
                w.WriteStartElement("VenueView");
                w.WriteAttributeString("Workgroup", this.WorkGroup);
                w.WriteAttributeString("CanvasWidth", this.CanvasWidth.ToString());
                w.WriteAttributeString("CanvasHeight", this.CanvasHeight.ToString());
                // The hook runs after the attributes and before the TabGroup child, so an override
                // can still add attributes or child elements inside VenueView.
                WriteLayerZoomData(w);
                w.WriteElementString("TabGroup", "Primary");

                w.WriteEndElement();
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                TelnetLog.Fail(ex.ToString());
            }
        }

        /// <summary>
        /// Converts the XmlTextReader back into the view model.
        /// </summary>
        /// <param name="r">The xml reader for this item.</param>
        public void FromXml(XmlTextReader r)
        {
            // Returns without reading anything unless the reader sits on a VenueView element.
            // XElement.Load then reads the whole element from the reader.
            if (r.Name != "VenueView") return;

            try
            {
                var venueViewModelXml = XElement.Load(r);
                ReadLayerZoomData(venueViewModelXml);
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                TelnetLog.Fail(ex.ToString());
                // Unlike ToXml, a load failure is logged to the event log as well and then
                // rethrown to the caller.
                TeltaNexLog.Log((ushort)(HandlerID.VenueHAP), logType.Error, logCategory.Application, logPriority.High, DateTime.Now, "VenueViewModel.FromXml", ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing here; a derived class can override it to restore layer zoom state from the
        /// loaded VenueView element.
        /// </summary>
        protected virtual void ReadLayerZoomData(XElement venueViewModelXml)
        {

        }

        /// <summary>
        /// Does nothing here; a derived class can override it to write layer zoom state inside the
        /// VenueView element.
        /// </summary>
        protected virtual void WriteLayerZoomData(XmlTextWriter w)
        {
            
        }

        /// <summary>
        /// Creates one container of the given type and fills it with the devices it accepts, taking
        /// them out of the shared devices list. When a device is refused and devices remain, it
        /// calls itself to make another container for the rest. For example, with five devices and
        /// a container that takes four, the fifth goes into a second container. The devices list
        /// must not be empty, because GetPasteLocation uses Min.
        /// </summary>
        private void AddContainerWithDevices(DeviceContainerType type, IList<IDeviceViewModel> devices, IList<ICollectionViewModel> newlyAddedContainers)
        {
            IVenueElementKey layerKey = null;
            // With no active layer, layerKey stays null when the container model is created.
            if (_layerConductor.ActiveItem != null)
            {
                layerKey = _layerConductor.ActiveItem.Key;
            }

            INodeCollection model = _model.CreateAndAdd(type, null, layerKey, null, false);
            var vm = _vmFactory.Create(model, this) as ICollectionViewModel;
            newlyAddedContainers.Add(vm);
            // The container is placed at the top-left corner of the devices it is about to hold.
            vm.Location = GetPasteLocation(devices);
            this.MoveToActiveLayerAndAddUndo(model, vm.Location);

            // Loops over a copy because devices shrinks both here and in the nested call. The
            // Contains check skips devices that a nested call has already taken.
            var remainingDevices = new List<IDeviceViewModel>(devices);
            foreach (IDeviceViewModel device in remainingDevices)
            {
                if (vm.CanAdd(device))
                {
                    if (devices.Contains(device))
                    {
                        // Each device goes to (0,0) inside the container. It is then removed from
                        // the paste list and its view model is disposed.
                        _model.MoveToContainer(device.Key, model.Key, new System.Drawing.Point(0, 0), true);
                        devices.Remove(device);
                        device.Dispose();
                    }
                }
                else if(devices.Count > 0)
                {
                    AddContainerWithDevices(type, devices, newlyAddedContainers);
                }
            }
            // The container view model is added to the surface only after it has been filled.
            // Containers made by nested calls are therefore added before this one.
            Add(vm);
        }

        /// <summary>
        /// Returns the top-left corner of the devices' locations, which need not be a device
        /// position. For example, devices at (10,50) and (30,20) give (10,20).
        /// </summary>
        private Point GetPasteLocation(IList<IDeviceViewModel> devices)
        {
            var pasteX = devices.Min(d => d.Location.X);
            var pasteY = devices.Min(d => d.Location.Y);

            return new Point(pasteX, pasteY);
        }

        /// <summary>
        /// Returns true when every item is an IContainerChild that is in a container and has the
        /// first item's container type. Any item that is not an IContainerChild makes it return
        /// false. Items with no IHaveContainerType pass the check. The asserts expect a non-empty
        /// list of items that all have a container type.
        /// </summary>
        private bool AreAllContainerChildren(List<IMovable> movableItems)
        {
            TelnetLog.Assert(movableItems.Count > 0);
            TelnetLog.Assert(movableItems.All(i => i is IHaveContainerType));

            var first = movableItems[0] as IHaveContainerType;
            // If the first item has no container type, the method returns true without checking
            // the others.
            if (first == null) return true;

            DeviceContainerType containerType = first.ContainerType;

            foreach (IMovable movable in movableItems)
            {
                var containerChild = movable as IContainerChild;
                if (containerChild != null)
                {
                    var type = movable as IHaveContainerType;
                    if (type == null || (containerChild.IsInContainer && type.ContainerType == containerType))
                        continue;

                    return false;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true for zero or one item, or when not every item is a device view model.
        /// Otherwise it returns true only when all devices share the first device's ContainerType.
        /// </summary>
        private bool AreAllHavingSameContainerType(List<IMovable> movableItems)
        {
            if (movableItems.Count > 1)
            {
                if (movableItems.All(i => i is IDeviceViewModel))
                {
                    var movableDevices = movableItems.Cast<IDeviceViewModel>();
                    if (!movableDevices.Any(device => device.ContainerType != movableDevices.First().ContainerType))
                        return true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rooms get an UndoAddRoom step and other collections get an UndoAddCollection step. Both
        /// are pushed onto the shared Caretaker undo stack.
        /// </summary>
        private void CreateUndoActionForModel(INodeCollection model, Point location = default(Point))
        {
            var room = model as IRoomModel;
            var command = room != null
                ? new UndoAddRoom(room, model.Key, this, location)
                : new UndoAddCollection(model.Key, location, this);
            Caretaker.Instance.Add(command);
        }

        /// <summary>
        /// Stored in the PM preferences rather than in this view model, and bindings are notified
        /// when it is set.
        /// </summary>
        public bool IsShowingDeviceNames
        {
            get { return TeltaNexApplication.PMPreferences.ShowDeviceNames; }
            set
            {
                TeltaNexApplication.PMPreferences.ShowDeviceNames = value;

                NotifyOfPropertyChange(() => IsShowingDeviceNames);
            }
        }

        /// <summary>
        /// Fixed value; assigning it has no effect.
        /// </summary>
        public bool IsShowingHiQnetAddresses
        {
            get { return true; }
            set
            {
            }
        }

        /// <summary>
        /// Fixed value; assigning it has no effect.
        /// </summary>
        public bool IsShowingIPAddresses
        {
            get { return false; }
            set
            {
            }
        }

        /// <summary>
        /// Stored in the PM preferences, like IsShowingDeviceNames, and bindings are notified when
        /// it is set.
        /// </summary>
        public bool IsShowingContainerNames
        {
            get { return TeltaNexApplication.PMPreferences.ShowContainerNames; }
            set
            {
                TeltaNexApplication.PMPreferences.ShowContainerNames = value;

                NotifyOfPropertyChange(() => IsShowingContainerNames);
            }
        }

        /// <summary>
        /// Fixed value; assigning it has no effect.
        /// </summary>
        public bool IsShowingContainerIDs
        {
            get { return false; }
            set
            {
            }
        }

        #region Public Methods
 
        /// <summary>
        /// Handles only DeviceToolboxItem drops that carry product information and ignores anything
        /// else. The quantity shown on the toolbox item decides how many devices are created at
        /// dropAt inside containerKey.
        /// </summary>
        public void AddDroppedItem(IDataObject dataObject, IVenueElementKey containerKey, Point dropAt)
        {
            if (!dataObject.GetDataPresent(typeof(DeviceToolboxItem))) return;

            DeviceToolboxItem toolboxItem = dataObject.GetData(typeof(DeviceToolboxItem)) as DeviceToolboxItem;
            if (toolboxItem == null || toolboxItem.ProductInfo == null) return;

            //toolboxItem name used only from imported file/ and for files that are not synchronized to devices.
            //If synchronized HandleDeviceSyncComplete will reset .Name
            var productInfo = new QuantityItem<IProductInfo>(toolboxItem.ProductInfo) { Quantity = toolboxItem.ProductQuantity };
            IDeviceCreationSettings settings = null;
            DisablingWindowWaitCursor disablingCursor = null;
            // The wait cursor is released in finally, so the window is enabled again even if
            // adding the devices throws.
            try
            {
                disablingCursor = new DisablingWindowWaitCursor(_events);
                DoAddDevicesFromToolbox(productInfo, dropAt, new List<IVenueElementKey> { null }, containerKey, ref settings);
            }
            finally
            {
                DisableWaitCursor(disablingCursor);
            }

            // After the add, the ribbon buttons are refreshed, the selection is cleared and the
            // view zooms to fit the new content.
            NotifyRibbonButtons();
            this.UnselectAll();
            this.ZoomToFit();
        }

        #endregion


        /// <summary>
        /// Adds the dropped devices to the model and view.
        /// </summary>
        /// <param name="devices">The device models to add.</param>
        /// <returns>Returns a HashSet of the pasted models.</returns>
        private HashSet<IVenueObject> PasteDevices(IEnumerable<IDeviceViewModel> devices)
        {
            // Groups the pasted devices by container type, so each group is placed either in new
            // containers or as free devices.
            var deviceGroups =
                from vm in devices
                group vm by vm.ContainerType into g
                select new
                {
                    g.Key,
                    Devices = from d in g
                              select d
                };

            var pastedCollections = new HashSet<IVenueObject>();

            foreach (var group in deviceGroups)
            {
                DeviceContainerType containerType = group.Key;
                // Supported types go into one or more new containers. Devices are sorted by
                // descending address, so the first container is offered the highest-addressed
                // devices first.
                if (TeltaNexApplication.SUPPORTED_CONTAINERS.Contains(containerType))
                {
                    IList<ICollectionViewModel> newlyAddedContainerVms = new List<ICollectionViewModel>();

                    AddContainerWithDevices(containerType, group.Devices.OrderByDescending(vm => NodeCollectionManager.Instance.GetAddressFromKey(vm.Key)).ToList(), newlyAddedContainerVms);

                    pastedCollections.UnionWith(newlyAddedContainerVms);
                }
                else
                {
                    // Single devices (for supported device types) are always free-floating (not in a container) 
                    IEnumerable<IVenueElementKey> enumerable = group.Devices.Select(d => d.Key);
                    // One undo step covers every device in the group, and the devices are added
                    // straight to Items.
                    Caretaker.Instance.Add(new UndoAddDeviceViewModels(this, enumerable));
                    this.Items.AddRange(group.Devices);
                    pastedCollections.UnionWith(group.Devices);
                }
            }

            // Returns a new set built from the collected items.
            return new HashSet<IVenueObject>(pastedCollections);
        }

        /// <summary>
        /// On a successful load, the window title shows the path, the path is saved as the last
        /// opened file and preferences are written. A missing file or a failed load falls back to a
        /// new, empty venue.
        /// </summary>
        private void LoadVenueFile(string venueFile)
        {
            if (File.Exists(venueFile) && _venueFile.Load(venueFile, true))
            {
                _applicationVM.ShellInstance.DisplayName = String.Format("{0} - {1}", TeltaNexStrings.APP_NAME, venueFile);
                TeltaNexApplication.GeneralSettingsPreferences.LastOpenedVenueFile = venueFile;
                _prefContainer.SavePreferences();
            }
            else
            {
                _applicationVM.New();
            }
        }

        /// <summary>
        /// Takes the file from the command line if one is given, and otherwise uses the last opened
        /// venue file as a Performance Manager file. It loads only when a command-line file was
        /// given or the load-on-startup preference is on, and only if the file exists.
        /// </summary>
        private void LoadStartupFile()
        {
            if (_isVenueFileLoaded)
                return;

            string loadFile;
            var fileType = GetFileFromCmdArgs(out loadFile);
            bool hasCommandlineFile = (fileType != LoadFileType.Unknown);

            if (!hasCommandlineFile)
            {
                // No file given, assume last
                loadFile = TeltaNexApplication.GeneralSettingsPreferences.LastOpenedVenueFile;
                fileType = LoadFileType.PerformanceManager;
            }

            try
            {
                if ((TeltaNexApplication.PMPreferences.LoadVenueFileOnStartup || hasCommandlineFile) &&
                    !string.IsNullOrWhiteSpace(loadFile) && File.Exists(loadFile))
                {
                    // The flag is set before loading, so the startup load is not tried again even
                    // when it throws. AudioArchitect and Device types have no case in the switch,
                    // so nothing is loaded for them.
                    _isVenueFileLoaded = true;
                    switch (fileType)
                    {
                        case LoadFileType.PerformanceManager:
                            LoadVenueFile(loadFile);
                            break;
                        case LoadFileType.Panel:
                            // A panel file first resets the venue to its default. It is then
                            // imported into the custom panel gallery unless kiosk mode is on, with
                            // message senders suspended during the import.
                            RevertToDefault();
                            if (!_isKioskModeActive)
                            {
                                var gallery = IoC.Get<ICustomPanelGallery>();
                                if (gallery != null)
                                {
                                    using (new SuspendAction(SuspendAction.SuspendActionType.MessageSenders))
                                        gallery.Import(loadFile);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Load a default new instance
                    RevertToDefault();
                }
            }
            catch (Exception ex)
            {
                // Any load error is reported and shown in an error dialog that names the file.
                ExceptionTracker.Send(ex);
                new Dialog<Answer>(DialogType.ERROR_MESSAGE, "Invalid File Format: Can't load file : " + loadFile, ex.ToString(), Answer.OK);
            }
        }

        /// <summary>
        /// Walks the process arguments, which include the program path, and returns the type of the
        /// first argument naming a known file type. Kiosk mode turns on and forces docked panels
        /// only if "-kioskmode" comes before that file argument, because the loop stops there.
        /// </summary>
        private LoadFileType GetFileFromCmdArgs(out string fileName)
        {
            fileName = string.Empty;
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (arg.ToLowerInvariant().Equals("-kioskmode"))
                {
                    _isKioskModeActive = true;
                    // KIOSKMODE REQUIRES DOCKED PANELS
                    TeltaNexApplication.PMPreferences.DockPanels = true;
                }

                string lineFile;
                var type = FileArguments(arg, out lineFile);
                if (!string.IsNullOrWhiteSpace(lineFile))
                {
                    fileName = arg;
                    return type;
                }
            }
            return LoadFileType.Unknown;
        }
        /// <summary>
        /// Accepts only an absolute drive-letter or UNC-style path that matches the pattern. It
        /// then sorts the file by extension, ignoring case. For example, an existing
        /// "C:\Shows\Main.PERFORMANCE" returns PerformanceManager, while a relative
        /// "show.performance" fails the pattern and returns Unknown.
        /// </summary>
        private LoadFileType FileArguments(string argument, out string fileName)
        {
            var oRegexValidate = new Regex(@"^((\\\\[a-zA-Z0-9-]+\\[a-zA-Z0-9`~!@#$%^&(){}'._-]+([ ]+[a-zA-Z0-9`~!@#$%^&(){}'._-]+)*)|([a-zA-Z]:))(\\[^ \\/:*?""<>|]+([ ]+[^ \\/:*?""<>|]+)*)*\\?$");
            fileName = string.Empty;

            if (!oRegexValidate.IsMatch(argument))
            {
                return LoadFileType.Unknown;
            }

            var file = new FileInfo(argument);

            if (file.Exists)
            {
                if (string.Equals(file.Extension, ".performance", StringComparison.InvariantCultureIgnoreCase))
                {
                    fileName = argument;
                    return LoadFileType.PerformanceManager;
                }
                if (string.Equals(file.Extension, ".audioarchitect", StringComparison.InvariantCultureIgnoreCase))
                {
                    fileName = argument;
                    return LoadFileType.AudioArchitect;
                }
                if (string.Equals(file.Extension, ".panel", StringComparison.InvariantCultureIgnoreCase))
                {
                    fileName = argument;
                    return LoadFileType.Panel;
                }
                if (string.Equals(file.Extension, ".device", StringComparison.InvariantCultureIgnoreCase))
                {
                    fileName = argument;
                    return LoadFileType.Device;
                }
            }
            else
            {
                // Only a path that matches the pattern but does not exist is logged as a warning.
                // An existing file with some other extension returns Unknown without a log entry.
                ushort handlerId = (ushort)(HandlerID.VenueHAP);
                TeltaNexLog.Log(new LogEntry(handlerId, logType.Warning, logCategory.Application, logPriority.Low, DateTime.Now,
                                         "File Open", String.Format("Cannot find file '{0}'.", argument)));
            }

            return LoadFileType.Unknown;
        }

        /// <summary>
        /// Returns the point that is right of the given device view model, but not necessarily clear canvas space.
        /// </summary>
        /// <returns>A location 1 width right.</returns>
        private System.Windows.Point GetNextAvailablePositionForVRack(ICollectionViewModel viewVm)
        {
            // Adds the container's extended width to its X position. For example, a location of
            // (100,40) and a width of 60 give (160,40).
            return new System.Windows.Point(viewVm.Location.X + viewVm.ExtendedRectangleBounds.Width, viewVm.Location.Y);
        }

        /// <summary>
        /// Returns the items of the given type.
        /// </summary>
        public System.Collections.IEnumerable GetElements<T>()
        {
            // Returns a non-generic sequence of the surface items of type T, filtered lazily.
            return Items.OfType<T>();
        }

        public IEnumerable<IBandpass> GetAllAssociatedBandpasses()
        {
            // The subset of all bandpasses whose IsAssociated flag is set.
            return GetAllBandpasses().Where(bp => bp.IsAssociated);
        }

        public IEnumerable<TELTANEX.VALRIBEX.Storage.IBandpass> GetAllBandpasses()
        {
            return _pmVenueMed.GetAllBandpasses();
        }

        public int SelectAllBandpasses()
        {
            // The unselected bandpasses are copied into a list before being selected. A lazy
            // filter would be run again by Count and find none, since selecting changes
            // IsSelected. The return value is the number that were newly selected.
            var bandpasses = GetAllBandpasses().Where(bp => !bp.IsSelected);
            var unselected = bandpasses as IList<IBandpass> ?? bandpasses.ToList();

            foreach (IBandpass bandpass in unselected)
            {
                bandpass.Select();
            }

            return unselected.Count();
        }

        public int UnselectAllBandpasses(bool notifyMediator = true)
        {
            // Same pattern as SelectAllBandpasses.
            var bandpasses = GetAllBandpasses().Where(bp => bp.IsSelected);
            var selected = bandpasses as IList<IBandpass> ?? bandpasses.ToList();

            // When nothing is selected, it returns 0 and skips the mediator notification.
            if (!selected.Any())
                return 0;

            foreach (IBandpass bandpass in selected)
            {
                bandpass.Unselect();
            }

            // Callers can pass false to skip the MuteMediator notification, for example when they
            // will notify it themselves.
            if (notifyMediator)
                MuteMediator.Instance.BandpassSelectionChanged();

            return selected.Count();
        }

        public void SubscribeForMatchedCount(IReceiveDeviceCountUpdates receiver)
        {
            // Receivers are held as weak references, so subscribing does not keep them alive. A
            // receiver already present in the list is not added a second time.
            if (!_matchedDeviceCountSubscribers.Any(x => Equals(x.Target, receiver)))
            {
                _matchedDeviceCountSubscribers.Add(new WeakReference(receiver));
            }
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Set on every view load from the kiosk flag on the command line.
            _isKioskModeActive = Environment.GetCommandLineArgs().Any(a => a.ToLowerInvariant().Equals("-kioskmode"));
            // These handlers are attached on every view load.
            _ncmEvents.ElementMoved += ElementMoved;
            _ncmEvents.IsMatchedChanged += _ncmEvents_IsMatchedChanged;
            // Networking starts two seconds after the view loads, through a one-shot timer that is
            // created only when none is pending.
            if (_startNetworking == null)
            {
                _startNetworking = new Timer()
                {
                    Interval = TimeSpan.FromSeconds(2)
                };
                _startNetworking.Tick += StartNetworking_Tick;
                _startNetworking.Start();
            }
            TryDisplayMeasurementMode();
        }

        private void CheckAndLoadVenueFile()
        {
            // If this window is opening after the splash window, we may already have loaded the file
            if (_isVenueFileLoaded)
                return;
            LoadStartupFile();
        }

        private void StartNetworking_Tick(object sender, System.EventArgs e)
        {
            // The timer is stopped, unhooked and cleared, so it fires once. Clearing the field
            // lets a later view load arm a new timer.
            _startNetworking.Stop();
            _startNetworking.Tick -= StartNetworking_Tick;
            _startNetworking = null;
            if (!ApplicationState.IsServer)
            {
                // On a client, the application options dialog opens when the network adapter list
                // is empty or every adapter is already specified.
                if (IsNICListEmpty() || IsAllAdaptersSpecified())
                {
                    _applicationOptionsDlgFactory.CreateViewModel<IPMApplicationMenuViewModel>().Options();
                }
            }

            // Networking starts before the startup file loads, so the venue file is opened after
            // networking has begun.
            StartNetworking();
            CheckAndLoadVenueFile();
        }
    }
    #endregion
}
