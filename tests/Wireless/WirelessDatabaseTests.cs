/*
 * Builds a throwaway SQLite file from the SQL schema scripts beside the CYNERIO database assembly,
 * fills it with rows and queries it through the Entity Framework contexts for zip codes and
 * product profiles. Each test instance gets its own temp file name, and Dispose clears the
 * connection pools so the file can be deleted. The product profile test points the shared
 * connection setting at the file and sets it back to the named connection in finally.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using CYNERIO.Database.Model;
using CYNERIO.Utilities;
using Foundation.Interfaces.VELROVEL;
using Xunit;

namespace Tests.Wireless
{
    public class WirelessDatabaseTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), "cynerio-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>
        /// Runs the model's .sql script, inserts every row spec, and returns an Entity Framework
        /// connection string that names the model's csdl, ssdl and msl resources and points the
        /// SQLite provider at the same file.
        /// </summary>
        private string CreateDatabase(string model, params string[] rows)
        {
            string dir = Path.GetDirectoryName(typeof(ZipCodeContext).Assembly.Location);
            using (var con = new SQLiteConnection("Data Source=" + _file))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(dir, model + ".sql")), con))
                    cmd.ExecuteNonQuery();
                foreach (string row in rows)
                {
                    // "table|col=value,…": values go in as parameters.
                    string[] parts = row.Split('|');
                    // A spec such as state|state_id=1,name=Texas gives table state, columns
                    // state_id and name, and values 1 and Texas. Every value is bound as a string,
                    // and no value may contain a comma or an equals sign.
                    var pairs = parts[1].Split(',').Select(p => p.Split('=')).ToArray();
                    using (var cmd = new SQLiteCommand("INSERT INTO " + parts[0] + " (" + string.Join(",", pairs.Select(p => p[0])) +
                        ") VALUES (" + string.Join(",", pairs.Select(p => "@" + p[0])) + ")", con))
                    {
                        foreach (var p in pairs) cmd.Parameters.AddWithValue("@" + p[0], p[1]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            // The model name has to match the embedded metadata resource names as well as the .sql
            // file.
            return "metadata=res://*/" + model + ".csdl|res://*/" + model + ".ssdl|res://*/" + model +
                ".msl;provider=System.Data.SQLite.EF6;provider connection string=\"data source=" + _file + "\"";
        }

        public void Dispose()
        {
            // Pooled connections could keep the file open, so they are cleared before the delete.
            SQLiteConnection.ClearAllPools();
            if (File.Exists(_file)) File.Delete(_file);
        }

        [Fact]
        public void ZipCodesAreQueriedByState()
        {
            string cs = CreateDatabase("ZipCodeModel", "state|state_id=1,name=Texas", "state|state_id=2,name=Ohio",
                "zipcode|zipcode_id=10,city_name=Austin,zip=78701,state_fk=1", "zipcode|zipcode_id=11,city_name=Dayton,zip=45402,state_fk=2");
            using (var db = new ZipCodeContext(cs))
            {
                // Finds Texas's id, then the single zip code that points to it; its ToString gives
                // the zip.
                var texas = db.States.Single(s => s.name == "Texas");
                IZipCode zip = db.Zipcodes.Single(z => z.state_fk == texas.state_id);
                Assert.Equal("78701", zip.ToString());
                Assert.Equal("Austin", zip.city_name);
            }
        }

        [Fact]
        public void DeviceBandsComeFromTheProductProfile()
        {
            CommonFunctions.ProductProfileConnection = CreateDatabase("ProductProfileModel",
                "product|product_id=1,name=DSR700,vd_id=206", "product|product_id=2,name=SR4000,vd_id=201",
                "band|band_id=1,name=BD1,product_fk=1", "band|band_id=2,name=BD7,product_fk=1", "band|band_id=3,name=BD9,product_fk=2");
            try
            {
                using (var db = new ProductProfileDBContext(CommonFunctions.ProductProfileConnection))
                    Assert.Equal("SR4000", db.Products.Single(p => p.vd_id == 201).name);
                var info = new GetVELROVELStorageInformation();
                // Bands are found through the product whose vd_id is 206, giving BD1 and BD7,
                // while an unknown vd_id gives an empty result.
                Assert.Equal(new[] { "BD1", "BD7" }, info.GetDeviceBands(206));
                Assert.Empty(info.GetDeviceBands(999));
            }
            finally
            {
                CommonFunctions.ProductProfileConnection = "name=ProductProfileDBContext";
            }
        }
    }
}
