namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// A wireless product, known to the device model by its virtual device id.
    /// </summary>
    public class Product
    {
        public long product_id { get; set; }
        public string name { get; set; }
        public Nullable<long> vd_id { get; set; }
        public Nullable<long> company_fk { get; set; }
    }
}
