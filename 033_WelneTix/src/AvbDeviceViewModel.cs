/*
 * Builds the AVB view of a two-channel node. The constructor fetches talker, listener and
 * channel-attribute objects 1 and 2, wraps their state variables as talker and listener streams,
 * creates one AvbChannel per input-router object and one AvbSignal per talker, and groups the
 * channels under "Input Processing". State-variable change handlers turn routing and signal-name
 * changes into the base class's events. MakeRoute writes the input-router state variables, and
 * TryConsumeAudio pairs that with a listener stream in one-slot-per-channel mode. Dispose removes
 * the subscriptions and releases the streams, clock manager, signals and channels.
 */
using TELTANEX.VALRIBEX.Storage.AVB;
using Foundation;
using System.Collections.Generic;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using System;

namespace WelneTix
{
    public class AvbDeviceViewModel : TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase
    {
        /// <summary>
        /// 1E9 cast to uint is 1,000,000,000, stored as the link type in the constructor.
        /// </summary>
        private const uint GIGA_BITS = (uint)1E9;

        #region Private Fields

        WelneTixAVB _node;

        List<TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBListenerStream> _listenerStreams = new List<TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBListenerStream>();

        List<TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBTalkerStream> _talkerStreams = new List<TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBTalkerStream>();

        TELTANEX.VALRIBEX.Storage.AVB.AvbMediaClockManagerViewModel _mediaClockManager;

        /// <summary>
        /// Index 0 holds the object fetched with instance number 1 and index 1 holds instance 2;
        /// the same holds for the listener and signal arrays below.
        /// </summary>
        CyriTix.CrownBaseObj[] ObjAVBTalker = new CyriTix.CrownBaseObj[2];

        CyriTix.CrownBaseObj[] ObjAVBListener = new CyriTix.CrownBaseObj[2];

        CyriTix.CrownBaseObj[] ObjAVBSignal = new CyriTix.CrownBaseObj[2];

        TELTANEX.VALRIBEX.Storage.AVB.AvbSignalList _signals;

        List<IEthernetAVBChannel> _channels = new List<IEthernetAVBChannel>();

        private bool _disposed;

        List<TELTANEX.VALRIBEX.Storage.AVB.AvbChannelGroup> _hiearchicalChannelGroups = new List<TELTANEX.VALRIBEX.Storage.AVB.AvbChannelGroup>();

        #endregion Private Fields

        #region Public Constructors

