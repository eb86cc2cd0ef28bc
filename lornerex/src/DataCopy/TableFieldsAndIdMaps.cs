/*
 * Supporting types for a data copy. TableFieldList and TableFieldListCollection hold per-table
 * lists of field names, which can be written to and read from a property stream and found by table
 * name or position. IdMap records old-to-new record IDs per table. ReferenceInfo and IdMapping are
 * plain holders, and IdMap looks mappings up by table reference and ID value.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.IO;

namespace DataCopy
{ 
    class TableFieldList : List<string>
    {
        public string TableName = string.Empty;
        public TableFieldList(bbDBSTable table)
        {
            TableName = table.TableName;
            // The names are taken in FieldsAll order, which is the order Write emits.
            foreach (bbDBSField field in table.FieldsAll)
            {
                Add(field.Name);
            }
        }
        public TableFieldList(string name)
        {
            TableName = name;
        }

        /// <summary>
        /// Writes a TABLE_NAME entry, one FIELD_NAME per field, then an END_FIELDS marker that
        /// tells Read where this table's list stops.
        /// </summary>
        public void Write(bbPropStreamFormatter f)
        {
            f.WriteValue("TABLE_NAME", TableName);
            foreach (string s in this)
            {
                f.WriteValue("FIELD_NAME", s);
            }
            f.WriteValue("END_FIELDS", null);
        }
        //------------------------------------------------------------------
        public void Read(bbPropStreamFormatter f)
        {
            // Reads key/value pairs until END_FIELDS or the end of the stream. Only FIELD_NAME
            // values are kept; a TABLE_NAME key is skipped, so TableName stays as the constructor
            // set it.
            Clear();
            while (!f.Eof)
            {
                string key = f.ReadKey();
                object data = f.ReadValue().Value;
                if (key == "FIELD_NAME")
                {
                    Add(data as string);
                }
                if (key == "END_FIELDS")
                    break;
            }
        }
    }
    //------------------------------------------------------------------
    class TableFieldListCollection : List<TableFieldList>
    {
        /// <summary>
        /// Linear search by table name; returns null when no list matches.
        /// </summary>
        public TableFieldList Find(string name)
        {
            foreach (TableFieldList t in this)
            {
                if (t.TableName == name)
                    return t;
            }
            return null;
        }
        public TableFieldList Get(int index)
        {
            return this[index];
        }
        /// <summary>
        /// Like Find, but a missing table throws instead of returning null.
        /// </summary>
        public int IndexOfTable(string name)
        {
            TableFieldList ic = Find(name);
            if (ic == null)
                throw new Exception("TABLE NOT COPIED");
            return IndexOf(ic);
        }
        public int GetIndex(TableFieldList ic) 
        { 
            return IndexOf(ic);
        }
        /// <summary>
        /// Adds at most one list per table name; a second call for the same name does nothing.
        /// </summary>
        public void AddTable(bbDBSTable table)
        {
            if (Find(table.TableName) == null)
            {
                Add(new TableFieldList(table));
            }
        }
    }
    //------------------------------------------------------------------
    class ReferenceInfo
    { 
        private bbDBSTable table;
        private bbDBSField field;
        private object fieldData;
        private object deleteData;
        private bbDBSTable tableRef;
        //------------------------------------------------------------------
        public bbDBSTable Table
        {
            get { return this.table; }
            set { this.table = value; }
        }
        //------------------------------------------------------------------
        public bbDBSField Field
        {
            get { return this.field; }
            set { this.field = value; }
        }
        //------------------------------------------------------------------
        public object FieldData
        {
            get { return this.fieldData; }
            set { this.fieldData = value; }
        }
        //------------------------------------------------------------------
        public object DeleteData
        {
            get { return this.deleteData; }
            set { this.deleteData = value; }
        }
        //------------------------------------------------------------------
        public bbDBSTable TableRef
        {
            get { return this.tableRef; }
            set { this.tableRef = value; }
        }
        //------------------------------------------------------------------
        public ReferenceInfo(bbDBSTable pfTable, bbDBSField pfField, object fieldData, object deleteData, bbDBSTable tableRef)
        { 
            this.Table = pfTable;
            this.Field = pfField;
            this.FieldData = fieldData;
            this.DeleteData = deleteData;
            this.TableRef = tableRef;
        }
    }
    //------------------------------------------------------------------
    class IdMapping 
    { 
        private bbDBSTable table;
        private object oldID;
        private object newID;
        //------------------------------------------------------------------
        public bbDBSTable Table
        {
            get { return this.table; }
            set { this.table = value; }
        }
        //------------------------------------------------------------------
        public object OldID
        {
            get { return this.oldID; }
            set { this.oldID = value; }
        }
        //------------------------------------------------------------------
        public object NewID
        {
            get { return this.newID; }
            set { this.newID = value; }
        }
        //------------------------------------------------------------------
        public IdMapping(bbDBSTable table, object oldID, object newID)
        {
            this.Table = table;
            this.OldID = oldID;
            this.NewID = newID;
        }
    }

    class IdMap
    {
        /// <summary>
        /// A null on either side throws, so both IDs must be present. Values that both implement
        /// IComparable are compared with CompareTo, and any others by their ToString text.
        /// </summary>
        private bool ValuesEqual(object o1, object o2)
        {
            if (o1 == null || o2 == null)
                throw new Exception("Cannot compare empty ID values");
            if (o1 is IComparable && o2 is IComparable)
                return (o1 as IComparable).CompareTo(o2) == 0;
            return o1.ToString() == o2.ToString();
        }

        /// <summary>
        /// No duplicate check: adding the same table and old ID twice keeps both entries, and Find
        /// returns the first one added.
        /// </summary>
        public void Add(bbDBSTable pkTable, object idData, object newIDData)
        {
            mappings.Add(new IdMapping(pkTable, idData, newIDData));
        }
        public IdMapping Find(bbDBSTable pkTable, object idData)
        {
            foreach (IdMapping t in mappings)
            {
                // Tables match by reference, and ValuesEqual runs only for mappings of that table,
                // so a null idData throws only once such a mapping exists.
                if (pkTable == t.Table && ValuesEqual(t.OldID, idData))
                    return t;
            }
            return null;
        }
        private List<IdMapping> mappings = new List<IdMapping>();
    }
}
