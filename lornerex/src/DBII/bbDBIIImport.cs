/*
 * Writes exported rows into a target database and rewires their references to the target's keys.
 * For each row, LoadTableObject first rewrites references whose target row has already been
 * imported, using the switcher map, and sets the rest to null and queues them. It then inserts the
 * row, or, when the row reports an existing match, updates that match if the incoming copy is
 * newer, and records the mapping from export ID to import ID. Once all rows are in,
 * TranslateDefferedUpdates resolves the queued references and updates those columns. Rows come
 * either from a property stream or directly from an exporter's list.
 */
using lornerex.App;
using lornerex.IO;

namespace lornerex.DBII
{
    public class bbDBIIImport
    {
        private bbDBSDatabase database;

        private bbAppProgress_ths log = new bbAppProgress_ths("Import", null);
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
        /// Maps (table, export ID) to import ID. LoadTableObject fills it, and _fillRefValues and
        /// TranslateDefferedUpdates read it; it lives for the lifetime of this instance.
        /// </summary>
        private bbIDSwitcher switcher = new bbIDSwitcher();
        /// <summary>
        /// Holds references whose target row was not yet imported when their own row was saved.
        /// </summary>
        private List<bbDBIIAutoTranslateField> delayedUpdates = new List<bbDBIIAutoTranslateField>();

        public bbDBIIImport(bbDBSDatabase databaseStructure)
        {
            database = databaseStructure;
        }

        public bbDBIIImport(bbDBSVersionInfo dbinfo)
        {
            database = bbDBS.GetDatabase(dbinfo);
            if (database == null) throw new Exception("Nelze vytvořit strukturu databáze");
        }

        public bbDBIIImport(Object? databaseObject)
        {
            bbDBSVersionInfo ver = bbDBSVersionInfo.FromDatabaseObject(databaseObject);
            database = bbDBS.GetDatabase(ver);
            if (database == null) throw new Exception("Nelze vytvořit strukturu databáze");
        }

        /// <summary>
        /// Uses the same rule for an empty reference as the exporter, so references skipped on
        /// export are also skipped here.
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
        /// Example: a reference holds export ID 7. If row 7 of the referenced table was imported as
        /// 42, the field becomes 42. Otherwise the field is set to null for now and the pair
        /// (field, 7) is queued.
        /// </summary>
        private void _fillRefValues(bbDBSTable table, Object obj)
        {
            foreach (bbDBSFieldReference field in table.FieldReferences)
            {
                Object? refValueExportID = field.GetValue(obj);
                if (IsNullRefValue(refValueExportID)) continue;

                bbIDSwitcherTable? sw = switcher.FindTable(field.ReferencedTable, refValueExportID);

                if (sw != null)
                {
                    field.SetValue(obj, sw.ImportID);
                }
                else
                {
                    // Nulling the field keeps the source-side ID out of the insert.
                    field.SetValue(obj, null);
                    delayedUpdates.Add(
                        new bbDBIIAutoTranslateField(
                            field.Table,
                            field,
                            obj,
                            refValueExportID,
                            field.ReferencedTable
                        ));
                }
            }
        }

        /// <summary>
        /// Must run after every row is loaded. Throws if a queued reference's target was never
        /// imported. Otherwise it sets the translated ID and updates only that one column.
        /// </summary>
        public void TranslateDefferedUpdates(bbDBCommander cmd)
        {
            foreach (bbDBIIAutoTranslateField item in delayedUpdates)
            {
                bbIDSwitcherTable? sw = switcher.FindTable(item.RefTable(), item.ExportID());

                if (sw == null)
                    throw new Exception("Nelze najít záznam odpovídající importu. TableName=" + item.Table().TableName + ", ImportID=" + item.Field()?.ToString() + ", ExportID=" + item.RefTable()?.ToString());

                item.Field()!.SetValue(item.TargetObject(), sw.ImportID);
                cmd.Update(item.TargetObject()!, item.Field()!.Name, bbDBUpdateMode.MarkDatChange);
            }
        }

