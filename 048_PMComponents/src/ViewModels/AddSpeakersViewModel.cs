/*
 * Backs a device toolbox view: it keeps an observable list of user-created generic speakers in
 * step with the generic speaker manager's library, and wraps each entry as a drag source for the
 * venue. The list is rebuilt from the manager's UserCreatedDevices after the view loads, after an
 * import or a clear, and on a PMGenericSpeakersLoaded event, while creating and deleting edit it
 * in place. The view hands in its outlook bar, scroll viewer and list view through load callbacks,
 * so handlers that use them check for null first. A FileNewEvent sets the speaker quantities in
 * the listed collections back to one and selects the first outlook bar group.
 */
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Infragistics.Windows.OutlookBar;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Utilities;
using Caliburn.Micro;

namespace PMComponents.ViewModels
{
    public sealed class AddSpeakersViewModel : AddProductsBaseViewModel, IPMProducts, IHandle<FileNewEvent>, IHandle<PMGenericSpeakersLoaded>
    {
        #region Constructors and Destructor -----------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="AddSpeakersViewModel"/> class.
        /// </summary>
        public AddSpeakersViewModel(
            IEventAggregator events,
            IStateMachine stateMachine,
            ICommonRemoteFactory commonRemoteFactory,
            IWindowGovernor windowGovernor,
            ProductInfoCollection productCollection,
            IGenericSpeakerManager deviceInfoManager,
            IProductHost productHost
            )
            : base(events, stateMachine, commonRemoteFactory, windowGovernor, productCollection, deviceInfoManager, productHost)
        {
            GuardClause.Confirm(nameof(AddSpeakersViewModel), events, stateMachine, commonRemoteFactory, productCollection, deviceInfoManager, productHost);

            DisplayName = "Devices";
            var machine = stateMachine;
            // Registers this instance so the aggregator delivers FileNewEvent and
            // PMGenericSpeakersLoaded to the Handle methods below.
            events.Subscribe(this);

            _windowGovernor = windowGovernor;

            _remote = commonRemoteFactory.CreateRemote(() => this);

            _productCollection = productCollection;

            _genericSpeakerManager = deviceInfoManager;
            _productHost = productHost;

            // Both entering and leaving the offline design state are subscribed, but
            // Handle(IModeChangedMessage) acts only on entered messages.
            machine.Subscribe(this, PMOfflineDesign.Entering);
            machine.Subscribe(this, PMOfflineDesign.Leaving);

        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Product models are fetched once, while generic speakers are reloaded from the
            // library on every view load.
            if (!_modelsLoaded)
            {
                GetModels(_productCollection);
            }

            LoadGenericSpeakers();
        }

        public void OnOutlookBarLoaded(RoutedEventArgs args){
            _outlookBar = args.Source as XamOutlookBar;
        }
        
        public void GenericSpeakersScrollViewerLoaded(RoutedEventArgs args) {
           _genericSpeakersScrollViewer = args.Source as ScrollViewer;
        }

        public void GenericSpeakersListViewLoaded(RoutedEventArgs args){
            var _ListView = args.Source as ListView;
            if(_ListView != null)
            {
                // Passing true registers the handler for already-handled events too, so wheel
                // input that the list view consumed still scrolls the outer scroll viewer.
                _ListView.AddHandler(ListView.MouseWheelEvent, new RoutedEventHandler(GenericSpeakersListView_MouseWheel), true);
            }
        }

        private void GenericSpeakersListView_MouseWheel(object sender, RoutedEventArgs e)
        {
            if (_genericSpeakersScrollViewer != null)
            {
                var delta = ((MouseWheelEventArgs)e).Delta;
                var verticalOffset = _genericSpeakersScrollViewer.VerticalOffset;
                // A positive Delta means the wheel rolled away from the user, so subtracting it
                // scrolls up; for example, offset 300 with Delta 120 becomes 180.
                _genericSpeakersScrollViewer.ScrollToVerticalOffset(verticalOffset - delta);
            }
        }

        #endregion Constructors and Destructor

        #region Generic Speaker --------------------------------------
        
        public ObservableCollection<IDeviceInfo> GenericSpeakers => _genericSpeakers;

        public void LoadGenericSpeakers()
        {
            // Both lists are cleared before ImportLibrary so the manager's list is refilled only
            // from the library, and each entry is then wrapped by MakeDroppable.
            GenericSpeakers.Clear();
            _genericSpeakerManager.UserCreatedDevices.Clear();
            _genericSpeakerManager.ImportLibrary();

            _genericSpeakerManager.UserCreatedDevices.ForEach(x => {
                GenericSpeakers.Add(MakeDroppable(x as DeviceInfo));  
            });          
        }

