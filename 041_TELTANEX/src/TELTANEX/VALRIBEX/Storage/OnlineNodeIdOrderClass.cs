/*
 * Orders detected nodes by ascending node address.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    using System.Collections.Generic;
    using Foundation.Interfaces;

    public class OnlineNodeIdOrderClass : IComparer<IDetectedNode>
    {
        int IComparer<IDetectedNode>.Compare(IDetectedNode x, IDetectedNode y)
        {
            int addressX = x.NodeAddress;
            int addressY = y.NodeAddress;
            // For example, addresses 3 and 7 give -4, so x sorts first.
            return addressX - addressY;
        }
    }
}
