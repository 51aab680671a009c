using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// A slot virtual device of a wireless node (receiver, IVM, IDENT …): the index is its slot,
    /// Devices the devices attached to it.
    /// </summary>
    public class VELROVELVirtualDevice : VirtualDevice
    {
        public VELROVELVirtualDevice(ushort classId, byte index, Node node)
            : base(classId, index, node, null)
        {
            Devices = new List<VELROVELDevice>();
        }

        public List<VELROVELDevice> Devices { get; private set; }
    }
}
