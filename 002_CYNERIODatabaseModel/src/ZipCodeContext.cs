/*
 * Entity Framework context over the zip code lookup tables (countries and their TV spectrum,
 * states, TV channels and zip codes), set up the same way as the product profile context.
 */
namespace CYNERIO.Database.Model
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class ZipCodeContext : DbContext, IDisposable
    {
        public ZipCodeContext()
            : base("name=ZipCodeContext")
        {
        }
        
        public ZipCodeContext(string connection)
            : base(connection)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Stops Entity Framework building the model from classes, so the connection must name
            // mapping metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Country> Countries { get; set; }
        public virtual DbSet<CountryTVSpectrum> CountryTVSpectrums { get; set; }
        public virtual DbSet<State> States { get; set; }
        public virtual DbSet<Tvchannel> Tvchannels { get; set; }
        public virtual DbSet<Zipcode> Zipcodes { get; set; }
    }
}
