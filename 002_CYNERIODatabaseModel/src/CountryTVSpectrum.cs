namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// The frequency range of a TV channel in a country.
    /// </summary>
    public class CountryTVSpectrum
    {
        public long country_tv_spectrum_id { get; set; }
        public Nullable<long> channel { get; set; }
        public Nullable<double> min_frequency { get; set; }
        public Nullable<double> max_frequency { get; set; }
        public Nullable<long> country_fk { get; set; }
    }
}
