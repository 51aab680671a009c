/*
 * Holds one state row whose display text is its name; country_fk, when set, links it to a country.
 */
namespace CYNERIO.Database.Model
{
    using System;
    
    public class State : Foundation.Interfaces.VELROVEL.IZipState
    {
        public long state_id { get; set; }
        public string name { get; set; }
        public Nullable<long> country_fk { get; set; }

        public override string ToString()
        {
            return name;
        }
    }
}
