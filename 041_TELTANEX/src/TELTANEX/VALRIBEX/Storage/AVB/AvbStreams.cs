/*
 * Keeps the routing state of HiQnet AVB streams: which stream id, name, mode and slot map a block
 * of the device sends or receives, and whether the stream is configured. Set marks a stream
 * configured and Clear frees it. Both go through SetConfigured, which updates the stream's
 * AvbStreamState so views see Value, Readable and Visible change together. A talker stream also
 * tracks which listener nodes and objects take it, prunes that map in ReCheckTalkerMap against
 * every AVB node's listener streams, and saves itself to and from XML. A listener stream can
 * follow one talker stream's PropertyChanged to copy its name and mode, and the two factories
 * build the streams from a block's state variables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>The state of a stream as the routing views show it: configured or not.</summary>
    public class AvbStreamState : IAvbStreamState
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The stream base sets it to 1 or 0 through SetConfigured.
        /// </summary>
        private byte _value;

        /// <summary>1 while the stream is configured, 0 when it is free.</summary>
        public byte Value
        {
            get { return _value; }
            set
            {
                // An unchanged value raises no event, so writing 1 to an already configured stream
                // is silent here.
                if (_value == value) return;
                _value = value;
                if (PropertyChanged != null)
                {
                    // Readable and Visible derive from the value, so their change is announced
                    // with it.
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Readable"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Visible"));
                }
            }
        }

        public string Readable
        {
            get { return _value != 0 ? "Configured" : "Not configured"; }
        }

        public AvbConstants.StreamState Visible
        {
            get { return _value != 0 ? AvbConstants.StreamState.Visible : AvbConstants.StreamState.Hidden; }
        }

        public void Dispose()
        {
            // Drops every subscriber, so views still holding the state get no further events.
            PropertyChanged = null;
        }
    }

    /// <summary>
    /// Base of the HiQnet AVB streams: name, stream id, mode and slot map of the stream a block of
    /// the device sends or receives, with the block's state variables.
    /// </summary>
    public abstract class HiQNetAVBStreamBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Name and id start empty and are never null, since the setters store null as empty.
        /// </summary>
        private string _streamName = string.Empty;
        private string _streamIDWithType = string.Empty;
        private AvbStreamMode _streamMode;
        /// <summary>
        /// Owned by the stream: SetConfigured writes it and Dispose disposes it.
        /// </summary>
        private readonly AvbStreamState _state = new AvbStreamState();

        protected HiQNetAVBStreamBase(StateVariable streamConfigurationSV)
        {
            StreamConfigurationSV = streamConfigurationSV;
        }

        public StateVariable StreamConfigurationSV { get; private set; }

        public IAvbStreamState State { get { return _state; } }

        public bool IsConfigured { get { return _state.Value != 0; } }

        public string StreamName
        {
            get { return _streamName; }
            // Raises StreamName even when the value is the same.
            set { _streamName = value ?? string.Empty; OnPropertyChanged("StreamName"); }
        }

        public string StreamIDWithType
        {
            get { return _streamIDWithType; }
            set { _streamIDWithType = value ?? string.Empty; OnPropertyChanged("StreamIDWithType"); }
        }

        public AvbStreamMode StreamMode
        {
            get { return _streamMode; }
            set { _streamMode = value; OnPropertyChanged("StreamMode"); }
        }

        /// <summary>The stream's name with its id, e.g. "Input 1 (HiQnet 003D:0)".</summary>
        public string StreamFullName
        {
            // Empty for a free stream even if a name and id are still set.
            get { return IsConfigured ? string.Format("{0} ({1})", StreamName, StreamIDWithType) : string.Empty; }
        }

        protected void SetConfigured(bool configured)
        {
            // The state raises its own Value, Readable and Visible events only on a real change,
            // while IsConfigured is raised on every call.
            _state.Value = (byte)(configured ? 1 : 0);
            OnPropertyChanged("IsConfigured");
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public virtual void Dispose()
        {
            // Subscribers are dropped before the state is disposed, both for the stream's events
            // and for the state's.
            PropertyChanged = null;
            _state.Dispose();
        }
    }

    /// <summary>A stream the device sends: its slots carry the device's inputs (signals) to the listeners in its talker map.</summary>
    public class HiQNetAVBTalkerStream : HiQNetAVBStreamBase, IHiQNetAVBTalkerStream
    {
        public HiQNetAVBTalkerStream(StateVariable streamConfigurationSV, StateVariable streamNameSV, StateVariable presentationOffsetSV)
            : base(streamConfigurationSV)
        {
            StreamNameSV = streamNameSV;
            PresentationOffsetSV = presentationOffsetSV;
            // Empty arrays and map, not null, so NumberOfInputs, Rx and ToXml work on a stream
            // that was never set.
            Inputs = new string[0];
            SlotMap = new ushort[0];
            ListenerNodeKeyObjectKeyMap = new Dictionary<IVenueElementKey, List<IVenueElementKey>>();
        }

        public StateVariable StreamNameSV { get; private set; }
        public StateVariable PresentationOffsetSV { get; private set; }
        public IVenueElementKey TalkerNodeKey { get; set; }
        public IVenueElementKey TalkerPOKey { get; set; }
        public string[] Inputs { get; set; }
        public ushort[] SlotMap { get; private set; }
        public Dictionary<IVenueElementKey, List<IVenueElementKey>> ListenerNodeKeyObjectKeyMap { get; set; }
        public int NumberOfInputs { get { return Inputs == null ? 0 : Inputs.Length; } }

        /// <summary>The stream id's number (the hex after the last ':' of StreamIDWithType); 0 when it has none.</summary>
        public ulong RawStreamID
        {
            get
            {
                ulong id;
                // Example: 'HiQnet 003D:1F' gives '1F', read as hex 31. With no ':' LastIndexOf
                // gives -1, so the whole id is parsed, and text that is not hex gives 0.
                string text = StreamIDWithType.Substring(StreamIDWithType.LastIndexOf(':') + 1);
                return ulong.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id) ? id : 0;
            }
        }

        /// <summary>The listeners the stream goes to, as a list of their node keys.</summary>
        public string Rx
        {
            // Listener keys in map order, joined with ', '; empty when no listener takes the
            // stream.
            get { return string.Join(", ", ListenerNodeKeyObjectKeyMap.Keys.Select(k => k.ToXmlAttributeString())); }
        }

        public string Tx
        {
            get { return TalkerNodeKey != null ? TalkerNodeKey.ToXmlAttributeString() : string.Empty; }
        }

        public void Set(ushort[] slotMap, string[] channels, AvbStreamMode streamMode, string streamIdWithType, string streamName, IVenueElementKey talkerNodeKey)
        {
            // Null arrays are stored empty; TalkerNodeKey is set even when it is null.
            SlotMap = slotMap ?? new ushort[0];
            Inputs = channels ?? new string[0];
            StreamMode = streamMode;
            StreamIDWithType = streamIdWithType;
            StreamName = streamName;
            TalkerNodeKey = talkerNodeKey;
            // Marked configured last, so IsConfigured subscribers already see the new slot map, id
            // and name.
            SetConfigured(true);
        }

        public void Clear()
        {
            SlotMap = new ushort[0];
            Inputs = new string[0];
            StreamIDWithType = string.Empty;
            StreamName = string.Empty;
            // StreamMode and TalkerNodeKey are kept, so a later FromXml passes the same talker key
            // back into Set.
            ListenerNodeKeyObjectKeyMap.Clear();
            SetConfigured(false);
        }

        public void AddToTalkerMap(IVenueElementKey listenerNodeKey, IVenueElementKey objectKey)
        {
            AddToTalkerMap(listenerNodeKey, new List<IVenueElementKey> { objectKey });
        }

        public void AddToTalkerMap(IVenueElementKey listenerNodeKey, List<IVenueElementKey> objectKeys)
        {
            List<IVenueElementKey> keys;
            if (!ListenerNodeKeyObjectKeyMap.TryGetValue(listenerNodeKey, out keys))
                ListenerNodeKeyObjectKeyMap[listenerNodeKey] = keys = new List<IVenueElementKey>();
            // Object keys already listed for that listener are skipped, so adding the same pair
            // twice keeps one entry; Rx is raised even when nothing new was added.
            keys.AddRange(objectKeys.Where(k => !keys.Contains(k)));
            OnPropertyChanged("Rx");
        }

        public void RemoveFromTalkerMap(IVenueElementKey listenerNodeKey, IVenueElementKey objectKey)
        {
            List<IVenueElementKey> keys;
            if (!ListenerNodeKeyObjectKeyMap.TryGetValue(listenerNodeKey, out keys)) return;
            keys.Remove(objectKey);
            // Removing a listener's last object drops the listener itself through the overload
            // below, which raises Rx; an unknown listener is ignored.
            if (keys.Count == 0) RemoveFromTalkerMap(listenerNodeKey);
        }

        public void RemoveFromTalkerMap(IVenueElementKey listenerNodeKey)
        {
            // Rx is raised only when the listener was in the map.
            if (ListenerNodeKeyObjectKeyMap.Remove(listenerNodeKey)) OnPropertyChanged("Rx");
        }

        /// <summary>Drops the listeners of the map that no longer listen to the stream; a stream nobody listens to is cleared.</summary>
        public void ReCheckTalkerMap()
        {
            // Node keys of every AVB node with a configured listener stream that has the same id
            // and a talker node key equal to this stream's; with no TalkerNodeKey the set is
            // empty.
            HashSet<IVenueElementKey> listening = new HashSet<IVenueElementKey>(NodeCollectionManager.Instance.AvbNodeList
                .Where(n => n.EthernetAVB.ConfiguredListenerStreams.Any(l => l.StreamIDWithType == StreamIDWithType && TalkerNodeKey != null && TalkerNodeKey.Equals(l.TalkerNodeKey)))
                .Select(n => n.Key));
            // The keys are copied first because removing entries while enumerating the dictionary
            // itself would throw.
            foreach (IVenueElementKey key in ListenerNodeKeyObjectKeyMap.Keys.Where(k => !listening.Contains(k)).ToList())
                RemoveFromTalkerMap(key);
            // A configured stream that no node listens to is freed; for example, when the last
            // listener clears its stream, the talker map empties and Clear runs.
            if (IsConfigured && ListenerNodeKeyObjectKeyMap.Count == 0) Clear();
        }

        public XElement ToXml()
        {
            // Shape: TalkerStream with Configured, Name, StreamID, Mode and comma-joined SlotMap
            // attributes, one Input element per input, and one Listener element per map entry
            // holding the listener key's XML, then one Object element per object key.
            return new XElement("TalkerStream",
                new XAttribute("Configured", IsConfigured),
                new XAttribute("Name", StreamName),
                new XAttribute("StreamID", StreamIDWithType),
                new XAttribute("Mode", StreamMode),
                new XAttribute("SlotMap", string.Join(",", SlotMap)),
                Inputs.Select(i => new XElement("Input", i)),
                ListenerNodeKeyObjectKeyMap.Select(m => new XElement("Listener", m.Key.ToXml(), m.Value.Select(k => new XElement("Object", k.ToXml())))));
        }

        public void FromXml(XElement r)
        {
            // A missing or false Configured attribute frees the stream and ignores the rest.
            if (!((bool?)r.Attribute("Configured") ?? false))
            {
                Clear();
                return;
            }
            IVenueElementKeyFactory keys = VenueElementKeyFactory.Instance;
            AvbStreamMode mode;
            // An unknown or missing Mode leaves mode at the enum's default value.
            Enum.TryParse((string)r.Attribute("Mode"), out mode);
            string slots = (string)r.Attribute("SlotMap") ?? string.Empty;
            // Example: SlotMap '0,1,,2' gives slots 0, 1 and 2, since empty entries are dropped; a
            // non-numeric entry makes ushort.Parse throw. TalkerNodeKey is not saved, so the
            // stream's current key is passed through.
            Set(slots.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(ushort.Parse).ToArray(),
                r.Elements("Input").Select(e => e.Value).ToArray(), mode, (string)r.Attribute("StreamID"), (string)r.Attribute("Name"), TalkerNodeKey);
            // Each Listener's first child element is its node key; the listeners and objects read
            // are merged into the map the stream already has.
            foreach (XElement listener in r.Elements("Listener"))
                AddToTalkerMap(keys.MakeKeyFromXml(listener.Elements().First()),
                    listener.Elements("Object").Select(o => keys.MakeKeyFromXml(o.Elements().First())).ToList());
        }
    }

    /// <summary>A stream the device receives from a talker: which talker stream and which of its slots feed the device's channels.</summary>
    public class HiQNetAVBListenerStream : HiQNetAVBStreamBase, IHiQNetAVBListenerStream
    {
        /// <summary>
        /// The one talker stream whose name and mode this listener follows; null when it follows
        /// none.
        /// </summary>
        private IAVBTalkerStream _talker;

        public HiQNetAVBListenerStream(StateVariable streamConfigurationSV, StateVariable streamIdentificationSV, StateVariable mediaClockSyncSV)
            : base(streamConfigurationSV)
        {
            StreamIdentificationSV = streamIdentificationSV;
            MediaClockSyncSV = mediaClockSyncSV;
            SlotMap = new ushort[0];
            Outputs = new string[0];
        }

        public StateVariable StreamIdentificationSV { get; private set; }
        public StateVariable MediaClockSyncSV { get; private set; }
        public IVenueElementKey TalkerNodeKey { get; set; }
        public IVenueElementKey ListenerNodeKey { get; set; }
        public IVenueElementKey ListenerObjectKey { get; set; }
        public ushort[] SlotMap { get; set; }
        public string[] Outputs { get; set; }

        public void Set(AvbStreamMode streamMode, string streamName, string streamIDWithType, IVenueElementKey talkerNodeKey, ushort[] slotMap, uint listenerChannelId = 0xFFFFFFFF, ushort talkerSignalIndex = 0xFFFF)
        {
            // Forwards with an empty output list.
            Set(streamMode, streamName, streamIDWithType, talkerNodeKey, slotMap, new string[0]);
        }

        /// <summary>
        /// Unlike ResubscribeToTalkerPropertyChange, this does not change which talker stream is
        /// followed; a null slot map or output list is stored empty.
        /// </summary>
        public void Set(AvbStreamMode streamMode, string streamName, string streamIDWithType, IVenueElementKey talkerNodeKey, ushort[] slotMap, string[] outputSlotMap)
        {
            StreamMode = streamMode;
            StreamName = streamName;
            StreamIDWithType = streamIDWithType;
            TalkerNodeKey = talkerNodeKey;
            SlotMap = slotMap ?? new ushort[0];
            Outputs = outputSlotMap ?? new string[0];
            SetConfigured(true);
        }

        /// <summary>Follows the talker stream's name and mode (it is told of their changes).</summary>
        public void ResubscribeToTalkerPropertyChange(IAVBTalkerStream talkerStream)
        {
            // Detaches from the talker followed so far first, so only one talker is followed and
            // resubscribing the same talker leaves one handler, not two.
            UnsubscribeFromTalkerPropertyChange(_talker);
            _talker = talkerStream;
            if (_talker != null) _talker.PropertyChanged += Talker_PropertyChanged;
        }

        public void UnsubscribeFromTalkerPropertyChange(IAVBTalkerStream talkerStream)
        {
            if (talkerStream != null) talkerStream.PropertyChanged -= Talker_PropertyChanged;
            // The link is cleared only if the given talker is the followed one; unsubscribing
            // another talker leaves it.
            if (talkerStream == _talker) _talker = null;
        }

        private void Talker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IAVBTalkerStream talker = (IAVBTalkerStream)sender;
            // Other properties of the talker are ignored.
            if (e.PropertyName == "StreamName") StreamName = talker.StreamName;
            else if (e.PropertyName == "StreamMode") StreamMode = talker.StreamMode;
        }

        /// <summary>Takes the name and mode of the talker stream it receives again.</summary>
        public void ReceiveBroadcast()
        {
            // With no followed talker nothing is copied.
            if (_talker == null) return;
            StreamName = _talker.StreamName;
            StreamMode = _talker.StreamMode;
        }

        public void Clear()
        {
            // Stops following first, so a later rename of the old talker does not refill the name
            // of the freed stream.
            UnsubscribeFromTalkerPropertyChange(_talker);
            StreamName = string.Empty;
            StreamIDWithType = string.Empty;
            TalkerNodeKey = null;
            SlotMap = new ushort[0];
            Outputs = new string[0];
            SetConfigured(false);
        }

        public override void Dispose()
        {
            // The followed talker's event holds a reference to this stream, so the handler is
            // removed before the base drops subscribers.
            UnsubscribeFromTalkerPropertyChange(_talker);
            base.Dispose();
        }
    }

    /// <summary>Makes the talker stream of a device's talker block.</summary>
    public static class AVBTalkerStreamFactory
    {
        /// <summary>
        /// The talker stream over the block's configuration, name and presentation offset state
        /// variables; every block version known has this one layout.
        /// </summary>
        public static IHiQNetAVBTalkerStream Create(int version, StateVariable streamConfigurationSV, StateVariable streamNameSV, StateVariable presentationOffsetSV, StateVariable mediaClockSyncSV)
        {
            // The stream starts free, with an empty slot map and inputs, until Set or FromXml
            // fills it.
            return new HiQNetAVBTalkerStream(streamConfigurationSV, streamNameSV, presentationOffsetSV);
        }
    }

    /// <summary>Makes the listener stream of a device's listener block.</summary>
    public static class AVBListenerStreamFactory
    {
        /// <summary>
        /// The listener stream over the block's configuration, identification and media clock
        /// state variables (the last two may be missing; the block's mode variable is watched by the
        /// device itself); every block version known has this one layout.
        /// </summary>
        public static IHiQNetAVBListenerStream Create(int version, StateVariable streamConfigurationSV, StateVariable streamIdentificationSV, StateVariable mediaClockSyncSV, StateVariable presentationOffsetSV, StateVariable listenerModeSV)
        {
            // The stream starts free, with an empty slot map and outputs, until Set fills it.
            return new HiQNetAVBListenerStream(streamConfigurationSV, streamIdentificationSV, mediaClockSyncSV);
        }
    }
}
