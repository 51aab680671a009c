namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A country a band is preset for.
    /// </summary>
    public class PreCountry
    {
        public long pre_country_id { get; set; }
        public string name { get; set; }
        public Nullable<long> band_fk { get; set; }
    }
}
