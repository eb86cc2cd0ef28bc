/*
 * Computes the schema differences between an old and a new database structure description and
 * applies them to a live database. The constructor fills deduplicated lists of tables, fields,
 * indices and foreign keys to create, change, drop or make NOT NULL, and Empty and ToString report
 * on those lists. Execute then runs three phases in a fixed order. First come the structural
 * changes inside one transaction, then data migration (queued default-value updates and restoring
 * values saved for changed columns). Last come NOT NULL flags, indices and foreign keys, after a
 * fresh comparison against the live structure. Values of changed columns pass through
 * bbSYS_CONVERT rows keyed by DateID between the first two phases.
 */
using lornerex.App;
using lornerex.IO;
using System;
using System.Collections.Generic;

namespace lornerex.DBII
{
    public class bbDBSVersionScript
    {
        /// <summary>
        /// Target structure, kept so FinishStructure can compare it again against the live database
        /// once the structural changes are committed.
        /// </summary>
        private bbDBSVersionDatabase databaseNew;
        /// <summary>
        /// Set by ChangeField as soon as any row value has been saved to bbSYS_CONVERT;
        /// RestoreConvertedData does nothing while it is false.
        /// </summary>
        private bool dataConverted;
        /// <summary>
        /// Key tying together the bbSYS_CONVERT rows written during one run; set to the current UTC
        /// time at construction and replaceable through DateID.
        /// </summary>
        private DateTime dateID = DateTime.UtcNow;
        private List<bbDBSVersionTable> tablesCreated = new List<bbDBSVersionTable>();
        /// <summary>
        /// The whole comparison runs here, so Empty and ToString reflect the lists right after
        /// construction; FinishStructure may still append to them during Execute.
        /// </summary>
        public bbDBSVersionScript(bbDBSVersionDatabase oldDatabase, bbDBSVersionDatabase newDatabase)
        {
            databaseNew = newDatabase;
            CompareDatabases(oldDatabase, newDatabase);
        }
        //------------------------------------------------------------------
        public bool Empty
        {
            get
            {
                // True only when all ten change lists are empty, including nullability-only
                // changes; EvaluateState treats a non-empty script as a structure mismatch.
                return tablesCreated.Count == 0 && indicesCreated.Count == 0 && foreignKeysCreated.Count == 0 &&
                       fieldsChanged.Count == 0 && fieldsCreated.Count == 0 && notNULLfieldsSet.Count == 0 && fieldsRemoved.Count == 0 &&
                       tablesRemoved.Count == 0 && indicesRemoved.Count == 0 && foreignKeysRemoved.Count == 0;
            }
        }
        //------------------------------------------------------------------
        public void Execute(bbAppProgress_ths p, bbDBCommander cmd)
        { 
           p.WriteMessage("プレインストールスクリプトを実行しました。", ConsoleColor.White);
           // Shared queue: CreateField adds default-value updates to it during ChangeStructure,
           // and ExecuteCommands runs and clears them in CopyData.
           List<bbDBSQLCommand> commands = new List<bbDBSQLCommand>();
           // The phases must stay in this order. ChangeStructure commits drops and new columns,
           // and CopyData fills new columns and restores changed ones. FinishStructure adds NOT
           // NULL, indices and foreign keys only once that data is in place.
           ChangeStructure(p, cmd, commands);
           CopyData(p, cmd, commands);
           FinishStructure(p, cmd);
           p.WriteMessage("ポストインストールスクリプトを実行しました。", ConsoleColor.White);
        }
        //------------------------------------------------------------------
        public override string ToString()
        {
            // Builds a header line, then one section per non-empty list, with one item per line
            // ending in " ;" and two blank lines after each section; fields whose only change is
            // nullability get no section.
            string res = "バージョンに互換性がありません" + Environment.NewLine;

            if (tablesCreated.Count > 0)
            {
                res = res + "TABLES CREATED:" + Environment.NewLine;
                foreach (bbDBSVersionTable table in tablesCreated)
                {
                    res = res + table.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (indicesRemoved.Count > 0)
            {
                res = res + "INDICES REMOVED:" + Environment.NewLine;
                foreach (bbDBSVersionIndex field in indicesRemoved)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (foreignKeysRemoved.Count > 0)
            {
                res = res + "FOREIGN KEYS REMOVED:" + Environment.NewLine;
                foreach (bbDBSVersionForeignKey field in foreignKeysRemoved)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }

            if (fieldsChanged.Count > 0)
            {
                res = res + "FIELDS CHANGED:" + Environment.NewLine;
                foreach (bbDBSVersionField field in fieldsChanged)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (fieldsCreated.Count > 0)
            {
                res = res + "FIELDS CREATED:" + Environment.NewLine;
                foreach (bbDBSVersionField field in fieldsCreated)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (fieldsRemoved.Count > 0)
            {
                res = res + "FIELDS REMOVED:" + Environment.NewLine;
                foreach (bbDBSVersionField field in fieldsRemoved)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (tablesRemoved.Count > 0)
            {
                res = res + "TABLES REMOVED:" + Environment.NewLine;
                foreach (bbDBSVersionTable table in tablesRemoved)
                {
                    res = res + table.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (indicesCreated.Count > 0)
            {
                res = res + "INDICES CREATED:" + Environment.NewLine;
                foreach (bbDBSVersionIndex field in indicesCreated)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            if (foreignKeysCreated.Count > 0)
            {
                res = res + "FOREIGN KEYS CREATED:" + Environment.NewLine;
                foreach (bbDBSVersionForeignKey field in foreignKeysCreated)
                {
                    res = res + field.ToString() + " ;" + Environment.NewLine;
                }
                res = res + Environment.NewLine;
                res = res + Environment.NewLine;
            }
            return(res);
        }
        //------------------------------------------------------------------
        public DateTime DateID
        {
            get { return dateID; }
            // RestoreConvertedData filters bbSYS_CONVERT by this value, so changing it after
            // ChangeField has run would make the saved rows unreachable for this script.
            set { dateID = value; }
        }
        //------------------------------------------------------------------

        private void AddIndexCreated(bbDBSVersionIndex index)
        {
            // Linear duplicate check by Equals; the field, index and key helpers all work this
            // way, so a change found both at construction and in FinishStructure's second
            // comparison is kept once.
            foreach (bbDBSVersionIndex indexExists in indicesCreated)
            {
                if (indexExists.Equals(index))
                    return;
            }
            indicesCreated.Add(index);
        }
        //------------------------------------------------------------------
        private void AddIndexRemoved(bbDBSVersionIndex index)
        {
            foreach (bbDBSVersionIndex indexExists in indicesRemoved)
            {
                if (indexExists.Equals(index))
                    return;
            }
            indicesRemoved.Add(index);
        }
        //------------------------------------------------------------------
        private void AddForeignKeyCreated(bbDBSVersionForeignKey key)
        {
            foreach (bbDBSVersionForeignKey keyExists in foreignKeysCreated)
            {
                if (keyExists.Equals(key))
                    return;
            }
            foreignKeysCreated.Add(key);
        }
        //------------------------------------------------------------------
        private void AddForeignKeyRemoved(bbDBSVersionForeignKey key)
        {
            foreach (bbDBSVersionForeignKey keyExists in foreignKeysRemoved)
            {
                if (keyExists.Equals(key))
                    return;
            }
            foreignKeysRemoved.Add(key);
        }
        //------------------------------------------------------------------
        private void AddTableCreated(bbDBSVersionTable table)
        {
            // Tables are deduplicated by name rather than by Equals.
            foreach (bbDBSVersionTable tableExists in tablesCreated)
            {
                if (tableExists.Name == table.Name)
                    return;
            }
            tablesCreated.Add(table);

            // A new table's indices and foreign keys go onto the created lists, so FinishStructure
            // creates them after data migration.
            foreach (bbDBSVersionIndex index in table.Indices)
            {
                AddIndexCreated(index);
            }
            foreach (bbDBSVersionForeignKey key in table.ForeignKeys)
            {
                AddForeignKeyCreated(key);
            }
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionTable> tablesRemoved = new List<bbDBSVersionTable>();
        private void AddTableRemoved(bbDBSVersionTable table)
        {
            foreach (bbDBSVersionTable tableExists in tablesRemoved)
            {
                if (tableExists.Name == table.Name)
                    return;
            }
            tablesRemoved.Add(table);
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionField> fieldsCreated = new List<bbDBSVersionField>();
        private void AddFieldCreated(bbDBSVersionField field)
        {
            foreach (bbDBSVersionField fieldExists in fieldsCreated)
            {
                if (fieldExists.Equals(field))
                    return;
            }
            fieldsCreated.Add(field);
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionField> fieldsChanged = new List<bbDBSVersionField>();
        private void AddFieldChanged(bbDBSVersionField field)
        {
            foreach (bbDBSVersionField fieldExists in fieldsChanged)
            {
                if (fieldExists.Equals(field))
                    return;
            }
            fieldsChanged.Add(field);
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionField> fieldsRemoved = new List<bbDBSVersionField>();
        private void AddFieldRemoved(bbDBSVersionField field)
        {
            foreach (bbDBSVersionField fieldExists in fieldsRemoved)
            {
                if (fieldExists.Equals(field))
                    return;
            }
            fieldsRemoved.Add(field);
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionField> notNULLfieldsSet = new List<bbDBSVersionField>();
        private void AddFieldNotNull(bbDBSVersionField field)
        {
            foreach (bbDBSVersionField fieldExists in notNULLfieldsSet)
            {
                if (fieldExists.Equals(field))
                    return;
            }
            notNULLfieldsSet.Add(field);
        }
        //------------------------------------------------------------------
        private List<bbDBSVersionIndex> indicesCreated = new List<bbDBSVersionIndex>();
        private List<bbDBSVersionIndex> indicesRemoved = new List<bbDBSVersionIndex>();
        private List<bbDBSVersionForeignKey> foreignKeysCreated = new List<bbDBSVersionForeignKey>();
        private List<bbDBSVersionForeignKey> foreignKeysRemoved = new List<bbDBSVersionForeignKey>();
        //------------------------------------------------------------------
        private void CompareField(bbDBSVersionField oldField, bbDBSVersionField field)
        {
            // Compare reports which attributes differ between the new field and the old one; an
            // unchanged field adds nothing to any list.
            bbDBSVersionField.FieldsCompareResult cr = field.Compare(oldField);
            if (!cr.Changed)
                return;

            // Renames are rejected with an exception, which propagates out of the constructor.
            if (cr.TableNameChanged || cr.FieldNameChanged)
                throw new Exception("Renaming is not supported: " + field.ParentTable.Name + "." + field.Name + ".");
            // If nullability changed but type and length did not, the change is deferred to
            // DBSSetNOT_NULL in FinishStructure and the column is kept. Any other change goes to
            // fieldsChanged, where ChangeField drops and recreates the column; for example,
            // nullability plus a new length takes that path.
            if (cr.EnableNullChanged && !cr.DataLengthChanged && !cr.DataTypeChanged)
            {
                AddFieldNotNull(field);
                return;
            }

            AddFieldChanged(field);
        }
        //------------------------------------------------------------------
        private void CompareStructures(bbDBSVersionDatabase oldDatabase, bbDBSVersionDatabase newDatabase)
        {
            // Tables are matched by name. A table present only in the new structure is queued
            // whole, and its fields are not compared.
            foreach (bbDBSVersionTable newTable in newDatabase.Tables)
            {
                bbDBSVersionTable oldTable = oldDatabase.FindTable(newTable.Name);
                if (oldTable == null)
                {
                    AddTableCreated(newTable);
                    continue;
                }

                // Fields are matched by name in both directions: new-only fields are created,
                // old-only fields removed, and pairs passed to CompareField.
                foreach (bbDBSVersionField newField in newTable.Fields)
                {
                    bbDBSVersionField oldField = oldTable.FindField(newField.Name);
                    if (oldField == null)
                    {
                        AddFieldCreated(newField);
                        continue;
                    }
                    CompareField(oldField, newField);
                }
                foreach (bbDBSVersionField oldField in oldTable.Fields)
                {
                    if (newTable.FindField(oldField.Name) == null)
                    { 
                        AddFieldRemoved(oldField);
                        continue;
                    }
                }

                // Indices and foreign keys are matched in both directions through IndexExists and
                // ForeignKeyExists on the opposite table.
                foreach (bbDBSVersionIndex newIndex in newTable.Indices)
                { 
                    if (!oldTable.IndexExists(newIndex))
                    {
                        AddIndexCreated(newIndex);
                        continue;
                    }
                }
                foreach (bbDBSVersionIndex oldIndex in oldTable.Indices)
                {
                    if (!newTable.IndexExists(oldIndex))
                    {
                        AddIndexRemoved(oldIndex);
                        continue;
                    }
                }
                foreach (bbDBSVersionForeignKey newForeignKey in newTable.ForeignKeys)
                {
                    if (!oldTable.ForeignKeyExists(newForeignKey))
                    {
                        AddForeignKeyCreated(newForeignKey);
                        continue;
                    }
                }
                foreach (bbDBSVersionForeignKey oldForeignKey in oldTable.ForeignKeys)
                {
                    if (!newTable.ForeignKeyExists(oldForeignKey))
                    {
                        AddForeignKeyRemoved(oldForeignKey);
                        continue;
                    }
                }
            }
            // Old tables missing from the new structure are dropped. Before that, every foreign
            // key in any old table whose ForeignTableName is that table is queued for removal. For
            // example, dropping B also removes A's key to B, and ChangeStructure drops such keys
            // before any table.
            foreach (bbDBSVersionTable oldTable in oldDatabase.Tables)
            {
                if (newDatabase.FindTable(oldTable.Name) == null)
                {
                    foreach (bbDBSVersionTable t in oldDatabase.Tables)
                    {
                        foreach (bbDBSVersionForeignKey keyOld in t.ForeignKeys)
                        {
                            if (keyOld.ForeignTableName == oldTable.Name)
                                AddForeignKeyRemoved(keyOld);
                        }
                    }
                    AddTableRemoved(oldTable);
                }
            }
        }
        //------------------------------------------------------------------
        private void CompareDatabases(bbDBSVersionDatabase oldDatabase, bbDBSVersionDatabase newDatabase)
        {
            // Appends to the existing lists rather than replacing them; FinishStructure calls it a
            // second time on the same instance.
            CompareStructures(oldDatabase, newDatabase);
        }
        //------------------------------------------------------------------
        private void CreateField(bbDBCommander cmd, bbDBSVersionField field, List<bbDBSQLCommand> commands)
        {
            // Adds the column. When the field has a structure definition, it also queues an UPDATE
            // with no condition added that writes the field's default value, typed by the
            // definition's ValueType; the update runs in CopyData after the structural transaction
            // commits.
            cmd.DBSCreateField(field, false);

            if (field.DBSField != null)
            {
                object defValue = field.GetDefaultValue();
                bbDBSQLUpdate uc = new bbDBSQLUpdate();
                uc.Table.TableName = field.ParentTable.Name;
                uc.Fields.Add(new bbDBSQLUpdateField(field.Name, new bbDBSQLUpdateValue(defValue, field.DBSField.ValueType)));
                commands.Add(uc);
            }

        }
        //------------------------------------------------------------------
        private void ChangeField(bbDBCommander cmd, bbDBSVersionField field, List<bbDBSQLCommand> commands)
        {
            // Saves every row's current value before the column is dropped; the select returns the
            // table's primary key as ID and the column as DATA.
            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Fields.AddField(field.ParentTable.PrimaryKeyField.Name, "ID");
            s.Fields.AddField(field.Name, "DATA");
            s.Table.TableName = field.ParentTable.Name;
            using (bbDBReader reader = cmd.ExecuteReader(s))
            {
                while (reader.Read(true) != null)
                {
                    // Each value becomes a string using the invariant culture; with
                    // NullToEmptyString false, a NULL value is saved as null rather than an empty
                    // string.
                    bbConvert.ConvertValueParams valParams = new bbConvert.ConvertValueParams();
                    valParams.Culture = System.Globalization.CultureInfo.InvariantCulture;
                    valParams.NullToEmptyString = false;
                    string value = bbConvert.ConvertValue(typeof(string), reader.LastRow.AsObject("DATA"), valParams) as string;
                    // One bbSYS_CONVERT row per source row, keyed by DateID, table, column and
                    // primary key, which RestoreConvertedData reads back after the commit.
                    bbSYS_CONVERT.WriteValue(cmd, DateID, field.ParentTable.Name, field.Name, reader.LastRow.AsLong("ID"), value);
                    dataConverted = true;
                }
            }
            // Dropping and recreating gives the column its new definition; from here on the saved
            // rows are the only copy of the old values.
            cmd.DBSDropField(field);
            cmd.DBSCreateField(field, false);

        }
        //------------------------------------------------------------------
        private void ExecuteCommands(bbDBCommander cmd, List<bbDBSQLCommand> commands)
        {
            // Each queued command runs on its own, and an exception from one is caught and ignored
            // so the rest still run; the list is emptied afterwards.
            foreach (bbDBSQLCommand c in commands)
            {
                try
                {
                    cmd.ExecuteCommand(c);
                }
                catch
                {
                }
            }
            commands.Clear();
        }
        //------------------------------------------------------------------
        private void RestoreConvertedData(bbDBCommander cmd)
        {
            // Nothing to restore unless ChangeField saved values during this run.
            if (!dataConverted)
                return;

            bbDBSelectParams p = new bbDBSelectParams(false, true);
            // Only rows stored under this script's DateID are read back.
            p.Condition.AndEquals("DATE_ID", DateID, typeof(DateTime));

            using (bbDBReader reader = cmd.SelectReader<bbSYS_CONVERT>(p))
            {
                bbSYS_CONVERT conv = reader.ReadObject<bbSYS_CONVERT>();
                while(conv != null)
                {
                    // Table and field come from the application's bbDBS structure, so the value
                    // type used is the column's new type.
                    bbDBSTable table = bbDBS.FindTable(conv.TABLE_NAME, true);
                    bbDBSField field = table.FindFieldByName(conv.COL_NAME, true);
                    Type valueType = field.ValueType;
                    // The field default is the fallback value written if conversion fails.
                    object value = field.GetDefaultValue();

                    bbConvert.ConvertValueParams valParams = new bbConvert.ConvertValueParams();
                    valParams.Culture = System.Globalization.CultureInfo.InvariantCulture;
                    valParams.EmptyToZero = false;

                    try
                    {
                        // On success, the converted value is written to the row with the saved
                        // primary key, and the saved row is deleted.
                        value = bbConvert.ConvertValue(valueType, conv.DATA, valParams);
                        cmd.Update(table, conv.ID, field.Name, value, bbDBUpdateMode.Ignore);
                        cmd.Delete(conv);
                    }
                    catch
                    {
                        // If conversion or the update throws, the row gets the field default
                        // instead and the bbSYS_CONVERT row is kept; a failure of this second
                        // update is ignored.
                        try
                        {
                            cmd.Update(table, conv.ID, field.Name, value, bbDBUpdateMode.Ignore);
                        }
                        catch
                        {
                        }
                    }
                    conv = reader.ReadObject<bbSYS_CONVERT>();
                }
            }
        }
        //------------------------------------------------------------------
        private void ChangeStructure(bbAppProgress_ths p, bbDBCommander cmd, List<bbDBSQLCommand> commands)
        {
            p.WriteMessage("テーブル構造の変更中...", ConsoleColor.White);
            // All structural steps share one transaction. Any failure rolls everything back, logs
            // the message and rethrows, so Execute stops before CopyData runs.
            cmd.BeginTran();
            try
            {
                // Order matters: new tables are created first, and foreign keys and indices are
                // dropped before fields are changed or dropped. Tables are dropped last.
                foreach (bbDBSVersionTable table in tablesCreated)
                {
                    p.WriteMessage("DB table create: " + table.ToString(), ConsoleColor.White);
                    cmd.DBSCreateTable(table);
                }
                foreach (bbDBSVersionForeignKey keyOld in foreignKeysRemoved)
                {
                    p.WriteMessage("DB foreign key drop: " + keyOld.ToString(), ConsoleColor.White);
                    cmd.DBSDropForeignKey(keyOld);
                }
                foreach (bbDBSVersionIndex indexOld in indicesRemoved)
                {
                    p.WriteMessage("DB index drop: " + indexOld.ToString(), ConsoleColor.White);
                    cmd.DBSDropIndex(indexOld);
                }
                // ChangeField also reads the table and writes bbSYS_CONVERT rows inside this
                // transaction.
                foreach (bbDBSVersionField fieldOld in fieldsChanged)
                {
                    p.WriteMessage("DB field changed: " + fieldOld.ToString(), ConsoleColor.White);
                    ChangeField(cmd, fieldOld, commands);
                }
                foreach (bbDBSVersionField fieldOld in fieldsCreated)
                {
                    p.WriteMessage("DB field created: " + fieldOld.ToString(), ConsoleColor.White);
                    CreateField(cmd, fieldOld, commands);
                }
                foreach (bbDBSVersionField fieldOld in fieldsRemoved)
                {
                    p.WriteMessage("DB field drop: " + fieldOld.ToString(), ConsoleColor.White);
                    cmd.DBSDropField(fieldOld);
                }
                foreach (bbDBSVersionTable tableOld in tablesRemoved)
                {
                    p.WriteMessage("DB table drop: " + tableOld.ToString(), ConsoleColor.White);
                    cmd.DBSDropTable(tableOld);
                }

                cmd.Commit();
                p.WriteMessage("テーブル構造の変更完了", ConsoleColor.White);
            }
            catch (Exception err)
            {
                cmd.Rollback();
                p.WriteError("テーブル構造の変更エラー: " + err.Message, null, ConsoleColor.Red);
                throw;
            }
        }
        //------------------------------------------------------------------
        private void CopyData(bbAppProgress_ths p, bbDBCommander cmd, List<bbDBSQLCommand> commands)
        {
            // Logs how many default-value updates are queued, runs them, then restores the values
            // saved for changed columns.
            p.WriteMessage("入力データ移行中...:" + commands.Count.ToString(), ConsoleColor.White);
            ExecuteCommands(cmd, commands);
            p.WriteMessage("入力データ移行完了", ConsoleColor.White);
            RestoreConvertedData(cmd);
        }
        //------------------------------------------------------------------
        private void FinishStructure(bbAppProgress_ths p, bbDBCommander cmd)
        {
            // The live structure is read again, and the second comparison against databaseNew
            // appends anything still differing to the existing deduplicated lists.
            bbDBSVersionDatabase d = cmd.DBSGetDatabaseVersion();
            CompareDatabases(d, databaseNew);

            // NOT NULL is applied only now, after CopyData has filled new and changed columns.
            foreach (bbDBSVersionField field in notNULLfieldsSet)
            {
                p.WriteMessage("DB field not null: " + field.ToString(), ConsoleColor.White);
                cmd.DBSSetNOT_NULL(field);
            }

            // Indices and then foreign keys are created last, from the lists of both comparison
            // passes.
            foreach (bbDBSVersionIndex index in indicesCreated)
            {
                p.WriteMessage("DB index create: " + index.ToString(), ConsoleColor.White);
                cmd.DBSCreateIndex(index);
            }
            foreach (bbDBSVersionForeignKey key in foreignKeysCreated)
            {
                p.WriteMessage("DB foreign key create: " + key.ToString(), ConsoleColor.White);
                cmd.DBSCreateForeignKey(key);
            }
        }
        //------------------------------------------------------------------
        public static bbVersionText v00 = new bbVersionText("DBII.bbDBSVersionScript.cs", "再導入スクリプトの導入");
    }
}
