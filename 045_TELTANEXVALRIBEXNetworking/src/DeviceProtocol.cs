using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Networking {
    /// <summary>
    /// Provides access to IQNet messages through TCP/IP sockets
    /// </summary>
    public class DeviceProtocol : GUIProtocol {

        /// <summary>
        /// Internal class used to keep track of the items we find and request
        /// </summary>
        private class DeviceItem {

            /// <summary>
            /// The node-id of the identified device
            /// </summary>
            private ushort _nodeID;

            /// <summary>
            /// The clientname of the identified device
            /// </summary>
            private GUID_BLOCK_TYPE _guid;

            /// <summary>
            /// The cost of the identified device
            /// </summary>
            private ushort _cost;

            /// <summary>
            /// The maximum payload that can be handled by the identified device
            /// </summary>
            private uint _maxPayload;

            /// <summary>
            /// Constructor for a device item
            /// </summary>
            /// <param name="nodeID">The node-id of the device</param>
            /// <param name="guid">The clientname of the device</param>
            /// <param name="cost">The cost of the device</param>
            /// <param name="maxPayload">The maximum payload that can be handled by the device</param>
            public DeviceItem(ushort nodeID, GUID_BLOCK_TYPE guid, ushort cost, uint maxPayload) {
                _nodeID = nodeID;
                _guid = guid;
                _cost = cost;
                _maxPayload = maxPayload;
            }

            /// <summary>
            /// Provides access to the node-id of the identified device
            /// </summary>
            public ushort NodeID {
                get { return _nodeID; }
            }

            /// <summary>
            /// Provides access to the clientname of the identified device
            /// </summary>
            public GUID_BLOCK_TYPE Guid {
                get { return _guid; }
            }

            /// <summary>
            /// Provides access to the cost of the identified device
            /// </summary>
            public ushort Cost {
                get { return _cost; }
            }

            /// <summary>
            /// Provides access to the maximum payload that can be sent to the device
            /// </summary>
            public uint MaxPayload {
                get { return _maxPayload; }
            }

        }

        /// <summary>
        /// Provides locking access to the requested and identified devices on the network
        /// </summary>
        private class DeviceCollection {

            /// <summary>
            /// The available devices as indexed by their nodeID addresses
            /// </summary>
            private Dictionary<ushort, DeviceItem> _devicesByNode = new Dictionary<ushort, DeviceItem>();

            /// <summary>
            /// The available devices as indexed by their GUIDs
            /// </summary>
            private Dictionary<GUID_BLOCK_TYPE, DeviceItem> _devicesByGuid = new Dictionary<GUID_BLOCK_TYPE, DeviceItem>();

            /// <summary>
            /// Attempts to register a new device with the network
            /// </summary>
            /// <param name="nodeID">The nodeID for the device being added</param>
            /// <param name="guid">The GUID for the device being added</param>
            /// <param name="cost">The cost of the device</param>
            /// <param name="maxPayload">The maximum payload that can be handled by the device</param>
            /// <returns><b>true</b> if the device was added; <b>false</b> if it was already present</returns>
            public bool AddDevice(ushort nodeID, GUID_BLOCK_TYPE guid, ushort cost, uint maxPayload) {
                // Both maps are guarded by the one lock on _devicesByNode, so a node entry and its
                // GUID entry are always added or removed together and readers never see one
                // without the other.
                lock (_devicesByNode) {
                    // A node address already registered is refused outright, so a repeated online
                    // report for the same node neither replaces its GUID, cost or payload nor
                    // raises a second event.
                    if (_devicesByNode.ContainsKey(nodeID)) {
                        return false;
                    } else {
                        DeviceItem devItem = new DeviceItem(nodeID, guid, cost, maxPayload);
                        _devicesByNode[nodeID] = devItem;
                        // The GUID map is assigned rather than checked; a second node reporting a
                        // GUID already held by another node takes over that GUID entry, while the
                        // first node stays in the node map.
                        _devicesByGuid[guid] = devItem;
                        return true;
                    }
                }
            }

            /// <summary>
            /// Attempts to remove a registered device from the network
            /// </summary>
            /// <param name="nodeID">The nodeID of the device that has been removed</param>
            /// <returns><b>true</b> if the device was removed; <b>false</b> if the device wasn't present</returns>
            public bool RemoveDevice(ushort nodeID) {
                lock (_devicesByNode) {
                    if (_devicesByNode.ContainsKey(nodeID)) {
                        DeviceItem devItem = _devicesByNode[nodeID];
                        _devicesByNode.Remove(nodeID);
                        // The GUID entry is removed using the GUID stored on this node's item; if
                        // another node has since taken over that GUID, that node's GUID entry is
                        // removed too.
                        _devicesByGuid.Remove(devItem.Guid);
                        return true;
                    } else {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Attempts to locate a device by its nodeID
            /// </summary>
            /// <param name="nodeID">The node-id of the device being asked for</param>
            /// <returns>The device in question, or null if it is not there</returns>
            public DeviceItem LocateByNodeID(ushort nodeID) {
                lock (_devicesByNode) {
                    if (_devicesByNode.ContainsKey(nodeID)) {
                        return _devicesByNode[nodeID];
                    } else {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Attempts to locate a device by its GUID
            /// </summary>
            /// <param name="guid">The GUID of the device being asked for</param>
            /// <returns>The device in question, or null if it is not there</returns>
            public DeviceItem LocateByGuid(GUID_BLOCK_TYPE guid) {
                // Locks the node map even though only the GUID map is read, because the writers
                // take that same lock.
                lock (_devicesByNode) {
                    if (_devicesByGuid.ContainsKey(guid)) {
                        return _devicesByGuid[guid];
                    } else {
                        return null;
                    }
                }
            }

        }

        /// <summary>
        /// Defines a callback that is issued when a device is found on the network
        /// </summary>
        /// <param name="proto">The source protocol for the device</param>
        /// <param name="NodeId">The new node address for the connection</param>
        /// <param name="Cost">The cost of the new device</param>
        /// <param name="guid">The GUID of the device that has now been identified</param>
        public delegate bool ConnectionActiveHandler(Protocol proto, ushort NodeId, ushort Cost, byte[] guid);

        /// <summary>
        /// Defines a callback that is issued when a device is lost on the network
        /// </summary>
        /// <param name="proto">The source protocol for the device</param>
        /// <param name="NodeId">The node address for the device being lost</param>
        public delegate void ConnectionInactiveHandler(Protocol proto, ushort NodeId);

        /// <summary>
        /// Issued when a device matching a desired search comes alive
        /// </summary>
        public event ConnectionActiveHandler ConnectionActive;

        /// <summary>
        /// Issued when a device matching a desired search goes away
        /// </summary>
        public event ConnectionInactiveHandler ConnectionInactive;

        /// <summary>
        /// The list of devices that are known on the network
        /// </summary>
        private DeviceCollection _deviceCollection = new DeviceCollection();

        /// <summary>
        /// Allocates a new network information structure for the given
        /// node. The return structure must be deleted by the user.
        /// </summary>
        /// <param name="nodeAddr">The address of the node to query
        /// for information about its network paramters</param>
        /// <returns>A data structure indicating the network
        /// parameters for the given node, or NULL if there
        /// is not enough information to determine network
        /// parameters</returns>
        public override INetInfo GetNetInfo(UInt16 nodeAddr) {
            // Every node gets the same fresh network information object; nodeAddr plays no part in
            // the result.
            return new TCPIPNetworkInfo();
        }

        /// <summary>
        /// Fetches the type of network served by a particular protocol instance
        /// </summary>
        /// <returns>The type of network served by the protocol</returns>
        public override NETWORK_ID GetNetworkType() {
            return NETWORK_ID.TCPIP;
        }

        /// <summary>
        /// Gets the maximum size of a packet that can be sent from this interface
        /// </summary>
        /// <param name="nodeAddress">The node ID of the other device involved in the communication (0 for the center)</param>
        /// <returns>The maximum amount of data in bytes of a single IQNet node data packet</returns>
        public override uint GetMaxPayload(UInt16 nodeAddress) {
            // The lookup takes the collection lock, but the item it returns is read-only, so
            // reading its fields after the lock is released is consistent.
            DeviceItem devItem = _deviceCollection.LocateByNodeID(nodeAddress);
            if (devItem != null) {
                return devItem.MaxPayload;
            } else {
                // An unknown node, including address 0 when nothing has registered under it, falls
                // back to the class-wide MAX_PAYLOAD limit.
                return MAX_PAYLOAD;
            }
        }

        /// <summary>
        /// Fetches the terminal device GUID that identifies the remote node
        /// </summary>
        /// <param name="nodeAddress">The node ID of the remote device</param>
        /// <returns>The GUID of the remote node</returns>
        public override GUID_BLOCK_TYPE GetGuidForNode(UInt16 nodeAddress) {
            DeviceItem devItem = _deviceCollection.LocateByNodeID(nodeAddress);
            if (devItem != null) {
                return devItem.Guid;
            } else {
                // An unknown node yields a default-constructed GUID block rather than null, so
                // callers cannot tell a missing node apart from a default GUID by null checks.
                return new GUID_BLOCK_TYPE();
            }
        }

        /// <summary>
        /// This either enables or disables the 15 second node off-line timeout
        /// </summary>
        /// <param name="enabled">true to enabled off-line timeout; false otherwise</param>
        public override void SetDeviceNoOffline(bool enabled) {
            /* We don't currently support this function for ethernet devices */
        }

        /// <summary>
        /// Issues a device online call
        /// </summary>
        /// <param name="nodeID">The node-id of the device becoming available</param>
        /// <param name="guid">The GUID of the device now accessible</param>
        /// <param name="cost">The cost parameter of the device</param>
        /// <param name="maxPayload">The maximum payload that can be sent to the devices</param>
        public void DeviceOnline(ushort nodeID, GUID_BLOCK_TYPE guid, ushort cost, uint maxPayload) {
            // The event is raised only when the add succeeded, so listeners hear once per node
            // until it goes offline and back online.
            if (_deviceCollection.AddDevice(nodeID, guid, cost, maxPayload)) {
                // The handler is read twice, once for the null test and once for the call; a
                // listener unsubscribing between the two reads can leave the call with nothing to
                // invoke.
                if (ConnectionActive != null) {
                    // Listeners receive the raw bytes of the GUID block rather than the block
                    // itself; the handler's bool result is discarded.
                    ConnectionActive(this, nodeID, cost, guid.Guid);
                }
            }
        }

        /// <summary>
        /// Issues a device offline call
        /// </summary>
        /// <param name="nodeID">The node-id of the device that is no longer available</param>
        public void DeviceOffline(ushort nodeID) {
            // Offline for a node that was never registered, or was already removed, raises no
            // event.
            if (_deviceCollection.RemoveDevice(nodeID)) {
                if (ConnectionInactive != null) {
                    ConnectionInactive(this, nodeID);
                }
            }
        }

    }

}
