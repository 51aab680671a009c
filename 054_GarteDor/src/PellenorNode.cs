#region Using Statements

using System.Xml;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;

#endregion

namespace GarteDor
{
    /// <summary>
    /// Common base of the Pellenor consoles: its virtual devices are console virtual devices and
    /// its objects console objects; the product identity comes from each console's definition.
    /// </summary>
    public class PellenorNode : Node
    {
        public PellenorNode(ushort address, bool online, IQMessaging messaging, XmlTextReader r)
            : base(address, online, messaging, r)
        {
        }

        public PellenorNode(ushort address, bool online, IQMessaging messaging, bool startup)
            : base(address, online, messaging, startup)
        {
        }

        public override VirtualDevice VirtualDeviceFactory(byte vdIndex)
        {
            if (vdIndex == 0) return base.VirtualDeviceFactory(vdIndex);
            return new PellenorVirtualDevice(ClassID, vdIndex, this);
        }

        public override Object ObjectFactory(ushort classID, uint address, byte vd, IVenueElementKey key = null, OptionalObjectParameters optionalParameters = null)
        {
            PellenorObject o = new PellenorObject(classID, ((uint)vd << 24) | (address & 0xFFFFFF));
            o.Parent = VirtualDevices[vd];
            o.Key = key;
            return o;
        }
    }
}
