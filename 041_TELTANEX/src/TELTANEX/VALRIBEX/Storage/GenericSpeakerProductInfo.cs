using System.Collections.Generic;
using System.Drawing;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The product table entry of a user-built generic speaker: a passive standard speaker
    /// placed in speaker containers, described by its device info.
    /// </summary>
    public class GenericSpeakerProductInfo : IProductInfo
    {
        /// <summary>The product's native type code; the catalogue gives none, so DN_PRODTYP_NONE unless set.</summary>
        public HousesOfTalvitra.VALRIBEX.AuxDLL.AUXNative.DN_Product m_ProductType { get; set; }

        public GenericSpeakerProductInfo(string productName, IDeviceInfo deviceInfo)
        {
            ProductName = productName;
            DeviceInfo = deviceInfo;
            ContainerType = DeviceContainerType.Speakers;
        }

        public string ProductName { get; private set; }
        public IDeviceInfo DeviceInfo { get; set; }
        public DeviceContainerType ContainerType { get; set; }
        public DeviceCategory Category { get { return DeviceCategory.StandardSpeaker; } }
        public bool IsGeneric { get { return true; } }
        public bool IsPassive { get { return true; } }
        public bool IsComposite { get { return false; } }
        public bool IsTourManagerDevice { get { return false; } }
        public List<string> ChildDevices { get { return new List<string>(); } }
        public string AlternateImage { get { return string.Empty; } }
        public string GroupName { get { return GenericSpeakerHelpers.GenericBrandName; } }
        public string PMGroup { get { return GenericSpeakerHelpers.GenericBrandName; } }
        public int Order { get { return 0; } }
        public Image ToolBoxImage { get { return null; } }
    }
}
