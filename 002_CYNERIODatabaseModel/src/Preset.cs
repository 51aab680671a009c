namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A preset of a parameter set.
    /// </summary>
    public class Preset
    {
        public long preset_id { get; set; }
        public string name { get; set; }
        public string data { get; set; }
        public Nullable<long> parameter_set_fk { get; set; }
    }
}