        /// <summary>
        /// References are translated first, so both the insert and the update carry target-side
        /// IDs. Objects that do not implement IbbDBIIImportable throw.
        /// </summary>
        public void LoadTableObject(bbDBCommander cmd, bbDBSTable table, Object obj)
        {
            _fillRefValues(table, obj);

            if (obj is IbbDBIIImportable importable)
            {
                // The export ID has to be read before the insert or update, because the primary
                // key may change after that.
                object? exportID = table.FieldPrimaryKeyNotNull.GetValue(obj);
                Object? importID = null;

                Controller.BeforeSaveObject(cmd, log, table, obj);
                Object? AllreadyExistingObject = importable.AllreadyExists(cmd);


                if (AllreadyExistingObject == null)
                {
                    Controller.BeforeInsertObject(cmd, log, table, obj);
                    importID = cmd.Insert(obj, bbDBUpdateMode.Ignore);
                }
                else
                {
                    // Reuses the existing row's key. The incoming row is written only when its
                    // change date is strictly later, so equal dates mean no write unless the
                    // controller says otherwise.
                    importID = table.FieldPrimaryKeyNotNull.GetValue(AllreadyExistingObject);

                    DateTime ImportDatChange = table.GetDatChange(obj);
                    DateTime ExistingDatChange = table.GetDatChange(AllreadyExistingObject);
                    bool write_changes = (ImportDatChange > ExistingDatChange);

                    // Copying the existing key into obj makes the update hit the matched row.
                    table.FieldPrimaryKeyNotNull.SetValue(obj, importID);
                    Controller.BeforeUpdateObject(cmd, log, table, obj, AllreadyExistingObject, ref write_changes);

                    if (write_changes)
                    {
                        cmd.Update(obj, true, bbDBUpdateMode.Copy);
                    }
                }

                // The mapping is recorded whether the row was inserted, updated or left unchanged,
                // so later references resolve to the target row.
                switcher.AddID(table, exportID, importID);
            }
            else
            {
                throw new Exception("Nelze instertovat objekt: '" + obj.GetType().ToString() + "' protože neimplementuje rozhraní IbbDBIIImportable");
            }
        }

        /// <summary>
        /// count is the structure ID from the "T!" entry. One value is read for each structure
        /// field name, even when the target table has no such field, which keeps the stream
        /// aligned.
        /// </summary>
        private void _load_object(bbDBCommander cmd, bbPropStreamFormatter data, int count, bbDBIIStructures structures)
        {
            bbDBIIStructVersion tableStruct = structures.GetTableStruct(count);
            bbDBSTable importTable = database.FindTable(tableStruct.TableName, false);

            object obj = importTable.CreateTableObject(null);

            foreach (var name in tableStruct)
            {
                object? buffValue = data.ReadValue().Value;
                bbDBSField? field = importTable.FindFieldByName(name, false);

                if (field != null)
                {
                    try
                    {
                        // A value that cannot be set is dropped silently, and the field keeps
                        // whatever CreateTableObject gave it.
                        field.SetValue(obj, buffValue);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            LoadTableObject(cmd, importTable, obj);
        }

        /// <summary>
        /// Reads key/value pairs until end of stream. A version key starts a structure block, which
        /// is parsed and registered. A "T!" key carries a structure ID followed by that row's
        /// values. Other keys are read and ignored. Deferred references are resolved once the whole
        /// stream has been read.
        /// </summary>
        public void LoadFromPropStream(bbDBCommander cmd, Stream fil)
        {
            bbDBIIStructures structures = new bbDBIIStructures();

            using (bbPropStreamFormatter data = new bbPropStreamFormatter(fil))
            {
                while (!data.Eof)
                {
                    string key = data.ReadKey();
                    object? value = data.ReadValue().Value;

                    if (key == bbDBSVersionInfo.LOAD_FILE_VERSION_KEY)
                    {
                        bbDBIIStructVersion ver = new(value as string);
                        ver.LoadFromPropStream(data);
                        structures.Add(ver);
                    }

                    if (key == "T!")
                    {
                        _load_object(cmd, data, (int)value, structures);
                    }

                    // Progress is measured by byte position within the stream.
                    Log.WriteProgress("Loading", 0, fil.Length, fil.Position, ConsoleColor.DarkYellow);
                }
            }

            TranslateDefferedUpdates(cmd);
        }

        /// <summary>
        /// Rereads each listed row from the source and imports it into the target in list order, so
        /// referenced rows usually come before the rows that point to them.
        /// </summary>
        public void LoadFromExportList(bbDBCommander cmdSource, bbDBCommander cmdTarget, bbDBIIExportList list)
        {
            for (int i = 0; i < list.Values.Count; i++)
            {
                bbDBIIExportListValue exportValue = list.Values[i];
                var obj = exportValue.Table.LoadTableObject(cmdSource, exportValue.IDValue, true);

                LoadTableObject(cmdTarget, exportValue.Table, obj);

                Log.WriteProgress("Loading", 0, list.Values.Count - 1, i, ConsoleColor.DarkYellow);
            }

            TranslateDefferedUpdates(cmdTarget);
        }
    }
}
