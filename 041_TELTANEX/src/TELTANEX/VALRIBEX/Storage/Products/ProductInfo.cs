using System.Collections.Generic;
using System.Drawing;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.Products
{
    /// <summary>
    /// The product table entry of a device node class, under one of the class names its
    /// ProductDefinitionNode gives; grouped by the product's OEM.
    /// </summary>
    public class ProductInfo : IProductInfo
    {
        /// <summary>The product's native type code; the catalogue gives none, so DN_PRODTYP_NONE unless set.</summary>
        public HousesOfTalvitra.VALRIBEX.AuxDLL.AUXNative.DN_Product m_ProductType { get; set; }

        public ProductInfo(string productName, ProductDefinitionNode definition)
        {
            ProductName = productName;
            Definition = definition;
        }

        public ProductDefinitionNode Definition { get; private set; }
        public string ProductName { get; private set; }
        public IDeviceInfo DeviceInfo { get; set; }
        public DeviceContainerType ContainerType { get; set; }
        public DeviceCategory Category { get; set; }
        public bool IsGeneric { get { return false; } }
        public bool IsPassive { get { return false; } }
        public bool IsComposite { get { return false; } }
        public bool IsTourManagerDevice { get { return false; } }
        public List<string> ChildDevices { get { return new List<string>(); } }
        public string AlternateImage { get { return string.Empty; } }
        public string GroupName { get { return Definition.Oem; } }
        public string PMGroup { get { return Definition.Oem; } }
        public int Order { get { return 0; } }
        public Image ToolBoxImage { get { return null; } }
    }
}
