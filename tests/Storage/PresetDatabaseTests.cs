/*
 * Writes a state-variable address, a VTX preset and one value for it through the preset database's
 * table adapters. It then destroys and recreates the singleton so the rows are read back from the
 * file, and checks the joined result. The finally block drops the instance, clears SQLite's
 * connection pools so the file is released, deletes the database file and removes its folder only
 * when nothing else is left in it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Storage.Database;
using Xunit;

namespace Tests.Storage
{
    public class PresetDatabaseTests
    {
        [Fact]
        public void StoresAPresetAndReadsItBackAfterReopening()
        {
            var db = PresetDatabase.Instance;
            var ds = db.DataSet;
            try
            {
                ds.SVAddresses.AddSVAddressesRow(9001, 0x050C01, 4, 6, 2);
                ds.PresetsVTX.AddPresetsVTXRow(9001, 1, 11, 12, 3, 2, 0, 1, 1, "Test preset", 2, 9001);
                db.SVValues_VTXTableAdapterFill();
                ds.SVValues_VTX.AddSVValues_VTXRow(9001, 9001, "-3.5", 9001);
                // The address and preset tables are saved before the value row that names preset
                // 9001 and address 9001.
                db.SVAddressesTableAdapter.Update(ds.SVAddresses);
                db.PresetVTXTableAdapter.Update(ds.PresetsVTX);
                db.SVValues_VTXTableAdapter.Update(ds.SVValues_VTX);

                // A new instance has to load its data set from the file, so anything found
                // afterwards was actually stored.
                PresetDatabase.DestroyInstance();
                db = PresetDatabase.Instance;
                ds = db.DataSet;

                var preset = ds.PresetsVTX.Single(p => p.PresetID == 9001);
                Assert.Equal("Test preset", preset.PresetName);
                Assert.Equal(2, preset.SVDataTableID);
                // Values join their address rows by SVAddressID and IDX; Single fails if the
                // preset has no value or more than one.
                var value = ds.SVValues_VTX.Where(v => v.PresetID == preset.PresetID)
                    .Join(ds.SVAddresses, v => v.SVAddressID, a => a.IDX, (v, a) => new { v.Value, a.ObjAddr, a.SVID })
                    .Single();
                Assert.Equal("-3.5", value.Value);
                Assert.Equal(0x050C01, value.ObjAddr);
                Assert.Equal(4, value.SVID);
            }
            finally
            {
                PresetDatabase.DestroyInstance();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                string dir = Path.Combine(Application.StartupPath, "Database");
                File.Delete(Path.Combine(dir, "PresetsDatabase.sdf"));
                if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            }
        }
    }
}
