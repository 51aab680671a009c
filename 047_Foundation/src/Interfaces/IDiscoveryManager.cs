using System;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds devices on the network and reports them coming online and going offline.
    /// </summary>
    public delegate void CustomAttributeReceivedHandler(ushort deviceAddress, string className, ushort classID, ushort attributeID, byte hiQnetDatatype, object val);

    public interface IDiscoveryManager
    {
        event CustomAttributeReceivedHandler CustomAttributeReceived;

        event Action<IDetectedNode> NodeOnline;

        event Action<IDetectedNode> NodeOffline;

        IIQMessaging NetMessaging { get; }

        List<IDetectedNode> OnlineNodeList { get; }

        IDetectedNode GetOnlineNode(ushort nodeAddress);

        void LocateDevice(ushort nodeAddress, bool locate);

        /// <summary>Locates a device; broadcast sends the request to all nodes instead of the one address.</summary>
        void LocateDevice(ushort nodeAddress, bool locate, bool broadcast);

        /// <summary>Subscribes to (or unsubscribes from) a discovered device's state reports.</summary>
        void SubscribeToDevice(IDetectedNode node, bool subscribe);
    }
}
