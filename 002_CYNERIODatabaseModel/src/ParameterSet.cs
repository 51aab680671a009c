namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A named set of parameters of a product.
    /// </summary>
    public class ParameterSet
    {
        public long parameter_set_id { get; set; }
        public string name { get; set; }
        public Nullable<long> product_fk { get; set; }
    }
}
