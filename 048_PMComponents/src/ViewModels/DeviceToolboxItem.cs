/*
 * Represents one product in the toolbox as a drag source, carrying its name, sort order, image and
 * a requested quantity. The ProductQuantity getter caps the stored value by MaxQuantity, which is
 * looked up by product name in NodeCollectionManager on every read. The drag payload is the item
 * itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.ViewModels
{
    public class DeviceToolboxItem: PropertyChangedBase, IDeviceToolboxItem, IDragSource, IDragIdentifier
    {
        public DeviceToolboxItem(string name, ushort order, Image image, IProductInfo pInfo)
        {
            _name = name;
            ToolboxName = name;
            _order = order;
            // Only the image's Source is kept; the Image control itself is not stored.
            _imageSource = image.Source;
            _quantity = 1;
            ProductInfo = pInfo;
        }

        readonly private string _name;
        public string ProductName
        {
            get { return _name;} 
        }

        public string ToolboxName { get; set; }

        private readonly ushort _order;
        public ushort Order
        {
            get { return _order; }
        }

        readonly private ImageSource _imageSource;
        public ImageSource ImageSource
        {
            get { return _imageSource;} 
        }

        public Visibility ContainerImageVisibility
        {
            get
            {
                return Visibility.Visible;
            }
        }

        private int _quantity;
        public int ProductQuantity
        {
            // return the minimum of the quantity, as the add all it will exceed the max. 
            get { return _quantity > MaxQuantity ? MaxQuantity : _quantity; }
            set
            {
                // Setting an unchanged value skips both the log entry and the change notification.
                if (_quantity == value) return;
                // The stored value is not clamped; the cap is applied only on read, so setting 100
                // on a speaker reads back as 6.
                _quantity = value;
                HLogger.Debug(string.Format("ProductQuantity set to {0} for {1}", value, ToolboxName), "Toolbox");
                NotifyOfPropertyChange(() => ProductQuantity);
            }
        }

        private const int MaxNonspeakerQuantity = 60;
        private const int MaxRackQuantity = 12;

        public int MaxQuantity
        {
            get
            {
                // Checks run in this order: unknown product 60, generic 24, Aux 24, Speaker 6,
                // Rack or RackSlim 12, otherwise 60. Because the generic check comes first, a
                // generic speaker gets 24.
                if (!NodeCollectionManager.Instance.Products.Contains(ProductName))
                    return MaxNonspeakerQuantity;
                
                if (NodeCollectionManager.Instance.Products[ProductName].IsGeneric)
                    return 24;

                var devClass = NodeCollectionManager.Instance.Products[ProductName].Category;
                if (devClass == DeviceCategory.Aux) return 24;
                if (devClass == DeviceCategory.Speaker) return 6;

                var devContainer = NodeCollectionManager.Instance.Products[ProductName].ContainerType;
                if (devContainer == DeviceContainerType.Rack || devContainer == DeviceContainerType.RackSlim)
                    return MaxRackQuantity;

                return MaxNonspeakerQuantity;
            }
        } 

        public IProductInfo ProductInfo { get; set; }

        public string DragIdentifier
        {
            // ToolboxName is settable, so the drag identifier changes along with it.
            get { return ToolboxName; }
        }

        public bool IsDragSource

        {
            get { return true; }
        }

        public object ProvideDataObject()
        {
            return this;
        }
    }
}
