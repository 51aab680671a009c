using System.Xml;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace Storage.HiQnet
{
    /// <summary>
    /// A device on the HiQnet network that holds no controllable objects (a network switch): it is
    /// placed and shown in the venue, and described by its product info.
    /// </summary>
    public class PassiveDevice : Node
    {
        public PassiveDevice(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public PassiveDevice(ushort address, bool online, IQMessaging messaging, IProductInfo pi)
            : base(address, online, messaging, false)
        {
            ProductInfo = pi;
        }
    }
}
