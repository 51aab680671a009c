namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A country, which states, zip codes and TV channels belong to.
    /// </summary>
    public class Country
    {
        public long country_id { get; set; }
        public string name { get; set; }
        public string code { get; set; }
    }
}