        public void DeleteGenericSpeakerButton_Click(object sender, RoutedEventArgs e)
        {
            var fe = sender as FrameworkElement;
            // The sender is the delete button inside a list item, and its DataContext is that
            // item.
            if (fe == null || fe.DataContext == null) return;

            var genericSpeaker = fe.DataContext as DeviceInfo;

            // A speaker counts as in use when any venue device has a product name equal to the
            // generic speaker's name; a DataContext that is not a DeviceInfo gives false here and
            // the else branch returns.
            bool used = NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices
                .Any(d => genericSpeaker != null && d.ProductInfo.ProductName == genericSpeaker.GenericSpeaker.Name);
            if (used)
            {
                if (genericSpeaker == null) return;
                string Message = "The generic speaker '" + genericSpeaker.GenericSpeaker.Name + "' is in use.\n\nPlease delete the device from the venue and try again.";
                WPFMessageBox.Show(TeltaNexStrings.APP_NAME, Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
            }
            else
            {
                if (genericSpeaker == null) return;
                string Message = "The generic speaker '" + genericSpeaker.GenericSpeaker.Name + "' will be permanently removed.\n\nAre you sure you want to do this?";
                if (WPFMessageBox.Show(TeltaNexStrings.APP_NAME, Message, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question) == WPFMessageBoxResult.Yes)
                {
                    // The speaker is removed from the manager first, and then the same item is
                    // removed from the list shown in the view.
                    _genericSpeakerManager.Delete(genericSpeaker);
                    _genericSpeakers.Remove(genericSpeaker);       
                }
            }
        }

        /// <summary>
        /// Serialising to XML and parsing it back gives the wrapper the same stored fields as
        /// devInfo, while the constructor keeps devInfo itself for ProvideDataObject.
        /// </summary>
        private static DroppableGenericSpeaker MakeDroppable(DeviceInfo devInfo)
        {           
            string devInfoString = devInfo.ToXml().ToString();
            var genericSpeaker = new DroppableGenericSpeaker(devInfo);
            genericSpeaker.FromXml(XElement.Parse(devInfoString));

            return genericSpeaker;
        }

        public ICommand ImportRackTemplatesCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand.
                return new RelayCommand(o =>
                {
                    TELTANEX.VALRIBEX.Storage.RackTemplateManager.Instance.Import();
                });
            }
        }

        #endregion Generic Speaker


        public override void Handle(IModeChangedMessage modeChange)
        {
            // Leaving messages and calls made before the outlook bar has loaded are ignored; on
            // entry, the first visible group is selected.
            if (_outlookBar == null || !(modeChange is IModeEnteredMessage)) return;

            OutlookBarGroup group = _outlookBar.Groups.FirstOrDefault(x => x.Visibility == Visibility.Visible);
            if (group != null)
            {
                group.IsSelected = true;
            }

        }

        public void NewGenericSpeakersCommand()
        {
            CreateGenericSpeaker();
        }

        public void CreateGenericSpeaker()
        {
            var speakerBuilder = new SpeakerBuilder(_productCollection, _genericSpeakerManager, _windowGovernor);
            // ShowDialog returns a nullable bool, and only true adds a speaker, so false or null
            // (a cancelled dialog) leaves the list unchanged.
            bool? result1 = speakerBuilder.ShowDialog();
            if (result1 == true)
            {
                GenericSpeaker genericSpeaker = new GenericSpeaker(speakerBuilder);
                // The helper registers the new speaker and returns its device info, which is
                // wrapped and appended without a full reload.
                var devInfo = GenericSpeakerHelpers.AddGenericSpeaker(_productHost, genericSpeaker, _genericSpeakerManager);

                GenericSpeakers.Add(MakeDroppable(devInfo as DeviceInfo));
            }

        }
        
