/*
 * Removes the virtual device in one slot of a hub node as a visitor operation, reporting the
 * outcome as a boolean rather than throwing.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using TELTANEX.VELROVEL.Storage;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;
using Utilities;
using TELTANEX.VELROVEL;
using CYNERIO.Utilities.Interfaces;

namespace CYNERIO.Utilities.VELROVEL_Visitor
{
    public class RemoveVDFromHub : PerformOperation, IRemoveVDFromHub
    {
        private readonly INodeAggregator _nodeAggregator;
        private readonly IEventAggregator _events;
        public RemoveVDFromHub(INodeAggregator nodeAggregator,IEventAggregator events)
        {
            _nodeAggregator = nodeAggregator;
            _events = events;
        }

        public override bool Visit(IAKGHubNode node, byte slot)
        {
            try
            {
                if (node != null && node.Address != 0)
                {
                    VELROVELNode hubVelrovelNode = node as VELROVELNode;
                    // The slot must be 1 through 8 on a VELROVELNode that already holds at least
                    // one VD; for example, slot 0 or slot 9 returns false and changes nothing.
                    if (hubVelrovelNode != null && hubVelrovelNode.VDs.Any() && slot > 0 && slot < 9)
                    {
                        CommonFunctions.RemoveVenueIcon(slot, node);
                        hubVelrovelNode.RemoveVD(slot);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
