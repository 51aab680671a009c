/*
 * Undo and redo commands, plus a few dialog, mode and selection helpers, for the venue surface
 * view model. Each command class pairs Execute with Unexecute and holds element keys and
 * serialized snapshots rather than live objects, so a redo can rebuild an item and find it again
 * by the same key. The collection commands are composites: Execute runs their child commands in
 * insertion order around creating or removing the container, and Unexecute runs the children in
 * reverse before undoing the container step. The room variants rebuild the room from a snapshot
 * taken when the command was constructed. All collection commands read one static MultipleUndo
 * flag to decide whether they accept children.
 */
using SpeakerContainers = Foundation.SpeakerContainers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Xml.XPath;
using Caliburn.Micro;
using ControlPanels;
using Controls.Views;
using Foundation;
using Foundation.Communication;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Venue;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents;
using PMComponents.PotentialDeviceLoss;
using Storage;
using Utilities;
using Utilities.Canvases;
using Utilities.ViewModels;
using Venue.ModeTransition;
using Venue.ViewModels;
using Venue.Views;
using Foundation.Extensions;
using Foundation.Interfaces.Wire;

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel, IVenueViewInfo,
        IEdit, IDelete, IOrder, ISupportImportExport, IZoomSupport, IHaveSelectedItems, IClipboardCommands,
        IGuardClipboardCommands, ICanClipboard<ISerializable>, IHaveClipboardReadyItems, IControlNavigationVisibility,
        IHandle<SelectionEvent>, IHandleModeChanged<IModeChangedMessage>, IHaveCustomMenu, IStreamXml,
        IHaveDefaultState, IDependency, IVenueDisplayOptions, IHandleDrop, IReapOnlyOnApplicationClose,
        IWindowViewModel, IHaveDockingPrecedence, INotifyOfMatchedDeviceCount, IHandle<ExplorerItemIsMatchChangedMessage>,
        IFindDevice, IHandle<PMAmplifyEvent>, IHandle<FileNewEvent>, IHandle<CustomCircuitChangedEvent>, IHandle<ISessionChangedMessage>,
        IVenueViewModelUndo, IHaveAllBandpasses, ISupportLAC, IHandleModeChanged<IModeLeavingMessage>,
        IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeEnteringMessage>, IHandle<VenueDisplayOptionsMessage>,
        IHandle<PMArrayConfigDialogChanged>, IHandle<FileClearEvent>, IHandle<PMRearFiringChangedEvent>, IHandle<ApplicationPreferencesEvent>
    {
        #region parity with IVenueViewModel

        /// <summary>
        /// Asks for confirmation, then walks the siblings of the item selected in the match-devices
        /// toolbox. For each sibling whose model is a discovered collection, it takes every
        /// discovered device under it off its container when either the collection row or the
        /// device row is selected. It then restarts the network so the devices are scanned again.
        /// </summary>
        public void ClearRackGroups() {
            WPFMessageBoxResult messageBoxResult = WPFMessageBox.Show("Clear Container",
            "This will clear the container information for the selected device and will rescan the network. Do you want to proceed?",
                WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.Question);

            var matchToolboxviewModel = ServiceLocator.Instance.GetService<IMatchDevicesToolboxViewModel>();

            // When no match toolbox service is registered the method returns here, so the ribbon
            // refresh at the end is skipped even if the user pressed OK.
            if (matchToolboxviewModel == null) {
                return;
            }
            if (messageBoxResult == WPFMessageBoxResult.OK) {
                // If nothing is selected or the selected item has no parent, the chain yields null
                // and the loop runs over an empty sequence, but the network is still restarted
                // below.
                var cabinets = matchToolboxviewModel?.SelectedTreeItem?.Parent?.Children;
                foreach (ITreeViewItem item in cabinets ?? Enumerable.Empty<ITreeViewItem>()) {
                    (item as IVenueExplorerItem)?.IfIs((IVenueExplorerItem vit) => {
                        if (vit.Model is IDiscoveredCollectionModel) {
                            foreach (ITreeViewItem child in item.Children) {
                                child.Model.IfIs((IDiscoveredDeviceModel ddm) => {
                                    // Selecting the collection row is enough to clear every device
                                    // under it; otherwise only the devices whose own rows are
                                    // selected are cleared.
                                    if (vit.IsSelected || child.IsSelected) {
                                        var onlineNode = _dm.GetOnlineNode(ddm.Address);
                                        IoC.Get<PMNodeCollectionManager>().PMRemoveOnlineNodeFromContainer(onlineNode, false);
                                    }
                                });
                            }
                        }
                    });
                }
                // The network is stopped before it is started again, which gives the rescan
                // promised in the dialog text.
                _netInitializer.StopNetwork();
                _netInitializer.StartNetwork();
            }
            // Reached on both OK and Cancel, so the ribbon selection state is refreshed either
            // way.
            NotifyChangeLocateRackRibbonSelection();
        }

        /// <summary>
        /// Resolves the product class from the speaker type name and loads it into the
        /// add-container dialog together with the allowed containers. It returns null when the
        /// dialog reports no selectable containers or when ShowDialog gives anything but true
        /// (cancel or null). Otherwise it returns the container the user chose.
        /// </summary>
        public SpeakerContainers? SGFContainerSelection(string speakerType, params SpeakerContainers[] containers) {
            var prototype = ProdInfo.FindProductClassName(speakerType);
            _addContainerVM.SetSpeakers(prototype, containers);

            if (!_addContainerVM.CanSelectContainers || _windowGovernor.ShowDialog(_addContainerVM) != true) {
                return null;
            }

            return _addContainerVM.SelectedContainer;
        }

        private void UnselectRackBandpasses(IEnumerable<IBandpass> rackSelectedBandpass) {
            foreach (IBandpass bandpass in rackSelectedBandpass) {
                // Null entries in the sequence are skipped by the null-conditional call.
                bandpass?.Unselect();
            }
        }
        #endregion parity with IVenueViewModel

        #region // IPMVenueViewModel

        /// <summary>
        /// Explicit interface members expose the surface's own items, canvas size and scroll
        /// offsets through these interfaces without adding new public members to the class.
        /// </summary>
        BindableCollection<IVenueObject> IPMVenueViewModel.Items { get { return Items; } }

        #endregion // IPMVenueViewModel

        #region // IVenueViewInfo

        double IVenueViewInfo.CanvasHeight { get { return CanvasHeight; } }
        double IVenueViewInfo.CanvasWidth { get { return CanvasWidth; } }
        double IVenueViewInfo.ScrollX { get { return ScrollX; } }
        double IVenueViewInfo.ScrollY { get { return ScrollY; } }

        #endregion // IVenueViewInfo

        private IWindowViewModel GetWindowViewModel()
        {
            return this;
        }

        /// <summary>
        /// The argument is ignored; the call goes straight to Delete.
        /// </summary>
        private void DeleteSelected(object o)
        {
            Delete();
        }

        private void ReturnToOfflineDesign()
        {
            // Tries the first valid transition into any offline-design mode other than Design
            // itself; only when none applies is the state machine forced directly into Design.
            if (!_modeTransition.TryExecuteFirstValid(m => m is PMOfflineDesign && !m.Equals(PMOfflineDesign.Design)))
            {
                _stateMachine.ChangeMode(PMOfflineDesign.Design);
            }
        }

        #region PMVenueViewModel Local

        /// <summary>
        /// Rebuilds a device from a node memento each time it executes. The first Execute records
        /// the device's key; a later redo rebuilds the device and, if the model supports it, sets
        /// the recorded key on it, so Unexecute and any other command keyed on that device still
        /// find it.
        /// </summary>
        private class UndoMakeDeviceFromMemento : ICommand
        {
            private readonly PMVenueViewModel _vvm;
            private readonly INodeMemento _memento;
            private readonly IVenueElementKey _containerKey;
            private IVenueDevice _model;
            private IVenueElementKey _key;
            /// <summary>
            /// Captures the deserialization coordinator that is current at construction, so that
            /// every Execute, including a redo long afterwards, restores the memento under that
            /// same coordinator.
            /// </summary>
            private readonly IDeserializationCoordinator _coordinator;
            /// <summary>
            /// True until the first view-model is built. That first one is handed to the caller
            /// through VenueObjectViewModel instead of being added to the surface; view-models
            /// built on later redos are added directly.
            /// </summary>
            private bool _firstTimeCreateVM = true;

            public UndoMakeDeviceFromMemento(PMVenueViewModel vvm, INodeMemento memento)
            {
                _vvm = vvm;
                _memento = memento;
                _containerKey = _memento.ParentKey;
                // The memento receives the node aggregator and the product factory here, before
                // GetState is ever called on it.
                _memento.Initialize(vvm._nodeAggregator);
                _memento.Initialize(vvm._productFactory);
                _coordinator = DeserializationGlobalService.Coordinator;
            }

            public IVenueObject VenueObjectViewModel { get; set; }

            public bool Execute()
            {
                try
                {
                    // The using scope installs the captured coordinator only for this
                    // deserialization and releases it when the block ends.
                    using (DeserializationGlobalService.SetCoordinator(_coordinator))
                    {
                        _model = (IVenueDevice)_memento.GetState();
                    }

                    // Example: the first Execute yields key K1, which is stored. After an undo,
                    // the redo deserializes a model carrying K2, so SetKey(K1) renames it. A model
                    // that does not implement IModifyKey keeps K2, and later lookups by K1 will
                    // not find it.
                    if (_key == null)
                    {
                        _key = _model.Key;
                    }
                    else if (!_key.Equals(_model.Key))
                    {
                        var modifyKey = _model as IModifyKey;
                        if (modifyKey != null)
                        {
                            modifyKey.SetKey(_key);
                        }
                    }

                    // A device that came from a container is inserted into that container at its
                    // location hint; a device without a container goes into the surface's current
                    // layer.
                    if (_containerKey != null)
                    {
                        _vvm._model.InsertDevice(_model, _containerKey, _model.LocationHint);
                        if (!(_model.Parent is IGriddedNodeCollection))
                        {
                            // If the parent is gridded, then the gridded collection
                            // is responsible for its own make and expose vm
                            MakeAndExposeVM();
                        }
                    }
                    else
                    {
                        _vvm._model.InsertDevice(_model, _vvm.LayerKey);
                        MakeAndExposeVM();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TelnetLog.Fail("Creating device from NodeMemento failed: " + ex);
                }
                return true;
            }

            private void MakeAndExposeVM()
            {
                var itemToUpdate = _vvm._vmFactory.Create(_model, _vvm);
                if (_firstTimeCreateVM)
                {
                    _firstTimeCreateVM = false;
                    VenueObjectViewModel = itemToUpdate;
                    return;
                }

                // On redo a view-model with this key may already exist, so one is added only when
                // Find returns nothing, which avoids a duplicate on the surface.
                var vm = _vvm.Find(itemToUpdate.Key);
                if (vm == null)
                {
                    _vvm.Add(itemToUpdate);
                }
            }

            public bool Unexecute()
            {
                try
                {
                    // The view-model, if one exists, is unselected before its model is removed by
                    // the recorded key.
                    var saveThis = _vvm.Find(_key);
                    if (saveThis != null)
                    {
                        _vvm.UnselectOnly(saveThis);
                    }

                    _vvm._model.Remove(_key);
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TelnetLog.Fail("Removing device failed: " + ex);
                }
                return true;
            }

            public override string ToString()
            {
                return string.Format("Create device from memento: {0}", _memento);
            }
        }

        /// <summary>
        /// Creates surface view-models for devices that already exist in the model, looked up by
        /// key, skipping any key that already has a view-model. Unexecute does nothing and returns
        /// true, so undoing this step leaves the view-models in place.
        /// </summary>
        private class UndoAddDeviceViewModels : ICommand
        {
            private readonly PMVenueViewModel _vvm;
            private readonly IEnumerable<IVenueElementKey> _keys;

            public UndoAddDeviceViewModels(PMVenueViewModel vvm, IEnumerable<IVenueElementKey> keys)
            {
                _vvm = vvm;
                _keys = keys;
            }

            public bool Execute()
            {
                try
                {
                    // These LINQ queries are deferred. The lookups run when the assert enumerates
                    // them and run again, together with the factory calls, when Add enumerates
                    // initializedModels.
                    var models = _keys.Select(key => _vvm._model.Find(key));
                    TelnetLog.Assert(models.IsNonNull());
                    var initializedModels = models
                        .Select(CreateVMUnlessExists)
                        .Where(model => model != null);

                    _vvm.Add(initializedModels);
                }
                catch (Exception ex)
                {
                    ExceptionTracker.Send(ex);
                    TelnetLog.Fail("Adding device view-models failed: " + ex);
                }
                return true;
            }

            private IVenueObject CreateVMUnlessExists(IVenueItem item)
            {
                // Returning null for keys that already have a view-model lets the Where filter
                // drop them, so each item is shown at most once.
                if (_vvm.Find(item.Key) != null)
                {
                    return null;
                }
                return _vvm._vmFactory.Create(item, _vvm);
            }

            public bool Unexecute()
            {
                return true;
            }
        }

        /// <summary>
        /// Base for commands that add or remove a device container. The constructor reads the
        /// container's name, type and parent key from the model so the container can later be
        /// recreated with the same key. Child commands are kept in a lazily created list and
        /// disposed with the command.
        /// </summary>
        internal abstract class UndoModifyCollection : IComposite, IDisposable
        {
            protected IVenueElementKey _containerKey;
            protected IVenueElementKey _parentKey;
            protected Point _location;
            protected PMVenueViewModel _venueViewModel;
            protected string _containerName;
            protected DeviceContainerType _containerType;
            protected List<ICommand> _children;
            /// <summary>
            /// Static, so one value is shared by every collection command of every venue
            /// view-model. CanAdd returns it, which means it decides for all instances whether a
            /// child may be added.
            /// </summary>
            private static bool _multipleUndo;

            public static bool MultipleUndo
            {
                get { return PMVenueViewModel.UndoModifyCollection._multipleUndo; }
                set { PMVenueViewModel.UndoModifyCollection._multipleUndo = value; }
            }

            public UndoModifyCollection(IVenueElementKey containerKey, Point location, PMVenueViewModel venueViewModel)
            {
                _containerKey = containerKey;
                _location = location;
                _venueViewModel = venueViewModel;

                // When the key is not found or does not refer to a node collection, the name and
                // parent key stay null and the type keeps its default value.
                var collection = _venueViewModel._model.Find(containerKey) as INodeCollection;
                if (collection != null)
                {
                    _containerName = collection.Name;
                    _containerType = collection.ContainerType;
                    _parentKey = collection.Parent?.Key;
                }
            }

            /// <summary>
            /// Recreates the container with the recorded key and type. When a non-blank name was
            /// recorded, it restores that name and, if the recreated container's parent is not the
            /// recorded one, moves the container back under that parent at the recorded location.
            /// The rename and the move back both happen only when a name was recorded.
            /// </summary>
            protected void CreateCollection()
            {
                AddCollection(_containerKey, _containerType);

                if (!String.IsNullOrWhiteSpace(_containerName))
                {
                    INodeCollection nodeCollection = _venueViewModel._model.Find(_containerKey) as INodeCollection;
                    TelnetLog.Assert(nodeCollection != null);
                    if (nodeCollection != null)
                    {
                        nodeCollection.Name = _containerName;
                        if (nodeCollection.Parent != null && nodeCollection.Parent.Key != _parentKey)
                        {
                            _venueViewModel._model.MoveToContainer(_containerKey, _parentKey, _location.ToDrawingPoint(), false);
                        }
                    }
                }
            }

            protected void AddCollection(IVenueElementKey containerKey, DeviceContainerType containerType)
            {
                // The model object comes from the overridable FactoryCollection, which the room
                // commands replace. A view-model is then built for it and placed at the recorded
                // location.
                INodeCollection item = FactoryCollection(containerType, containerKey);
                var nodeVM = _venueViewModel._vmFactory.Create(item, _venueViewModel);
                _venueViewModel.Add(nodeVM, _location);
            }

            protected virtual INodeCollection FactoryCollection(DeviceContainerType type, IVenueElementKey key)
            {
                return _venueViewModel._model.CreateAndAdd(type, key, _parentKey, null, false);
            }

            protected virtual void RemoveCollection()
            {
                // SingleOrDefault throws if two surface items share the key; when no item has it,
                // nothing is removed.
                var vm = _venueViewModel.Items.SingleOrDefault(viewModel => viewModel.Key.Equals(_containerKey));
                if (vm != null)
                {
                    _venueViewModel.Remove(vm, true, true);
                }
            }

            public override string ToString()
            {
                var buffer = new StringBuilder();
                buffer.Append("==== ");
                // object.ToString gives the concrete type name, so the dump header shows which
                // command this is.
                buffer.Append(base.ToString());
                buffer.AppendLine(" ====");
                buffer.AppendLine("Container: " + _containerKey);
                buffer.AppendLine("Location: " + _location);
                if (_children != null)
                {
                    buffer.AppendLine("---children start---");
                    for (int i = 0; i < _children.Count; i++)
                    {
                        buffer.AppendLine(_children[i].ToString());
                    }
                    buffer.AppendLine("---children end---");
                }
                return buffer.ToString();
            }

            public void Add(ICommand child)
            {
                // The list is created on the first Add; every reader checks it for null, or Count
                // reports zero, until then.
                if (_children == null)
                {
                    _children = new List<ICommand>();
                }
                _children.Add(child);
            }

            public virtual bool CanAdd(ICommand child)
            {
                // Ignores the child itself and answers only from the shared static flag.
                return MultipleUndo;
            }

            public void Remove(ICommand child)
            {
                if (_children == null)
                {
                    return;
                }
                _children.Remove(child);
            }

            public ICommand GetChild(int i)
            {
                if (_children == null)
                {
                    return null;
                }
                return _children[i];
            }

            public int Count
            {
                get { return _children == null ? 0 : _children.Count; }
            }

            /// <summary>
            /// Swaps the child in place so it keeps its position in the execution order; a child
            /// that is not in the list is left alone.
            /// </summary>
            public void Replace(ICommand childToBeReplaced, ICommand childToReplaceWith)
            {
                if (_children.Contains(childToBeReplaced))
                {
                    _children[_children.IndexOf(childToBeReplaced)] = childToReplaceWith;
                }
            }

            /// <summary>
            /// Only the children that implement IDisposable are disposed; the container and the
            /// view-model are not touched.
            /// </summary>
            public void Dispose()
            {
                if (_children != null)
                {
                    foreach (ICommand item in _children)
                    {
                        IDisposable disposable = item as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a container: Execute creates the container, restores its empty grid columns and
        /// then replays the children in order. Unexecute undoes the children in reverse and then
        /// removes the container.
        /// </summary>
        internal class UndoAddCollection : UndoModifyCollection, ICommand
        {
            /// <summary>
            /// Positions of the empty columns, recorded at construction when the container is a
            /// gridded collection, so the recreated grid gets the same empty columns back.
            /// </summary>
            private List<UInt16> _emptyColumns;

            public UndoAddCollection(IVenueElementKey containerKey, Point location, PMVenueViewModel venueViewModel)
                : base(containerKey, location, venueViewModel)
            {
                var griddedNodeCollection = GetContainer();

                if (griddedNodeCollection != null)
                {
                    _emptyColumns = griddedNodeCollection.GetLocationsOfEmptyColumns();
                }
            }

            /// <summary>
            /// The explicit name, type and parent key replace what the base constructor read from
            /// the model. The base constructor leaves them unset when the key is not found there.
            /// </summary>
            public UndoAddCollection(IVenueElementKey containerKey, Point location, PMVenueViewModel venueViewModel,
                                    string containerName, DeviceContainerType containerType, IVenueElementKey parentKey)
                : this(containerKey, location, venueViewModel)
            {
                _containerName = containerName;
                _containerType = containerType;
                _parentKey = parentKey;
            }

            private void AddEmptyRows()
            {
                if (_emptyColumns == null || _emptyColumns.Count < 0)
                {
                    return;
                }
                var griddedNodeCollection = GetContainer();
                if (griddedNodeCollection != null)
                {
                    // Columns are inserted at the recorded indexes in the order the list holds
                    // them.
                    foreach (var index in _emptyColumns)
                    {
                        griddedNodeCollection.InsertColumn(index);
                    }
                }
            }

            private IGriddedNodeCollection GetContainer()
            {
                // Returns null when the view-model or its model is missing, or when the container
                // is not gridded, so callers skip the column work.
                return (_venueViewModel != null && _venueViewModel._model != null) ? _venueViewModel._model.Find(_containerKey) as IGriddedNodeCollection : null;
            }

            public bool Execute()
            {
                // The container must exist before the children run, because their devices are
                // placed inside it.
                CreateCollection();
                AddEmptyRows();

                if (_children != null)
                {
                    for (int i = 0; i < _children.Count; i++)
                    {
                        _children[i].Execute();
                    }
                }
                return true;
            }

            public bool Unexecute()
            {
                if (_children != null)
                {
                    // Reverse order lets each child undo against the state it left behind, with
                    // the last change undone first.
                    for (int i = _children.Count - 1; i >= 0; i--)
                    {
                        _children[i].Unexecute();
                    }
                }
                RemoveCollection();
                return true;
            }
        }

        /// <summary>
        /// Removes a container. Execute removes the container's view-model first and then runs the
        /// children. Unexecute undoes the children in reverse and only then recreates the container
        /// from the recorded values.
        /// </summary>
        internal class UndoRemoveCollection : UndoModifyCollection, ICommand
        {
            public UndoRemoveCollection(IVenueElementKey containerKey, Point location, PMVenueViewModel venueViewModel)
                : base(containerKey, location, venueViewModel)
            {
            }

            public virtual bool Execute()
            {
                RemoveCollection();
                if (_children != null)
                {
                    for (int i = 0; i < _children.Count; i++)
                    {
                        _children[i].Execute();
                    }
                }
                return true;
            }

            public virtual bool Unexecute()
            {
                if (_children != null)
                {
                    for (int i = _children.Count - 1; i >= 0; i--)
                    {
                        _children[i].Unexecute();
                    }
                }
                CreateCollection();
                return true;
            }
        }

        /// <summary>
        /// Adds a room. It serializes the room model at construction, and its factory rebuilds the
        /// room from that snapshot, ignoring the type and key arguments. The name comes from the
        /// base constructor's lookup.
        /// </summary>
        internal class UndoAddRoom : UndoAddCollection
        {
            private IMemento _original;
            private IRoomModel _model;
            public UndoAddRoom(IRoomModel model, IVenueElementKey key, PMVenueViewModel vvm, Point location)
                : base(key, location, vvm)
            {
                _original = new SerializableMemento();
                _model = model;
                _original.SetState(_model);
            }

            protected override INodeCollection FactoryCollection(DeviceContainerType type, IVenueElementKey key)
            {
                return UndoModifyRoom.MakeRoom(_venueViewModel, _containerName, _original);
            }
        }

        /// <summary>
        /// Removes a room. It removes every view-model of the room's items through RemoveWithUndo
        /// and then removes the room itself. The location passed to the base is an empty point.
        /// </summary>
        internal class UndoRemoveRoom : UndoRemoveCollection
        {
            private IMemento _original;
            private IRoomModel _model;
            public UndoRemoveRoom(IRoomModel model, IVenueElementKey key, PMVenueViewModel vvm)
                : base(key, new Point(), vvm)
            {
                _original = new SerializableMemento();
                _model = model;
                _original.SetState(_model);
            }

            public override bool Execute()
            {
                // This little nugget makes sure that each time through this loop it gets a
                // valid Count value.  This is because each iteration of the loop, removing
                // an item from the collection, can cause items in the constituent collection
                // to cause changes to the items collection...such as the changing in
                // connectivity from pmr cable removal can cause a rack in the collection to
                // disappear.  The result is that by the time we get to 0 our incidence of
                // collection was modified error is de minimus.
                for (int ii = _model.Items.Count() - 1;
                    ii >= 0 && _model.Items.Count() > 0;
                    --ii)
                {
                    // Example: with 5 items, ii starts at 4. If removing item 4 also makes two
                    // others disappear, 2 remain; the loop steps ii to 3, and this clamp lowers it
                    // to 1 so ElementAt stays in range.
                    ii = Math.Min(ii, _model.Items.Count() - 1);
                    IVenueItem item = _model.Items.ElementAt(ii);
                    // Items that have no view-model on the surface are skipped here.
                    IVenueObject vm = _venueViewModel.Find(item.Key);
                    if (vm != null)
                    {
                        _venueViewModel.RemoveWithUndo(vm);
                    }
                }
                base.Execute();
                return true;
            }

            protected override INodeCollection FactoryCollection(DeviceContainerType type, IVenueElementKey key)
            {
                return UndoModifyRoom.MakeRoom(_venueViewModel, _containerName, _original);
            }
        }

        internal sealed class UndoModifyRoom //doesn't add to view model, just the model
        {
            /// <summary>
            /// Deserializes a fresh room from the snapshot under a new coordinator each call. Every
            /// redo therefore gets its own object built from the same state, which is then renamed
            /// and added to the model only.
            /// </summary>
            public static INodeCollection MakeRoom(PMVenueViewModel vvm, string containerName, IMemento memento)
            {
                IRoomModel model;
                using (DeserializationGlobalService.SetCoordinator(new DeserializationCoordinator(false)))
                {
                    model = (IRoomModel)memento.GetState();
                }
                model.Name = containerName;
                vvm._model.Add(model);
                return model;
            }
        }
        #endregion PMVenueViewModel Local
    }
}
