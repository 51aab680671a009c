namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A group of frequency channels of a band.
    /// </summary>
    public class ChannelGroup
    {
        public long channel_group_id { get; set; }
        public string name { get; set; }
        public Nullable<long> band_fk { get; set; }
    }
}
