using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace RALRAREX.Common
{
    public static class NodeAggregatorExtensions
    {
        /// <summary>
        /// The state variable at an address among the aggregated nodes, or null when its node,
        /// object or id is not there.
        /// </summary>
        public static StateVariable FindSV(this INodeAggregator aggregator, StateVariableAddress address, bool logFailure)
        {
            Node node = aggregator.GetByHiQnetAddress(address.ObjectAddress.node) as Node;
            if (node == null) return null;
            Object o = node.FindObjectByAddressLegacy(address.ObjectAddress, logFailure);
            if (o == null || !o.StateVariables.Contains(address.SvID)) return null;
            return o.StateVariables[address.SvID];
        }
    }
}
