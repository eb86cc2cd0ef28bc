/*
 * Walks the object graph from a start row, collects every reachable row into an ordered list, and
 * can then write those rows to a property stream. _export_object marks each (table, key) pair as
 * processed before it recurses, so cycles stop. It visits the rows this object references first,
 * then appends the object itself, then optionally visits rows that reference it. SaveToPropStream
 * reloads each listed row, writes a table structure block the first time that table appears, and
 * then writes a "T!" entry with the field values in structure order. Controller hooks can reject
 * objects or referencing relations.
 */
using lornerex.App;
using lornerex.IO;

namespace lornerex.DBII
{
    public class bbDBIIExport
    {
        private bbDBSDatabase database;

        private bbAppProgress_ths log = new bbAppProgress_ths("Export", null);
        public bbAppProgress_ths Log
        {
            get
            {
                return log;
            }
            set
            {
                log = value;
            }
        }

        private bbDBIIExportImportController controller = new bbDBIIExportImportController();
        public bbDBIIExportImportController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                controller = value;
            }
        }

        /// <summary>
        /// processed holds every visited pair, including ones the controller rejected, so none is
        /// visited twice. to_process holds only accepted pairs, in export order.
        /// </summary>
        private bbDBIIExportList processed = new bbDBIIExportList();
        private bbDBIIExportList to_process = new bbDBIIExportList();

        /// <summary>
        /// Export order is the order of this list; the import side reads it directly in
        /// LoadFromExportList.
        /// </summary>
        internal bbDBIIExportList ExportedList
        {
            get { return to_process; }
        }

        public bbDBIIExport(bbDBSDatabase databaseStructure)
        {
            database = databaseStructure;
        }

        /// <summary>
        /// Builds the database structure from version info and throws when none is available.
        /// </summary>
        public bbDBIIExport(bbDBSVersionInfo version)
        {
            database = bbDBS.GetDatabase(version);
            if (database == null) throw new Exception("Nelze vytvořit strukturu databáze");
        }

        /// <summary>
        /// Derives the version info from a sample object and then resolves the database structure
        /// as above.
        /// </summary>
        public bbDBIIExport(Object? databaseObject)
        {
            bbDBSVersionInfo ver = bbDBSVersionInfo.FromDatabaseObject(databaseObject);
            database = bbDBS.GetDatabase(ver);
            if (database == null) throw new Exception("Nelze vytvořit strukturu databáze");
        }

        /// <summary>
        /// Reloads the row by its ID and writes one record to the stream. The table's structure
        /// block is emitted before the first record that uses it, so a reader can resolve the
        /// structure ID behind "T!".
        /// </summary>
        private void _export(bbDBCommander cmd, bbDBIIExportListValue export_value, bbPropStreamFormatter data, bbDBIIStructures structures)
        {
            //get object by ID
            Object obj = export_value.Table.LoadTableObject(cmd, export_value.IDValue, true);


            //prepare table struct in structs
            bbDBIIStructVersion? table_version = structures.GetTableStruct(export_value.Table.TableName);
            // This branch runs only the first time a table is seen in this save.
            if (table_version == null)
            {
                structures.AddTable(export_value.Table);
                table_version = structures.GetTableStruct(export_value.Table.TableName);
                table_version!.SaveToPropStream(data);
            }


            //fill data in logical group T!
            data.WriteValue("T!", structures.GetID(table_version));
            //write data in logical group in ID order
            foreach (var name in table_version)
            {
                // Values are written without keys, in the same order as the structure's field
                // names. A reader must consume exactly one value per name to stay aligned.
                data.WriteNoKeyValue(
                    export_value.Table.FindFieldByName(name, true).GetValue(obj));
            }
        }

        public void SaveToPropStream(bbDBCommander cmd, Stream fil)
        {
            bbDBIIStructures structures = new bbDBIIStructures();

            using (bbPropStreamFormatter data = new bbPropStreamFormatter(fil))
            {
                // The file keeps ExportedList order, which is also the order rows are inserted on
                // import.
                for (int i = 0; i < ExportedList.Values.Count; i++)
                {
                    _export(cmd, ExportedList.Values[i], data, structures);
                    // i is zero-based, so the maximum is Count - 1; with 5 rows the progress runs
                    // from 0 to 4.
                    Log.WriteProgress("Saving", 0, ExportedList.Values.Count - 1, i, ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Treats a reference as empty when it is null, a zero numeric, DateTime.MinValue or an
        /// empty string. Types are matched exactly through GetType, so for example an Int32 value
        /// of 0 counts as empty, while a type not listed here always counts as set.
        /// </summary>
        public bool IsNullRefValue(Object? value)
        {
            if (value == null) return true;

            if (value.GetType() == typeof(System.Byte))
                if ((System.Byte)value == 0) return true;

            if (value.GetType() == typeof(System.DateTime))
                if ((System.DateTime)value == DateTime.MinValue) return true;

            if (value.GetType() == typeof(System.Double))
                if ((System.Double)value == 0) return true;

            if (value.GetType() == typeof(System.Single))
                if ((System.Single)value == 0) return true;

            if (value.GetType() == typeof(System.SByte))
                if ((System.SByte)value == 0) return true;

            if (value.GetType() == typeof(System.Int16))
                if ((System.Int16)value == 0) return true;

            if (value.GetType() == typeof(System.Int32))
                if ((System.Int32)value == 0) return true;

            if (value.GetType() == typeof(System.Int64))
                if ((System.Int64)value == 0) return true;

            if (value.GetType() == typeof(System.String))
                if ((System.String)value == string.Empty) return true;

            return false;
        }

        /// <summary>
        /// Follows each outgoing reference field. Empty references are skipped, and rows that fail
        /// to load (null) are skipped too. Every row that does load is exported one level deeper.
        /// </summary>
        public void ExportReferencedObjects(bbDBCommander cmd, bbDBSTable table, Object obj, int depth)
        {
            foreach (bbDBSFieldReference reference in table.FieldReferences)
            {
                object? refValue = reference.GetValue(obj);

                if (IsNullRefValue(refValue)) continue;

                var refObject = reference.ReferencedTable.LoadTableObject(cmd, refValue, false);

                if (refObject != null)
                    _export_object(cmd, refObject, depth + 1);
            }
        }

        /// <summary>
        /// Follows incoming references only for tables flagged ExportUpper, and for each relation
        /// only when the controller agrees. Every row whose reference points to obj is then
        /// exported one level deeper.
        /// </summary>
        public void ExportObjectsReferences(bbDBCommander cmd, bbDBSTable table, Object obj, int depth)
        {
            if (table.ExportUpper == false) return;

            foreach (bbDBSFieldReference reference in table.ReferencedBy)
            {
                if (Controller.ExportRefrencedBy(cmd, log, table, reference, obj))
                {
                    foreach (object refObject in reference.LoadByReferencedObject(cmd, obj, false))
                    {
                        _export_object(cmd, refObject, depth + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Recursion is capped at depth 1024, and deeper graphs throw. The pair is marked processed
        /// before the controller is asked, so a rejected object is never asked about again and
        /// cycles end. Referenced rows are listed before the object itself, so on import their new
        /// IDs are usually known already.
        /// </summary>
        private void _export_object(bbDBCommander cmd, Object obj, int depth)
        {
            if (depth > 1024)
                throw new Exception("Stack overflow");

            bbDBSTable table = database.FindTable(obj, true);
            object? pkValue = table.FieldPrimaryKeyNotNull.GetValue(obj);

            if (processed.Find(table, pkValue) == null)
            {
                //process row
                processed.Add(table, pkValue);
                log.WriteCounter("Export", ConsoleColor.DarkYellow);
                if (Controller.WantToExportObject(cmd, log, table, obj))
                {
                    //export referenced objects
                    ExportReferencedObjects(cmd, table, obj, depth);

                    //to translate ids
                    ExportedList.Add(table, pkValue);

                    //export objects of other tables referenced by this one
                    ExportObjectsReferences(cmd, table, obj, depth);
                }
            }
        }

        /// <summary>
        /// Can be called repeatedly on the same instance. The processed and to_process lists
        /// persist across calls, so a row shared by several start objects is exported only once.
        /// </summary>
        public void ExportObject(bbDBCommander cmd, Object obj)
        {
            _export_object(cmd, obj, 0);
        }
    }
}
