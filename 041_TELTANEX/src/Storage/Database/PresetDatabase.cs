/*
 * Loads a preset database file under the application's startup folder into one shared typed
 * DataSet, and hands that DataSet and its table adapters to the rest of the program. The single
 * instance is created on first access to Instance, under a lock. Its constructor builds every
 * adapter, points each adapter's connection at the file, then fills the preset, indirection,
 * address, counter and block tables plus SVValues_VTX before marking the data as loaded. The other
 * SVValues tables stay empty until their own Fill method is called. DestroyInstance releases the
 * dataset and adapters, so the next Instance access reloads from disk.
 */
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Storage.Database.PresetsDatabaseDataSetTableAdapters;

namespace Storage.Database
{
    public class PresetDatabase
    {
        /// <summary>
        /// In-memory copy of the tables, shared by every caller of DataSet; rows read by
        /// FillDataset and by the lazy Fill methods all land here.
        /// </summary>
        private PresetsDatabaseDataSet _ds;
        /// <summary>
        /// Set only by the Instance getter and cleared by DestroyInstance; it stays null if the
        /// constructor throws, so a later Instance call tries the whole load again.
        /// </summary>
        private static PresetDatabase _instance = null;
        /// <summary>
        /// Becomes true only after the constructor's FillDataset returns; being static, it is read
        /// without needing an instance.
        /// </summary>
        private static bool _isLoaded = false;
        /// <summary>
        /// Guards both creation in Instance and the read in IsLoaded, so an IsLoaded call made
        /// while a first load is running waits for that load to end.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// One adapter per table, created once in the constructor and disposed only in Dispose.
        /// </summary>
        private PresetsDatabaseDataSetTableAdapters.PresetsTableAdapter _presetsAdapter;
        private PresetsDatabaseDataSetTableAdapters.PresetsDrivePackTableAdapter _presetsDrivePackAdapter;
        private PresetsDatabaseDataSetTableAdapters.PresetsSubcompactTableAdapter _presetsSubcompactAdapter;
        private PresetsDatabaseDataSetTableAdapters.PresetsVTXTableAdapter _presetsVTXAdapter;
        private PresetsDatabaseDataSetTableAdapters.PresetIndirectionTableAdapter _presetIndirectionAdapter;
        private PresetsDatabaseDataSetTableAdapters.SVAddressesTableAdapter _svAddressesTableAdapter;
        private PresetsDatabaseDataSetTableAdapters.CountersTableAdapter _countersAdapter;
        private PresetsDatabaseDataSetTableAdapters.BlocksTableAdapter _blocksAdapter;
        private SVValues_ITech8KTableAdapter _svValues_ITech8K_TableAdapter;
        private SVValues_DPDATableAdapter _svValues_DPDA_TableAdapter;
        private SVValues_VTXTableAdapter _svValues_VTX_TableAdapter;
        private SVValues_VertecTableAdapter _svValues_Vertec_TableAdapter;
        private SVValues_STXTableAdapter _svValues_STX_TableAdapter;
        private SVValues_VRXTableAdapter _svValues_VRX_TableAdapter;
        private SVValues_VTX_FTableAdapter _svValues_VTX_F_TableAdapter;
        private SVValues_AE_CompactTableAdapter _svValues_AE_Compact_TableAdapter;

        public static PresetDatabase Instance
        {
            get
            {
                // only one thread at a time can use the constructor.
                lock (_lockObj)
                {
                    // The whole construction, including the database fill, runs while the lock is
                    // held, so concurrent first callers block until loading ends and then all
                    // receive the same object.
                    if (_instance == null)
                    {
                        _instance = new PresetDatabase();
                    }
                    return _instance;
                }
            }
        }

        private PresetDatabase()
        {
            _ds = new PresetsDatabaseDataSet();
            _presetsAdapter = new PresetsDatabaseDataSetTableAdapters.PresetsTableAdapter();
            _presetsDrivePackAdapter = new PresetsDatabaseDataSetTableAdapters.PresetsDrivePackTableAdapter();
            _presetsSubcompactAdapter = new PresetsDatabaseDataSetTableAdapters.PresetsSubcompactTableAdapter();
            _presetsVTXAdapter = new PresetsDatabaseDataSetTableAdapters.PresetsVTXTableAdapter();
            _presetIndirectionAdapter = new PresetsDatabaseDataSetTableAdapters.PresetIndirectionTableAdapter();
            _svAddressesTableAdapter = new PresetsDatabaseDataSetTableAdapters.SVAddressesTableAdapter();
            _countersAdapter = new PresetsDatabaseDataSetTableAdapters.CountersTableAdapter();
            _blocksAdapter = new PresetsDatabaseDataSetTableAdapters.BlocksTableAdapter();
            _svValues_ITech8K_TableAdapter = new SVValues_ITech8KTableAdapter();
            _svValues_DPDA_TableAdapter = new SVValues_DPDATableAdapter();
            _svValues_VTX_TableAdapter = new SVValues_VTXTableAdapter();
            _svValues_Vertec_TableAdapter = new SVValues_VertecTableAdapter();
            _svValues_STX_TableAdapter = new SVValues_STXTableAdapter();
            _svValues_VRX_TableAdapter = new SVValues_VRXTableAdapter();
            _svValues_VTX_F_TableAdapter = new SVValues_VTX_FTableAdapter();
            _svValues_AE_Compact_TableAdapter = new SVValues_AE_CompactTableAdapter();

            // Builds the path from the executable's folder, e.g. a startup path of C:\App gives
            // "Data Source=C:\App\Database\PresetsDatabase.sdf".
            var connectionString = @"Data Source=" + Path.Combine(Application.StartupPath, @"Database\PresetsDatabase.sdf");

            // Must run after every adapter exists and before FillDataset, because each Fill opens
            // its adapter's connection with this string.
            SetConnectionString(connectionString);
            FillDataset();
            // Reached only if every fill above succeeded; an exception leaves this flag false and
            // _instance unassigned.
            _isLoaded = true;
        }

