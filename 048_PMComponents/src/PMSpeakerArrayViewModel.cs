/*
 * Keeps a speaker array's cell layout in step with the venue model by listening to node events. An
 * add or a move touching the array rebuilds the cells and circuiting. A removal first releases and
 * drops the matching view model. Drags from a toolbox add new products at the end of the first
 * column. Drags of devices already on the surface are handed to the presenter to be moved in, and
 * the resulting node events drive the relayout. Dispose unsubscribes from these events before
 * disposing the contained device view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents
{
    /// <summary>
    /// View model of a speaker array (line array or stack) on the venue surface. It follows the
    /// venue's node events: a box added to, removed from or moved within the array lays its cells
    /// out again.
    /// </summary>
    public class PMSpeakerArrayViewModel : SpeakerCollectionBaseViewModel
    {
        /// <summary>
        /// Kept so Dispose can unsubscribe the same three handlers.
        /// </summary>
        private readonly INodeEvents _nodeEvents;

        public PMSpeakerArrayViewModel(INodeCollection model, VenueViewPresenter presenter, ISurface parent, IVenueModel venueModel, IPMVenueViewModelFactory viewModelFactory, IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory, IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, INodeEvents nodeEvents, ProductInfoCollection prodInfo, IDiscoveryManager dm, IAssociateAmpsUtility associateAmpsUtility, IArrayConfigViewModelFactory arrayConfigVMFactory)
            : base(model, presenter, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm, associateAmpsUtility, arrayConfigVMFactory)
        {
            _nodeEvents = nodeEvents;
            // Added items go to NodeEvents_ElementChanged, which relays out only if the grid model
            // already places the item in this array.
            _nodeEvents.ElementAdded += NodeEvents_ElementChanged;
            _nodeEvents.ElementRemoved += NodeEvents_ElementRemoved;
            _nodeEvents.ElementMoved += NodeEvents_ElementMoved;
            // Runs once at construction, so the cells exist before any node event arrives.
            PopulateCells();
        }

        public IPMVenueViewModel Surface
        {
            // Null when the parent is not an IPMVenueViewModel; DropItems checks this before
            // adding products.
            get { return _parent as IPMVenueViewModel; }
        }

        public HouseOrientation ArrayHouseOrientation
        {
            get { return AssociatedRackOrientation; }
        }

        public bool IsStackedOnEnd
        {
            get { return CircuitGridModel.IsStackedOnEnd; }
        }

        /// <summary>The view the array is drawn with: an array stacked on end lies horizontally.</summary>
        public string DisplayState
        {
            get { return IsStackedOnEnd ? "HorizontalArray" : "VerticalArray"; }
        }

        public Transform StackedOnEndTransformInverse
        {
            // Null when the inverse is not a MatrixTransform.
            get { return StackedOnEndTransform.Inverse as MatrixTransform; }
        }

        #region Node events
        /// <summary>
        /// An item belongs here exactly when the grid model can give it a column and row; the
        /// position itself is discarded.
        /// </summary>
        private bool IsInThisArray(IVenueItem item)
        {
            int column, row;
            return item != null && CircuitGridModel.TryGetItemPosition(item, out column, out row);
        }

        private void NodeEvents_ElementChanged(IVenueItem item)
        {
            if (IsInThisArray(item))
            {
                RelayoutCells();
            }
        }

        private void NodeEvents_ElementRemoved(IVenueItem item)
        {
            // Matched by key because the event carries the model item, not a view model; an item
            // with no view model here is ignored.
            var viewModel = _items.FirstOrDefault(o => o.Key.Equals(item.Key));
            if (viewModel == null)
            {
                return;
            }
            _viewModelFactory.Release(viewModel);
            _items.Remove(viewModel);
            RelayoutCells();
        }

        private void NodeEvents_ElementMoved(IVenueItem item, IVenueElementKey from, IVenueElementKey to, System.Drawing.Point position)
        {
            // A move between two other containers is ignored. A move out of this array (from is
            // this key, to is not) is treated as a removal. A move into or within this array only
            // relays out.
            if (Key.Equals(from) || Key.Equals(to))
            {
                if (!Key.Equals(to))
                {
                    NodeEvents_ElementRemoved(item);
                    return;
                }
                RelayoutCells();
            }
        }

        private void RelayoutCells()
        {
            PopulateCells();
            UpdateCellCircuiting();
            // A rebuild can change the box count, so emptiness and the shown product name are
            // re-announced.
            NotifyOfPropertyChange(() => IsEmpty);
            NotifyOfPropertyChange(() => ProductName);
        }
        #endregion

        #region View events
        public void SpeakerArray_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateCellCircuiting();
        }

        private bool CanAdd(IDataObject dataObject)
        {
            List<IProductInfo> products = VenueContainerModel.GetProductInfo(dataObject);
            // An empty product list refuses the drop, as does any single product this array cannot
            // take.
            return products.Count > 0 && products.TrueForAll(product => CanAdd(product));
        }

        public void SpeakerArrayDragOver(FrameworkElement view, DragEventArgs e)
        {
            // The base DragOver gets the first chance. This array decides the effect only when the
            // base does not handle it.
            if (!DragOver(view, e))
            {
                var wrapper = e.Data.GetData(typeof(DragDropWrapper).ToString()) as DragDropWrapper;
                if (wrapper != null)
                {
                    // Wrapped items that are not device views are skipped, so a wrapper without
                    // any still yields Move, because All over nothing is true.
                    bool allAllowed = wrapper.Items.Select(i => i.SourceElement as IDeviceView).Where(v => v != null)
                                             .All(v => CircuitGridModel.CanAdd(v.DeviceViewModel.Model));
                    e.Effects = allAllowed ? DragDropEffects.Move : DragDropEffects.None;
                }
                else
                {
                    e.Effects = CanAdd(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
                }
            }
            // Always marked handled, so the surface underneath does not also act on the drag.
            e.Handled = true;
        }

        public void SpeakerArray_DragLeave(FrameworkElement view, DragEventArgs e)
        {
            RefreshView();
            e.Handled = true;
        }

        /// <summary>
        /// Products dropped from a toolbox are added below the first stack; boxes dragged from
        /// elsewhere on the surface are moved into the array.
        /// </summary>
        public void DropItems(DragDropWrapper wrapper, DragEventArgs e)
        {
            if (wrapper == null)
            {
                if (CanAdd(e.Data) && Surface != null)
                {
                    // Column 0, row equal to the first column's slot count, so a column of 3 slots
                    // gets the new products from row 3 on.
                    Surface.AddDroppedItem(e.Data, Key, new Point(0, GetSlotCount(0)));
                }
                e.Handled = true;
                return;
            }

            var devices = new List<IDeviceViewModel>();
            foreach (var item in wrapper.Items)
            {
                var deviceView = item.SourceElement as IDeviceView;
                // Devices already in this array are skipped, so dragging within the array moves
                // nothing here.
                if (deviceView != null && !ContainedDeviceVMs.Contains(deviceView.DeviceViewModel))
                {
                    devices.Add(deviceView.DeviceViewModel);
                }
            }
            if (devices.Count > 0)
            {
                // The presenter performs the move; the node events it causes then relay out the
                // cells.
                _presenter.MoveElementsToCollection(devices, CircuitGridModel);
            }
            e.Handled = true;
        }
        #endregion

        public override void Dispose()
        {
            // Unsubscribed first, so no node event reaches this view model while its devices are
            // being disposed.
            _nodeEvents.ElementAdded -= NodeEvents_ElementChanged;
            _nodeEvents.ElementRemoved -= NodeEvents_ElementRemoved;
            _nodeEvents.ElementMoved -= NodeEvents_ElementMoved;
            foreach (var item in ContainedDeviceVMs.OfType<IDisposable>())
            {
                item.Dispose();
            }
            base.Dispose();
        }
    }
}
