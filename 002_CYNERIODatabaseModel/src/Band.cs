namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A frequency band variant a product is made in.
    /// </summary>
    public class Band
    {
        public long band_id { get; set; }
        public string name { get; set; }
        public Nullable<double> min_frequency { get; set; }
        public Nullable<double> max_frequency { get; set; }
        public Nullable<long> product_fk { get; set; }
    }
}
