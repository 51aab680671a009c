using System;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Finds devices on the network and reports them coming online and going offline.
    /// </summary>
    public interface IDiscoveryManager
    {
        event Action<IDetectedNode> NodeOnline;

        event Action<IDetectedNode> NodeOffline;

        IIQMessaging NetMessaging { get; }

        List<IDetectedNode> OnlineNodeList { get; }

        IDetectedNode GetOnlineNode(ushort nodeAddress);

        void LocateDevice(ushort nodeAddress, bool locate);
    }
}
