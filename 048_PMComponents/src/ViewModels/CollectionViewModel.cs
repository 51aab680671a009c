using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// A venue collection on the surface that products are added to by position (the racks):
    /// each added device goes into the collection's model and gets its view model among Items.
    /// </summary>
    public class CollectionViewModel : ContainerPanelViewModel, ICollectionViewModel
    {
        private bool _isVisible = true;

        public CollectionViewModel(INodeCollection model, ISurface parent, IVenueModel venueModel, IVenueViewModelFactory viewModelFactory, IEventAggregator events,
            IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory,
            IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory,
            INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm)
            : base(model, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory,
                  masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
        }

        public IVenueDisplayOptions DisplayOptions
        {
            get { return _parent as IVenueDisplayOptions; }
        }

        public DeviceContainerType ContainerType
        {
            get { return Model.ContainerType; }
        }

        IVenueItem IVenueObject.Model
        {
            get { return Model; }
        }

        public Rect ExtendedRectangleBounds
        {
            get { return RectangleBounds; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        IEnumerable<IVenueObject> ICollectionViewModel.Items
        {
            get { return Items; }
        }

        /// <summary>
        /// Rack products may go in (AssociateAmpsUtility and UserRackBuilder mark container-less
        /// products as Rack products before adding them).
        /// </summary>
        public virtual bool CanAdd(IProductInfo productInfo)
        {
            return productInfo.ContainerType == DeviceContainerType.Rack || productInfo.ContainerType == DeviceContainerType.VRack;
        }

        /// <summary>A device tile may go in when its kind of device is a rack product.</summary>
        public virtual bool CanAdd(IVenueObject item)
        {
            var device = item as IDeviceViewModel;
            return device != null && (device.ContainerType == DeviceContainerType.Rack || device.ContainerType == DeviceContainerType.VRack);
        }

        /// <summary>
        /// Adds item.Quantity devices of the product, one row below the other from location,
        /// taking devices already built in parallelCreateDevices when given. False when a device
        /// could not be created.
        /// </summary>
        public virtual bool AddProducts(QuantityItem<IProductInfo> item, bool isCopy, ref IDeviceCreationSettings creationSettings, System.Drawing.Point location, ParallelCreateDevices parallelCreateDevices = null)
        {
            for (int i = 0; i < item.Quantity; i++)
            {
                var device = _venueModel.CreateAndInsertDevice(item.Data, Model.Key, new System.Drawing.Point(location.X, location.Y + i),
                    creationSettings: creationSettings, parallelCreateDevices: parallelCreateDevices);
                if (device == null)
                    return false;
                _items.Add(_viewModelFactory.Create(device, _parent));
            }
            return true;
        }
    }
}
