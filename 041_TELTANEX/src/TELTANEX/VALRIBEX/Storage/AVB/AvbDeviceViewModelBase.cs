using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>Raised when a channel's input routing changes (sender: what changed).</summary>
    public delegate void InputRoutingStateChanged(object sender);

    /// <summary>
    /// The Ethernet AVB routing of a device: its signals go out in the slots of its talker
    /// streams, its channels take audio from the slots of its listener streams. A device gives
    /// its streams, signals and channels and how a route is made; the stream bookkeeping is here.
    /// </summary>
    public abstract class AvbDeviceViewModelBase : IEthernetAVB, IDisposable
    {
        /// <summary>How a device's listener streams feed its channels.</summary>
        public enum ChannelMode
        {
            /// <summary>Each channel has its own listener stream (of one slot).</summary>
            SlotPerChannel,
            /// <summary>One listener stream carries the slots of all channels.</summary>
            AllAvbSlotsPerChannel
        }

        public static ChannelMode SlotsPerStreamMode { get; set; }

        /// <summary>The id of the first Ethernet AV stream slot in a device's input router (0 there means no slot).</summary>
        public static uint EthernetAvStreamSlotStartId { get; set; } = 1;

        /// <summary>Link speed in bits per second.</summary>
        protected uint _linkType;

        /// <summary>Bits per second one audio slot takes on the link (48 kHz, 32-bit samples).</summary>
        private const double SlotBitsPerSecond = 48000 * 32;

        protected abstract Node Device { get; }

        protected abstract ushort CreateUniqueIdForStreamId(IHiQNetAVBTalkerStream stream);

        public abstract AvbSignalList Signals { get; }
        public abstract List<IEthernetAVBChannel> Channels { get; }
        public abstract List<AvbChannelGroup> HierarchicalChannelGroups { get; }
        public abstract AvbMediaClockManagerViewModel MediaClockManager { get; }
        public abstract List<IHiQNetAVBTalkerStream> TalkerStreams { get; }
        public abstract List<IHiQNetAVBListenerStream> ListenerStreams { get; }

        public virtual AVBPTPManager PTPManagerObject { get { return null; } }

        public List<IHiQNetAVBTalkerStream> ConfiguredTalkerStreams
        {
            get { return TalkerStreams.Where(s => s.IsConfigured).ToList(); }
        }

        public List<IHiQNetAVBListenerStream> ConfiguredListenerStreams
        {
            get { return ListenerStreams.Where(s => s.IsConfigured).ToList(); }
        }

        /// <summary>Percent of the link the configured talker streams take.</summary>
        public byte UpLinkNetworkBandwidthUsed
        {
            get { return Percent(ConfiguredTalkerStreams.Sum(s => s.SlotMap.Length)); }
        }

        /// <summary>Percent of the link the configured listener streams take.</summary>
        public byte DownLinkNetworkBandwidthUsed
        {
            get { return Percent(ConfiguredListenerStreams.Sum(s => s.SlotMap.Length)); }
        }

        private byte Percent(int slots)
        {
            return _linkType == 0 ? (byte)0 : (byte)Math.Min(100, Math.Ceiling(slots * SlotBitsPerSecond * 100 / _linkType));
        }

        public abstract void MakeRoute(IEthernetAVBChannel channel, uint slotId);

        public abstract void ClearRoute(IEthernetAVBChannel channel);

        public abstract event InputRoutingStateChanged InputRoutingChanged;
        public abstract event NameChanged SignalNameChanged;
        public abstract event NameChanged ChannelNameChanged;

        /// <summary>Clears the routes of the channels fed by the listener stream, then the stream.</summary>
        public void ClearStreamAndDependentChannels(IHiQNetAVBListenerStream stream)
        {
            foreach (IEthernetAVBChannel channel in Channels.Where(c => c.IsRoutedToAvb && stream.SlotMap.Contains((ushort)c.RoutedSlotValue)).ToList())
                ClearRoute(channel);
            stream.Clear();
        }

        /// <summary>
        /// The talker stream and slot that carry a signal of the device: with a stream per channel
        /// the signal's own stream (slot 0), else the first stream with a slot per signal. A free
        /// stream is configured for it first.
        /// </summary>
        public virtual bool TryProduceAudio(IEthernetAVBSignal signal, out IHiQNetAVBTalkerStream talkerStream, out ushort slotPosition)
        {
            talkerStream = null;
            slotPosition = 0;
            int index = Signals.IndexOf(signal);
            if (index < 0) return false;
            bool perChannel = SlotsPerStreamMode == ChannelMode.SlotPerChannel;
            int streamIndex = perChannel ? index : 0;
            if (streamIndex >= TalkerStreams.Count) return false;
            talkerStream = TalkerStreams[streamIndex];
            slotPosition = (ushort)(perChannel ? 0 : index);
            if (!talkerStream.IsConfigured)
            {
                List<IEthernetAVBSignal> carried = perChannel ? new List<IEthernetAVBSignal> { signal } : Signals.ToList();
                string[] names = carried.Select(SignalName).ToArray();
                talkerStream.Set(Enumerable.Range(0, carried.Count).Select(i => (ushort)i).ToArray(), names, AvbStreamMode.HiQnet,
                    string.Format("Talker {0:X4}:{1:X}", Device.Address, CreateUniqueIdForStreamId(talkerStream)), names[0], Device.Key);
            }
            return true;
        }

        private static string SignalName(IEthernetAVBSignal signal)
        {
            System.Reflection.PropertyInfo name = signal.GetType().GetProperty("Name");
            return name != null ? (string)name.GetValue(signal, null) : signal.ToString();
        }

        /// <summary>
        /// All slots per channel: the listener stream already receiving the talker stream, or a
        /// free one, takes the talker's slot map, and the channel is routed to the slot.
        /// </summary>
        public virtual bool TryConsumeAudio(IAVBTalkerStream talkerStream, ushort slotPosition, IVenueElementKey talkerNodeKey, IEthernetAVBChannel channel)
        {
            IHiQNetAVBListenerStream listener = ListenerStreams.FirstOrDefault(l => l.IsConfigured && l.StreamIDWithType == talkerStream.StreamIDWithType && Equals(l.TalkerNodeKey, talkerNodeKey))
                ?? ListenerStreams.FirstOrDefault(l => !l.IsConfigured);
            if (listener == null) return false;
            if (!listener.IsConfigured)
                listener.Set(talkerStream.StreamMode, talkerStream.StreamName, talkerStream.StreamIDWithType, talkerNodeKey, talkerStream.SlotMap);
            MakeRoute(channel, listener.SlotMap.Length > slotPosition ? listener.SlotMap[slotPosition] : slotPosition);
            return true;
        }

        /// <summary>The stream id and slot index of the configured listener stream carrying a slot; empty when none does.</summary>
        public Dictionary<string, ushort> GetRoutedSignalIndex(ushort slotValue)
        {
            Dictionary<string, ushort> found = new Dictionary<string, ushort>();
            IHiQNetAVBListenerStream stream = ConfiguredListenerStreams.FirstOrDefault(l => l.SlotMap.Contains(slotValue));
            if (stream != null) found[stream.StreamIDWithType] = (ushort)Array.IndexOf(stream.SlotMap, slotValue);
            return found;
        }

        /// <summary>The slot a stream id and slot index (GetRoutedSignalIndex) are received in; -1 when no stream of the device carries it.</summary>
        public int GetRoutedSignalSlot(Dictionary<string, ushort> streamIdSlotIndexInfo)
        {
            foreach (KeyValuePair<string, ushort> info in streamIdSlotIndexInfo)
            {
                IHiQNetAVBListenerStream stream = ConfiguredListenerStreams.FirstOrDefault(l => l.StreamIDWithType == info.Key);
                if (stream != null && info.Value < stream.SlotMap.Length) return stream.SlotMap[info.Value];
            }
            return -1;
        }

        /// <summary>The streams of the signals not yet received fit in the free listener streams.</summary>
        public bool EnoughSlots(List<Dictionary<string, ushort>> signals)
        {
            int newStreams = signals.SelectMany(s => s.Keys).Distinct().Count(id => !ConfiguredListenerStreams.Any(l => l.StreamIDWithType == id));
            return newStreams <= ListenerStreams.Count(l => !l.IsConfigured);
        }

        /// <summary>Listener streams carrying a talker stream of the device follow its name and mode.</summary>
        protected void SetupStreamDelegates(bool attach)
        {
            foreach (IHiQNetAVBTalkerStream stream in TalkerStreams)
            {
                stream.PropertyChanged -= TalkerStream_PropertyChanged;
                if (attach) stream.PropertyChanged += TalkerStream_PropertyChanged;
            }
        }

        private void TalkerStream_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StreamName" || e.PropertyName == "StreamMode")
                EthernetAVUtilities.UpdateMappedListenerStreams((IAVBTalkerStream)sender, null);
        }

        public virtual void Dispose()
        {
            SetupStreamDelegates(false);
        }
    }
}
