/*
 * Declares a VirtualDevice visible only inside the assembly and bound to a PellenorNode, passing
 * class id, index and node to the base with null as the fourth argument.
 */
#region Using Statements

using Foundation;
using Foundation.Interfaces;
using Foundation.Objects;
using TELTANEX.VALRIBEX.Storage;

#endregion

namespace GarteDor
{
    class PellenorVirtualDevice : VirtualDevice
    {
        public PellenorVirtualDevice(ushort classID, byte index, PellenorNode node)
            : base(classID, index, node, null)
        {
        }
    }
}