        /// <summary>
        /// Disposes and drops the shared instance, so the next Instance call builds and loads a
        /// fresh one; references obtained earlier still point at the disposed objects.
        /// </summary>
        public static void DestroyInstance()
        {
            if (_instance != null)
            {
                _instance.Dispose();
                _instance = null;
            }
        }

        /// <summary>
        /// Private rather than an IDisposable implementation, so disposal happens only through
        /// DestroyInstance; it releases the DataSet and all sixteen adapters.
        /// </summary>
        private void Dispose()
        {
            _ds.Dispose();
            _presetsAdapter.Dispose();
            _presetsDrivePackAdapter.Dispose();
            _presetsSubcompactAdapter.Dispose();
            _presetsVTXAdapter.Dispose();
            _presetIndirectionAdapter.Dispose();
            _svAddressesTableAdapter.Dispose();
            _countersAdapter.Dispose();
            _blocksAdapter.Dispose();
            _svValues_ITech8K_TableAdapter.Dispose();
            _svValues_DPDA_TableAdapter.Dispose();
            _svValues_VTX_TableAdapter.Dispose();
            _svValues_Vertec_TableAdapter.Dispose();
            _svValues_STX_TableAdapter.Dispose();
            _svValues_VRX_TableAdapter.Dispose();
            _svValues_VTX_F_TableAdapter.Dispose();
            _svValues_AE_Compact_TableAdapter.Dispose();
        }

        public static bool IsLoaded
        {
            get
            {
                lock (_lockObj)
                {
                    return _isLoaded;
                }
            }
        }

