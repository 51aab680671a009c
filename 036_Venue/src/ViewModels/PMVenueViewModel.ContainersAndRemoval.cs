/*
 * Links the venue's model to its view models when containers are created, devices are moved, and
 * items are deleted or removed. New arrays and collections are built in the model through
 * `_model`. Their view models come from `_vmFactory` and are placed on the surface at a drop
 * point. Deletion works in stages: collect the selected items, filter out devices that may not be
 * removed, and clear EQ and grouping through `_deleteContainer`. Only then do the base surface
 * routines run. Memento conversion feeds copy and paste into the undo `Caretaker`. Key-based
 * lookups map models back to their view models.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Controls.ViewModels;
using Foundation;
using Foundation.Events;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation.Interfaces.Venue;
using Foundation.Network.ViewModel;
using PMComponents.Dialogs.SpeakerTuning;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Storage.Interfaces;
using Storage.ViewModels;
using Utilities;
using Utilities.Interfaces;
using Utilities.RoomConfigConversion;
using Utilities.ViewModels;
using WPFCommon;
using General = Utilities.General;
using Geometry = System.Windows.Media.Geometry;
using PMComponents;
using PMComponents.Helper;
using PMComponents.SystemGroupFormat;
using System.Collections.Concurrent;
using TELTANEX.VALRIBEX.Storage;
using NetworkCommon.Interfaces;
using NetworkConstants.Interfaces;
using Foundation.Network;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using Venue.Dialogs;
#endregion

namespace Venue.ViewModels
{
	public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel
    {
        /// <summary>
        /// When the key is not the root collection, the existing view model is looked up and
        /// `collectionModel` and `dropPoint` are not used; the result is null if that lookup fails
        /// or finds a non-collection. Only for the root key is a new view model created and placed
        /// at the drop point.
        /// </summary>
        public ICollectionViewModel CollectionViewModel(IVenueElementKey containerKey, INodeCollection collectionModel, Point dropPoint)
        {
            if (!Equals(containerKey, NodeCollectionManager.Instance.RootNodeCollection.Key))
            {
                return Find(containerKey) as ICollectionViewModel;
            }

            var item = _vmFactory.Create(collectionModel, this) as ICollectionViewModel;
            Add(item, dropPoint);
            return item;
        }

        /// <summary>
        /// Creates one copy of the device in each array linked to the destination grid, at the
        /// position derived from the device's location hint. The copy is mirrored when the linked
        /// array's rack orientation differs from the destination's.
        /// </summary>
        public void AddDeviceToAliases(IVenueDevice device, NodeCollection collection, ushort address = 0, ParallelCreateDevices parallelCreateDevices = null)
        {
            var destinationGrid = collection as CircuitableGriddedNodeCollection;

            // `GetHouseOrientation` returns None for a null or non-grid argument, so calling it
            // before the null check below cannot fail.
            var houseOrientation = GetHouseOrientation(destinationGrid);

            // Does nothing when the collection is not a circuitable grid or has no linked arrays.
            if (destinationGrid == null || destinationGrid.GetLinkedArrays().Count == 0)
            {
                return;
            }

            foreach (var gridCollection in destinationGrid.GetLinkedArrays())
            {
                var venueData = VenueDataHelpers.Populate(gridCollection, device.LocationHint,
                    GetHouseOrientation(gridCollection) != houseOrientation);

                // The view model is created before the device is added to the linked grid.
                var newDevice = _model.CreateAndInsertDevice(device.ProductInfo, gridCollection.Key, venueData.ContainerPosition, address, parallelCreateDevices: parallelCreateDevices);
                _vmFactory.Create(newDevice, this);
                gridCollection.Add(newDevice);

                // A nonzero address is handed out in sequence. With address 5 the first copy gets
                // 5 and the next gets 6, unless 6 already conflicts; then it and every later copy
                // get 0, because 0 is never incremented.
                if (address != 0)
                {
                    address++;
                    if (NodeCollectionManager.Instance.DoesAddressConflictExist(new List<ushort> { address }))
                    {
                        address = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Only a `CircuitableGriddedNodeCollection` carries a rack orientation; every other item
        /// yields None.
        /// </summary>
        private static HouseOrientation GetHouseOrientation(IVenueItem item)
        {
            var houseOrientation = HouseOrientation.None; // "Default": no particular side

            var modelGrid = item as CircuitableGriddedNodeCollection;
            if (modelGrid != null)
            {
                houseOrientation = modelGrid.AssociatedRackOrientation;
            }

            return houseOrientation;
        }

        /// <summary>
        /// For an array model, `InvertYAxis` with `IsStackedOnEnd` gives MirroredHorizontal, and
        /// `InvertYAxis` alone gives MirroredVertical. An array with neither flag gives AboveArray,
        /// and one stacked on end without inversion gives Unknown. A distributed fill maps to its
        /// own kind, and anything else is Unknown.
        /// </summary>
        private static SpeakerContainers GetModelContainer(IVenueItem vi)
        {
            var pmArrayModel = vi as PMArrayModel ;
            if (pmArrayModel != null)
            {
                if (pmArrayModel.InvertYAxis)
                {
                    return pmArrayModel.IsStackedOnEnd
                               ? SpeakerContainers.MirroredHorizontal
                               : SpeakerContainers.MirroredVertical;
                }
                return pmArrayModel.IsStackedOnEnd
                           ? SpeakerContainers.Unknown
                           : SpeakerContainers.AboveArray;
            }

            var distributedFill = vi as DistributedFill ;
            if (distributedFill != null)
            {
                return SpeakerContainers.DistributedFill;
            }

            return SpeakerContainers.Unknown;
        }

        /// <summary>
        /// Returns the new array model, not its view model; the view model is created and placed at
        /// `dropPoint` as a side effect.
        /// </summary>
        public INodeCollection DoAddStack(string name, Point dropPoint, IVenueElementKey containerKey, SpeakerContainers speakerContainers, bool isRepeatingArray = false)
        {
            if (_collectionFactory != null)
            {
                _collectionFactory.SpeakerContainers = speakerContainers;
            }

            // SpeakerContainers is set on the factory before CreateAndAdd so the new array is built
            // with that container type (the factory reads and spends it for a PMArray). Without a
            // factory the call still creates the array.
            var item = _model.CreateAndAdd(DeviceContainerType.PMArray, containerKey: containerKey, name: name, repeated: isRepeatingArray);
            IVenueObject stackVm = _vmFactory.Create(item, this);
            Add(stackVm, dropPoint);

            return item;
        }

        /// <summary>
        /// Appends straight to `Items` without going through `Add(item, point)` as the other
        /// creation paths do.
        /// </summary>
        public void AddControl(IVenueObject obj, Point location = new Point())
        {
            Items.Add(obj);
        }

        /// <summary>
        /// Only items that carry a venue element key reach the undo command. The command is
        /// registered with the `Caretaker` before it executes. Any exception is reported and logged
        /// and turns into a false result.
        /// </summary>
        private bool MoveDevicesToNewContainer(IEnumerable<IMovable> items, Point dropPoint)
        {

            var movableCollection = items.OfType<IHaveKey<IVenueElementKey>>().ToList();
            try
            {
                Caretaker.Instance.IsAutoCompositing = true;
                var command = new UndoMoveDevicesToNewContainer(_model, this, LayerKey, movableCollection, dropPoint);
                Caretaker.Instance.Add(command);
                return command.Execute();
            }
            catch (Exception ex)
            {
                ExceptionTracker.Send(ex);
                TelnetLog.Fail(ex.ToString());
                return false;
            }
            finally
            {
                // Reset in `finally` so auto-compositing is switched off again even when `Execute`
                // throws.
                Caretaker.Instance.IsAutoCompositing = false;
            }
        }

        /// <summary>
        /// Disposing the wait-cursor object is what releases it; null is accepted so callers can
        /// pass one that was never created.
        /// </summary>
        private void DisableWaitCursor(DisablingWindowWaitCursor disableWindow)
        {
            if (disableWindow != null)
            {
                disableWindow.Dispose();
            }
        }

        //This method will handle all ribbon property change notification
        //For any Type related propery change add here
        public void NotifyRibbonButtons()
        {
            NotifyOfPropertyChange(() => CanDisconnectChannels);
            NotifyOfPropertyChange(() => CanOpenAddAmplifiers);
            NotifyOfPropertyChange(() => CanAmplifySelection);
            NotifyOfPropertyChange(() => CanSetSpeakerTunings);
            NotifyOfPropertyChange(() => CanGoOnline);
            NotifyOfPropertyChange(() => ShowBandpasses);
            NotifyOfPropertyChange(() => IsDeleteVisible);
            // The rack-related group and the online control modes are refreshed as part of the
            // full ribbon refresh.
            NotifyChangeLocateRackRibbonSelection();
            NotifyOnlineControlModes();
        }
        
        /// <summary>
        /// Kept separate so the container-name, locate and rack-group buttons can be refreshed
        /// alone, for example after a selection change.
        /// </summary>
        public void NotifyChangeLocateRackRibbonSelection()
        {
            NotifyOfPropertyChange(() => CanChangeContainerName);
            NotifyOfPropertyChange(() => CanLocateDevices);
            NotifyOfPropertyChange(() => CanClearRackGroups);
        }

        /// <summary>
        /// The move happens only when the target parent exists in the model and differs from the
        /// model's current parent. A model with no parent is never moved.
        /// </summary>
        private void MoveToContainer(INodeCollection model, IVenueElementKey parentKey, Point dropPoint)
        {
            var parentExitsInModel = parentKey != null && _model.Find(parentKey) != null;
            var haveNewParent = model != null && model.Parent != null && !model.Parent.Key.Equals(parentKey);
            if (parentExitsInModel && haveNewParent)
            {
                _model.MoveToContainer(model.Key, parentKey, dropPoint.ToDrawingPoint());
            }
        }

        /// <summary>
        /// Deletes the current selection after confirmation. Non-rack items are handled first, then
        /// racks; a failure while clearing EQ and grouping in either stage aborts before anything
        /// is removed by the base class.
        /// </summary>
        public override void Delete()
        {
            List<IVenueObject> itemsToDelete = new List<IVenueObject>();
            // Collects selected top-level items plus selected children of containers; a selected
            // container and its selected children can both end up in the list.
            foreach (IVenueObject vm in Items)
            {
                if (vm.IsSelected)
                {
                    itemsToDelete.Add(vm);
                }

                IContainerViewModel container = vm as IContainerViewModel;
                if (container != null)
                {
                    foreach (IContainerChild item in container.Children)
                    {
                        ISelectable selectedItem = item as ISelectable;
                        if (selectedItem != null && selectedItem.IsSelected)
                        {
                            itemsToDelete.Add(item as IVenueObject);
                        }
                    }
                }

            }            
            
            bool confirmDeletion = false;
            List<IVenueObject> items = new List<IVenueObject>();
            // Devices that `CanRemoveDevice` rejects are dropped here, while every non-device item
            // is kept; `confirmDeletion` ends up true exactly when `items` is not empty.
            foreach (var vm in itemsToDelete)
            {
                IDeviceViewModel device = vm as IDeviceViewModel;
                if (device != null)
                {
                    IVenueDevice model = device.Model;
                    if (CanRemoveDevice(model))
                    {
                        items.Add(vm);
                        confirmDeletion = true;
                    }
                }
                else
                {
                    items.Add(vm);
                    confirmDeletion = true;
                }
            }
            if (confirmDeletion)
            {
                // Answering No cancels the whole delete. When nothing survived the filter no
                // dialog is shown, and execution still reaches `base.Delete()`.
                if (WPFMessageBox.Show("Delete Selected Items", "Delete operation cannot be undone.\nContinue?",
                    WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question) == WPFMessageBoxResult.No)
                {
                    return;
                }
            }

            // Racks are split off because they go through `RemoveEQandGroupingFromElements` with a
            // different third argument.
            List<IVenueObject> racks = items.Where(o => o is ICustomRackViewModel || o is IPMVRackViewModel).ToList();
            List<IVenueObject> filteredItems = items.Except(racks).ToList();

            if (filteredItems.Count > 0)
            {
                // The configuration event and the list of affected amplifier devices are built
                // before EQ and grouping are removed. The speaker models still hold their
                // associated bandpasses at that point.
                SGFConfigurationChangedEvent sgfConfigChangedEvent = new SGFConfigurationChangedEvent( filteredItems.ToArray() );
                // For each speaker collection being deleted, takes its associated bandpasses, maps
                // each to the owning rack device key, and removes duplicates.
                List<IVenueElementKey> deletedSpeakers = filteredItems.OfType<SpeakerCollectionBaseViewModel>()
                       .SelectMany(item => item.CircuitGridModel.AllBandpasses).Where(bandpass => bandpass.IsAssociated)
                       .Select(bandpass => (bandpass.AssociatedBandpass as RackBandpass).DeviceKey).Distinct().ToList();

                if (_deleteContainer.RemoveEQandGroupingFromElements(filteredItems, this))
                {
                    // The event is published only when it resolved at least one identity.
                    if (sgfConfigChangedEvent.Identities != null && sgfConfigChangedEvent.Identities.Any())
                    {
                        _events.Publish(sgfConfigChangedEvent);
                    }

                    // Re-caches the EQ mapping from the bandpasses that remain, then raises the
                    // amplify event for the devices that lost speakers.
                    _cacheManager.CacheEQMapping(GetAllBandpasses(), EQTuningPanelViewModel.GroupEQMapping);
                    RaisePMAmplifyEvent(deletedSpeakers);
                }
                else
                {
                    return;
                }
            }

            if (racks.Count > 0)
            {
                if (!_deleteContainer.RemoveEQandGroupingFromElements(racks, this, false))
                {
                    return;
                }
            }
            // Notifications run only after the base deletion has completed.
            base.Delete();

            NotifyOfPropertyChange(() => CanSetSpeakerTunings);
            NotifyOfPropertyChange(() => CanGoOnline);
            NotifyRibbonButtons();
        }

        /// <summary>
        /// Removes the view model, and by default its children and its model, from the surface.
        /// Children are removed with the default arguments, so their models are removed even when
        /// `removeModel` is false for the parent.
        /// </summary>
        public void Remove(IVenueObject viewModel, bool removeChildren = true, bool removeModel = true)
        {
            if (removeChildren)
            {
                ICollectionViewModel childContainer = viewModel as ICollectionViewModel;
                if (childContainer != null)
                {
                    List<IVenueObject> children = new List<IVenueObject>(childContainer.Items);

                    // Iterates a copied list in reverse because each nested `Remove` changes the
                    // container's own `Items`.
                    for (int i = children.Count - 1; i >= 0; i--)
                    {
                        IVenueObject child = children[i];

                        // Remove each child from the view model & model, if it is a node collection.
                        Remove(child);
                    }
                }
            }

            // Unselect this item to fire the text tool & stuff. Only unselect this item. Otherwise, it will generate endless loop.
            UnselectOnly(viewModel);

            // If we want to remove the model, do it here.
            if (removeModel)
            {
                // The remove method also removes from nested collection, parent collection, etc
                _model.Remove(viewModel.Key);
            }

            // Release the view model so the factory doesn't track it for updated. + More
            _vmFactory.Release(viewModel);

            // Remove the view model from this collection.
            Items.Remove(viewModel);

            // This is important because the Dispose method calls the "Dispose" method
            // in all child objects/device listener tuples. This allows unregistering from
            // sources and avoiding large memory leaks. In general, if you don't want an object
            // to live forever, you need to type IDisposable and have Dispose() functionality, and
            // CALL Dispose().
            viewModel.Dispose();

            // The base class receives a view model that has already left `Items` and been
            // disposed.
            base.Remove(viewModel);
        }

        /// <summary>
        /// Builds the fit rectangle from the rendered size of each item's canvas element. Only
        /// elements whose `DataContext` is a node-collection view model are matched, so items
        /// without such an element add no box.
        /// </summary>
        protected override Rect GetContentBoundingBox()
        {
            IEnumerable<IVenueObject> items = GetItemsToFit();

            var boundingBoxes = new List<Rect>();

            foreach (var item in items)
            {
                foreach (var child in _canvas.Children)
                {
                    var element = child as FrameworkElement;
                    if (element == null)
                    {
                        continue;
                    }

                    var vm = element.DataContext as VenueItemViewModel<INodeCollection>;
                    if (vm == null)
                        continue;

                    if (item.Key.Equals(vm.Key))
                    {
                        // Do the bounding box calculation
                        element.UpdateLayout();
                        boundingBoxes.Add(new Rect(item.Location, new Size(element.ActualWidth, element.ActualHeight)));
                        break;
                    }
                }
            }

            return VenueExtensions.GetBoundingBox(boundingBoxes);
        }

        /// <summary>
        /// The room check must come before the collection check. Rooms are handled as collections
        /// elsewhere, and reversing the order would send rooms through `UndoRemoveCollection`.
        /// Rooms and collections go through recorded undo commands. Simple objects are removed only
        /// from the surface, and anything else is removed fully without undo.
        /// </summary>
        protected void RemoveWithUndo(IVenueObject viewModel)
        {
            var roomViewModel = viewModel as IRoomViewModel;
            if (viewModel is IRoomViewModel)
            {
                Caretaker.Instance.ExecuteAdd(new UndoRemoveRoom((IRoomModel)roomViewModel.Model, viewModel.Key, this));
            }
            else if (viewModel is ICollectionViewModel)
            {
                Caretaker.Instance.ExecuteAdd(new UndoRemoveCollection(viewModel.Key, viewModel.Location, this));
            }
            else if (viewModel is ISimpleObject)
            {
                base.Remove(viewModel);
            }
            else
            {
                Remove(viewModel);
            }
        }

        /// <summary>
        /// Public removal asks for deletion verification; `RemoveElementsWithoutVerification`
        /// passes false instead.
        /// </summary>
        public override void RemoveElements(List<IVenueObject> elements)
        {
            RemoveElements(elements, true);
        }

        public void RemoveElementsWithoutVerification(List<IVenueObject> elements)
        {
            RemoveElements(elements, false);
        }
        /// <summary>
        /// Expands each element with its container children. Child devices that `CanRemoveDevice`
        /// rejects are skipped, while other children, including devices with no model, are always
        /// added. `base.RemoveElements` runs whatever `RemoveEQandGroupingFromElements` returns.
        /// </summary>
        private void RemoveElements(List<IVenueObject> elements, bool verifyDeletion)
        {
            List<IVenueObject> items = new List<IVenueObject>();
            foreach (IVenueObject element in elements)
            {
                items.Add(element);
                IContainerViewModel container = element as IContainerViewModel;

                if (container != null)
                {
                    foreach (IContainerChild child in container.Children)
                    {
                        IDeviceViewModel device = child as IDeviceViewModel;
                        if (device != null && device.Model != null)
                        {
                            IVenueDevice model = device.Model;

                            if (model != null && CanRemoveDevice(model))
                            {
                                items.Add(child as IVenueObject);
                            }
                        }
                        else
                        {
                            items.Add(child as IVenueObject);
                        }
                    }
                }
            }
            _deleteContainer.RemoveEQandGroupingFromElements(items, this, true, verifyDeletion);
            base.RemoveElements(items);
            items.Clear();
            NotifyOfPropertyChange(() => CanSetSpeakerTunings);
        }

        /// <summary>
        /// Searches only top-level items; `SingleOrDefault` throws if two root items share the key.
        /// </summary>
        public IVenueObject FindAtRoot(IVenueElementKey key)
        {
            return Items.SingleOrDefault(vm => vm.Key.Equals(key));
        }

        /// <summary>
        /// Depth-first, pre-order search through `VenueObjectChildren`; the first match wins. A
        /// null key or list yields null, and null entries are skipped.
        /// </summary>
        private IVenueObject FindItem(IVenueElementKey key, IEnumerable<IVenueObject> items)
        {
            if (key == null || items == null)
            {
                return null;
            }

            foreach (var item in items)
            {
                if (item != null && item.Key.Equals(key))
                {
                    return item;
                }
                var container = item as IHaveVenueObjectChildren;
                if (container != null)
                {
                    var found = FindItem(key, container.VenueObjectChildren);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        #region Model Serialization Actions

        /// <summary>
        /// Devices become node mementos. Collections become room mementos when they are rooms and
        /// collection mementos otherwise. Anything else falls back to the base serialization.
        /// </summary>
        protected override ISerializable GetModel(IVenueObject viewModel)
        {
            if (viewModel is IDeviceViewModel device)
            {
                return new NodeMemento(device.Model);
            }

            if (viewModel is ICollectionViewModel collection)
            {
                return collection is IRoomViewModel 
                    ? new RoomMemento(collection.Model) 
                    : new CollectionMemento(collection.Model);
            }

            return base.GetModel(viewModel);
        }

        protected override IVenueObject MakeViewModel(ISerializable m)
        {
            IVenueObject vm;

            // Device mementos are rebuilt through an undo command so the creation is recorded and
            // can be undone.
            if (m is INodeMemento nodeMemento)
            {
                var undo = new UndoMakeDeviceFromMemento(this, nodeMemento);
                Caretaker.Instance.ExecuteAdd(undo);   // Undo will create the API and add it to the collection.
                vm = undo.VenueObjectViewModel;
                undo.VenueObjectViewModel = null;   // Clear cache because this class will be cached.
            }
            else if (m is ICollectionMemento collectionMemento)
            {
                // `Initialize` must run before `GetState`, or the collection cannot be rebuilt
                // against this venue.
                collectionMemento.Initialize(_model); // To revive the collection model, we need the venue model
                INodeCollection collection = (INodeCollection)collectionMemento.GetState();
                Point location = new Point(collection.LocationHint.X, collection.LocationHint.Y);
                MoveToActiveLayerAndAddUndo(collection, location);    // PMVenue move collection to the new active layer
                vm = _vmFactory.Create(collection, this);  // The PM version will create the right type of VM, depending on what the model is
                // Child view models are made after the parent's view model exists.
                MakeChildViewModels(collectionMemento, collection);
            }
            else
            {
                vm = base.MakeViewModel(m);
            }

            return vm;
        }

        #endregion

        /// <summary>
        /// With no active layer every item counts as active. Otherwise the layer's models are
        /// mapped to their view models, and models without a view model are dropped.
        /// </summary>
        protected override IEnumerable<IVenueObject> GetActiveLayerItems()
        {
            ILayer activeLayer = _layerConductor.ActiveItem;

            if (activeLayer == null)
            {
                return Items;
            }

            return GetViewModelForModels(activeLayer.Items);
        }

        /// <summary>
        /// Matches by key with a linear scan of `Items` per model, keeping the layer's order. The
        /// result is materialized so later changes to `Items` do not alter it.
        /// </summary>
        private IEnumerable<IVenueObject> GetViewModelForModels(IEnumerable<IVenueItem> models)
        {
            return models.Select(model => Items.FirstOrDefault(x => x.Key.Equals(model.Key)))
                .Where(vm => vm != null).ToList();
        }       
    }
}
