/*
 * Presents one input-router object of a device as an AVB channel. Routing state, slot value and
 * name are read from the object's state variables on each call, and ClearRoute writes them back to
 * a non-AVB state. The owning device view model is kept so that, in one-slot-per-channel mode,
 * clearing a route also clears that device's listener stream at index Channel - 1. The post-router
 * meter view model is created in the constructor and released by Dispose.
 */
using System;
using System.Linq;

namespace WelneTix
{
    public class AvbChannel : TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVBChannel
    {
        private TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase _parent;
        /// <summary>
        /// The input-router object whose state variables hold this channel's routing; Name, Number
        /// and every routing query read from it.
        /// </summary>
        private CyriTix.CrownBaseObj _talkerObject;
        private TELTANEX.VALRIBEX.Storage.StateVariable _postRouterMeterSv;
        private TELTANEX.VALRIBEX.Storage.AVB.SensorViewModelBase<float> _postrouterMeterViewModel;
        private bool _disposed;

        public AvbChannel(TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase parent, CyriTix.CrownBaseObj talkerObject)
        {
            _parent = parent;
            _talkerObject = talkerObject;

            // The meter state variable is looked up once here, so the talker object must already
            // hold its state variables when the channel is built; the sensor view model below
            // wraps it until Dispose.
            _postRouterMeterSv = talkerObject.StateVariables[(ushort)WelneTix.ParameterID.PostInputRouterMeter];
            _postrouterMeterViewModel = new TELTANEX.VALRIBEX.Storage.AVB.SensorViewModelBase<float>(_postRouterMeterSv);
        }

        public string RoutingState
        {
            get
            {

                // With no state variables loaded the property returns lowercase "none", which
                // differs from the "None" returned for slot ID 0.
                if (_talkerObject.StateVariables.Collection.Count != 0)
                {
                    // The checks run in order: slot ID 0 gives "None", then analog mode gives
                    // "Analog", then the AES source gives "AES"; only what is left is treated as
                    // an Ethernet AVB route. Equals matches only when the stored value is a boxed
                    // byte 0.
                    if (_talkerObject.StateVariables[((ushort)ParameterID.InputRouteEthAVStreamSlotID)].Value.Equals((byte)0))
                    {
                        return "None";
                    }
                    if ((InputModes)_talkerObject.StateVariables[((ushort)ParameterID.InputRouterMode)].Value == InputModes.Analog)
                    {
                        return "Analog";
                    }

                    if ((DigitalSources)_talkerObject.StateVariables[((ushort)ParameterID.InputRouterDigitalSource)].Value == DigitalSources.AES)
                    {
                        return "AES";
                    }

                    TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVB node = _talkerObject.Node.EthernetAVB;
                    string signameName = string.Empty;

                    TELTANEX.VALRIBEX.Storage.StateVariable avSlotSV = _talkerObject.StateVariables[((ushort)WelneTix.ParameterID.InputRouterAnalogInput)];
                    if (avSlotSV != null)
                    {
                        try
                        {
                            ushort slotValue = Convert.ToUInt16(avSlotSV.Value);
                            // The AVB slot is kept in the analog-input state variable, and the
                            // configured listener stream whose slot map contains it supplies the
                            // signal name. For example, a slot map {4, 5} with slot value 5 gives
                            // channel index 1.
                            TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBListenerStream nodeStream = node.ConfiguredListenerStreams.FirstOrDefault(x => x.SlotMap.Contains(slotValue));
                            if (nodeStream != null)
                            {
                                ushort channelIndex = (ushort)(System.Array.IndexOf(nodeStream.SlotMap, slotValue));
                                signameName = TELTANEX.VALRIBEX.Storage.AVB.EthernetAVUtilities.GetSignalName(nodeStream.TalkerNodeKey, nodeStream.StreamIDWithType, channelIndex);
                            }

                        }
                        catch
                        {/* slot id format convert exception */}
                    }

                    // A conversion failure, no matching stream or an empty signal name all end at
                    // the generic "Ethernet AVB" label.
                    if (signameName == string.Empty)
                    {
                        signameName = "Ethernet AVB";
                    }

                    return signameName;
                }
                return "none";
            }
        }

        public bool DisplayRouterPanel()
        {
            // Opens the talker object's editor as a user control; the result is always true.
            Utilities.TeltaNexApplication.IDisplayPanel.DisplayPanel(_talkerObject.Edit(Foundation.FormTypes.UserControl));
            return true;
        }

        public string Name
        {
            get
            {
                return _talkerObject.Name;
            }
        }

