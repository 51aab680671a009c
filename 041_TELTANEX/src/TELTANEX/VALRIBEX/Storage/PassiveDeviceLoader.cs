using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Makes passive devices (user-built generic speakers) known as products: the device info
    /// gets its speaker and the product table an entry under the speaker's name.
    /// </summary>
    public static class PassiveDeviceLoader
    {
        public static void LoadGenericSpeaker(IProductHost host, IGenericSpeaker speaker, IDeviceInfo info)
        {
            DeviceInfo deviceInfo = info as DeviceInfo;
            if (deviceInfo != null) deviceInfo.GenericSpeaker = speaker;
            if (NodeCollectionManager.ProductSet == null) return;
            NodeCollectionManager.ProductSet.Remove(speaker.Name);
            NodeCollectionManager.ProductSet.Add(new GenericSpeakerProductInfo(speaker.Name, info));
        }

        /// <summary>A product of the table that is a generic speaker.</summary>
        public static bool IsGenericSpeaker(this string productName)
        {
            ProductInfoCollection products = NodeCollectionManager.ProductSet;
            return productName != null && products != null && products.Contains(productName) && products[productName].IsGeneric;
        }
    }
}
