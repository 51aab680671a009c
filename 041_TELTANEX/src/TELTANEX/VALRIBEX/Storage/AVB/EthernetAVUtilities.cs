using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>
    /// Stream work across the AVB devices of the venue: a talker stream feeds the listener streams
    /// that carry its stream id, a talker nobody listens to any more is cleared. A null node list
    /// stands for all AVB devices of the venue (NodeCollectionManager.AvbNodeList).
    /// </summary>
    public static class EthernetAVUtilities
    {
        private static IEnumerable<IEthernetAVB> Devices(List<Node> nodes)
        {
            return (nodes ?? NodeCollectionManager.Instance.AvbNodeList).Select(n => n.EthernetAVB).Where(e => e != null);
        }

        private static IHiQNetAVBTalkerStream FindTalker(IEnumerable<Node> nodes, IVenueElementKey talkerNodeKey, string streamIDWithType)
        {
            Node talker = nodes.FirstOrDefault(n => talkerNodeKey != null && talkerNodeKey.Equals(n.Key));
            if (talker == null || talker.EthernetAVB == null) return null;
            return talker.EthernetAVB.TalkerStreams.FirstOrDefault(t => t.StreamIDWithType == streamIDWithType);
        }

        /// <summary>The name of the talker's input carried in a channel of its stream; empty when unknown.</summary>
        public static string GetSignalName(IVenueElementKey talkerNodeKey, string streamIDWithType, ushort channelIndex)
        {
            IHiQNetAVBTalkerStream talker = FindTalker(NodeCollectionManager.Instance.AvbNodeList, talkerNodeKey, streamIDWithType);
            if (talker == null || talker.Inputs == null || channelIndex >= talker.Inputs.Length) return string.Empty;
            return talker.Inputs[channelIndex];
        }

        /// <summary>
        /// Clears a listener stream and the channels fed by it on its device, then the talker
        /// stream it listened to when no other listener is left on it.
        /// </summary>
        public static void TearDownStreamAndDependents(List<Node> nodes, IHiQNetAVBListenerStream listenerStream)
        {
            IVenueElementKey talkerNodeKey = listenerStream.TalkerNodeKey;
            string streamIDWithType = listenerStream.StreamIDWithType;
            IEthernetAVB listener = Devices(nodes).FirstOrDefault(d => d.ListenerStreams.Contains(listenerStream));
            if (listener != null)
                listener.ClearStreamAndDependentChannels(listenerStream);
            else
                listenerStream.Clear();
            ClearTalkerStreamIfNoListeners(nodes, talkerNodeKey, streamIDWithType);
        }

        /// <summary>Clears the talker stream when no configured listener stream carries it any more.</summary>
        public static void ClearTalkerStreamIfNoListeners(List<Node> nodes, IVenueElementKey ownerNodeKey, string streamIDWithType)
        {
            bool listened = Devices(nodes).SelectMany(d => d.ConfiguredListenerStreams)
                .Any(l => l.StreamIDWithType == streamIDWithType && ownerNodeKey != null && ownerNodeKey.Equals(l.TalkerNodeKey));
            if (listened) return;
            IHiQNetAVBTalkerStream talker = FindTalker(nodes ?? NodeCollectionManager.Instance.AvbNodeList, ownerNodeKey, streamIDWithType);
            if (talker != null) talker.Clear();
        }

        /// <summary>The configured HiQnet talker streams of the devices.</summary>
        public static List<IHiQNetAVBTalkerStream> GetAllConfiguredHiQNetTalkers(List<Node> nodes)
        {
            return Devices(nodes).SelectMany(d => d.ConfiguredTalkerStreams).ToList();
        }

        /// <summary>The configured HiQnet talker streams of the venue by stream id.</summary>
        public static Dictionary<string, IAVBTalkerStream> GetAllConfiguredHiQnetTalkers()
        {
            Dictionary<string, IAVBTalkerStream> talkers = new Dictionary<string, IAVBTalkerStream>();
            foreach (IHiQNetAVBTalkerStream t in GetAllConfiguredHiQNetTalkers(null))
                talkers[t.StreamIDWithType] = t;
            return talkers;
        }

        /// <summary>The listener streams carrying the talker's stream take its name and mode.</summary>
        public static void UpdateMappedListenerStreams(IAVBTalkerStream talker, List<Node> nodes)
        {
            foreach (IHiQNetAVBListenerStream l in Devices(nodes).SelectMany(d => d.ConfiguredListenerStreams))
            {
                if (l.StreamIDWithType != talker.StreamIDWithType) continue;
                l.StreamName = talker.StreamName;
                l.StreamMode = talker.StreamMode;
            }
        }

        /// <summary>Each configured listener stream follows its talker stream again (after a venue load).</summary>
        public static void UpdateListenerDevices(List<Node> nodes)
        {
            List<Node> all = nodes ?? NodeCollectionManager.Instance.AvbNodeList;
            foreach (IHiQNetAVBListenerStream l in Devices(all).SelectMany(d => d.ConfiguredListenerStreams))
            {
                IHiQNetAVBTalkerStream talker = FindTalker(all, l.TalkerNodeKey, l.StreamIDWithType);
                if (talker != null) l.ResubscribeToTalkerPropertyChange(talker);
            }
        }
    }
}
