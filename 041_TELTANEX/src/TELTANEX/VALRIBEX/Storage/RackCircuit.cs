using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The rack side of a circuit: one amplifier's output channels as bandpass channels, the
    /// circuit's id being the amplifier's address. Each channel's type comes from the rack's
    /// wiring (InitializeBandpasses) and it can be linked to a speaker channel.
    /// </summary>
    public class RackCircuit : Circuit
    {
        public static class XmlTags
        {
            public const string RackCircuit = "RackCircuit";
            public const string Bandpass = "Bandpass";
            public const string Channel = "Channel";
            public const string Type = "Type";
            public const string Address = "Address";
        }

        private readonly IVenueItem _rack;
        private readonly IVenueElementKey _deviceKey;

        public RackCircuit(IVenueItem rack, ushort address, List<Channel> output,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
            : base(address)
        {
            _rack = rack;
            Node node = NodeCollectionManager.Instance.GetNodeByAddress(address);
            _deviceKey = node != null ? node.Key : null;
            InitializeBandpasses(output.Select(c => BandpassChannelTypes.None.ToString()).ToList(), output, bandpassAssociated, bandpassUnassociated);
        }

        /// <summary>Makes one channel per output channel, of the configured types in channel order.</summary>
        public void InitializeBandpasses(List<string> config, List<Channel> output,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
        {
            foreach (IBandpass b in Bandpasses) (b as System.IDisposable)?.Dispose();
            Bandpasses.Clear();
            for (int i = 0; i < output.Count && i < config.Count; i++)
            {
                Bandpasses.Add(new RackBandpass(_rack, config[i], _deviceKey, output[i].Number, i, bandpassAssociated, bandpassUnassociated));
            }
            OnCircuitChanged();
        }

        /// <summary>The channel of that device and channel number, or null.</summary>
        public RackBandpass GetBandpass(IVenueElementKey deviceKey, int channelNumber)
        {
            return Bandpasses.OfType<RackBandpass>().FirstOrDefault(b => Equals(b.DeviceKey, deviceKey) && b.ChannelNumber == channelNumber);
        }

        public XElement ToXml()
        {
            XElement xel = new XElement(XmlTags.RackCircuit, new XAttribute(XmlTags.Address, Id));
            foreach (RackBandpass b in Bandpasses.OfType<RackBandpass>())
            {
                xel.Add(new XElement(XmlTags.Bandpass, new XAttribute(XmlTags.Channel, b.ChannelNumber), new XAttribute(XmlTags.Type, b.OrigType)));
            }
            return xel;
        }

        /// <summary>Reads a circuit written by ToXml: its amplifier's address and its channels' types.</summary>
        public static RackCircuit FromXml(XElement element, IVenueItem rack,
            BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
        {
            ushort address = (ushort)(int)element.Attribute(XmlTags.Address);
            List<XElement> bandpasses = element.Elements(XmlTags.Bandpass).ToList();
            List<Channel> output = bandpasses.Select(b => new Channel(string.Empty, (int)b.Attribute(XmlTags.Channel), eChannelType.Output)).ToList();
            RackCircuit circuit = new RackCircuit(rack, address, new List<Channel>(), bandpassAssociated, bandpassUnassociated);
            circuit.InitializeBandpasses(bandpasses.Select(b => b.Attribute(XmlTags.Type).Value).ToList(), output, bandpassAssociated, bandpassUnassociated);
            return circuit;
        }
    }
}
