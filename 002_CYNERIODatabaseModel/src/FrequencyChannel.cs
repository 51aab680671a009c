namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// One channel of a channel group, at a frequency.
    /// </summary>
    public class FrequencyChannel
    {
        public long frequency_channel_id { get; set; }
        public Nullable<long> channel { get; set; }
        public Nullable<double> frequency { get; set; }
        public Nullable<long> channel_group_fk { get; set; }
    }
}