        public AvbDeviceViewModel(WelneTixAVB node)
        {
            _node = node;

            _linkType = GIGA_BITS;

            ObjAVBTalker[0] = _node.GetObject((byte)HiQnetAddresses.AVBTalkerBA, 237, 1);
            ObjAVBTalker[1] = _node.GetObject((byte)HiQnetAddresses.AVBTalkerBA, 237, 2);

            ObjAVBListener[0] = _node.GetObject((byte)HiQnetAddresses.AVBListenerBA, 238, 1);
            ObjAVBListener[1] = _node.GetObject((byte)HiQnetAddresses.AVBListenerBA, 238, 2);

            ObjAVBSignal[0] = _node.GetObject((byte)HiQnetAddresses.ChannelAttributesBA, 236, 1);
            ObjAVBSignal[1] = _node.GetObject((byte)HiQnetAddresses.ChannelAttributesBA, 236, 2);

            // State variables 0 and 1 of each talker and listener object feed the stream
            // factories, which receive the node's block version. List order matches object
            // instance order, so stream index N - 1 belongs to channel N.
            _talkerStreams.Add(TELTANEX.VALRIBEX.Storage.AVB.AVBTalkerStreamFactory.Create(_node.AvbTalkerBlockVersion, ObjAVBTalker[0].StateVariables[(ushort)0], ObjAVBTalker[0].StateVariables[(ushort)1], null, null));
            _talkerStreams.Add(TELTANEX.VALRIBEX.Storage.AVB.AVBTalkerStreamFactory.Create(_node.AvbTalkerBlockVersion, ObjAVBTalker[1].StateVariables[(ushort)0], ObjAVBTalker[1].StateVariables[(ushort)1], null, null));
            _listenerStreams.Add(TELTANEX.VALRIBEX.Storage.AVB.AVBListenerStreamFactory.Create(_node.AvbListenerBlockVersion, ObjAVBListener[0].StateVariables[(ushort)0], null, null, null, ObjAVBListener[0].StateVariables[(ushort)1]));
            _listenerStreams.Add(TELTANEX.VALRIBEX.Storage.AVB.AVBListenerStreamFactory.Create(_node.AvbListenerBlockVersion, ObjAVBListener[1].StateVariables[(ushort)0], null, null, null, ObjAVBListener[1].StateVariables[(ushort)1]));

            // Subscriptions are made before the channels exist; the handlers only forward events
            // and do not read _channels.
            AttachAvbDelegates();

            // Each channel wraps one input-router object; TryConsumeAudio and MakeRoute index back
            // into these by Number - 1.
            _channels.Add(new AvbChannel(this, _node.ObjInputRouter[0]));
            _channels.Add(new AvbChannel(this, _node.ObjInputRouter[1]));

            // Track listener- and talker-stream manipulations
            SetupStreamDelegates(true);

            // Set up signals
            List<Foundation.IEthernetAVBSignal> signals = new List<Foundation.IEthernetAVBSignal>();
            // The channel-attribute objects are fetched again with the same arguments as
            // ObjAVBSignal. A signal is added only when both the talker object and its name state
            // variable exist, so the list can hold fewer than two entries.
            TELTANEX.VALRIBEX.Storage.Object channelAttributes = _node.GetObject((byte)HiQnetAddresses.ChannelAttributesBA, 236, 1);
            TELTANEX.VALRIBEX.Storage.StateVariable signalName = null;
            if (channelAttributes != null)
                signalName = channelAttributes.StateVariables[((ushort)WelneTix.ParameterID.ChannelName)];
            if (ObjAVBTalker[0] != null && signalName != null)
            {
                signals.Add((Foundation.IEthernetAVBSignal)new AvbSignal(ObjAVBTalker[0], signalName));
            }

            channelAttributes = _node.GetObject((byte)HiQnetAddresses.ChannelAttributesBA, 236, 2);
            signalName = null;
            if (channelAttributes != null)
                signalName = channelAttributes.StateVariables[((ushort)WelneTix.ParameterID.ChannelName)];
            if (ObjAVBTalker[1] != null && signalName != null)
            {
                signals.Add((Foundation.IEthernetAVBSignal)new AvbSignal(ObjAVBTalker[1], signalName));
            }


            _signals = new AvbSignalList(signals);

            // Both channels go into one group, which HierarchicalChannelGroups returns.
            AvbChannelGroup ip1 = new AvbChannelGroup("Input Processing", _channels);
            _hiearchicalChannelGroups.Add(ip1);
        }

        #endregion Public Constructors

        #region Public Properties


        public override AvbSignalList Signals
        {
            get { return _signals; }
        }

        public override List<IEthernetAVBChannel> Channels
        {
            get { return _channels; }
        }

        protected override TELTANEX.VALRIBEX.Storage.Node Device
        {
            get { return _node; }
        }

        public override AvbMediaClockManagerViewModel MediaClockManager
        {
            get
            {
                // Created lazily; when the sample clock converter object is not found the property
                // returns null and the lookup is repeated on the next read.
                if (_mediaClockManager == null)
                {
                    // Try to find Sample Clock Converter object
                    CyriTix.CrownBaseObj sampleClockConvtObj = _node.GetObject((byte)HiQnetAddresses.SampleClockConverter, 239, 0);

                    if (sampleClockConvtObj != null)
                        _mediaClockManager = new AvbMediaClockManagerViewModel(sampleClockConvtObj.StateVariables[(ushort)ParameterID.SampleClockConverterMroSocKey], sampleClockConvtObj.StateVariables[(ushort)ParameterID.SampleClockConverterAvbClockDomain]);

                }

                return _mediaClockManager;
            }
        }

