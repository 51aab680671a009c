namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// One audio channel of a device as listed in its node manager's channel table.
    /// </summary>
    public class Channel
    {
        public Channel(string name, int number, eChannelType type)
        {
            Name = name;
            Number = number;
            Type = type;
        }

        public string Name { get; set; }

        public int Number { get; private set; }

        public eChannelType Type { get; private set; }

        /// <summary>The state variables of the channel by their role (its name, delay, lock ...).</summary>
        public System.Collections.Generic.Dictionary<eChannelSvType, ChannelSV> SVs { get; } = new System.Collections.Generic.Dictionary<eChannelSvType, ChannelSV>();
    }

    /// <summary>A state variable of a channel, and whether it links as the channel's input or output.</summary>
    public class ChannelSV
    {
        public ChannelSV(string name, StateVariable sv, eLinkMode mode)
        {
            Name = name;
            SV = sv;
            LinkMode = mode;
        }

        public string Name { get; private set; }

        public StateVariable SV { get; private set; }

        public eLinkMode LinkMode { get; private set; }
    }

    public class ChannelCollection : System.Collections.Generic.List<Channel>
    {
        /// <summary>The channel of that number and type; null when the table has none.</summary>
        public Channel this[int number, eChannelType type]
        {
            get { return Find(x => x.Number == number && x.Type == type); }
        }

        /// <summary>Gives the channel of that number and type a state variable in a role; false when the table has no such channel.</summary>
        public bool SetChannelSV(byte channel, eChannelType type, eChannelSvType svType, ChannelSV sv)
        {
            Channel c = Find(x => x.Number == channel && x.Type == type);
            if (c == null) return false;
            c.SVs[svType] = sv;
            return true;
        }
    }
}
