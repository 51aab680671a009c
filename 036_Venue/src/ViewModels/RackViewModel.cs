using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Controls;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Utilities.ViewModels;
using TELTANEX.VALRIBEX.Controls;
using Session = AccessControl.Session;

namespace Venue.ViewModels
{
    /// <summary>
    /// The view model of a rack on the venue surface: a view model per device in rack order, a
    /// row per device for the drawing, devices dropped on it (from the toolbox or the discovered
    /// devices) and the control panel of its devices.
    /// </summary>
    public class RackViewModel : CollectionViewModel
    {
        protected RackModel _model;
        protected readonly BindableCollection<object> _contextMenuItems = new BindableCollection<object>();
        protected readonly MasterPanelPresenter _masterPanelPresenter = MasterPanelPresenter.Instance;
        private readonly BindableCollection<RackRowViewModel> _rows = new BindableCollection<RackRowViewModel>();
        private bool _isVisible = true;

        public RackViewModel(INodeCollection model, ISurface parent, IVenueModel venueModel, IVenueViewModelFactory viewModelFactory, IEventAggregator events,
            IIOCardDialogFactory ioCardDialogFactory, IStateMachine stateMachine, IWpfDeviceScreenManager wpfDeviceScreenManager, INetworkSynchronizationVmFactory stateMachineViewModelFactory,
            IMasterPanelGalleryViewModel masterPanelGalleryViewModel, IWindowGovernor windowGovernor, IDeviceCount numericPad, IContainerPanelFactory containerPanelFactory,
            INodeAggregator ncm, ProductInfoCollection prodInfo, IDiscoveryManager dm)
            : base(model, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory,
                  masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, prodInfo, dm)
        {
            _model = model as RackModel;
            HiddenProperties = new List<string>();
            // The devices already in the rack, top down, before the subclass follows Items.
            if (_model != null)
                for (int row = 0; row < _model.GetRowCount(0); row++)
                {
                    IVenueItem device = _model.GetItemAtPosition(0, row);
                    if (device != null) _items.Add(_viewModelFactory.Create(device, _parent));
                }
            RebuildRows();
            _items.CollectionChanged += CollectionChanged;
        }

        /// <summary>The drawn height of one rack unit (a rack space of a custom rack).</summary>
        public static double UnitHeight
        {
            get { return 63; }
        }

        /// <summary>Properties the property grid does not show for this rack.</summary>
        public List<string> HiddenProperties { get; private set; }

        /// <summary>Whose display options (names, addresses) the rack's devices follow.</summary>
        public IVenueDisplayOptions DisplayOptionsProxy { get; set; }

        /// <summary>The devices' view models (the rack's children on the surface).</summary>
        public IEnumerable<IVenueObject> Children
        {
            get { return Items; }
        }

        /// <summary>A row per device, top down, as tall as the device's rack units.</summary>
        public BindableCollection<RackRowViewModel> Rows
        {
            get { return _rows; }
        }

        public BindableCollection<object> ContextMenuItems
        {
            get { return _contextMenuItems; }
        }

        /// <summary>The user session whose rights decide what the rack offers; none when access control is off.</summary>
        public Session Session
        {
            get { return AccessControlManager.CurrentSession; }
        }

        /// <summary>A product the collection takes, while the rack has a space for it.</summary>
        public override bool CanAdd(IProductInfo productInfo)
        {
            return productInfo != null && base.CanAdd(productInfo) && DoesContainerHaveSpace(1);
        }

        /// <summary>A device of an allowed container type, while the rack has a space for it.</summary>
        public override bool CanAdd(IVenueObject item)
        {
            IDeviceViewModel device = item as IDeviceViewModel;
            return device != null && ContainerTypeAllowed(device) && (Items.Contains(item) || DoesContainerHaveSpace(1));
        }

        /// <summary>The collection's rule: rack products.</summary>
        protected virtual bool ContainerTypeAllowed(IDeviceViewModel device)
        {
            return base.CanAdd(device);
        }

        public virtual bool DoesContainerHaveSpace(int numberOfDevicesBeingAdded)
        {
            return true;
        }

        /// <summary>Puts the device's view model at that place in the rack.</summary>
        public virtual void Insert(IVenueObject item, int index)
        {
            if (item == null || Items.Contains(item)) return;
            Items.Insert(index < 0 || index > Items.Count ? Items.Count : index, item);
        }

        /// <summary>Creates the device of the product in the rack at the cell (column, row) and its view model.</summary>
        protected IVenueDevice DoInsertProduct(IProductInfo productInfo, IDeviceCreationSettings creationSettings, ushort nodeAddress, System.Drawing.Point rackIndex)
        {
            IVenueDevice device = _venueModel.CreateAndInsertDevice(productInfo, Model.Key, rackIndex, nodeAddress, creationSettings: creationSettings);
            if (device != null)
                Insert(_viewModelFactory.Create(device, _parent), rackIndex.Y);
            return device;
        }