        public override List<IHiQNetAVBTalkerStream> TalkerStreams
        {
            get { return _talkerStreams; }
        }

        public override List<IHiQNetAVBListenerStream> ListenerStreams
        {
            get { return _listenerStreams; }
        }

        public override bool TryConsumeAudio(IAVBTalkerStream talkerStream, ushort slotPosition, IVenueElementKey talkerNodeKey, TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVBChannel channel)
        {
            // In all-slots mode the base class decides, and a false result falls through to return
            // false; otherwise the channel claims its own listener stream and always returns true.
            if (SlotsPerStreamMode == ChannelMode.AllAvbSlotsPerChannel)
            {
                if (base.TryConsumeAudio(talkerStream, slotPosition, talkerNodeKey, channel))
                    return true;
            }
            else
            {
                AvbChannel avbChannel = channel as AvbChannel;
                // Channel N uses listener stream N - 1, and a configured stream is torn down with
                // its dependents first so the new talker replaces it. For channel 2 the stream at
                // index 1 gets slot map {1}, and MakeRoute is called with slot 1.
                IHiQNetAVBListenerStream listenerStream = _listenerStreams[(int)avbChannel.Number - 1];

                if (listenerStream.IsConfigured)
                    TELTANEX.VALRIBEX.Storage.AVB.EthernetAVUtilities.TearDownStreamAndDependents(TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.AvbNodeList, listenerStream);

                listenerStream.Set(talkerStream.StreamMode, talkerStream.StreamName, talkerStream.StreamIDWithType, talkerNodeKey, new ushort[] { (ushort)(avbChannel.Number - 1) }, uint.MaxValue, UInt16.MaxValue);

                this.MakeRoute(channel, avbChannel.Number - 1);

                return true;
            }
            return false;
        }

        #endregion Public Properties

        #region Private Methods

