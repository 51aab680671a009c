namespace CYNERIO.Database.Model
{
    using System.Data.Entity;
    using System.Reflection;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Registers SQLite as the store of the zip code and product profile models, so a connection
    /// string naming the provider System.Data.SQLite.EF6 works without an application config.
    /// Entity Framework picks this class up from the contexts' assembly.
    /// </summary>
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // The provider's services are read from its Instance field rather than through
            // SQLiteProviderFactory.GetService, which calls a logging member of a newer
            // System.Data.SQLite than the engine package served here (1.0.111).
            DbProviderServices services = (DbProviderServices)typeof(SQLiteProviderFactory).Assembly
                .GetType("System.Data.SQLite.EF6.SQLiteProviderServices")
                .GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            SetProviderServices("System.Data.SQLite.EF6", services);
            // The store connection it opens names itself System.Data.SQLite.
            SetProviderServices("System.Data.SQLite", services);
        }
    }
}
