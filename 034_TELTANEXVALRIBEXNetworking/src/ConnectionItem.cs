/*
 * Holds a protocol and a list of node cost items for one connection. Active asks the protocol's
 * Phy whether it is active. The adapter IP address is read only when the protocol is an IQTCP.
 */
using System.Collections;


using Foundation;

namespace TELTANEX.VALRIBEX.Networking
{  
    public class ConnectionItem : IConnectionItem
    {
        public Protocol __Protocol;
        /// <summary>
        /// Starts as an empty list, so NodeCostItemList is non-null until a caller assigns null.
        /// </summary>
        public ArrayList _NodeCostItemList= new ArrayList();

        public Protocol _Protocol
        {
            get 
            { return __Protocol; }
            set
            { __Protocol = value; }
        }

        public ArrayList NodeCostItemList
        {
            get
            { return _NodeCostItemList; }
            set
            { _NodeCostItemList = value; }
        }

        public bool Active
        {
            get
            { return _Protocol.Phy.isActive(); }
        }

        public bool isProtocolIQTCP
        {
            get
            { return (_Protocol != null && _Protocol is IQTCP); }
        }

        public string adapterIPAddress
        {
            get
            {
                // Returns null when the protocol is absent or is not IQTCP, so callers must handle
                // null.
                if (isProtocolIQTCP)
                    return ((IQTCP)_Protocol).adapterIPAddress;
                else
                    return null;
            }
        }
    }
}
