/*
 * Presents a rack model as a container panel on the venue surface, handing its items, rows,
 * selection and size to an inner VRackViewModel that the view-model factory builds from the same
 * model. Property changes raised by the inner view model are raised again here under the same
 * name, so bindings to this panel follow it. State-machine mode changes refresh the bandpass and
 * wiring-mode flags, and a paste amplification event refreshes the loaded view and re-measures it.
 * On dispose the inner view model is unhooked, released to the factory and disposed before the
 * base cleanup runs.
 */
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.Support;
using PMComponents.ViewModels;
using Storage.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using Utilities.ViewModels;
using Venue.Support;
using Venue.Views;

namespace Venue.ViewModels
{
    public class PMVRackViewModel : ContainerPanelViewModel, IRackOrSpeakerCollectionViewModel, IPMVRackViewModel, IHandle<PMAmplifyEvent>, IDoubleClickAction
    {
        /// <summary>
        /// Fixed pixel height added to the summed row heights when the bounds are computed.
        /// </summary>
        private const int VRackUnitHeight = 343;
        private VRackViewModel _vrack;
        private readonly PMVenueViewModel _surface;
        private PMVRackView _view;
        /// <summary>
        /// Yields null when the model lacks the interface, so StackCount, GetSlotCount and
        /// TryGetItemPosition depend on the model type the constructor asserts.
        /// </summary>
        private IGriddedNodeCollection GriddedModel => Model as IGriddedNodeCollection;
        public VRackViewModel VRack
        {
            get => _vrack;
            set
            {
                _vrack = value;
                NotifyOfPropertyChange(() => VRack);
            }
        }

        public PMVenueViewModel Surface => _surface;

        public ushort StackCount => GriddedModel.ColumnCount;

        [Browsable(false)]
        public override Size FrameSize => new Size(74, 74);
        
        public double UnitWidth => VRack.UnitWidth;
        /// <summary>
        /// True only in Configure mode while DeviceReceive is not active; the constructor
        /// subscribes to both modes so that Handle can re-raise this flag when either one changes.
        /// </summary>
        public bool ShowBandpasses => _stateMachine.IsInMode(PMDeviceMode.Configure) && !_stateMachine.IsInMode(PMOnlineControl.DeviceReceive);

        public bool ShowWiringModes => true;

        [Browsable(false)]
        public override Rect RectangleBounds
        {
            get
            {
                // The frame is added on both sides: with UnitWidth 400 the width is 400 + 74 × 2 =
                // 548, and rows of 1 and 2 height units give a height of 343 + 148 + 3 ×
                // RackViewModel.UnitHeight.
                var width = UnitWidth + FrameSize.Width * 2;
                var height = VRackUnitHeight + FrameSize.Height * 2 + VRack.Rows.Sum(row => row.HeightUnits * RackViewModel.UnitHeight);
                return new Rect(Location, new Size(width,height));
            }
        }

        public List<IVenueObject> ContainedDeviceVMs
        {
            get
            {
                // Returns an empty list rather than null; otherwise ToList gives a separate list,
                // so callers never change VRack.Items through it.
                if (VRack == null || VRack.Items == null)
                {
                    return new List<IVenueObject>();
                }
                return VRack.Items.ToList();
            }
        }

        [Browsable(false)]
        public bool CanDoubleClickNonSelectable => false;

        [Browsable(false)]
        public override BindableCollection<IVenueObject> Items
        {
            get
            {
                // Until VRack is assigned, the base class collection is served instead.
                if (VRack == null)
                {
                    return _items;
                }
                return VRack.Items;
            }
        }

        public override bool IsSelected
        {
            get
            {
                // Reading pulls VRack's selection into the base flag, so the base state always
                // matches the inner rack after a get.
                if (base.IsSelected != VRack.IsSelected)
                    base.IsSelected = VRack.IsSelected;
                return base.IsSelected;
            }
            set
            {
                if (VRack == null)
                {
                    base.IsSelected = value;
                }
                else
                {
                    // When the values differ, both are set together; when VRack already holds the
                    // value, only the base flag is brought in line.
                    if (VRack.IsSelected != value)
                        VRack.IsSelected = base.IsSelected = value;
                    else
                    {
                        if (base.IsSelected != VRack.IsSelected)
                            base.IsSelected = VRack.IsSelected;
                    }
                }
            }
        }

        protected override bool IsMatchDevicesMode => _stateMachine.IsInMode(PMOnlineControl.VSend);

