namespace CrownDevices
{
    /// <summary>State variable ids inside the MCH objects, one nested table per object.</summary>
    public static class MCStateVariables
    {
        /// <summary>The channel label object (General list, ChannelLabels, ordinal 0): one label per channel.</summary>
        public enum ChannelLabels : ushort
        {
            LABELCHAN1 = 0,
            LABELCHAN2 = 1,
            LABELCHAN3 = 2,
            LABELCHAN4 = 3,
            LABELCHAN5 = 4,
            LABELCHAN6 = 5,
            LABELCHAN7 = 6,
            LABELCHAN8 = 7,
        }
    }
}
