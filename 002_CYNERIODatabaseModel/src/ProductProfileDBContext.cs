/*
 * Entity Framework context that exposes the product profile tables, from bands and channels to
 * presets and products, as sets to query and save; the model comes from mapping metadata named by
 * the connection.
 */
namespace CYNERIO.Database.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class ProductProfileDBContext : DbContext
    {
        public ProductProfileDBContext()
            : base("name=ProductProfileDBContext")
        {
        }
        
        public ProductProfileDBContext(string connection)
            : base(connection)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Entity Framework calls this only when building the model from classes; throwing
            // makes a connection without mapping metadata fail here instead.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Band> Bands { get; set; }
        public virtual DbSet<ChannelGroup> ChannelGroups { get; set; }
        public virtual DbSet<Company> Companies { get; set; }
        public virtual DbSet<FrequencyChannel> FrequencyChannels { get; set; }
        public virtual DbSet<LimitBlock> LimitBlocks { get; set; }
        public virtual DbSet<ParameterSet> ParameterSets { get; set; }
        public virtual DbSet<PreCountry> PreCountries { get; set; }
        public virtual DbSet<Preset> Presets { get; set; }
        public virtual DbSet<Product> Products { get; set; }
    }
}
