using System.Collections.Generic;
using System.Drawing;

namespace Foundation.Interfaces
{
    /// <summary>
    /// What the product catalogue knows of one product: its name, group, category, images and the
    /// container it is placed in.
    /// </summary>
    public interface IProductInfo
    {
        string AlternateImage { get; }

        DeviceCategory Category { get; }

        List<string> ChildDevices { get; }

        DeviceContainerType ContainerType { get; set; }

        IDeviceInfo DeviceInfo { get; set; }

        string GroupName { get; }

        bool IsComposite { get; }

        bool IsGeneric { get; }

        bool IsPassive { get; }

        bool IsTourManagerDevice { get; }

        int Order { get; }

        string PMGroup { get; }

        string ProductName { get; }

        Image ToolBoxImage { get; }

        /// <summary>The product's code in the native AUX library (DN_PRODTYP_NONE when it has none).</summary>
        HousesOfTalvitra.VALRIBEX.AuxDLL.AUXNative.DN_Product m_ProductType { get; }
    }
}
