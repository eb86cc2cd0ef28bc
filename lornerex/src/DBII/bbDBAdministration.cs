/*
 * Runs administrative work on a database, kept apart from the code that uses its data. The work
 * covers integrity and version checks, cascading deletes and reference rewrites driven by the
 * schema's reference metadata, and dropping foreign keys and tables. It also counts rows and
 * copies data, either through a keyed snapshot stream or directly between two commanders. Methods
 * that open their own commander use the database given to the constructor; the others work on a
 * commander the caller supplies and leave it open. Deletes and reference replacement run inside
 * one transaction and roll back on failure, and both imports drop the target's foreign keys before
 * loading rows and refresh identity counters afterwards.
 */
using lornerex.App;
using lornerex.Extensions;
using lornerex.IO;
using lornerex.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace lornerex.DBII
{
    /// <summary>
    /// Zajišťuje funkci týkající se administrace vůči veškerým objektům databáze.
    /// Cílem je, aby se výkonný kód netýkal správy databáze.
    /// </summary>
    public class bbDBAdministration
    {
        /// <summary>
        /// Database for the methods that create their own commander; set by the constructor and not
        /// reassigned anywhere in this class.
        /// </summary>
        private bbDB kd;

        public bbDBAdministration(bbDB database)
        {
            kd = database;
        }

        ///////////////////////////////////////////////////////////////////////////
        /////    CHECKING FOR VALIDITY
        /////
        public void IntegrityCheck()
        {
            // Kdyby databáze vykazovala nějaké anomálie, mohly by se projevit až v budoucnu, proto hledáme tohle dřív. 

            try
            {
                // The commander lives only for this call and is disposed even when the check
                // throws.
                using (var cmd = kd.CreateCommander())
                {
                    cmd.DBSInitializeIdentity(true);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the localized
                // prefix followed by the original message; the original exception type is not
                // kept.
                throw new Exception(bbLoc.bbDBAdministration_Database_Integrity_Check_Failed() + ex.Message);
            }
        }

        public bbDBSVersionDatabase VersionGet()
        {
            using (var cmd = kd.CreateCommander())
            {
                // The value is returned from inside the using block, so the commander is disposed
                // right after DBSGetDatabaseVersion yields its result.
                return cmd.DBSGetDatabaseVersion();
            }
        }


        public bbDBSVersionStateInfo VersionCheck()
        {
            using (var cmd = kd.CreateCommander())
            {
                // Passes null as the second argument of CompareDatabaseVersion; the comparison
                // runs on a commander opened and disposed here.
                return bbDBSVersion.CompareDatabaseVersion(cmd, null);
            }
        }

        /// <summary>
        /// Begin and end progress markers surround the update; there is no finally block, so if
        /// UpdateDatabaseVersion throws, no end marker is written.
        /// </summary>
        public void VersionUpdate(bbAppProgress_ths prg)
        {
            prg.WriteBegin(bbLoc.bbDBAdministration_Checking_DB_Version(), ConsoleColor.DarkMagenta);

            using (var cmd = kd.CreateCommander())
            {
                bbDBSVersion.UpdateDatabaseVersion(prg, cmd);
            }

            prg.WriteEnd(bbLoc.bbDBAdministration_Checking_DB_Version(), ConsoleColor.DarkMagenta);

        }

        

        ///////////////////////////////////////////////////////////////////////////
        /////    CONNECTED DATA DELETE
        /////

        private void DeleteReferences(bbDBCommander cmd, bbAppProgress_ths ap, bbDBSTable table, Object obj, int deep)
        {
            // The top call passes 0 and each level adds one, so levels 0 to 64 are processed; a
            // chain deeper than that is treated as a reference loop and an exception aborts the
            // whole walk.
            if (deep > 64) throw new Exception(bbLoc.Recursive_Link_Detected());

            foreach (var item in table.ReferencedBy)  // fields which point to this table
            {
                // RemoveRecord first recurses into every row that points at obj, so rows further
                // down the chain are handled before their parents, then removes all those rows
                // with one SQL delete.
                if (item.CascadeDeleteMode == bbDBCascadeDeleteMode.RemoveRecord)
                {
                    var cond = new bbDBSelectParams(false, true);
                    // For example, if obj's referenced field holds 42, every row of item.Table
                    // whose item.Name equals 42 is selected.
                    cond.Condition.AndEquals(item.Name, item.ReferencedField.GetValue(obj));
                    foreach (var referencingRow in (Object[])cmd.Select(item.Table, cond, 0))
                    {
                        DeleteReferences(cmd, ap, item.Table, referencingRow, deep + 1);
                    }
                    var del = new bbDBSQLDelete();
                    del.Table.TableName = item.Table.TableName;
                    // Reuses the select condition, so the delete removes exactly the rows that
                    // were just walked recursively.
                    del.Condition = cond.Condition;
                    cmd.ExecuteCommand(del);
                }
                // SetNull keeps the referencing rows but sets their field to null through Update
                // with MarkDatChange, without visiting them further. The two modes are tested
                // separately, so a field with any other mode is left untouched.
                if (item.CascadeDeleteMode == bbDBCascadeDeleteMode.SetNull)
                {
                    var cond = new bbDBSQLCondition();
                    cond.AndEquals(item.Name, item.ReferencedField.GetValue(obj));
                    cmd.Update(item.Table, cond, item.Name, null, bbDBUpdateMode.MarkDatChange);
                }
            }
            // Writes one counter line per visited table, after all rows referencing obj have been
            // handled.
            ap.WriteCounter(table.TableName, ConsoleColor.DarkYellow);
        }

        public void DeleteCascade(bbDBCommander cmd, bbAppProgress_ths ap, bbDBSTable table, Object obj)
        {
            // Referencing rows are handled first and obj itself is deleted last, all inside one
            // transaction that is committed only when every step succeeds.
            cmd.BeginTran();
            try
            {
                // Resets the counter that DeleteReferences writes to, so each cascade starts
                // counting from zero.
                ap.Counter = 0;
                DeleteReferences(cmd, ap, table, obj, 0);
                cmd.Delete(obj);
                cmd.Commit();
            }
            catch (Exception ex)
            {
                // Everything done since BeginTran is rolled back; the new Exception carries only
                // the original message.
                cmd.Rollback();
                throw new Exception(ex.Message);
            }
        }

        public void DeleteCascade(bbDBCommander cmd, bbAppProgress_ths ap, Object obj)
        {
            // Looks up the schema table from the object itself, then delegates to the overload
            // above.
            var table = bbDBS.FindTable(obj, true);
            DeleteCascade(cmd, ap, table, obj);
        }

        private bool DeleteByReferences_TableHasAnyOfConditions(DeleteByRefCondition condition, bbDBSTable table)
        {
            // Returns true as soon as one field of table references the condition's table and
            // field; false means the table cannot be filtered by that condition at all.
            foreach (var tableFieldReference in table.FieldReferences)
            {
                if (tableFieldReference.ReferencedTable == condition.ReferencedTable && tableFieldReference.ReferencedField == condition.ReferencedField) return true;
            }
            return false;
        }
        public void DeleteByReferences(bbDBCommander cmd, bbDBSDatabase database, DeleteByRefCondition[] dCondition, bbAppProgress_ths progress = null)
        {
            // A missing progress sink is replaced by a fresh one, so the calls below never receive
            // null.
            if (progress == null) progress = new bbAppProgress_ths(bbLoc.bbDBAdministration_Delete_By_References(), null);

            // Deletes, in one transaction, the rows of every table that references all of the
            // given values at once; each matching row goes through the commander's DeleteCascade.
            cmd.BeginTran();
            try
            {
                progress.WriteProgress(bbLoc.bbDBAdministration_Delete_By_References_Comparing(), 0, database.Tables.Count, 0, ConsoleColor.DarkYellow);
                int tableIndex = 0;
                foreach (var table in database.Tables)
                {
                    progress.WriteProgress(bbLoc.bbDBAdministration_Delete_By_References_Comparing() + table.TableName, 0, database.Tables.Count, tableIndex++, ConsoleColor.DarkYellow);
                    // Stays true only if every condition is matched by some field reference; with
                    // an empty condition array, every table passes and no condition parts are
                    // added below.
                    bool allConditions = true;
                    foreach (var dcond in dCondition)
                    {
                        if (!DeleteByReferences_TableHasAnyOfConditions(dcond, table)) allConditions = false;
                    }

                    if (allConditions)
                    {
                        var fieldCondition = new bbDBSelectParams(false, true);

                        // Builds an AND across conditions of an OR across the table's matching
                        // fields. Example: conditions A.Id = 5 and B.Id = 7, on a table whose
                        // fields a1 and a2 reference A.Id and whose field b references B.Id, give
                        // (a1 = 5 OR a2 = 5) AND b = 7.
                        foreach (var dcond in dCondition)
                        {
                            var fieldConditionPart = new bbDBSQLCondition();
                            foreach (var fr in table.FieldReferences)
                            {
                                if (fr.ReferencedTable == dcond.ReferencedTable && fr.ReferencedField == dcond.ReferencedField)
                                {
                                    fieldConditionPart.OrEqualsRef(fr.Name, dcond.ReferencedFieldValue);
                                }
                            }
                            fieldCondition.Condition.AndCondition(fieldConditionPart);
                        }

                        // Select returns an array, so all matching rows are read before the first
                        // one is deleted.
                        foreach (var deleteRow in ((object[])cmd.Select(table, fieldCondition, 0)))
                        {
                            cmd.DeleteCascade(deleteRow);
                        }

                    }
                }
                cmd.Commit();
            }
            catch
            {
                // Rolls back the whole batch and rethrows the original exception unchanged.
                cmd.Rollback();
                throw;
            }
        }


        ///////////////////////////////////////////////////////////////////////////
        /////    CONNECTED DATA UPDATE
        /////


        public void ReplaceReference(bbDBCommander cmd, bbAppProgress_ths ap, Object obj, Object newobj)
        {
            // Points every reference to obj at newobj instead: for each field referencing obj's
            // table, rows holding obj's referenced value get newobj's. obj itself is not deleted
            // and nothing is visited recursively.
            cmd.BeginTran();
            try
            {
                var table = bbDBS.FindTable(obj, true);
                foreach (var item in table.ReferencedBy)  // fields which point to this table
                {
                    item.Table.CreateTableObject(null);
                    bbDBSQLCondition cond = new bbDBSQLCondition();
                    cond.AndEquals(item.Name, item.ReferencedField.GetValue(obj));
                    // For example, if obj's referenced field is 3 and newobj's is 8, every
                    // referencing field equal to 3 becomes 8.
                    cmd.Update(item.Table, cond, item.Name, item.ReferencedField.GetValue(newobj), bbDBUpdateMode.MarkDatChange);
                }
                cmd.Commit();
            }
            catch (Exception ex)
            {
                // On failure the transaction is rolled back and only the message is passed on, in
                // a new Exception.
                cmd.Rollback();
                throw new Exception(ex.Message);
            }
        }


        ///////////////////////////////////////////////////////////////////////////
        /////    DATABASE MAINTENANCE
        /////

        public void Erase(bbDBCommander cmd, bbAppProgress_ths ap)
        {
            // Works from what actually exists in the target rather than from the expected
            // structure, and opens no transaction.
            bbDBSVersionDatabase databaseInTarget = cmd.DBSGetDatabaseVersion();

            foreach (var item in databaseInTarget.Tables)
            {
                // All foreign keys are dropped before any table, so no table drop meets a key that
                // still points at it from another table.
                foreach (var fk in item.ForeignKeys)
                {
                    try
                    {
                        ap.WriteMessage(bbLoc.Erasing() + fk.ToString(), ConsoleColor.White);
                        cmd.DBSDropForeignKey(fk);
                    }
                    catch (Exception ex)
                    {
                        // A failing foreign-key drop is only reported and the loop continues.
                        ap.WriteError(bbLoc.Error_Occured() + ex.Message, null, ConsoleColor.Red);
                    }
                }
            }
            foreach (var itm in databaseInTarget.Tables)
            {
                ap.WriteMessage(bbLoc.Dropping() + itm.ToString(), ConsoleColor.White);
                // A failing table drop is not caught, so it stops the erase with earlier drops
                // already done.
                cmd.DBSDropTable(itm);
            }

        }

        public void DropIntegrity(bbAppProgress_ths p, bbDBCommander target)
        {
            p.WriteMessage(bbLoc.Dropping_Keys(), ConsoleColor.White);
            // Keys are read from the target's live structure; nothing is caught, so the first
            // failing drop ends the method.
            foreach (var fkey in target.DBSGetDatabaseVersion().GetForeignKeys())
            {
                p.WriteMessage(bbLoc.Dropping() + fkey.Name, ConsoleColor.White);
                target.DBSDropForeignKey(fkey);
            }
        }


        
        public long TableRowsCount(bbDBCommander cmd, string tablename)
        {
            var search = new bbDBSQLSelect();
            // A single count function aliased RowCount over the whole table, with no condition.
            search.Fields.AddFunction(new bbDBSQLFnCount(), "RowCount");
            search.Table.TableName = tablename;
            using (var read = cmd.ExecuteReader(search))
            {
                // If the reader yields no row, the method falls through and returns 0.
                if (read.Read(true) != null)
                {
                    return read.LastRow.AsLong("RowCount");
                }
            }
            return 0;
        }
        /// <summary>
        /// Version 1 way of storing DatabaseTemplateSnapshotFile was to use bbPropStream.
        /// </summary>
        public void ExportDatabase_ver01(bbAppProgress_ths p, bbDBCommander source, Stream stream)
        {
            p.WriteBegin(bbLoc.Exporting(), ConsoleColor.DarkMagenta);
            try
            {
                // The export reads the live structure of the source database, not the structure
                // the program expects.
                bbDBSVersionDatabase databaseInTarget = source.DBSGetDatabaseVersion();

                // save export format version, database id, and actual version of database
                using (var s = new bbPropStreamFormatter(stream))
                {

                    s.WriteValue(bbLoc.DatabaseTemplateSnapshotFile_ExportFormatVersion(), 1);
                    s.WriteValue(bbLoc.bbDB_DatabaseID(), databaseInTarget.DatabaseID);
                    s.WriteValue(bbLoc.bbDB_DatabaseVersion(), databaseInTarget.DatabaseVersion);

                    var xmlDatabaseStructure = databaseInTarget.SaveToXml();
                    s.WriteValue(bbLoc.DatabaseTemplateSnapshotFile_DatabaseStructure(), xmlDatabaseStructure);

                    // For each non-system table, the stream gets a table-name key and one key per
                    // field name. Each row then follows as a Row key holding the zero-based row
                    // index, then unkeyed values in the same field order. ImportDatabase_ver01
                    // depends on this order.
                    foreach (var itm in databaseInTarget.Tables)
                    {
                        if (!itm.IsSystemTable)
                        {
                            // nastavit názvy tabulek
                            var rowCount = this.TableRowsCount(source, itm.Name);
                            // Index written with each Row key; it is also the running count shown
                            // in progress.
                            long c = 0;
                            p.WriteProgress(bbLoc.Exporting() + " " + itm.Name + " " + c.ToString() + "/" + rowCount.ToString(), 0, rowCount, c, ConsoleColor.DarkYellow);
                            s.WriteValue(bbLoc.bbDB_TableName(), itm.Name);

                            foreach (var fld in itm.Fields)
                            {
                                s.WriteValue(bbLoc.bbDB_TableFieldName(), fld.Name);
                            }

                            bbDBSQLSelect search = new bbDBSQLSelect();
                            search.Table.TableName = itm.Name;
                            foreach (var fld in itm.Fields)
                            {
                                search.Fields.AddField(fld.Name);
                            }


                            using (var reader = source.ExecuteReader(search))
                            {
                                while (reader.Read(true) != null)
                                {
                                    s.WriteValue(bbLoc.Row(), c++);  // zapíše klíčové slovo řádku
                                    foreach (var fld in itm.Fields)
                                    {

                                        Type TField = fld.DataTypeType;
                                        var TValue = reader.LastRow.AsObject(fld.Name);
                                        // Null is written as is; any other value is first
                                        // converted to the field's declared .NET type.
                                        if (TValue == null)
                                        {
                                            s.WriteNoKeyValue(TValue);
                                        }
                                        else
                                        {
                                            s.WriteNoKeyValue(bbDBConvert.ConvertToType(TField, TValue));
                                        }
                                    }
                                    // c has already been incremented, so progress is written after
                                    // the rows with index 999, 1999 and so on.
                                    if (c % 1000 == 0)
                                    {
                                        p.WriteProgress(bbLoc.Exporting() + " " + itm.Name + " " + c.ToString() + "/" + rowCount.ToString(), 0, rowCount, c, ConsoleColor.DarkYellow);
                                    }
                                }
                            }
                            // Final line per table shows how many rows were actually written,
                            // which can differ from rowCount, since that was counted before
                            // reading.
                            p.WriteProgress(bbLoc.Exporting() + " " + itm.Name + " " + c.ToString() + "/" + rowCount.ToString(), 0, rowCount, c, ConsoleColor.DarkYellow);
                        }
                    }

                    // Terminator key that the importer stops on.
                    s.WriteValue(bbLoc.EOF(), null);
                }
            }
            finally
            {
                // The end marker is written even when the export fails.
                p.WriteEnd(bbLoc.Exporting(), ConsoleColor.DarkMagenta);

            }
        }

        public async Task ImportDatabase_ver01(bbAppProgress_ths p, bbDBCommander target, Stream stream)
        {
            p.WriteBegin(bbLoc.Importing(), ConsoleColor.DarkMagenta);
            try
            {
                bbDBSVersionDatabase sourceDBV = null;
                using (var format = new bbPropStreamFormatter(stream))
                {
                    // The header is read in the same order the exporter wrote it: format version,
                    // database id, database version, then the structure XML.
                    var expformatver = format.ReadKeyValue(bbLoc.DatabaseTemplateSnapshotFile_ExportFormatVersion()).AsInt32;
                    var DBID = format.ReadKeyValue(bbLoc.bbDB_DatabaseID()).AsString;
                    var DBVer = format.ReadKeyValue(bbLoc.bbDB_DatabaseVersion()).AsInt64;
                    p.WriteMessage(bbLoc.Importing_Format_Version() + expformatver.ToString() + bbLoc.Importing_Database() + DBID + bbLoc.Importing_Database_Version() + DBVer.ToString(), ConsoleColor.White);
                    var xmlDatabaseStructure = format.ReadKeyValue(bbLoc.DatabaseTemplateSnapshotFile_DatabaseStructure()).AsString;
                    // The snapshot's structure is rebuilt from XML and completed with system
                    // tables. After Corrections, the target is brought to that structure before
                    // its foreign keys are dropped and any row arrives.
                    sourceDBV = bbDBSVersionDatabase.LoadFromXml(xmlDatabaseStructure);
                    sourceDBV.SystemTablesUpdate();
                    sourceDBV.Corrections(p);

                    bbDBSVersion.UpdateDatabaseToVersion(p, target, sourceDBV);

                    DropIntegrity(p, target);

                    string ActTable = bbLoc.Empty();
                    long Counter = 0;
                    bbDBSVersionTable actTableV = null;
                    List<String> columnNames = new List<string>();

                    // Each key decides what follows: a table-name key resets the column list,
                    // field-name keys build it, and a Row key is followed by its index and then
                    // exactly one value per collected column.
                    while (!format.Eof)
                    {
                        string key = format.ReadKey(); 
                        if (key == bbLoc.EOF())
                        {
                            format.ReadValue(); // read the end of file
                            // Writes the final count of the last table before leaving the loop.
                            if (Counter > 0) p.WriteCounter(bbLoc.Current_Table() + ActTable + " " + Counter.ToString(), ConsoleColor.DarkYellow);
                            break;
                        }
                        if (key == bbLoc.bbDB_TableName())
                        {
                            // Writes the final count of the previous table before switching to the
                            // new one.
                            if (Counter > 0) p.WriteCounter(bbLoc.Current_Table() + ActTable + " " + Counter.ToString(), ConsoleColor.DarkYellow);

                            ActTable = format.ReadValue().AsString;
                            Counter = 0;
                            columnNames.Clear();

                            // A table missing from the snapshot structure is reported; its rows
                            // are still read from the stream but never inserted.
                            actTableV = sourceDBV.FindTable(ActTable);
                            if (actTableV == null) p.WriteError(bbLoc.Table_Not_Found() + ActTable, null, ConsoleColor.Red);
                            else p.WriteCounter(bbLoc.Current_Table() + ActTable + " " + Counter.ToString(), ConsoleColor.DarkYellow);
                        }
                        if (key == bbLoc.bbDB_TableFieldName())
                        {
                            var fld = format.ReadValue().AsString;
                            columnNames.Add(fld);
                            // Unknown columns are reported but stay in columnNames, so later row
                            // values remain aligned with the stream.
                            if (actTableV != null)
                            {
                                if (actTableV.FindField(fld) == null) p.WriteError(bbLoc.Column_Not_Found() + fld + bbLoc.In_Table() + ActTable, null, ConsoleColor.Red);
                            }
                        }
                        if (key == bbLoc.Row())
                        {
                            format.ReadValue(); // Maybe for checking
                            bbDBSQLInsert ins = new bbDBSQLInsert();
                            ins.Table.TableName = ActTable;
                            foreach (var colname in columnNames)
                            {
                                // A value is read for every listed column, even unknown ones,
                                // because skipping a read would shift every following value.
                                var colval = format.ReadValue().Value;
                                if (actTableV != null)
                                {
                                    var v = actTableV.FindField(colname);
                                    if (v != null) 
                                    {
                                        ins.Fields.AddField(colname, colval, v.DataTypeType);
                                    }
                                }
                            }
                            // Rows of unknown tables, or rows with no known column, are consumed
                            // without an insert but still counted.
                            if (actTableV != null && ins.Fields.Count > 0)
                            {
                                try
                                {
                                    target.ExecuteCommand(ins);
                                } catch (Exception ex)
                                {
                                    // An insert error pauses the import with a question dialog;
                                    // the first button skips this row and continues, while any
                                    // other answer rethrows and aborts the import.
                                    var r = await bbApp.UI.ShowDefaultDialog<bbUIQuestionDialogResult>(new bbUIQuestionDialogParams() { Question = bbLoc.Error_Occured() + ex.Message, But1 = bbLoc.Continue(), But2 = bbLoc.Abort() });
                                    if (r.Value != bbUIDialogResultKey.but1) throw;
                                }
                            }
                            Counter++;
                            // Progress every 1000 rows, e.g. at counts 1000, 2000 and so on.
                            if (Counter % 1000 == 0) p.WriteCounter(bbLoc.Current_Table() + ActTable + " " + Counter.ToString(), ConsoleColor.DarkYellow);
                        }
                    }
                }
                p.WriteBegin(bbLoc.Refreshing_Counters(), ConsoleColor.DarkMagenta);
                // Identity counters are refreshed once all rows are in.
                target.DBSInitializeIdentity(false);

                p.WriteBegin(bbLoc.Updating(), ConsoleColor.DarkMagenta);
                // The version update runs a second time, now that the data is loaded.
                bbDBSVersion.UpdateDatabaseToVersion(p, target, sourceDBV);
            }
            finally
            {
                p.WriteEnd(bbLoc.Importing(), ConsoleColor.DarkMagenta);
            }
        }

        public void ImportTable(bbAppProgress_ths p, bbDBCommander source, bbDBSVersionTable sourceTable, bbDBCommander target, bbDBSVersionTable targetTable)
        {
            p.WriteBegin(bbLoc.Importing() + targetTable.ToString(), ConsoleColor.DarkMagenta);

            // The target table must have no rows, or the import is refused.
            if (TableRowsCount(target, targetTable.Name) > 0) throw new Exception(bbLoc.Target_Table_Is_Not_Empty());

            long Counter = 0;
            long maxWork = TableRowsCount(source, sourceTable.Name);
            p.WriteProgress(targetTable.Name + " " + Counter.ToString() + bbLoc.Of() + maxWork.ToString(), 0, maxWork, Counter, ConsoleColor.DarkYellow);


            var search = new bbDBSQLSelect();
            search.Table.TableName = sourceTable.Name;
            List<bbDBSVersionField> sourceTableColumns = new List<bbDBSVersionField>();
            // Columns are driven by the target table: each target field found by name in the
            // source is copied using the source field's data type. Target fields missing from the
            // source are reported and left out of every insert.
            foreach (var v in targetTable.Fields)
            {
                var srcTableField = sourceTable.FindField(v.Name);
                if (srcTableField == null)
                {
                    p.WriteMessage(bbLoc.Column_Not_Found() + v.Name, ConsoleColor.White);
                } else
                {
                    sourceTableColumns.Add(srcTableField);
                    search.Fields.AddField(v.Name);
                }
            }
            using (var reader = source.ExecuteReader(search))
            {
                while (reader.Read(true) != null)
                {
                    var ins = new bbDBSQLInsert();

                    ins.Table.TableName = targetTable.Name;
                    foreach (var dcol in sourceTableColumns)
                    {
                        var colName = dcol.Name;
                        ins.Fields.AddField(colName, reader.LastRow.AsObject(colName), dcol.DataTypeType);
                    }
                    // One INSERT per source row; this method opens no transaction of its own.
                    target.ExecuteCommand(ins);
                    Counter++;
                    // For example, with 2500 rows, progress is written at 1000 and 2000, and the
                    // line after the loop shows 2500.
                    if (Counter % 1000 == 0) p.WriteProgress(targetTable.Name + " " + Counter.ToString() + bbLoc.Of() + maxWork.ToString(), 0, maxWork, Counter, ConsoleColor.DarkYellow);
                }
            }
            p.WriteProgress(targetTable.Name + " " + Counter.ToString() + bbLoc.Of() + maxWork.ToString(), 0, maxWork, Counter, ConsoleColor.DarkYellow);

            p.WriteEnd(bbLoc.Importing() + targetTable.ToString(), ConsoleColor.DarkMagenta);
        }

        public void ImportToEmptyDatabase(bbAppProgress_ths p, bbDBCommander source, bbDBCommander target)
        {
            p.WriteBegin(bbLoc.bbDBAdministration_ImportToEmptyDatabase(), ConsoleColor.DarkMagenta);

            DropIntegrity(p, target);

            p.WriteBegin(bbLoc.Preparing_Templates(), ConsoleColor.DarkMagenta);
            
            bbDBSVersionDatabase sourceDBV = source.DBSGetDatabaseVersion();

            p.WriteBegin(bbLoc.Importing(), ConsoleColor.DarkMagenta);
            // The tables come from the target's expected structure, while source tables are
            // matched by name in the source's live structure. Non-system target tables absent from
            // the source are only reported.
            var targetDatabase = new bbDBSVersionDatabase(target.DB.DatabaseStructure);

            foreach (bbDBSVersionTable targetTable in targetDatabase.Tables)
            {
                if (!targetTable.IsSystemTable)
                {
                    var srcTable = sourceDBV.FindTable(targetTable.Name);
                    if (srcTable != null)
                    {
                        // ImportTable throws if the target table already has rows, which stops the
                        // whole import.
                        ImportTable(p, source, srcTable, target, targetTable);
                    }
                    else
                    {
                        p.WriteMessage(bbLoc.Table_Not_Found() + targetTable.Name, ConsoleColor.White);
                    }
                }
            }
            p.WriteBegin(bbLoc.Refreshing_Counters(), ConsoleColor.DarkMagenta);
            target.DBSInitializeIdentity(false);

            // VersionUpdate opens its own commander on the database given to this object's
            // constructor, not on target.
            VersionUpdate(p);

            p.WriteEnd(bbLoc.bbDBAdministration_ImportToEmptyDatabase(), ConsoleColor.DarkMagenta);
        }
        /// <summary>
        /// One criterion for DeleteByReferences: rows must reference ReferencedField of
        /// ReferencedTable with the value ReferencedFieldValue.
        /// </summary>
        public class DeleteByRefCondition
        {
            private bbDBSTable referencedTable;
            private bbDBSField referencedField;
            private Object referencedFieldValue;

            public bbDBSTable ReferencedTable
            {
                get
                {
                    return referencedTable;
                }
                set
                {
                    referencedTable = value;
                }
            }

            public bbDBSField ReferencedField
            {
                get
                {
                    return referencedField;
                }
                set
                {
                    referencedField = value;
                }
            }

            public Object ReferencedFieldValue
            {
                get
                {
                    return referencedFieldValue;
                }
                set
                {
                    referencedFieldValue = value;
                }
            }

            public DeleteByRefCondition(bbDBSTable referencedTable, bbDBSField referencedField, Object referencedFieldValue)
            {
                this.referencedTable = referencedTable;
                this.referencedField = referencedField;
                this.referencedFieldValue = referencedFieldValue;
            }

            public DeleteByRefCondition(System.Type TableType, string tableFieldName, Object referencedFieldValue)
            {
                // Resolves the table from a mapped .NET type and the field by name within it,
                // instead of taking schema objects directly.
                referencedTable = bbDBS.FindTable(TableType, true);
                referencedField = referencedTable.FindFieldByName(tableFieldName, true);
                this.referencedFieldValue = referencedFieldValue;
            }
        }

    }
}