        public string FullName
        {
            get
            {
                // Same value as Name; no prefix is added.
                return _talkerObject.Name;
            }
        }

        public uint Number
        {
            get
            {
                return _talkerObject.Channel;
            }
        }

        public bool IsRoutedToAvb
        {
            get
            {
                // True whenever RoutedSlotValue yields a slot, so it follows the same mode and
                // source checks.
                return RoutedSlotValue != -1;
            }
        }

        /// <summary>
        /// Returns the value of the stream slot if routed to AVB. Otherwise returns -1
        /// </summary>
        public int RoutedSlotValue
        {
            get
            {
                // A slot is reported only when mode is not analog and the digital source is not
                // AES; the slot ID state variable itself is not consulted. A value that cannot
                // convert to ushort falls through to -1.
                if (_talkerObject.StateVariables.Collection.Count != 0)
                {
                    if (((InputModes)_talkerObject.StateVariables[((ushort)ParameterID.InputRouterMode)].Value) != InputModes.Analog)
                    {
                        if (((DigitalSources)_talkerObject.StateVariables[((ushort)ParameterID.InputRouterDigitalSource)].Value) != DigitalSources.AES)
                        {
                            TELTANEX.VALRIBEX.Storage.StateVariable avSlotSV = _talkerObject.StateVariables[((ushort)ParameterID.InputRouterAnalogInput)];
                            if (avSlotSV != null)
                            {
                                try
                                {
                                    return Convert.ToUInt16(avSlotSV.Value);

                                }
                                catch
                                {/* slot id format convert exception */}
                            }
                        }
                    }
                }
                return -1;
            }
        }

        public void ClearRoute()
        {
            if (_talkerObject.StateVariables.Collection.Count != 0)
            {
                // Resets the router to slot ID 0, analog mode, AES source and analog input 0,
                // which RoutingState then reports as "None" and RoutedSlotValue as -1. The slot ID
                // write passes null as sender while the others pass this channel.
                _talkerObject.StateVariables[((ushort)(ParameterID.InputRouteEthAVStreamSlotID))].SetValue(null, 0);
                _talkerObject.StateVariables[((ushort)(ParameterID.InputRouterMode))].SetValue(this, InputModes.Analog);
                _talkerObject.StateVariables[((ushort)(ParameterID.InputRouterDigitalSource))].SetValue(this, DigitalSources.AES);
                _talkerObject.StateVariables[((ushort)(ParameterID.InputRouterAnalogInput))].SetValue(this, 0);
            }

            // In one-slot-per-channel mode channel N owns listener stream N - 1 of the parent; for
            // example, channel 2 uses index 1.
            if (TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase.SlotsPerStreamMode == TELTANEX.VALRIBEX.Storage.AVB.AvbDeviceViewModelBase.ChannelMode.SlotPerChannel)
            {

                TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBListenerStream currentListenerStream = _parent.ListenerStreams.ElementAtOrDefault((int)(_talkerObject.Channel - 1)) as TELTANEX.VALRIBEX.Storage.Interfaces.IHiQNetAVBListenerStream;
                if (currentListenerStream.IsConfigured)
                {
                    // The stream ID and talker key are copied before Clear so the talker's stream
                    // can still be found and cleared afterwards when no listeners remain.
                    string streamIDWithType = currentListenerStream.StreamIDWithType;
                    Foundation.Interfaces.IVenueElementKey ownerNodeKey = currentListenerStream.TalkerNodeKey;
                    currentListenerStream.Clear();

                    TELTANEX.VALRIBEX.Storage.AVB.EthernetAVUtilities.ClearTalkerStreamIfNoListeners(TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.AvbNodeList, ownerNodeKey, streamIDWithType);
                }
            }

        }

        public TELTANEX.VALRIBEX.Storage.StateVariable PostRouterMeterSv
        {
            get { return _postRouterMeterSv; }
        }

        public TELTANEX.VALRIBEX.Storage.AVB.SensorViewModelBase<float> PostRouterMeterViewModel
        {
            get { return _postrouterMeterViewModel; }
        }

        public void Dispose()
        {
            // Repeat calls return here; after the first call PostRouterMeterViewModel returns
            // null.
            if (_disposed)
                return;

            if (_postrouterMeterViewModel != null)
            {
                _postrouterMeterViewModel.Dispose();
                _postrouterMeterViewModel = null;
            }

            _disposed = true;
        }

        public ushort UniqueId
        {
            // Zero-based form of Number, so channel 1 gives 0;
            // AvbDeviceViewModel.CreateUniqueIdForStreamId uses the same Channel - 1 scheme.
            get { return (ushort)(this.Number - 1); }
        }
    }
}