        /// <summary>The products go in (CollectionViewModel.AddProducts) when the rack has a space for each.</summary>
        public override bool AddProducts(QuantityItem<IProductInfo> item, bool isCopy, ref IDeviceCreationSettings creationSettings, System.Drawing.Point location, ParallelCreateDevices parallelCreateDevices = null)
        {
            return DoesContainerHaveSpace(item.Quantity) && base.AddProducts(item, isCopy, ref creationSettings, location, parallelCreateDevices);
        }

        /// <summary>
        /// Moved devices or toolbox products go into the rack from the row position.X on (a drop
        /// position's X is its row: CustomRackViewModel.HandleDrop), a row each, when they fit.
        /// </summary>
        protected void MoveOrInsertItems(DragEventArgs e, QuantityItem<IProductInfo> quantityItem, IEnumerable<IVenueObject> movedItems, System.Drawing.Point position)
        {
            if (movedItems != null)
            {
                int row = position.X;
                foreach (IVenueObject moved in movedItems.Where(CanAdd))
                {
                    _venueModel.MoveToContainer(moved.Key, Model.Key, new System.Drawing.Point(0, row), true);
                    Insert(moved, row++);
                }
                e.Handled = true;
                return;
            }
            if (quantityItem == null || !CanAdd(quantityItem.Data) || !DoesContainerHaveSpace(quantityItem.Quantity)) return;
            IDeviceCreationSettings settings = null;
            e.Handled = AddProducts(quantityItem, false, ref settings, new System.Drawing.Point(0, position.X));
        }

        /// <summary>Discovered devices dropped on the rack each become a rack device at their own network address.</summary>
        protected bool HandleMultipleDiscoveredDevicesDropped(List<object> discoveredDevices, System.Drawing.Point position, DragEventArgs e)
        {
            List<IDiscoveredDeviceModel> devices = discoveredDevices.OfType<IDiscoveredDeviceModel>().ToList();
            if (devices.Count == 0 || !DoesContainerHaveSpace(devices.Count)) return false;
            int row = position.X;
            foreach (IDiscoveredDeviceModel device in devices)
                DoInsertProduct(device.ProductInfo, null, device.Address, new System.Drawing.Point(0, row++));
            return true;
        }

        public virtual void HandleDragOver(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(DeviceToolboxItem)) && !e.Data.GetDataPresent(typeof(List<object>)))
                e.Effects = DragDropEffects.None;
        }

        public virtual void HandleDrop(DragEventArgs e)
        {
        }

        /// <summary>The rows follow the devices: rebuilt on every change of Items.</summary>
        protected virtual void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildRows();
        }

        private void RebuildRows()
        {
            _rows.Clear();
            foreach (IVenueObject item in Items)
            {
                Node node = item.Model as Node;
                _rows.Add(new RackRowViewModel(item, node != null && node.RackHeightUnits > 0 ? node.RackHeightUnits : 1));
            }
            NotifyOfPropertyChange(() => Rows);
        }

        /// <summary>The panel of the devices given, under the container's name.</summary>
        protected virtual void AddDevicePanel(string containerName, IMasterControlPanelType masterControlPanelType, List<IDeviceViewModel> containerDevices, FormId formId = null)
        {
            AddContainerPanel(containerName, masterControlPanelType, containerDevices.Select(d => d.Model as INode).ToList(), false, formId);
        }

        /// <summary>Makes the panel of the nodes (AddContainerPanel) and shows it; its name back.</summary>
        protected string LaunchContainerPanel(string containerName, IMasterControlPanelType panelType, List<INode> nodes, bool autoNamed)
        {
            string name = AddContainerPanel(containerName, panelType, nodes, autoNamed);
            _masterPanelPresenter.ActivatePanel(name);
            return name;
        }

        /// <summary>
        /// Makes the master panel of the nodes (kept under formId when given) without showing it,
        /// named after the container ("[Auto]"-style through GetPartialAutoPanelName when
        /// autoNamed); its name back.
        /// </summary>
        protected string AddContainerPanel(string containerName, IMasterControlPanelType panelType, List<INode> nodes, bool autoNamed, FormId formId = null)
        {
            string name = autoNamed ? GetPartialAutoPanelName(containerName) : containerName;
            _masterPanelPresenter.AddPanel(name, panelType, nodes.OfType<Node>().Select(n => new PanelNode(n)).ToList(), formId);
            return name;
        }

        protected virtual string GetPartialAutoPanelName(string oldName)
        {
            return oldName;
        }

        /// <summary>The entries of the rack's context menu: its devices' panel.</summary>
        protected virtual void SetupContextMenu()
        {
            _contextMenuItems.Clear();
            _contextMenuItems.Add(new MenuItemViewModel("Open Panel") { Command = new RelayCommand(o => LaunchContainerPanel(Name, null, Items.OfType<IDeviceViewModel>().Select(d => d.Model as INode).ToList(), false), o => Items.Count > 0) });
        }

        public override void Dispose()
        {
            _items.CollectionChanged -= CollectionChanged;
            foreach (IVenueObject item in Items.ToList())
            {
                _viewModelFactory.Release(item);
                item.Dispose();
            }
            base.Dispose();
        }
    }
}
