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
    }

    public class ChannelCollection : System.Collections.Generic.List<Channel>
    {
    }
}
