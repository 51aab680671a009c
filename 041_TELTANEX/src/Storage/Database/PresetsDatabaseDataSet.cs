/*
 * Builds the preset database's tables in code. Each table is a TypedTable subclass whose
 * constructor declares its columns as "name:type" strings, whose NewRowFromBuilder creates its own
 * row class, and whose add method passes values in column order. Row classes expose each column as
 * a property that casts the stored object. The per-family state variable value tables share one
 * four-column layout through SVValuesTable and differ only in name and row type. The DataSet
 * constructor creates every table once and keeps each in a property with a private setter, so
 * callers reach tables through those properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Storage.Database
{
    /// <summary>
    /// The preset database in memory: one typed table per database table (see
    /// PresetsDatabase.sql), filled and written back by the adapters in
    /// PresetsDatabaseDataSetTableAdapters.
    /// </summary>
    public partial class PresetsDatabaseDataSet : DataSet
    {
        /// <summary>
        /// A table whose rows are TRow; enumerating it gives the rows that are not deleted.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Subclasses give the table name and every column spec; columns are created in the
            /// order given, which is the order AddRow values must follow.
            /// </summary>
            protected TypedTable(string name, params string[] columns)
            {
                TableName = name;
                foreach (string c in columns)
                {
                    // Each spec must hold a colon: "PresetID:System.Int16" splits into the column
                    // name "PresetID" and the type name "System.Int16"; a spec without one makes
                    // nt[1] throw IndexOutOfRangeException.
                    string[] nt = c.Split(':');
                    // Type.GetType resolves these names from the core library, including the array
                    // form "System.Byte[]" used by Blocks.
                    Columns.Add(nt[0], Type.GetType(nt[1]));
                }
            }

            /// <summary>
            /// Tells DataTable the row class it creates; the concrete table must still override
            /// NewRowFromBuilder to return that class.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected TRow AddRow(params object[] values)
            {
                // Rows.Add with an object array creates a row through NewRowFromBuilder, fills it
                // by column position and appends it. The cast to TRow holds because every concrete
                // table below overrides NewRowFromBuilder with its own row class. Too many values,
                // or a value that cannot be stored in its column, makes Rows.Add throw.
                return (TRow)Rows.Add(values);
            }

            public IEnumerator<TRow> GetEnumerator()
            {
                // Reading the fields of a deleted row throws DeletedRowInaccessibleException, so
                // deleted rows are filtered out. The rows are copied into a list first, so the
                // table can be changed while a caller enumerates.
                return Rows.Cast<TRow>().Where(r => r.RowState != DataRowState.Deleted).ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // Non-generic enumeration goes through the same filtered copy.
                return GetEnumerator();
            }
        }

        /// <summary>The value of one state variable of a preset.</summary>
        public class SVValuesRow : DataRow
        {
            /// <summary>
            /// The builder comes from DataTable; callers add rows through the table's add method
            /// instead of this constructor.
            /// </summary>
            protected internal SVValuesRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Each getter unboxes the stored object directly, so reading a column that holds
            /// DBNull throws InvalidCastException. The cast must also name the exact stored type,
            /// Int16 here, matching the column spec.
            /// </summary>
            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public short SVAddressID { get { return (short)this["SVAddressID"]; } set { this["SVAddressID"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
            /// <summary>
            /// ID is the only Int32 column of this layout; the int cast matches the
            /// "ID:System.Int32" spec.
            /// </summary>
            public int ID { get { return (int)this["ID"]; } set { this["ID"] = value; } }
        }

        /// <summary>
        /// Shared base for the per-family value tables, which all store PresetID, SVAddressID,
        /// Value and ID; TRow keeps each table's rows a distinct class.
        /// </summary>
        public abstract class SVValuesTable<TRow> : TypedTable<TRow> where TRow : SVValuesRow
        {
            /// <summary>
            /// Only the table name varies; the column list is fixed here, so a change to it changes
            /// every SVValues table at once.
            /// </summary>
            protected SVValuesTable(string name)
                : base(name, "PresetID:System.Int16", "SVAddressID:System.Int16", "Value:System.String", "ID:System.Int32")
            {
            }
        }

        /// <summary>
        /// Row class for Presets; like every row class here, its properties read and write the
        /// column of the same name through the string indexer.
        /// </summary>
        public class PresetsRow : DataRow
        {
            protected internal PresetsRow(DataRowBuilder rb) : base(rb) { }

            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public string PresetName { get { return (string)this["PresetName"]; } set { this["PresetName"] = value; } }
        }

        /// <summary>
        /// The smallest preset table: an Int16 PresetID and its name, added in that order by
        /// AddPresetsRow.
        /// </summary>
        public class PresetsDataTable : TypedTable<PresetsRow>
        {
            public PresetsDataTable() : base("Presets", "PresetID:System.Int16", "PresetName:System.String") { }

            /// <summary>
            /// Each concrete table returns its own row class here. Without this override, rows
            /// would be plain DataRow objects and the cast in AddRow would throw
            /// InvalidCastException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PresetsRow(builder);
            }

            public PresetsRow AddPresetsRow(short presetID, string presetName)
            {
                // The parameter order matches the column specs in the constructor; swapping two
                // same-typed arguments would store them in the wrong columns without any error.
                return AddRow(presetID, presetName);
            }
        }

        public class PresetsDrivePackRow : DataRow
        {
            protected internal PresetsDrivePackRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// PresetID is short but SpeakerID and SubID are int, matching the Int16 and Int32
            /// specs; a mismatched cast in a getter would throw InvalidCastException on every read.
            /// </summary>
            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public int SpeakerID { get { return (int)this["SpeakerID"]; } set { this["SpeakerID"] = value; } }
            public int SubID { get { return (int)this["SubID"]; } set { this["SubID"] = value; } }
            /// <summary>
            /// ThrowID through BandpassID are byte properties over Byte columns, so each holds 0 to
            /// 255.
            /// </summary>
            public byte ThrowID { get { return (byte)this["ThrowID"]; } set { this["ThrowID"] = value; } }
            public byte CrossoverID { get { return (byte)this["CrossoverID"]; } set { this["CrossoverID"] = value; } }
            public byte CardioidID { get { return (byte)this["CardioidID"]; } set { this["CardioidID"] = value; } }
            public byte BandpassID { get { return (byte)this["BandpassID"]; } set { this["BandpassID"] = value; } }
            public int VersionID { get { return (int)this["VersionID"]; } set { this["VersionID"] = value; } }
            public string PresetName { get { return (string)this["PresetName"]; } set { this["PresetName"] = value; } }
            /// <summary>
            /// DummyID is the last column of this table, as in PresetsSubcompact and PresetsVTX.
            /// </summary>
            public short DummyID { get { return (short)this["DummyID"]; } set { this["DummyID"] = value; } }
        }

        public class PresetsDrivePackDataTable : TypedTable<PresetsDrivePackRow>
        {
            /// <summary>
            /// Ten columns; AddPresetsDrivePackRow below must list its parameters in this same
            /// order.
            /// </summary>
            public PresetsDrivePackDataTable() : base("PresetsDrivePack", "PresetID:System.Int16", "SpeakerID:System.Int32", "SubID:System.Int32", "ThrowID:System.Byte", "CrossoverID:System.Byte", "CardioidID:System.Byte", "BandpassID:System.Byte", "VersionID:System.Int32", "PresetName:System.String", "DummyID:System.Int16") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PresetsDrivePackRow(builder);
            }

            public PresetsDrivePackRow AddPresetsDrivePackRow(short presetID, int speakerID, int subID, byte throwID, byte crossoverID, byte cardioidID, byte bandpassID, int versionID, string presetName, short dummyID)
            {
                // Values go to AddRow positionally, matching the ten column specs one to one.
                return AddRow(presetID, speakerID, subID, throwID, crossoverID, cardioidID, bandpassID, versionID, presetName, dummyID);
            }
        }

        public class PresetsSubcompactRow : DataRow
        {
            protected internal PresetsSubcompactRow(DataRowBuilder rb) : base(rb) { }

            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public string PresetName { get { return (string)this["PresetName"]; } set { this["PresetName"] = value; } }
            public short DummyID { get { return (short)this["DummyID"]; } set { this["DummyID"] = value; } }
        }

        public class PresetsSubcompactDataTable : TypedTable<PresetsSubcompactRow>
        {
            /// <summary>
            /// Same shape as Presets plus an Int16 DummyID as the third column.
            /// </summary>
            public PresetsSubcompactDataTable() : base("PresetsSubcompact", "PresetID:System.Int16", "PresetName:System.String", "DummyID:System.Int16") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PresetsSubcompactRow(builder);
            }

            public PresetsSubcompactRow AddPresetsSubcompactRow(short presetID, string presetName, short dummyID)
            {
                // Arguments map to PresetID, PresetName and DummyID in that order.
                return AddRow(presetID, presetName, dummyID);
            }
        }

        public class PresetsVTXRow : DataRow
        {
            protected internal PresetsVTXRow(DataRowBuilder rb) : base(rb) { }

            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public byte AmpID { get { return (byte)this["AmpID"]; } set { this["AmpID"] = value; } }
            public int SpeakerID { get { return (int)this["SpeakerID"]; } set { this["SpeakerID"] = value; } }
            public int SubID { get { return (int)this["SubID"]; } set { this["SubID"] = value; } }
            public byte ThrowID { get { return (byte)this["ThrowID"]; } set { this["ThrowID"] = value; } }
            public byte CrossoverID { get { return (byte)this["CrossoverID"]; } set { this["CrossoverID"] = value; } }
            public byte CardioidID { get { return (byte)this["CardioidID"]; } set { this["CardioidID"] = value; } }
            public byte BandpassID { get { return (byte)this["BandpassID"]; } set { this["BandpassID"] = value; } }
            /// <summary>
            /// ChannelNumID is a Byte column, so a channel number above 255 cannot be stored.
            /// </summary>
            public byte ChannelNumID { get { return (byte)this["ChannelNumID"]; } set { this["ChannelNumID"] = value; } }
            public string PresetName { get { return (string)this["PresetName"]; } set { this["PresetName"] = value; } }
            public byte SVDataTableID { get { return (byte)this["SVDataTableID"]; } set { this["SVDataTableID"] = value; } }
            public short DummyID { get { return (short)this["DummyID"]; } set { this["DummyID"] = value; } }
        }

        public class PresetsVTXDataTable : TypedTable<PresetsVTXRow>
        {
            /// <summary>
            /// Twelve columns. Compared with PresetsDrivePack it adds AmpID before SpeakerID, plus
            /// ChannelNumID and SVDataTableID, and it has no VersionID.
            /// </summary>
            public PresetsVTXDataTable() : base("PresetsVTX", "PresetID:System.Int16", "AmpID:System.Byte", "SpeakerID:System.Int32", "SubID:System.Int32", "ThrowID:System.Byte", "CrossoverID:System.Byte", "CardioidID:System.Byte", "BandpassID:System.Byte", "ChannelNumID:System.Byte", "PresetName:System.String", "SVDataTableID:System.Byte", "DummyID:System.Int16") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PresetsVTXRow(builder);
            }

            public PresetsVTXRow AddPresetsVTXRow(short presetID, byte ampID, int speakerID, int subID, byte throwID, byte crossoverID, byte cardioidID, byte bandpassID, byte channelNumID, string presetName, byte sVDataTableID, short dummyID)
            {
                // Argument order follows the twelve specs; ChannelNumID comes before PresetName
                // and SVDataTableID after it.
                return AddRow(presetID, ampID, speakerID, subID, throwID, crossoverID, cardioidID, bandpassID, channelNumID, presetName, sVDataTableID, dummyID);
            }
        }

        public class PresetIndirectionRow : DataRow
        {
            protected internal PresetIndirectionRow(DataRowBuilder rb) : base(rb) { }

            public short PresetID { get { return (short)this["PresetID"]; } set { this["PresetID"] = value; } }
            public byte ChannelNumID { get { return (byte)this["ChannelNumID"]; } set { this["ChannelNumID"] = value; } }
            /// <summary>
            /// PresetFile is read with a plain string cast like Value and PresetName, so a DBNull
            /// in it throws.
            /// </summary>
            public string PresetFile { get { return (string)this["PresetFile"]; } set { this["PresetFile"] = value; } }
            public byte PresetNum { get { return (byte)this["PresetNum"]; } set { this["PresetNum"] = value; } }
        }

        public class PresetIndirectionDataTable : TypedTable<PresetIndirectionRow>
        {
            /// <summary>
            /// Four columns; PresetNum is a Byte while PresetID is Int16.
            /// </summary>
            public PresetIndirectionDataTable() : base("PresetIndirection", "PresetID:System.Int16", "ChannelNumID:System.Byte", "PresetFile:System.String", "PresetNum:System.Byte") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PresetIndirectionRow(builder);
            }

            public PresetIndirectionRow AddPresetIndirectionRow(short presetID, byte channelNumID, string presetFile, byte presetNum)
            {
                // presetNum is a byte, so it ranges from 0 to 255.
                return AddRow(presetID, channelNumID, presetFile, presetNum);
            }
        }

        public class SVAddressesRow : DataRow
        {
            protected internal SVAddressesRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// IDX and SVID are Int16 and ObjAddr is Int32, so the getters cast to short and int
            /// respectively.
            /// </summary>
            public short IDX { get { return (short)this["IDX"]; } set { this["IDX"] = value; } }
            public int ObjAddr { get { return (int)this["ObjAddr"]; } set { this["ObjAddr"] = value; } }
            public short SVID { get { return (short)this["SVID"]; } set { this["SVID"] = value; } }
            public byte DataType { get { return (byte)this["DataType"]; } set { this["DataType"] = value; } }
            public byte ProcessType { get { return (byte)this["ProcessType"]; } set { this["ProcessType"] = value; } }
        }

        public class SVAddressesDataTable : TypedTable<SVAddressesRow>
        {
            public SVAddressesDataTable() : base("SVAddresses", "IDX:System.Int16", "ObjAddr:System.Int32", "SVID:System.Int16", "DataType:System.Byte", "ProcessType:System.Byte") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVAddressesRow(builder);
            }

            public SVAddressesRow AddSVAddressesRow(short iDX, int objAddr, short sVID, byte dataType, byte processType)
            {
                // The parameters map to the five columns by position, not by name.
                return AddRow(iDX, objAddr, sVID, dataType, processType);
            }
        }

        public class CountersRow : DataRow
        {
            protected internal CountersRow(DataRowBuilder rb) : base(rb) { }

            public int TableID { get { return (int)this["TableID"]; } set { this["TableID"] = value; } }
            public int Counter { get { return (int)this["Counter"]; } set { this["Counter"] = value; } }
        }

        public class CountersDataTable : TypedTable<CountersRow>
        {
            /// <summary>
            /// Two Int32 columns, so unlike the preset tables both getters cast to int.
            /// </summary>
            public CountersDataTable() : base("Counters", "TableID:System.Int32", "Counter:System.Int32") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CountersRow(builder);
            }

            public CountersRow AddCountersRow(int tableID, int counter)
            {
                // Both arguments are int and map to TableID, then Counter.
                return AddRow(tableID, counter);
            }
        }

        public class BlocksRow : DataRow
        {
            protected internal BlocksRow(DataRowBuilder rb) : base(rb) { }

            public short DummyID { get { return (short)this["DummyID"]; } set { this["DummyID"] = value; } }
            public short BlockID { get { return (short)this["BlockID"]; } set { this["BlockID"] = value; } }
            /// <summary>
            /// Block holds a byte array; a DBNull in it makes the cast throw, like the other
            /// getters.
            /// </summary>
            public byte[] Block { get { return (byte[])this["Block"]; } set { this["Block"] = value; } }
        }

        public class BlocksDataTable : TypedTable<BlocksRow>
        {
            /// <summary>
            /// The "System.Byte[]" spec yields a byte-array column, the only non-scalar column in
            /// the data set.
            /// </summary>
            public BlocksDataTable() : base("Blocks", "DummyID:System.Int16", "BlockID:System.Int16", "Block:System.Byte[]") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BlocksRow(builder);
            }

            public BlocksRow AddBlocksRow(short dummyID, short blockID, byte[] block)
            {
                // dummyID comes first, before blockID and the byte array, matching the column
                // order.
                return AddRow(dummyID, blockID, block);
            }
        }

        /// <summary>
        /// Each SVValues row class adds nothing to SVValuesRow; it exists so its table has a row
        /// type of its own for GetRowType and the TRow cast.
        /// </summary>
        public class SVValues_ITech8KRow : SVValuesRow
        {
            protected internal SVValues_ITech8KRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_ITech8KDataTable : SVValuesTable<SVValues_ITech8KRow>
        {
            /// <summary>
            /// The name passed here is the table's name in the data set; the eight SVValues tables
            /// differ only in it and in their row class.
            /// </summary>
            public SVValues_ITech8KDataTable() : base("SVValues_ITech8K") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Returning the matching row class keeps the cast in AddSVValues_ITech8KRow valid.
                return new SVValues_ITech8KRow(builder);
            }

            public SVValues_ITech8KRow AddSVValues_ITech8KRow(short presetID, short svAddressID, string value, int id)
            {
                // Identical to the other SVValues add methods; only the returned row type differs.
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_DPDARow : SVValuesRow
        {
            protected internal SVValues_DPDARow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_DPDADataTable : SVValuesTable<SVValues_DPDARow>
        {
            public SVValues_DPDADataTable() : base("SVValues_DPDA") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_DPDARow(builder);
            }

            public SVValues_DPDARow AddSVValues_DPDARow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_VTXRow : SVValuesRow
        {
            protected internal SVValues_VTXRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_VTXDataTable : SVValuesTable<SVValues_VTXRow>
        {
            public SVValues_VTXDataTable() : base("SVValues_VTX") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_VTXRow(builder);
            }

            public SVValues_VTXRow AddSVValues_VTXRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_VertecRow : SVValuesRow
        {
            protected internal SVValues_VertecRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_VertecDataTable : SVValuesTable<SVValues_VertecRow>
        {
            public SVValues_VertecDataTable() : base("SVValues_Vertec") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_VertecRow(builder);
            }

            public SVValues_VertecRow AddSVValues_VertecRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_STXRow : SVValuesRow
        {
            protected internal SVValues_STXRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_STXDataTable : SVValuesTable<SVValues_STXRow>
        {
            public SVValues_STXDataTable() : base("SVValues_STX") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_STXRow(builder);
            }

            public SVValues_STXRow AddSVValues_STXRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_VRXRow : SVValuesRow
        {
            protected internal SVValues_VRXRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_VRXDataTable : SVValuesTable<SVValues_VRXRow>
        {
            public SVValues_VRXDataTable() : base("SVValues_VRX") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_VRXRow(builder);
            }

            public SVValues_VRXRow AddSVValues_VRXRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_VTX_FRow : SVValuesRow
        {
            protected internal SVValues_VTX_FRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_VTX_FDataTable : SVValuesTable<SVValues_VTX_FRow>
        {
            public SVValues_VTX_FDataTable() : base("SVValues_VTX_F") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_VTX_FRow(builder);
            }

            public SVValues_VTX_FRow AddSVValues_VTX_FRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        public class SVValues_AE_CompactRow : SVValuesRow
        {
            protected internal SVValues_AE_CompactRow(DataRowBuilder rb) : base(rb) { }
        }

        public class SVValues_AE_CompactDataTable : SVValuesTable<SVValues_AE_CompactRow>
        {
            /// <summary>
            /// Like the seven value tables above, this one carries the four shared columns under
            /// its own name.
            /// </summary>
            public SVValues_AE_CompactDataTable() : base("SVValues_AE_Compact") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SVValues_AE_CompactRow(builder);
            }

            public SVValues_AE_CompactRow AddSVValues_AE_CompactRow(short presetID, short svAddressID, string value, int id)
            {
                return AddRow(presetID, svAddressID, value, id);
            }
        }

        /// <summary>
        /// Creates all sixteen tables once and adds them to Tables. Each is also stored in its
        /// property in the same expression, so Tables["Presets"] and Presets refer to the same
        /// table.
        /// </summary>
        public PresetsDatabaseDataSet()
        {
            // DataSetName becomes the root element name when the data set is written as XML.
            DataSetName = "PresetsDatabaseDataSet";
            // Table names must be unique within the data set, so adding a second table with one of
            // these names throws DuplicateNameException.
            Tables.Add(Presets = new PresetsDataTable());
            Tables.Add(PresetsDrivePack = new PresetsDrivePackDataTable());
            Tables.Add(PresetsSubcompact = new PresetsSubcompactDataTable());
            Tables.Add(PresetsVTX = new PresetsVTXDataTable());
            Tables.Add(PresetIndirection = new PresetIndirectionDataTable());
            Tables.Add(SVAddresses = new SVAddressesDataTable());
            Tables.Add(Counters = new CountersDataTable());
            Tables.Add(Blocks = new BlocksDataTable());
            // The eight SVValues tables follow the eight other tables; their order sets their
            // index in Tables.
            Tables.Add(SVValues_ITech8K = new SVValues_ITech8KDataTable());
            Tables.Add(SVValues_DPDA = new SVValues_DPDADataTable());
            Tables.Add(SVValues_VTX = new SVValues_VTXDataTable());
            Tables.Add(SVValues_Vertec = new SVValues_VertecDataTable());
            Tables.Add(SVValues_STX = new SVValues_STXDataTable());
            Tables.Add(SVValues_VRX = new SVValues_VRXDataTable());
            Tables.Add(SVValues_VTX_F = new SVValues_VTX_FDataTable());
            Tables.Add(SVValues_AE_Compact = new SVValues_AE_CompactDataTable());
        }

        /// <summary>
        /// The setters are private, so code outside this class can fill these tables but cannot
        /// replace them.
        /// </summary>
        public PresetsDataTable Presets { get; private set; }
        public PresetsDrivePackDataTable PresetsDrivePack { get; private set; }
        public PresetsSubcompactDataTable PresetsSubcompact { get; private set; }
        public PresetsVTXDataTable PresetsVTX { get; private set; }
        public PresetIndirectionDataTable PresetIndirection { get; private set; }
        public SVAddressesDataTable SVAddresses { get; private set; }
        public CountersDataTable Counters { get; private set; }
        public BlocksDataTable Blocks { get; private set; }
        public SVValues_ITech8KDataTable SVValues_ITech8K { get; private set; }
        public SVValues_DPDADataTable SVValues_DPDA { get; private set; }
        public SVValues_VTXDataTable SVValues_VTX { get; private set; }
        public SVValues_VertecDataTable SVValues_Vertec { get; private set; }
        public SVValues_STXDataTable SVValues_STX { get; private set; }
        public SVValues_VRXDataTable SVValues_VRX { get; private set; }
        public SVValues_VTX_FDataTable SVValues_VTX_F { get; private set; }
        public SVValues_AE_CompactDataTable SVValues_AE_Compact { get; private set; }
    }
}
