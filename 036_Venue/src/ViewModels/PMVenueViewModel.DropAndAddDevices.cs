/*
 * Manages the venue surface's devices: it lists items, decides when amplifier association and
 * channel disconnection are allowed, clears bandpass associations, runs the online auto-match
 * sequence, and reacts to model, selection and session messages. It also handles drag-and-drop
 * onto the canvas. HandleDragEnter and HandleDrop record the mouse-key state and the drop point in
 * fields. Work queued on the dispatcher later reads those fields, so the drag handlers must run
 * before it. Toolbox drops go through FromToolBox, then AddDevicesFromToolbox, which wraps the
 * addition in an undo command run by Caretaker. DoAddDevicesFromToolbox and AddDevices build the
 * models and view models for each unit of a quantity item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Caliburn.Micro;

using EventLog;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Venue;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMAccessControl;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Utilities;
using Utilities.Adorners;
using Utilities.Canvases;
using Utilities.ViewModels;

using Venue.ControlModels;
using Venue.Enums;
using Venue.Messages;
using ControlPanels;
using PMComponents.Host;
using TELTANEX.VALRIBEX.Storage.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Storage.Interfaces.Graph;
using Foundation.Interfaces.PMComponents;
using Foundation.Extensions;

namespace Venue.ViewModels
{
    #region PMVenueViewModel class

    /// <summary>
    ///   The ViewModel for the main control window of the program.
    /// </summary>
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel
    {
        #region Properties

        /// <summary>
        /// Flattens only one level. Each top-level collection is followed by its direct Items, and
        /// each top-level device is added. Items that are neither are left out, and children of
        /// nested collections are not walked.
        /// </summary>
        public IEnumerable<IVenueObject> AllVenueItems
        {
            get
            {
                List<IVenueObject> allItems = new List<IVenueObject>();
                foreach (IVenueObject item in Items)
                {
                    ICollectionViewModel cvm = item as ICollectionViewModel;
                    IDeviceViewModel device = item as IDeviceViewModel;

                    if (cvm != null)
                    {
                        allItems.Add(cvm);
                        allItems.AddRange(cvm.Items);
                    }

                    if (device != null)
                        allItems.Add(device);
                }

                // A new list is built on every read, so changing it does not change Items.
                return allItems;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if _canvas is not a SelectionCanvas.
        /// </summary>
        public bool IsRubberbanding => ((SelectionCanvas)_canvas).IsLassoSelection;
        #endregion Properties

        #region Methods
        /// <summary>
        /// Needs at least one speaker-side container (Speakers, PMSpeaker, Amplifier or Sub), at
        /// least one power-side container (PowerComponents or PowerRack), and legal circuiting
        /// everywhere. For example, a venue holding only a PowerRack returns false.
        /// </summary>
        private bool CanAssociateAmplifiers()
        {
            bool containersExist = _items.Any(d => d.ContainerType == DeviceContainerType.Speakers ||
                d.ContainerType == DeviceContainerType.PMSpeaker ||
                d.ContainerType == DeviceContainerType.Amplifier ||
                d.ContainerType == DeviceContainerType.Sub);

            bool devicesExist = _items.Any(d => d.ContainerType == DeviceContainerType.PowerComponents ||
                  d.ContainerType == DeviceContainerType.PowerRack);

            return containersExist && devicesExist && AllContainersHaveLegalCircuits;
        }

        public bool AllContainersHaveLegalCircuits

        {
            get
            {
                // All returns true on an empty sequence, so a venue with no circuitable containers
                // counts as legal.
                return _items.OfType<ICircuitableContainerViewModel>()
                    .All(vm => !vm.HasIllegalCircuitingConfiguration);
            }
        }



        public void ResetSpeakerTunings()
        {
            _speakerTuningMediator.SetTuningDataOld(false);
        }



        /// <summary>
        /// Collects the device keys of racks whose bandpass associations are cleared. It then
        /// publishes one amplify event for them and refreshes the disconnect and tuning ribbon
        /// flags.
        /// </summary>
        public void DisconnectChannels()
        {
            var selected = _selectedItems.OfType<ICircuitableContainerViewModel>().ToList();
            List<IVenueElementKey> deviceKeys = new List<IVenueElementKey>();

            // If HasAssociationAndSelected is false for the selection, only UnassociateBandpass
            // runs, and its keys become the result.
            if (!HasAssociationAndSelected(selected))
            {
                deviceKeys = UnassociateBandpass();
            }
            else
            {
                // ToList takes a snapshot before the loop clears associations. Without it, the
                // Where on IsAssociated would be re-evaluated while the loop is changing that same
                // flag.
                var bandpasses = GetAllBandpasses().Where(bp => bp.IsAssociated && bp.IsSelected).ToList();
                if (selected.Count > 0)
                {
                    // deviceKeys is still empty here, so the keys from UnassociateBandpass replace
                    // it.
                    deviceKeys = UnassociateBandpass();
                }

                // The associated rack bandpasses are captured before clearing, so
                // UnselectRackBandpasses still reaches racks whose association is cleared in the
                // loop below.
                var rackBandpasslist = GetAllRackBandpass().Where(x => x.IsAssociated).ToList();
                foreach (var bandpass in bandpasses)
                {
                    if (bandpass is RackBandpass rackBandpass)
                    {
                        // The Contains check keeps each rack device key in the list once. The
                        // later ToDictionary would throw on a duplicate key if one reached it.
                        if (!deviceKeys.Contains(rackBandpass.DeviceKey))
                        {
                            deviceKeys.Add(rackBandpass.DeviceKey);
                        }
                    }

                    TELTANEX.VALRIBEX.Storage.BandpassHelper.ClearBandpassAssociation(bandpass);

                    // After its association is cleared, a speaker bandpass is marked selected
                    // again.
                    if (bandpass is SpeakerBandpass)
                    {
                        bandpass.IsSelected = true;
                    }
                }
                // Unselect the selected rack bandpass 
                UnselectRackBandpasses(rackBandpasslist);
            }

            // This pass runs whichever branch ran above. It also clears selected rack bandpasses
            // when a rack is selected on the venue, reusing the same duplicate-free key list.
            if (IsAnyRackSelectedOnVenue)
            {
                foreach (var bandpass in GetAllRackBandpass())
                {
                    if (bandpass != null && bandpass.IsSelected)
                    {
                        if (bandpass is RackBandpass rackBandpass)
                        {
                            if (!deviceKeys.Contains(rackBandpass.DeviceKey))
                            {
                                deviceKeys.Add(rackBandpass.DeviceKey);
                            }
                        }
                        TELTANEX.VALRIBEX.Storage.BandpassHelper.ClearBandpassAssociation(bandpass);
                        UnselectAll();
                    }
                }
            }

            // Nothing is published when neither pass found a rack key.
            RaisePMAmplifyEvent(deviceKeys);
            NotifyOfPropertyChange(() => CanDisconnectChannels);
            NotifyOfPropertyChange(() => CanSetSpeakerTunings);
        }

        /// <summary>
        /// Publishes only when an event aggregator exists and at least one key was collected. Each
        /// key that survives FilterDisconnectedDevices maps to true, and the state is Unknown.
        /// </summary>
        private void RaisePMAmplifyEvent(List<IVenueElementKey> deviceKeys)
        {
            if (_events != null && deviceKeys.Count > 0)
            {
                _events.Publish(new PMAmplifyEvent()
                {
                    State = AmplificationState.Unknown,
                    DeviceStatus = FilterDisconnectedDevices(deviceKeys).ToDictionary(k => k, v => true)
                });
            }
        }
        #region Control

        public bool CanDisconnectChannels
        {
            get
            {
                // Access control is checked first, so a forbidden menu function returns false
                // whatever the mode or selection.
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.Menu_Disconnect))
                {
                    return false;
                }

                // Disconnecting is offered only in the OfflineOnlineSwitching mode and only with a
                // non-null selection. A null selection comes from a SelectionEvent that carried no
                // items.
                if (_stateMachine.IsInMode(PMOfflineDesign.OfflineOnlineSwitching) && _selectedItems != null)
                {
                    var selected = _selectedItems.OfType<ICircuitableContainerViewModel>().ToList();

                    if (IsWholeContainerSelected(selected) || HasAssociationAndSelected(selected))
                    {
                        // A selection without powered speakers returns true; with powered
                        // speakers, it is blocked while any selected associated bandpass is a
                        // PoweredSpeakerBandpass.
                        if (selected.Any(c => c.HasPoweredSpeakers))
                        {
                            return !GetAllAssociatedBandpasses()
                                .Any(bp => bp.IsSelected && bp is PoweredSpeakerBandpass);
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// AutoMatchSend and AutoMatchReceive differ only in the flag passed to
        /// MatchAndSynchronize: true here, false there. Both set IsAutoMatchPressed first and
        /// refresh the online control modes afterwards.
        /// </summary>
        public void AutoMatchSend()
        {
            IsAutoMatchPressed = true;
            MatchAndSynchronize(true);
            NotifyOnlineControlModes();
        }

        public void AutoMatchReceive()
        {
            IsAutoMatchPressed = true;
            MatchAndSynchronize(false);
            NotifyOnlineControlModes();
        }

        public void SetNetworkConnections()
        {
            // The preference is set before Options() is called, so it is already in place when the
            // dialog opens.
            _prefContainer.Prefs.OpenNetworkAdapter = true;
            _applicationOptionsDlgFactory.CreateViewModel<IPMApplicationMenuViewModel>().Options();
        }

        public bool CanSetNetworkConnections => PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.Menu_NetworkAdapter);

        /// <summary>
        /// Blocks the calling thread through the whole sequence. It goes online, waits for sync
        /// initialization, auto-matches in the direction given by receive, selects the preferences
        /// tab, waits for device sync completion and then announces it. The window stays disabled
        /// with a wait cursor the whole time.
        /// </summary>
        public void GoOnlineAutoMatchRunShow(bool receive)
        {
            // Both events are reset before GoOnline so that the waits below cannot return on a
            // signal left over from an earlier run.
            _pmNetworkSyncEvents.ResetSyncInitializationEvent();
            _pmNetworkSyncEvents.ResetDeviceSyncCompletionEvent();

            using (new DisablingWindowWaitCursor(_events))
            {
                GoOnline();
                _pmNetworkSyncEvents.WaitForSyncInitialization();

                // When a conflict is present, no matching is done and no completion event is
                // published.
                if (!IsConflictPresent)
                {
                    if (receive)
                    {
                        AutoMatchReceive();
                    }
                    else
                    {
                        AutoMatchSend();
                    }

                    Thread.Sleep(1000);
                    _composer.SelectTab(RibbonTabs.PreferencesTab);
                    _pmNetworkSyncEvents.WaitForDeviceSyncCompletion();
                    _events.Publish(new PMOpenForControlSyncCompleteEvent());
                }
            }

            // Runs after the using block whether or not a conflict stopped the matching.
            NodeCollectionManager.Instance.MatchingDevices = false;
        }








        #endregion Control

        #endregion Methods

        #region Handlers

        #region Event Handlers

        /// <summary>
        /// Remove removes only container children. Add builds a view model for devices and hands
        /// every other model to the base handler. Any other action does nothing here.
        /// </summary>
        public override void Handle(ModelSupportMessage message)
        {
            if (message.Action == SurfaceAction.Remove)
            {
                IVenueElementKey key = message.Model.Key;

                // SingleOrDefault throws if two items share the key. If none matches it returns
                // null, and the type check then fails, so nothing is removed.
                var venueObject = Items.SingleOrDefault(o => o.Key.Equals(key));
                if (venueObject is IContainerChild)
                {
                    Remove(venueObject, removeModel: false); // the model sent this removal: it no longer holds the item
                }

                return;
            }
            else if (message.Action == SurfaceAction.Add)
            {
                var device = message.Model as IVenueDevice;

                if (device != null)
                {
                    var deviceVM = _vmFactory.Create(device, this);
                    Items.Add(deviceVM);
                    return;
                }

                base.Handle(message);
            }
        }

        public override void Handle(SelectionEvent message)
        {
            // The filtered selection is stored before the base handler and the ribbon refresh run,
            // so they see the new selection. A null selection stays null.
            _selectedItems = message.SelectedItems != null ? message.SelectedItems.OfType<IVenueObject>() : null;

            base.Handle(message);

            NotifyRibbonButtons();
        }

        /// <summary>
        /// Every ribbon availability flag is re-raised, because getters such as
        /// CanDisconnectChannels and CanSetNetworkConnections depend on the access rights of the
        /// current session.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
            //update ribbon group
            NotifyOfPropertyChange(() => CanShowAddArrayTemplates);
            NotifyOfPropertyChange(() => CanDisconnectChannels);
            NotifyOfPropertyChange(() => CanOpenAddSpeakers);
            NotifyOfPropertyChange(() => CanOpenImportDesign);
            NotifyOfPropertyChange(() => CanOpenAddAmplifiers);
            NotifyOfPropertyChange(() => CanSetSpeakerTunings);
            NotifyOfPropertyChange(() => CanAmplifySelection);
            NotifyOfPropertyChange(() => CanGoOnline);
            NotifyOfPropertyChange(() => CanOpenEditGroups);
            NotifyOfPropertyChange(() => CanOpenSelectInputSources);
            NotifyOfPropertyChange(() => CanShowInputMeters);
            NotifyOfPropertyChange(() => CanSetNetworkConnections);
            NotifyOfPropertyChange(() => CanShowNetSetter);
            TryDisplayMeasurementMode();
        }

        #endregion Event Handlers

        #region Inputs

        public override void HandleDragEnter(DragEventArgs e)
        {
            // FromToolBox later uses this state to tell a left-button drag from a right-button
            // drag.
            this._dragMousekeyState = e.KeyStates;
        }

        /// <summary>
        /// Returns the data format name under which the payload holds an
        /// IDropAt&lt;ContainerPanelViewModel&gt;, or null. HandleDrop reads null as "not a DropAt
        /// payload".
        /// </summary>
        public static string DropAtType(IDataObject data)
        {
            if (TeltaNexCommon.DoesIObjectDataImplementInterface(data, typeof(IDropAt<ContainerPanelViewModel>).ToString(), "PMComponents", out string dataFormatType))
            {
                return dataFormatType;
            }
            return null;
        }

        /// <summary>
        /// Drops at _droppedPoint, which HandleDrop sets before queuing this call. The ribbon is
        /// refreshed even when the data is not a DropAt task.
        /// </summary>
        private void HandleDropAt(IDataObject data, string dataFormatType)
        {
            if (data.GetData(dataFormatType) is IDropAt<ContainerPanelViewModel> task)
            {
                task.DropAt(_droppedPoint, this);
            }
            NotifyRibbonButtons();
        }

        /// <summary>
        /// For speaker-processing toolbox items, the add-container view model is loaded with the
        /// dragged quantity and product. If it then cannot select containers, the drop is refused
        /// with DragDropEffects.None. Other payloads keep their default effects.
        /// </summary>
        public override void HandleDragOver(DragEventArgs e)
        {
            DeviceToolboxItem tool = e.Data.GetData(typeof(DeviceToolboxItem)) as DeviceToolboxItem;
            if (tool != null && tool.ProductInfo.Category == DeviceCategory.SpeakerProcessing)
            {
                SpeakerModel speaker = new SpeakerModel(tool.ProductInfo.DeviceInfo.Model);
                _addContainerVM.SetSpeakers(tool.ProductQuantity, tool.ProductInfo);
                if (!_addContainerVM.CanSelectContainers)
                {
                    e.Effects = DragDropEffects.None;
                    e.Handled = true;
                }
            }
        }

        public override void HandleDrop(DragEventArgs e)
        {
            // The drop point is stored in surface coordinates. For example, a cursor at (100,50)
            // on the canvas with an offset of (20,30) gives (120,80).
            this._droppedPoint = e.GetPosition(this._canvas) + this.OffsetFromOrigin;

            string dataFormatType;
            // A DropAt payload takes priority over everything else. The early return skips the
            // key-state store and the ribbon refresh at the end, and HandleDropAt refreshes the
            // ribbon itself.
            if ((dataFormatType = DropAtType(e.Data)) != null)
            {
                // DropAt must happen on UI thread
                Application.Current.Dispatcher?.BeginInvoke(
                   new Action(
                       () =>
                       {
                           HandleDropAt(e.Data, dataFormatType);
                           _events.Publish(new UpdateRibbonMessage(RibbonGroups.ContainerGroup));
                       }));
                return;
            }
            else
            {
                DeviceToolboxItem toolboxItem = e.Data.GetData(typeof(DeviceToolboxItem)) as DeviceToolboxItem;
                List<IMovable> movingDevices = e.Data.GetData(typeof(List<IMovable>)) as List<IMovable>;

                if (toolboxItem != null)
                {
                    DragDropKeyStates keyState = _dragMousekeyState;

                    Application.Current.Dispatcher?.BeginInvoke(
                        new Action(
                            () =>
                            {
                                FromToolBox(toolboxItem, keyState);
                            }));

                    // The drop is marked handled at once, even though the devices are added later
                    // on the dispatcher.
                    e.Handled = true;
                }
                else if (movingDevices != null && movingDevices.Count > 0 &&
                        AreAllContainerChildren(movingDevices) &&
                        (e.KeyStates & DragDropKeyStates.ControlKey) != DragDropKeyStates.ControlKey)
                {
                    Point point = _canvas.GetTopMostDragAdorner().Location + this.OffsetFromOrigin;
                    // Container children dragged without Ctrl held are moved into a new container
                    // at the top drag adorner's location. With Ctrl held, this branch is skipped.
                    e.Handled = MoveDevicesToNewContainer(movingDevices, point);
                }
                else if (movingDevices != null && AreAllHavingSameContainerType(movingDevices))
                {

                }
            }

            this._dragMousekeyState = e.KeyStates;

            this.NotifyRibbonButtons();
        }

        /// <summary>
        /// The switch matches the exact key state. A combination such as left button plus Shift
        /// matches no case and returns true without adding anything, and so does a right-button
        /// drop or a null item. Only a left-button drop adds devices, and on success it clears the
        /// selection and zooms to fit.
        /// </summary>
        private bool FromToolBox(IDeviceToolboxItem toolboxItem, DragDropKeyStates keystate)
        {
            if (toolboxItem != null)
            {
                switch (keystate)
                {
                    case DragDropKeyStates.RightMouseButton:
                        break;
                    case DragDropKeyStates.LeftMouseButton:
                        var devicesAdded = AddDevicesFromToolbox(toolboxItem, this._droppedPoint);
                        if (devicesAdded)
                        {
                            this.UnselectAll();
                            this.ZoomToFit();
                        }
                        return devicesAdded;
                }
            }
            return true;
        }

        /// <summary>
        /// Creation settings come from the discovered device. Its own settings are used if it
        /// supplies them; otherwise a name-only setting is used if it has a non-blank name;
        /// otherwise they stay null. The addition is then run as an undoable command through
        /// Caretaker.
        /// </summary>
        public bool AddDevicesFromToolbox(IDeviceToolboxItem toolboxItem, Point dropPoint, IDiscoveredDeviceModel discoveredDeviceModel = null)
        {
            TelnetLog.Assert(toolboxItem != null);
            if (toolboxItem == null)
            {
                TeltaNexLog.Log(new NullReferenceException(), "The attempted device addition could not be found");
                return false;
            }

            IDiscoveredDeviceWithCreationSettings discoveredDeviceWithCreationSettings = discoveredDeviceModel as
                IDiscoveredDeviceWithCreationSettings;

            IDeviceCreationSettings creationSettings = null;

            if (discoveredDeviceWithCreationSettings != null)
            {
                creationSettings = discoveredDeviceWithCreationSettings.MakeDeviceCreationSettings();
            }
            else if (discoveredDeviceModel != null && !string.IsNullOrWhiteSpace(discoveredDeviceModel.Name))
            {
                creationSettings = new SimpleDeviceCreationSettings
                {
                    Name = discoveredDeviceModel.Name
                };
            }

            // The product and the current quantity are taken into a separate QuantityItem, so the
            // command does not depend on the toolbox item's later quantity.
            QuantityItem<IProductInfo> toolboxItemCopy = new QuantityItem<IProductInfo>(toolboxItem.ProductInfo)
            {
                Quantity = toolboxItem.ProductQuantity
            };

            UndoAddDevicesFromToolbox command = new UndoAddDevicesFromToolbox(_model, this, toolboxItemCopy, dropPoint, LayerKey, creationSettings);

            try
            {
                Caretaker.Instance.IsAutoCompositing = true;
                return Caretaker.Instance.MultiTierAddThenExecute(command);
            }
            catch (System.ComponentModel.Win32Exception) { return false; }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                TelnetLog.Fail(
                    // ReSharper disable once UseStringInterpolation
                    string.Format(
                        // ReSharper disable once UseStringInterpolation
                        "{0}{1}\n\n{2}",
                        "The following unexpected failure occured.",
                        "The undo stack will be cleared.",
                        ex));
                Caretaker.Instance.Clear();
                return false;
            }
            finally
            {
                // Runs on every path, so auto-compositing is switched off again and the tuning and
                // online flags are refreshed even after a failure.
                Caretaker.Instance.IsAutoCompositing = false;
                NotifyOfPropertyChange(() => CanSetSpeakerTunings);
                NotifyOfPropertyChange(() => CanGoOnline);
            }
        }

        /// <summary>
        /// keys is indexed per unit, so it must hold at least Quantity entries for the loops and at
        /// least one for the single AddDevices call. Supported container types return the
        /// collections created, or null as soon as one AddDevices call fails. Any other product
        /// returns one view model per unit.
        /// </summary>
        public List<IVenueObject> DoAddDevicesFromToolbox(QuantityItem<IProductInfo> toolboxItem,
            Point dropPoint, IList<IVenueElementKey> keys, IVenueElementKey containerKey, ref IDeviceCreationSettings creationSettings)
        {
            IProductInfo device = toolboxItem.Data;

            using (new WaitCursor())
            {
                BusyState.SetBusy();

                if (TeltaNexApplication.SUPPORTED_CONTAINERS.Contains(device.ContainerType))
                {
                    List<IVenueObject> venueObjects = new List<IVenueObject>();

                    QuantityItem<IProductInfo> copy = toolboxItem;
                    if (device.IsComposite && device.ChildDevices != null && device.ChildDevices.Count > 0)
                    {
                        // The unit count is read once before the loop. For a composite with
                        // quantity 3, AddDevices runs three times with keys[0], keys[1] and
                        // keys[2].
                        int copyQty = toolboxItem.Quantity;
                        for (int i = 0; i < copyQty; i++)
                        {
                            if (!AddDevices(device, venueObjects, dropPoint, keys[i], containerKey, copy, ref creationSettings))
                            {
                                return null;
                            }
                            TelnetLog.Assert(venueObjects.Count > 0);
                            // Each following unit is dropped at the next free position after the
                            // collection just added, rather than at the original drop point.
                            dropPoint = GetNextAvailablePositionForVRack(venueObjects[venueObjects.Count - 1] as CollectionViewModel);
                        }
                    }
                    else
                    {
                        if (!AddDevices(device, venueObjects, dropPoint, keys[0], containerKey, copy, ref creationSettings))
                        {
                            return null;
                        }
                    }

                    return venueObjects;
                }

                // Non-container products get one model device and one view model per unit. They
                // are all placed together after the loop.
                var earlyCopies = new IVenueObject[toolboxItem.Quantity];
                var largestSpeakerVisualReservationSize = new Vector(0d, 0d);
                for (int i = 0; i < toolboxItem.Quantity; i++)
                {
                    string name = creationSettings == null ? null : creationSettings.Name;

                    IVenueDevice venueDevice = _model.CreateAndInsertDevice(device, containerKey, startNodeAddress: toolboxItem.StartNodeAddress, name: name, creationSettings: creationSettings);

                    IModifyKey modifyKey = venueDevice as IModifyKey;
                    // A passive device given a key takes that key both in the model and on the
                    // object itself. The assert reports if the model refused the change.
                    if (device.IsPassive && (keys[i] != null) && (modifyKey != null))
                    {
                        bool keyset = _model.ChangeElementKey(venueDevice.Key, keys[i]);
                        modifyKey.SetKey(keys[i]);
                        TelnetLog.Assert(keyset);
                    }

                    earlyCopies[i] = _vmFactory.Create(venueDevice, this);

                    if (earlyCopies[i] is IDeviceViewModel deviceViewModel)
                    {
                        var viewModelSize = deviceViewModel.VenuePlacementMargin;
                        // The spacing is the largest width and the largest height across all
                        // units, which need not come from the same unit. For example, margins of
                        // 40x20 and 30x50 give a spacing of (40,50).
                        if (viewModelSize.Width > largestSpeakerVisualReservationSize.X)
                        {
                            largestSpeakerVisualReservationSize.X = viewModelSize.Width;
                        }
                        if (viewModelSize.Height > largestSpeakerVisualReservationSize.Y)
                        {
                            largestSpeakerVisualReservationSize.Y = viewModelSize.Height;
                        }
                    }
                }
                
                // The units are placed in a circle around the drop point, inside the current
                // ViewPort.
                Add(earlyCopies, dropPoint, strategy: PlacementStrategy.Circular, spacingSize: largestSpeakerVisualReservationSize, rect: this.ViewPort);
                return earlyCopies.ToList();
            }

        }

        /// <summary>
        /// Returns false without a collection factory, or when the product is neither a speaker nor
        /// a power rack or power component. On success, the built collection view model is appended
        /// to the caller's list and the document is marked dirty.
        /// </summary>
        public bool AddDevices(IProductInfo productInfo, IList<IVenueObject> collectionViewModelList, Point dropPoint, IVenueElementKey key, IVenueElementKey containerKey,
        QuantityItem<IProductInfo> actualItem, ref IDeviceCreationSettings creationSettings, bool suppressReAdrressing = false, bool addSpeakersToEmptyArrayFromLAC = false)
        {
            if (_collectionFactory == null)
            {
                return false;
            }

            // ProductName is set on the shared factory before either helper runs, so the factory
            // builds for this product.
            _collectionFactory.ProductName = productInfo.ProductName;

            IPMSupportOptions pmPrefContainer = _prefContainer as IPMSupportOptions;

            ICollectionViewModel collectionViewModel = null;
            bool added = false;

            // Speakers are recognised by product name and checked before the rack types; any other
            // product leaves it false, so nothing is added.
            if (SpeakerModel.IsSpeaker(productInfo.ProductName))
            {
                added = AddSpeakersFromToolBox(productInfo, collectionViewModelList, dropPoint, key, containerKey, actualItem, ref creationSettings, suppressReAdrressing,
                    pmPrefContainer, ref collectionViewModel, addSpeakersToEmptyArrayFromLAC);
            }
            else if (productInfo.ContainerType == DeviceContainerType.PowerRack || productInfo.ContainerType == DeviceContainerType.PowerComponents)
            {
                if (productInfo.ContainerType == DeviceContainerType.PowerRack)
                {
                    // A power rack is always added one at a time: the Quantity on the passed item
                    // is overwritten with 1.
                    actualItem.Quantity = 1;
                }

                added = AddRackFromToolBox(productInfo, dropPoint, key, containerKey, actualItem, ref creationSettings, pmPrefContainer, ref collectionViewModel);
            }

            if (!added)
            {
                return false;
            }

            // collectionViewModel is filled in through the ref argument of whichever helper ran.
            // It is appended only after that helper reports success.
            collectionViewModelList.Add(collectionViewModel);
            Caretaker.Instance.SetIsDirtyManually(ManualSetDirtyReason.PRODUCT_ADDED);
            return true;
        }

        /// <summary>
        /// For any container other than the root, the existing collection with that key is
        /// returned, or null if it is not an INodeCollection. The remaining arguments are used only
        /// for the root, where a new collection is created and moved to the drop point.
        /// </summary>
        public INodeCollection CollectionModel(IVenueElementKey containerKey, DeviceContainerType containerType, IVenueElementKey key, string startname, Point dropPoint)
        {
            if (!Equals(containerKey, NodeCollectionManager.Instance.RootNodeCollection.Key))
            {
                return NodeCollectionManager.Instance.GetByElementKey(containerKey) as INodeCollection;
            }

            INodeCollection collection = _model.CreateAndAdd(containerType, key, containerKey, startname, false);
            this.MoveToContainer(collection, containerKey, dropPoint);
            return collection;
        }

        #endregion Inputs

        #endregion Handlers
    }

    #endregion PMVenueViewModel class
}