        /// <summary>
        /// Callers get the live shared DataSet, not a copy, so edits made through it are seen by
        /// every other user of the instance.
        /// </summary>
        public PresetsDatabaseDataSet DataSet { get { return _ds; } }
        /// <summary>
        /// The adapters are exposed so callers can run their own queries or updates against the
        /// same file the constructor configured.
        /// </summary>
        public PresetsDatabaseDataSetTableAdapters.PresetsTableAdapter PresetTableAdapter { get { return _presetsAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.PresetsDrivePackTableAdapter PresetDrivePackTableAdapter { get { return _presetsDrivePackAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.PresetsSubcompactTableAdapter PresetsSubcompactTableAdapter { get { return _presetsSubcompactAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.PresetsVTXTableAdapter PresetVTXTableAdapter { get { return _presetsVTXAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.PresetIndirectionTableAdapter PresetIndirectionTableAdapter { get { return _presetIndirectionAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.SVAddressesTableAdapter SVAddressesTableAdapter { get { return _svAddressesTableAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.CountersTableAdapter CountersTableAdapter { get { return _countersAdapter; } }
        public PresetsDatabaseDataSetTableAdapters.BlocksTableAdapter BlocksTableAdapter { get { return _blocksAdapter; } }

        public void SVValues_ITech8KTableAdapterFill()
        {
            // Loads the table lazily: the first call queries the database, and later calls find
            // rows already present and skip the query. For example, after a fill returns 40 rows,
            // Any is true and a second call returns at once. If the database table has no rows,
            // Any stays false and every call queries again.
            if (!_ds.SVValues_ITech8K.Any())
            {
                _svValues_ITech8K_TableAdapter.Fill(_ds.SVValues_ITech8K);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_ITech8KTableAdapter SVValues_ITech8KTableAdapter { get { return _svValues_ITech8K_TableAdapter; } }

        public void SVValues_DPDATableAdapterFill()
        {
            // Same fill-only-when-empty pattern as SVValues_ITech8KTableAdapterFill, so repeated
            // calls do not duplicate rows.
            if (!_ds.SVValues_DPDA.Any())
            {
                _svValues_DPDA_TableAdapter.Fill(_ds.SVValues_DPDA);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_DPDATableAdapter SVValues_DPDATableAdapter { get { return _svValues_DPDA_TableAdapter; } }

        public void SVValues_VTXTableAdapterFill()
        {
            // SVValues_VTX is already filled by FillDataset, so this call finds rows and does
            // nothing unless that table came back empty.
            if (!_ds.SVValues_VTX.Any())
            {
                _svValues_VTX_TableAdapter.Fill(_ds.SVValues_VTX);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_VTXTableAdapter SVValues_VTXTableAdapter { get { return _svValues_VTX_TableAdapter; } }

        public void SVValues_VertecTableAdapterFill()
        {
            // Lazy fill as above; the Vertec table is not loaded at startup, so the first call
            // here does the database read.
            if (!_ds.SVValues_Vertec.Any())
            {
                _svValues_Vertec_TableAdapter.Fill(_ds.SVValues_Vertec);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_VertecTableAdapter SVValues_VertecTableAdapter { get { return _svValues_Vertec_TableAdapter; } }

        public void SVValues_STXTableAdapterFill()
        {
            // Lazy fill as above; nothing is read for this table until the first call.
            if (!_ds.SVValues_STX.Any())
            {
                _svValues_STX_TableAdapter.Fill(_ds.SVValues_STX);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_STXTableAdapter SVValues_STXTableAdapter { get { return _svValues_STX_TableAdapter; } }

        public void SVValues_VRXTableAdapterFill()
        {
            // Lazy fill as above; later calls reuse the rows already in the shared DataSet.
            if (!_ds.SVValues_VRX.Any())
            {
                _svValues_VRX_TableAdapter.Fill(_ds.SVValues_VRX);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_VRXTableAdapter SVValues_VRXTableAdapter { get { return _svValues_VRX_TableAdapter; } }

        public void SVValues_VTX_FTableAdapterFill()
        {
            // Lazy fill as above for the VTX_F values, which are separate from the eagerly loaded
            // SVValues_VTX table.
            if (!_ds.SVValues_VTX_F.Any())
            {
                _svValues_VTX_F_TableAdapter.Fill(_ds.SVValues_VTX_F);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_VTX_FTableAdapter SVValues_VTX_FTableAdapter { get { return _svValues_VTX_F_TableAdapter; } }

        public void SVValues_AE_CompactTableAdapterFill()
        {
            // Lazy fill as above; this is the last of the seven SVValues tables that are not
            // loaded at startup.
            if (!_ds.SVValues_AE_Compact.Any())
            {
                _svValues_AE_Compact_TableAdapter.Fill(_ds.SVValues_AE_Compact);
            }
        }

        public PresetsDatabaseDataSetTableAdapters.SVValues_AE_CompactTableAdapter SVValues_AE_CompactTableAdapter { get { return _svValues_AE_Compact_TableAdapter; } }

        private void SetConnectionString(string connectionString)
        {
            // Each adapter's Connection is set separately so that all sixteen read from and write
            // to the same file.
            PresetTableAdapter.Connection.ConnectionString = connectionString;
            PresetDrivePackTableAdapter.Connection.ConnectionString = connectionString;
            PresetsSubcompactTableAdapter.Connection.ConnectionString = connectionString;
            PresetVTXTableAdapter.Connection.ConnectionString = connectionString;
            PresetIndirectionTableAdapter.Connection.ConnectionString = connectionString;
            SVAddressesTableAdapter.Connection.ConnectionString = connectionString;
            CountersTableAdapter.Connection.ConnectionString = connectionString;
            BlocksTableAdapter.Connection.ConnectionString = connectionString;

            // The lazily filled SVValues adapters are configured now as well, so their later Fill
            // calls need no further setup.
            SVValues_ITech8KTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_DPDATableAdapter.Connection.ConnectionString = connectionString;
            SVValues_VTXTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_VertecTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_STXTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_VRXTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_VTX_FTableAdapter.Connection.ConnectionString = connectionString;
            SVValues_AE_CompactTableAdapter.Connection.ConnectionString = connectionString;
        }

        /// <summary>
        /// Eagerly loads the eight preset, indirection, address, counter and block tables and one
        /// SVValues table; the remaining seven SVValues tables wait for their Fill methods.
        /// </summary>
        private void FillDataset()
        {
            _presetsAdapter.Fill(_ds.Presets);
            _presetsDrivePackAdapter.Fill(_ds.PresetsDrivePack);
            _presetsSubcompactAdapter.Fill(_ds.PresetsSubcompact);
            _presetsVTXAdapter.Fill(_ds.PresetsVTX);
            _presetIndirectionAdapter.Fill(_ds.PresetIndirection);
            _svAddressesTableAdapter.Fill(_ds.SVAddresses);
            _countersAdapter.Fill(_ds.Counters);
            _blocksAdapter.Fill(_ds.Blocks);
            // The only SVValues table loaded at startup, which is why its lazy Fill method
            // normally has nothing to do.
            _svValues_VTX_TableAdapter.Fill(_ds.SVValues_VTX);
        }
    }
}
