using lornerex.IO;

namespace lornerex.DBII
{
    /// <summary>
    /// Column list of one exported table, in the order its row values are written. In the stream a
    /// block is the key LOAD_FILE_VERSION_KEY with the table name, then the column count and the
    /// column names as keyless values.
    /// </summary>
    public class bbDBIIStructVersion : IEnumerable<string>
    {
        private readonly List<string> fields = new List<string>();

        public string TableName { get; }

        public bbDBIIStructVersion(string tableName)
        {
            TableName = tableName;
        }

        public bbDBIIStructVersion(bbDBSTable table) : this(table.TableName)
        {
            foreach (bbDBSField f in table.FieldsAll)
                fields.Add(f.Name);
        }

        public void SaveToPropStream(bbPropStreamFormatter data)
        {
            data.WriteValue(bbDBSVersionInfo.LOAD_FILE_VERSION_KEY, TableName);
            data.WriteNoKeyValue(fields.Count);
            foreach (string f in fields)
                data.WriteNoKeyValue(f);
        }

        /// <summary>
        /// Reads the column count and names that follow the block key and table name.
        /// </summary>
        public void LoadFromPropStream(bbPropStreamFormatter data)
        {
            fields.Clear();
            int count = System.Convert.ToInt32(data.ReadValue().Value);
            for (int i = 0; i < count; i++)
                fields.Add((string)data.ReadValue().Value);
        }

        public IEnumerator<string> GetEnumerator() => fields.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => fields.GetEnumerator();
    }

    /// <summary>
    /// Table structures of one export stream; a row refers to its structure by index (GetID).
    /// </summary>
    public class bbDBIIStructures
    {
        private readonly List<bbDBIIStructVersion> list = new List<bbDBIIStructVersion>();

        public void Add(bbDBIIStructVersion ver) => list.Add(ver);

        public void AddTable(bbDBSTable table) => list.Add(new bbDBIIStructVersion(table));

        public int GetID(bbDBIIStructVersion ver) => list.IndexOf(ver);

        public bbDBIIStructVersion GetTableStruct(int id) => list[id];

        public bbDBIIStructVersion? GetTableStruct(string tableName)
        {
            foreach (var v in list)
                if (string.Equals(v.TableName, tableName, StringComparison.OrdinalIgnoreCase))
                    return v;
            return null;
        }
    }

    /// <summary>
    /// Source (export) key of a row of a table and the key it got in the target database.
    /// </summary>
    public class bbIDSwitcherTable
    {
        public bbDBSTable Table { get; }
        public object ExportID { get; }
        public object ImportID { get; }

        public bbIDSwitcherTable(bbDBSTable table, object exportID, object importID)
        {
            Table = table;
            ExportID = exportID;
            ImportID = importID;
        }
    }

    /// <summary>
    /// Key map of an import: export key of a table row to its import key.
    /// </summary>
    public class bbIDSwitcher
    {
        private readonly List<bbIDSwitcherTable> ids = new List<bbIDSwitcherTable>();

        public void AddID(bbDBSTable table, object exportID, object importID)
        {
            ids.Add(new bbIDSwitcherTable(table, exportID, importID));
        }

        public bbIDSwitcherTable? FindTable(bbDBSTable table, object exportID)
        {
            foreach (var i in ids)
                if (i.Table == table && Equals(i.ExportID, exportID))
                    return i;
            return null;
        }
    }

    /// <summary>
    /// A reference that could not be translated when its row was imported (the referenced row came
    /// later); it is written once all rows are in (bbDBIIImport.TranslateDefferedUpdates).
    /// </summary>
    public class bbDBIIAutoTranslateField
    {
        private readonly bbDBSTable table;
        private readonly bbDBSFieldReference field;
        private readonly object targetObject;
        private readonly object exportID;
        private readonly bbDBSTable refTable;

        public bbDBIIAutoTranslateField(bbDBSTable table, bbDBSFieldReference field, object targetObject, object exportID, bbDBSTable refTable)
        {
            this.table = table;
            this.field = field;
            this.targetObject = targetObject;
            this.exportID = exportID;
            this.refTable = refTable;
        }

        public bbDBSTable Table() => table;
        public bbDBSFieldReference? Field() => field;
        public object? TargetObject() => targetObject;
        public object ExportID() => exportID;
        public bbDBSTable RefTable() => refTable;
    }
}