        private void AttachAvbDelegates()
        {
            // Detaching first keeps a second call from adding each handler twice, since removing a
            // handler that was never added has no effect.
            DetachAvbDelegates();

            // Monitor the channel signal names
            ObjAVBSignal[0].StateVariables[(ushort)WelneTix.ParameterID.ChannelName].SvChanged += WelneTixAVB_SignalNameSvChanged;
            ObjAVBSignal[1].StateVariables[(ushort)WelneTix.ParameterID.ChannelName].SvChanged += WelneTixAVB_SignalNameSvChanged;

            // Monitor the channel signal mode changes
            ObjAVBListener[0].StateVariables[(ushort)WelneTix.ParameterID.ListenerMode].SvChanged += ListenerBlockSv_Changed;
            ObjAVBListener[1].StateVariables[(ushort)WelneTix.ParameterID.ListenerMode].SvChanged += ListenerBlockSv_Changed;


            // Monitor the change of routing to Ethernet
            for (int i = 0; i < 2; i++)
            {
                // All four routing state variables of both input routers share one handler, so any
                // change to slot ID, mode, source or analog input raises InputRoutingChanged.
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouteEthAVStreamSlotID].SvChanged += InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterMode].SvChanged += InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterDigitalSource].SvChanged += InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterAnalogInput].SvChanged += InputRoutingSVChanged;
            }
        }

        private void DetachAvbDelegates()
        {
            ObjAVBSignal[0].StateVariables[(ushort)WelneTix.ParameterID.ChannelName].SvChanged -= WelneTixAVB_SignalNameSvChanged;
            ObjAVBSignal[1].StateVariables[(ushort)WelneTix.ParameterID.ChannelName].SvChanged -= WelneTixAVB_SignalNameSvChanged;
            ObjAVBListener[0].StateVariables[(ushort)WelneTix.ParameterID.ListenerMode].SvChanged -= ListenerBlockSv_Changed;
            ObjAVBListener[1].StateVariables[(ushort)WelneTix.ParameterID.ListenerMode].SvChanged -= ListenerBlockSv_Changed;

            for (int i = 0; i < 2; i++)
            {
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouteEthAVStreamSlotID].SvChanged -= InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterMode].SvChanged -= InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterDigitalSource].SvChanged -= InputRoutingSVChanged;
                _node.ObjInputRouter[i].StateVariables[(ushort)ParameterID.InputRouterAnalogInput].SvChanged -= InputRoutingSVChanged;
            }
        }

        #endregion Private Methods

        #region Public Methods

        private void InputRoutingSVChanged(object Sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            // Only value changes are forwarded, and the event carries the original sender rather
            // than this view model.
            if ((InputRoutingChanged != null) && (type == eSvChangeType.Value))
                InputRoutingChanged(Sender);

        }

        private void WelneTixAVB_SignalNameSvChanged(object Sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
            // A name change on either channel raises SignalNameChanged with this view model as
            // sender, not the signal that changed.
            if (type == eSvChangeType.Value)
                if (SignalNameChanged != null)
                    SignalNameChanged(this);
        }

        private void ListenerBlockSv_Changed(object sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, eSvChangeType type)
        {
        }

        public override void MakeRoute(TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVBChannel channel, uint slotId)
        {
            AvbChannel avbChannel = channel as AvbChannel;

            if (channel == null)
                return;

            // The router is picked by Number - 1, so Number must be 1 or 2 to index the two
            // input-router objects.
            TELTANEX.VALRIBEX.Storage.Object inputRouter = _node.ObjInputRouter[(int)avbChannel.Number - 1];

            // Writes the slot ID as EthernetAvStreamSlotStartId + slotId cast to byte, then
            // switches to digital mode with the Ethernet AV source. It stores slotId in the
            // analog-input state variable, which is where AvbChannel.RoutedSlotValue and
            // RoutingState read the slot from.
            inputRouter.StateVariables[(ushort)ParameterID.InputRouteEthAVStreamSlotID].SetValue(null, (byte)(TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase.EthernetAvStreamSlotStartId + slotId));
            inputRouter.StateVariables[(ushort)ParameterID.InputRouterMode].SetValue(null, InputModes.Digital);
            inputRouter.StateVariables[(ushort)ParameterID.InputRouterDigitalSource].SetValue(null, DigitalSources.EthernetAV);
            inputRouter.StateVariables[(ushort)ParameterID.InputRouterAnalogInput].SetValue(null, slotId);
        }

        public override void ClearRoute(TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVBChannel channel)
        {
        }

        public override event InputRoutingStateChanged InputRoutingChanged;

        public override event NameChanged SignalNameChanged;

        public override event NameChanged ChannelNameChanged;

        public override void Dispose()
        {
            if (_disposed)
                return;

            // Base disposal runs first, and handlers are detached before the streams they belong
            // to are disposed.
            base.Dispose();

            DetachAvbDelegates();

            foreach (var stream in _listenerStreams)
                stream.Dispose();

            foreach (var stream in _talkerStreams)
                stream.Dispose();

            if (_mediaClockManager != null)
            {
                _mediaClockManager.Dispose();
                _mediaClockManager = null;
            }

            if (_signals != null)
            {
                _signals.Dispose();
                _signals = null;
            }

            // _channels is set to null, so Channels returns null after disposal.
            if (_channels != null)
            {
                foreach (var channel in _channels)
                    channel.Dispose();
                _channels.Clear();
                _channels = null;
            }
            _disposed = true;
        }
        #endregion Public Methods

        #region AvbDeviceViewModelBase

        public override List<AvbChannelGroup> HierarchicalChannelGroups
        {
            get { return _hiearchicalChannelGroups; }
        }

        protected override ushort CreateUniqueIdForStreamId(IHiQNetAVBTalkerStream stream)
        {
            // The stream's configuration state variable belongs to a talker object, whose Channel
            // number minus one gives the ID; talker channel 1 gives 0.
            return (ushort)((stream.StreamConfigurationSV.Parent as CyriTix.CrownBaseObj).Channel - 1);
        }
        #endregion
    }
}
