/*
 * Holds one zip code row with a city name, an optional position and optional state and country
 * links; its display text is the zip value, or null when that is unset.
 */
namespace CYNERIO.Database.Model
{
    using System;
    
    public class Zipcode : Foundation.Interfaces.VELROVEL.IZipCode
    {
        public long zipcode_id { get; set; }
        public string city_name { get; set; }
        public string zip { get; set; }
        public Nullable<double> latitude { get; set; }
        public Nullable<double> longitude { get; set; }
        public Nullable<long> state_fk { get; set; }
        public Nullable<long> country_fk { get; set; }

        public override string ToString()
        {
            return zip;
        }
    }
}
