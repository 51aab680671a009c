/*
 * Moves rows between typed DataTables and a local SQLite file, with one generic adapter per table
 * type. Fill and Update both go through Open. The first time the connection opens, Open fixes the
 * file path, creates its folder and applies the embedded schema; later calls reuse the open
 * connection. Fill loads each row with its SQLite rowid in a hidden column, and Update uses that
 * column to address changed and deleted rows. Rows must therefore come from Fill, or be inserted
 * through Update, before they are edited or deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.SQLite;

namespace Storage.Database.PresetsDatabaseDataSetTableAdapters
{
    /// <summary>
    /// Reads a typed table from the preset database and writes its added, changed and deleted
    /// rows back (rows are matched by SQLite's rowid, kept in a hidden column). The schema
    /// (PresetsDatabase.sql, embedded) is applied each time the connection opens.
    /// </summary>
    public abstract class PresetsDatabaseTableAdapter<TTable> : Component where TTable : DataTable
    {
        /// <summary>
        /// Name of the hidden long column that holds each row's SQLite rowid. DataColumns leaves it
        /// out, so it is never selected by name, inserted or set; it is only read back from rowid
        /// and used in WHERE clauses.
        /// </summary>
        private const string RowIdColumn = "__rowid";
        private readonly SQLiteConnection _connection = new SQLiteConnection();

        /// <summary>
        /// Callers set ConnectionString here before the first Fill or Update; Open rewrites its
        /// data source the first time the connection opens.
        /// </summary>
        public SQLiteConnection Connection
        {
            get { return _connection; }
        }

        private SQLiteConnection Open()
        {
            if (_connection.State != ConnectionState.Open)
            {
                // The file is named the Windows way; it is created, with its folder, on first use.
                SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder(_connection.ConnectionString);
                // On Windows the separator already is a backslash and nothing changes; elsewhere a
                // source such as db\presets.db becomes db/presets.db.
                b.DataSource = b.DataSource.Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(b.DataSource)));
                _connection.ConnectionString = b.ToString();
                _connection.Open();
                // The schema creates only the tables the file lacks, so a file made anew gets them all.
                using (Stream s = typeof(PresetDatabase).Assembly.GetManifestResourceStream("Storage.Database.PresetsDatabase.sql"))
                using (SQLiteCommand cmd = _connection.CreateCommand())
                {
                    // The whole script is read into one command text, so all its statements run
                    // together on each open.
                    cmd.CommandText = new StreamReader(s).ReadToEnd();
                    cmd.ExecuteNonQuery();
                }
            }
            return _connection;
        }

        /// <summary>
        /// Columns other than the hidden rowid one, in the table's own order; Fill and Update rely
        /// on this order to match SQL column lists to parameters and reader positions.
        /// </summary>
        private static IEnumerable<DataColumn> DataColumns(TTable table)
        {
            return table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != RowIdColumn);
        }

        /// <summary>Replaces the table's rows with the database's; returns the row count.</summary>
        public virtual int Fill(TTable table)
        {
            table.Clear();
            // The hidden column is added on the first Fill, so callers' typed tables need not
            // declare it.
            if (!table.Columns.Contains(RowIdColumn)) table.Columns.Add(RowIdColumn, typeof(long));
            List<DataColumn> cols = DataColumns(table).ToList();
            using (SQLiteCommand cmd = Open().CreateCommand())
            {
                // For a table Presets with columns Name and Value this gives SELECT rowid, Name,
                // Value FROM Presets; rowid is reader position 0, so column i is read at position
                // i + 1.
                cmd.CommandText = "SELECT rowid, " + string.Join(", ", cols.Select(c => c.ColumnName)) + " FROM " + table.TableName;
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        DataRow row = table.NewRow();
                        row[RowIdColumn] = r.GetInt64(0);
                        for (int i = 0; i < cols.Count; i++)
                        {
                            // Convert.ChangeType turns the value SQLite returns, such as a long,
                            // into the column's DataType, e.g. int; a NULL becomes DBNull.
                            row[cols[i]] = r.IsDBNull(i + 1) ? DBNull.Value : Convert.ChangeType(r.GetValue(i + 1), cols[i].DataType);
                        }
                        table.Rows.Add(row);
                    }
                }
            }
            // Marks every loaded row Unchanged, so a following Update writes none of them until
            // they are edited.
            table.AcceptChanges();
            return table.Rows.Count;
        }

        /// <summary>Writes the table's pending changes; returns the number of rows written.</summary>
        public virtual int Update(TTable table)
        {
            if (!table.Columns.Contains(RowIdColumn)) table.Columns.Add(RowIdColumn, typeof(long));
            List<DataColumn> cols = DataColumns(table).ToList();
            int count = 0;
            SQLiteConnection c = Open();
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
            {
                using (SQLiteCommand cmd = c.CreateCommand())
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // With columns Name and Value this is INSERT INTO T (Name, Value)
                            // VALUES (@Name, @Value); SELECT last_insert_rowid(); and the second
                            // statement returns the new row's rowid.
                            cmd.CommandText = "INSERT INTO " + table.TableName + " (" + string.Join(", ", cols.Select(col => col.ColumnName)) +
                                ") VALUES (" + string.Join(", ", cols.Select(col => "@" + col.ColumnName)) + "); SELECT last_insert_rowid();";
                            foreach (DataColumn col in cols) cmd.Parameters.AddWithValue("@" + col.ColumnName, row[col]);
                            // Storing the new rowid lets a later edit or delete of this row
                            // address it.
                            row[RowIdColumn] = (long)cmd.ExecuteScalar();
                            break;
                        case DataRowState.Modified:
                            cmd.CommandText = "UPDATE " + table.TableName + " SET " + string.Join(", ", cols.Select(col => col.ColumnName + " = @" + col.ColumnName)) +
                                " WHERE rowid = @rowid";
                            foreach (DataColumn col in cols) cmd.Parameters.AddWithValue("@" + col.ColumnName, row[col]);
                            cmd.Parameters.AddWithValue("@rowid", row[RowIdColumn]);
                            cmd.ExecuteNonQuery();
                            break;
                        case DataRowState.Deleted:
                            cmd.CommandText = "DELETE FROM " + table.TableName + " WHERE rowid = @rowid";
                            // A deleted row's current values cannot be read, so the rowid comes
                            // from its original version.
                            cmd.Parameters.AddWithValue("@rowid", row[RowIdColumn, DataRowVersion.Original]);
                            cmd.ExecuteNonQuery();
                            break;
                        // Unchanged and detached rows skip the count below; for example, 2 added,
                        // 1 modified, 1 deleted and 5 unchanged rows return 4.
                        default:
                            continue;
                    }
                    count++;
                }
            }
            // Deleted rows leave the table and the rest become Unchanged, so calling Update again
            // writes nothing.
            table.AcceptChanges();
            return count;
        }

        protected override void Dispose(bool disposing)
        {
            // The connection belongs to the adapter and is disposed with it.
            if (disposing) _connection.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Each adapter's table name and columns come from the typed table passed to Fill or Update, so
    /// the subclasses add no members.
    /// </summary>
    public class PresetsTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.PresetsDataTable>
    {
    }

    public class PresetsDrivePackTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.PresetsDrivePackDataTable>
    {
    }

    public class PresetsSubcompactTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.PresetsSubcompactDataTable>
    {
    }

    public class PresetsVTXTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.PresetsVTXDataTable>
    {
    }

    public class PresetIndirectionTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.PresetIndirectionDataTable>
    {
    }

    public class SVAddressesTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVAddressesDataTable>
    {
    }

    public class CountersTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.CountersDataTable>
    {
    }

    public class BlocksTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.BlocksDataTable>
    {
    }

    public class SVValues_ITech8KTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_ITech8KDataTable>
    {
    }

    public class SVValues_DPDATableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_DPDADataTable>
    {
    }

    public class SVValues_VTXTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_VTXDataTable>
    {
    }

    public class SVValues_VertecTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_VertecDataTable>
    {
    }

    public class SVValues_STXTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_STXDataTable>
    {
    }

    public class SVValues_VRXTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_VRXDataTable>
    {
    }

    public class SVValues_VTX_FTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_VTX_FDataTable>
    {
    }

    public class SVValues_AE_CompactTableAdapter : PresetsDatabaseTableAdapter<PresetsDatabaseDataSet.SVValues_AE_CompactDataTable>
    {
    }
}
