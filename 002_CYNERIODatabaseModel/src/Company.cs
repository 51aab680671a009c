namespace CYNERIO.Database.Model
{
    using System;
    
    /// <summary>
    /// The company that makes products.
    /// </summary>
    public class Company
    {
        public long company_id { get; set; }
        public string name { get; set; }
    }
}
