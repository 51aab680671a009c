using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces.VELROVEL;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// A wireless hub node: virtual device 0 is its node manager (e.g. VD_HUB4000Q), the slot
    /// devices (DSR700, IVM4, SR4x00 …) sit at their slot index.
    /// </summary>
    public class VELROVELNode : Node, IAKGHubNode
    {
        public VELROVELNode(ushort address, bool online, IQMessaging msg, bool startup)
            : base(address, online, msg, startup)
        {
        }

        /// <summary>The slot devices of this node.</summary>
        public IEnumerable<VELROVELVirtualDevice> VDs
        {
            get { return VirtualDevices.Collection.OfType<VELROVELVirtualDevice>(); }
        }

        /// <summary>Disposes the device in the given slot and takes it off the node.</summary>
        public void RemoveVD(byte slot)
        {
            VirtualDevice vd = VirtualDevices[slot];
            if (vd == null) return;
            VirtualDevices.Collection.Remove(vd);
            vd.Dispose();
        }
    }
}