        public void ImportGenericSpeakersCommand()
        {
            // Unlike LoadGenericSpeakers, the manager's UserCreatedDevices is not cleared before
            // importing; the shown list is then rebuilt from it.
            _genericSpeakerManager.Import();
            GenericSpeakers.Clear();
            _genericSpeakerManager.UserCreatedDevices.ForEach(x => {
                GenericSpeakers.Add(MakeDroppable(x as DeviceInfo));
            });
        }
        public void ExportGenericSpeakersCommand()
        {
            _genericSpeakerManager.Export();
        }
        public void CleanGenericSpeakersCommand()
        {
            // After the library is cleared, each wrapper is disposed before the list is emptied,
            // and the list is then rebuilt from whatever UserCreatedDevices still holds.
            _genericSpeakerManager.ClearLibrary();
            foreach (var g in _genericSpeakers)
            {
                ((IDisposable)g).Dispose();
            }
            _genericSpeakers.Clear();
            _genericSpeakerManager.UserCreatedDevices.ForEach(x => {
                GenericSpeakers.Add(MakeDroppable(x as DeviceInfo));
            });            
        }

        public void Handle(FileNewEvent message)
        {
            // Selects the first group only when the outlook bar has loaded and has at least one
            // group.
            if (_outlookBar != null && _outlookBar.Groups != null && _outlookBar.Groups.Count > 0)
            {
                _outlookBar.SelectedGroup = _outlookBar.Groups[0];
                _outlookBar.SelectedGroup.IsSelected = true;
            }

            // Each speaker family collection is reset to DefaultSpeakerQuantity, that is, one.
            foreach (var device in DRADETIA_VTX_TopBoxes)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VTX_Subwoofers)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VTX_F_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VTX_M_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_AE_Compact_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VTX_A_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VerTec_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VerTecDP_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            foreach (var device in DRADETIA_VRX_Devices)
            {
                device.ProductQuantity = DefaultSpeakerQuantity;
            }

            // Generic speakers keep their quantity on the nested GenericSpeaker, and items without
            // one are skipped; ProvideDataObject reads this value when the speaker is dragged.
            foreach (var device in GenericSpeakers)
            {
                if (device != null && device.GenericSpeaker != null)
                {
                    device.GenericSpeaker.ProductQuantity = DefaultSpeakerQuantity;
                }
            }
        }

        public void Handle(PMGenericSpeakersLoaded message)
        {
            // The manager's list has already been filled when this event arrives, so only the
            // view's wrappers are rebuilt here.
            GenericSpeakers.Clear();
            _genericSpeakerManager.UserCreatedDevices.ForEach(x => {
                GenericSpeakers.Add(MakeDroppable(x as DeviceInfo));
            });
        }

        #region private Members

        private const int DefaultSpeakerQuantity = 1;
        
        readonly ProductInfoCollection _productCollection;
        readonly IWindowGovernor _windowGovernor;

        private readonly IGenericSpeakerManager _genericSpeakerManager;
        private readonly IProductHost _productHost;
        /// <summary>
        /// Set by OnOutlookBarLoaded and null until the view raises that callback.
        /// </summary>
        private XamOutlookBar _outlookBar = null;
        /// <summary>
        /// Set by GenericSpeakersScrollViewerLoaded; the mouse wheel handler does nothing while it
        /// is null.
        /// </summary>
        private ScrollViewer _genericSpeakersScrollViewer = null;

        #endregion private Members
    }


    /// <summary>
    /// A toolbox copy of a generic speaker's device info that can be dragged, holding on to the
    /// DeviceInfo it was made from.
    /// </summary>
    public class DroppableGenericSpeaker : DeviceInfo, IDragSource, IDragIdentifier
    {
        private DeviceInfo _devInfo;

        public DroppableGenericSpeaker(DeviceInfo devInfo)
        {
            _devInfo = devInfo;
        }
        public bool IsDragSource
        {
            get { return true; }
        }
        public string DragIdentifier
        {
            get
            {
                // Looks up the product whose class name matches Model and returns the name of that
                // product's generic speaker as the drag identifier.
                var product = TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.Products.FindProductClassName(Model);
                return product.DeviceInfo.GenericSpeaker.Name;
            }
        }
        public object ProvideDataObject()
        {
            IProductInfo _product = TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.Products.FindProductClassName(this.Model);
            // The product found by Model is changed in place: it gets the original device info and
            // the Generic container type before it goes into the returned toolbox item.
            _product.DeviceInfo = _devInfo;
            var image = new Image { Source = new BitmapImage(_product.DeviceInfo.GenericSpeaker.ImagePath) };
            _product.ContainerType = DeviceContainerType.Generic;
            // The product's Order is cast to ushort, and the quantity comes from this copy's
            // GenericSpeaker, which a FileNewEvent resets to one.
            return new DeviceToolboxItem(Model, (ushort)_product.Order, image, _product) { ProductQuantity = GenericSpeaker.ProductQuantity };
        }


    }
}
