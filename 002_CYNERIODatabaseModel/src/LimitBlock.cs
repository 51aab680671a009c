namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A frequency range a band is limited to.
    /// </summary>
    public class LimitBlock
    {
        public long limit_block_id { get; set; }
        public Nullable<double> min_frequency { get; set; }
        public Nullable<double> max_frequency { get; set; }
        public Nullable<long> band_fk { get; set; }
    }
}