        public IPMCircuitModel CircuitModel => Model as IPMCircuitModel;
        public bool CircuitingChanged => CircuitModel.CircuitingChanged;

        public PMVRackViewModel(INodeCollection model, ISurface parent, IVenueModel venueModel, IPMVenueViewModelFactory viewModelFactory, IEventAggregator events, IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory, IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory, INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm) 
            : base(model, parent, venueModel, viewModelFactory, events, 
                  ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
            TelnetLog.Assert(model is PMRackModel);
            TelnetLog.Assert(model is IGriddedNodeCollection);
            TelnetLog.Assert(model is IPMCircuitModel);
            // Assigned through the property so a change notification is raised, and before the
            // handler is attached so that this first assignment is not forwarded.
            VRack = (VRackViewModel)viewModelFactory.CreateTalvato(model, parent);
            _surface = _parent as PMVenueViewModel;
            VRack.PropertyChanged += VRack_PropertyChanged;

            _stateMachine.Subscribe(this, PMDeviceMode.Configure);
            _stateMachine.Subscribe(this, PMOnlineControl.DeviceReceive);
            // Raised once here so views see the flag's starting value before any mode change
            // arrives.
            NotifyOfPropertyChange(() => ShowBandpasses);
        }

        public PMRackModel RackModel => Model as PMRackModel;

        public BindableCollection<RackRowViewModel> Rows
        {
            get
            {
                // Guards on Items being null rather than Rows, and returns a new empty collection
                // in that case.
                if (VRack == null || VRack.Items == null)
                {
                    return new BindableCollection<RackRowViewModel>();
                }
                return VRack.Rows;
            }
        }

        public override void Dispose()
        {
            if (_vrack != null)
            {
                // Unhooked before disposal so that changes raised while the inner view model is
                // torn down are not forwarded.
                VRack.PropertyChanged -= VRack_PropertyChanged;
                _viewModelFactory.Release(_vrack);
                _vrack.Dispose();
            }
            base.Dispose();
        }

        private void VRack_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(e.PropertyName);
        }

        public override void Handle(IModeChangedMessage message)
        {
            NotifyOfPropertyChange(() => ShowBandpasses);
            NotifyOfPropertyChange(() => ShowWiringModes);
            base.Handle(message);
        }

        public void Handle(PMAmplifyEvent message)
        {
            // Only the Paste state triggers a refresh; null messages and other states are ignored.
            if (message != null && message.State == AmplificationState.Paste)
                RefreshView(_view);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Kept for RefreshView; if the view is not a PMVRackView, the field is null and the
            // bounds are left unchanged.
            _view = view as PMVRackView;
            if (_view != null)
                ActualRectangleBounds = new Rect(new Size(_view.ActualWidth, _view.ActualHeight));
        }

        private void RefreshView(PMVRackView cvv)
        {
            if (cvv != null && cvv.ccv !=null)
                cvv.ccv.Refresh();
            if (_view != null) ActualRectangleBounds = new Rect(new Size(_view.ActualWidth, _view.ActualHeight));
        }

        public int GetSlotCount(int column)
        {
            return GriddedModel.GetRowCount(column);
        }

        public void OnRackLoaded(object sender, RoutedEventArgs e)
        {
            // ContainerLoaded is called even when the sender is not a FrameworkElement, in which
            // case it receives null.
            var fe = sender as FrameworkElement;
            if (fe != null)
            {
                ActualRectangleBounds = new Rect(new Size(fe.ActualWidth, fe.ActualHeight));
            }
            ContainerLoaded(fe, null);
        }

        /// <summary>
        /// The model overwrites the ref arguments whether or not the item is found.
        /// </summary>
        public bool TryGetItemPosition(IVenueItem itemToFind, ref int column, ref int row, ref int position)
        {
            return GriddedModel.TryGetItemPosition(itemToFind, ref column, ref row, ref position);
        }

        public void UpdateCircuiting()
        {
            // Circuiting is recomputed from the inner rack's model through the shared static
            // helper.
            PMContainerPanelViewModelEx.UpdateCircuiting(VRack.Model);
        }

        public void HandleDoubleClick(MouseButtonEventArgs e)
        {
            // A double click opens the inner rack's container panel, and non-selectable double
            // clicks are refused through CanDoubleClickNonSelectable.
            VRack.LaunchContainerPanel();
        }
    }
}
