/*
 * Abstract base for database-specific command objects. Subclasses supply transactions, raw SQL
 * execution, the schema (DBS) operations and the SQL dialect. The virtual helpers here build
 * select, aggregate, insert, update and delete commands from the bbDBSTable metadata that
 * bbDBS.FindTable returns for a type or object. Most helpers follow one path: resolve the table,
 * fill a bbDBSQLSelect, Insert, Update or Delete with the table name, columns and condition, then
 * pass it to ExecuteReader, ExecuteSelect or ExecuteCommand. Insert and the MarkDatChange update
 * mode also write back into the passed object. The commander keeps its owning bbDB until Dispose
 * and records when it was created.
 */
using d;
using System;
using lornerex.App;

namespace lornerex.DBII
{
    public abstract class bbDBCommander : IDisposable
    {
        /// <summary>
        /// The 1990 value is only an initial default; the constructor replaces it with
        /// DateTime.UtcNow, and the duration properties subtract it from UtcNow, so any value
        /// assigned later must also be UTC.
        /// </summary>
        public DateTime CreationTime = new DateTime(1990, 1, 1);

        private bbDB da;

        /// <summary>
        /// Stores the owning database, which DB exposes and which DeleteCascade reaches through
        /// DB.Administration, and starts the clock for ConnectionDurationMinutes and
        /// ConnectionDurationSeconds.
        /// </summary>
        public bbDBCommander(bbDB db)
        {
            this.da = db;
            CreationTime = DateTime.UtcNow;
        }

        public bbDB DB
        {
            get{return da;}
        }


        /// <summary>
        /// Transaction control belongs to the subclass. None of the helpers in this class call
        /// BeginTran, Commit or Rollback, so callers must wrap a group of commands themselves when
        /// they need them applied together.
        /// </summary>
        public abstract void BeginTran();

        public abstract void Rollback();

        public abstract void Commit();

        public abstract void ExecuteScript(string sql);

        public abstract bbDBReader ExecuteReader(string sql, bbDBSQLParamList plist = null);

        public abstract bbDBReader ExecuteReader(bbDBSQLSelect select);

        public abstract T[] ExecuteSelect<T>(bbDBSQLSelect select, int rowCount) where T : class;

        /// <summary>
        /// The aggregate helpers below call this overload with rowcount 1 and read only FirstRow of
        /// the result.
        /// </summary>
        public abstract bbDBSQLResult ExecuteSelect(bbDBSQLSelect select, int rowcount);

        public abstract void ExecuteCommand(bbDBSQLCommand command);

        public abstract bbDBSVersionDatabase DBSGetDatabaseVersion();

        public abstract string[] DBSGetTables();

        public abstract void DBSCreateGenerator();

        /// <summary>
        /// Insert calls this once per inserted row before the INSERT runs and throws if it returns
        /// null.
        /// </summary>
        public abstract object DBSGenerateID();

        public abstract void DBSInitializeIdentity(bool ifNeedeedOnly);


        public abstract void DBSCreateTable(bbDBSVersionTable table);

        public abstract void DBSDropTable(bbDBSVersionTable table);

        public abstract void DBSCreateIndex(bbDBSVersionIndex index);

        public abstract void DBSDropIndex(bbDBSVersionIndex index);

        public abstract void DBSCreateForeignKey(bbDBSVersionForeignKey fk);

        public abstract void DBSDropForeignKey(bbDBSVersionForeignKey fk);

        public abstract void DBSCreateField(bbDBSVersionField field, bool createNOT_NULL);

        public abstract void DBSSetNOT_NULL(bbDBSVersionField field);

        public abstract void DBSDropField(bbDBSVersionField field);

        public abstract bbDBSQLDialect Dialect { get; }










        //------------------------------------
        //      SELECTS
        //------------------------------------




        public virtual bbDBReader SelectReader(bbDBSTable table, bbDBSelectParams prms)
        {
            // A null prms is replaced by default parameters, so callers may pass null.
            if (prms == null) prms = new bbDBSelectParams();

            // Columns are added in a fixed order: primary key, reference fields, value fields,
            // joined fields, the change-date field, the export-mark field, and last any extra
            // fields from prms.
            bbDBSQLSelect selectcmd = new bbDBSQLSelect(); 
            selectcmd.SelectTop = prms.SelectTop; 

            selectcmd.Table.TableName = table.TableName;
            selectcmd.Table.TableAlias = prms.TableAlias;

            // Tables without a primary key field simply get no key column here.
            if (table.FieldPrimaryKey != null)
                selectcmd.Fields.AddField(selectcmd.Table.TableOrAlias,table.FieldPrimaryKey.Name, dp.Vyvolávač);

            foreach (bbDBSFieldReference ffr in table.FieldReferences)
            {
                selectcmd.Fields.AddField(selectcmd.Table.TableOrAlias, ffr.Name, dp.Vyvolávač);
                // A join is added only when AutoJoins is on and the reference declares a join
                // type. It links the referenced table's field to this table's reference column.
                if (prms.AutoJoins && ffr.JoinType != bbDBSQLJoinType.None)
                {
                    selectcmd.Joins.AddJoin(ffr.JoinType, ffr.ReferencedTable.TableName, ffr.ReferencedTableAlias, ffr.ReferencedField.Name, selectcmd.Table.TableOrAlias, ffr.Name);
                }
            }

            // Joins supplied by the caller are added after the automatic ones, so the IsJoined
            // checks below see both kinds.
            selectcmd.Joins.AddJoins(prms.Joins);

            // Fields of type byte[] are left out unless ReadBlobs is set. A single such column can
            // be read later with ReadBlob.
            foreach (bbDBSFieldValue ffv in table.FieldValues)
                if (prms.ReadBlobs || ffv.ValueType != typeof(byte[]))
                    selectcmd.Fields.AddField(selectcmd.Table.TableOrAlias, ffv.Name, dp.Vyvolávač);

            if (prms.AutoJoins)
            {
                foreach (bbDBSJoinedField fjf in table.JoinedFields)
                {
                    // A joined field is selected only when its external table is among the joins.
                    // Without that check the column would name a table that is absent from the
                    // query.
                    if (selectcmd.Joins.IsJoined(fjf.ExternTableName))
                        selectcmd.Fields.AddField(fjf.ExternTableName, fjf.ExternFieldName, fjf.Name);
                }

                foreach (bbDBSJoinedTable jt in table.JoinedTables)
                {
                    // The same rule applies to joined tables: their fields are added under the
                    // joined table's name or alias only when that table is in the join list.
                    if (selectcmd.Joins.IsJoined(jt.JoinedTableName))
                    {
                        foreach (bbDBSJoinedTableField jtf in jt.Fields)
                            selectcmd.Fields.AddField(jt.NameOrAlias, jtf.Name, jtf.AliasForSelect);
                    }
                }
            }


            if (table.FieldDatChange != null) selectcmd.Fields.AddField(selectcmd.Table.TableOrAlias, table.FieldDatChange.Name, dp.Vyvolávač);

            if (table.FieldExportMark != null) selectcmd.Fields.AddField(selectcmd.Table.TableOrAlias, table.FieldExportMark.Name, dp.Vyvolávač);


            if (prms.Fields!=null)
            {
                foreach (bbDBSQLSelectField sfi in prms.Fields)
                    selectcmd.Fields.Add(sfi);
            }

            
            // Condition and Order come from prms unchanged and then get this table's name or alias
            // as their default. For example, an order on a plain field name is tied to the alias
            // given in prms.TableAlias.
            selectcmd.Condition = prms.Condition;
            selectcmd.SetDefaultTableOrAliasToCondition();

            selectcmd.Order = prms.Order;
            if (selectcmd.Order != null) selectcmd.Order.SetDefaultTableOrAlias(selectcmd.Table.TableOrAlias);

            // The reader is returned open. The caller owns it and must dispose it, as the Select
            // and SelectFirst helpers do with using.
            bbDBReader rd = ExecuteReader(selectcmd);

            return rd;
        }



        public virtual bbDBReader SelectReader(Type t, bbDBSelectParams prms)
        {
            bbDBSTable table = bbDBS.FindTable(t);

            return SelectReader(table, prms);
        }

        public virtual bbDBReader SelectReader<T>(bbDBSelectParams prms)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            return SelectReader(table, prms);
        }



        /// <summary>
        /// The reader is disposed as soon as the objects are read. A rowcount of -1 is passed
        /// through to ReadObjects unchanged.
        /// </summary>
        public virtual Array Select(bbDBSTable table, bbDBSelectParams prms, int rowcount = -1)
        {
            using (bbDBReader rd = SelectReader(table, prms))
            {
                return rd.ReadObjects(table, table.TableType, rowcount);
            }
        }

        /// <summary>
        /// Unlike the table overload, this one passes only the type to ReadObjects.
        /// </summary>
        public virtual Array Select(Type t, bbDBSelectParams prms, int rowcount = -1)
        {
            using (bbDBReader rd = SelectReader(t, prms))
            {
                return rd.ReadObjects(t, rowcount);
            }
        }




        public virtual T[] Select<T>(bbDBSelectParams prms, int rowcount = -1) where T : class
        {
            using (var rd = SelectReader<T>(prms))
            {
                return rd.ReadObjects<T>(rowcount);
            }
        }


        /// <summary>
        /// Uses fresh default parameters, so there is no condition, blobs are read or skipped
        /// according to the bbDBSelectParams defaults, and all rows are read for the default
        /// rowcount of -1.
        /// </summary>
        public virtual T[] Select<T>(int rowcount = -1) where T : class
        {
            return Select<T>(new bbDBSelectParams(), rowcount);
        }






        /// <summary>
        /// The table must have a primary key, because FieldPrimaryKey is used without a null check.
        /// readBlobs and autoJoins go straight into the parameter constructor, and the condition
        /// matches the key against ID.
        /// </summary>
        public virtual T SelectFirst<T>(long ID, bool readBlobs = true, bool autoJoins = true) where T : class
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            bbDBSelectParams prms = new bbDBSelectParams(readBlobs, autoJoins);

            prms.Condition.AndEqualsRef(table.FieldPrimaryKey.Name, ID);

            return SelectFirst<T>(prms);
        }

        /// <summary>
        /// Reads only the first object. Any further rows are discarded when the reader is disposed.
        /// </summary>
        public virtual object SelectFirst(bbDBSTable table, bbDBSelectParams prms)
        {
            using (var rd = SelectReader(table, prms))
            {
                return rd.ReadObject(table, table.TableType);
            }
        }













        /// <summary>
        /// Returns whatever ReadObject yields for the first row, which is null when nothing
        /// matched, as DeleteCascade&lt;T&gt;(long) relies on.
        /// </summary>
        public virtual T SelectFirst<T>(bbDBSelectParams prms) where T : class
        {
            using (var rd = SelectReader<T>(prms))
            {
                return rd.ReadObject<T>();
            }
        }

  








        /// <summary>
        /// The table and field lookup runs before any SQL is built, and its result is not used. The
        /// generated select still contains all the usual table columns, plus fieldName as an extra
        /// field.
        /// </summary>
        public virtual bbDBSQLResultValue SelectField<T>(long ID, string fieldName)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            table.FindFieldByName(fieldName, true);

            bbDBSelectParams prms = new bbDBSelectParams();
            prms.Condition.AndEqualsRef(table.FieldPrimaryKey.Name, ID);
            prms.Fields.AddField(fieldName);

            using (var rd = SelectReader<T>(prms))
            {
                // Only one row is read. Exactly one row returns that column's value by name; no
                // matching ID returns null.
                var res = rd.ReadResult(1);
                if (res.Rows.Count == 1)
                {
                    return res.FirstRow.ByName(fieldName);
                }
                else
                {
                    return null;
                }
            }
        }








        /// <summary>
        /// Builds a one-column select of MAX(FieldName) with the alias dp.Trubadúr, runs it with
        /// rowcount 1 and reads the value back by that alias. Null is returned only when the result
        /// has no first row. The Min and Sum helpers below follow the same pattern.
        /// </summary>
        public virtual bbDBSQLResultValue SelectMax(object targetObj, string FieldName, bbDBSQLCondition condition)
        {
            var tab = bbDBS.FindTable(targetObj);

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnMax(new bbDBSQLField(FieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }

        /// <summary>
        /// Same as the object overload, except that the table is resolved from T rather than from
        /// an instance.
        /// </summary>
        public virtual bbDBSQLResultValue SelectMax<T>(string FieldName, bbDBSQLCondition condition) where T : class
        {
            var tab = bbDBS.FindTable(typeof(T));

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnMax(new bbDBSQLField(FieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }




        /// <summary>
        /// Mirrors SelectMax with bbDBSQLFnMin, under the same alias and the same null-on-no-row
        /// rule.
        /// </summary>
        public virtual bbDBSQLResultValue SelectMin(object targetObj, string FieldName, bbDBSQLCondition condition)
        {
            var tab = bbDBS.FindTable(targetObj);

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnMin(new bbDBSQLField(FieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }

        public virtual bbDBSQLResultValue SelectMin<T>(string FieldName, bbDBSQLCondition condition) where T : class
        {
            var tab = bbDBS.FindTable(typeof(T));

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnMin(new bbDBSQLField(FieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }





        //SUM:




        public virtual bbDBSQLResultValue SelectSum<T>(string fieldName, bbDBSQLCondition condition) where T : class
        {
            // Mirrors SelectMax with bbDBSQLFnSum. The value for an empty match comes from
            // whatever the database returns in the single result row.
            var tab = bbDBS.FindTable(typeof(T));

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnSum(new bbDBSQLField(fieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }



        public virtual bbDBSQLResultValue SelectSum(object targetObj, string FieldName, bbDBSQLCondition condition)
        {
            var tab = bbDBS.FindTable(targetObj);

            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tab.TableName;
            s.Fields.AddFunction(new bbDBSQLFnSum(new bbDBSQLField(FieldName)), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }




        // COUNT:



        public virtual bbDBSQLResultValue SelectCount(string tablename, bbDBSQLCondition condition)
        {
            // Works from a raw table name with no metadata lookup. The object and generic
            // overloads resolve the name and then delegate here, so all three build the same COUNT
            // select, read by the alias dp.Trubadúr.
            bbDBSQLSelect s = new bbDBSQLSelect();
            s.Table.TableName = tablename;
            s.Fields.AddFunction(new bbDBSQLFnCount(), dp.Trubadúr);
            s.Condition = condition;
            s.SetDefaultTableOrAliasToCondition();

            var res = ExecuteSelect(s, 1);
            if (res.FirstRow != null)
                return res.FirstRow.ByName(dp.Trubadúr);
            else
                return null;
        }




        public virtual bbDBSQLResultValue SelectCount(object targetObj, bbDBSQLCondition condition)
        {
            string name = bbDBS.FindTable(targetObj).TableName;
            return SelectCount(name, condition);
        }


        public virtual bbDBSQLResultValue SelectCount<T>(bbDBSQLCondition condition) where T : class
        {
            var tab = bbDBS.FindTable(typeof(T));

            return SelectCount(tab.TableName, condition);
        }




        //INSERT


        public virtual object Insert(object targetObj, bbDBUpdateMode markChange = bbDBUpdateMode.MarkDatChange)
        {
            // The key is generated in the client by DBSGenerateID before the INSERT, so it is
            // known without reading it back. Every reference and value field is written, including
            // blobs. The change date is set to UtcNow in both the object and the row when
            // markChange is MarkDatChange; otherwise the object's current value is copied. The
            // object's key is assigned only after ExecuteCommand succeeds, but the new change date
            // is set beforehand, so a failed insert leaves the timestamp changed and the key
            // untouched.
            bbDBSQLInsert insert = new bbDBSQLInsert();
            bbDBSTable table = bbDBS.FindTable(targetObj);
            object date_change = null;

            object id = null;

            insert.Table.TableName = table.TableName;

            if (table.FieldPrimaryKey != null)
            {
                id = DBSGenerateID();
                // A null ID aborts before any SQL runs, using the message dp.Trucovnice.
                if (id == null) throw new Exception(dp.Trucovnice);

                insert.Fields.Add(new bbDBSQLInsertField(table.FieldPrimaryKey.Name, id, table.FieldPrimaryKey.ValueType));
            }

            foreach (bbDBSFieldReference ffr in table.FieldReferences)
            {
                insert.Fields.Add(new bbDBSQLInsertField(ffr.Name, ffr.GetInsertUpdateValue(targetObj), ffr.ValueType));
            }

            foreach (bbDBSFieldValue ffv in table.FieldValues)
            {
                insert.Fields.Add(new bbDBSQLInsertField(ffv.Name, ffv.GetInsertUpdateValue(targetObj), ffv.ValueType));

            }

            if (table.FieldDatChange != null)
            {
                if (markChange == bbDBUpdateMode.MarkDatChange)
                {
                    date_change = DateTime.UtcNow;
                    table.FieldDatChange.SetValue(targetObj, date_change);
                }
                else
                {
                    date_change = table.FieldDatChange.GetValue(targetObj);
                }
                insert.Fields.Add(new bbDBSQLInsertField(table.FieldDatChange.Name, date_change, table.FieldDatChange.ValueType));
            }

            if (table.FieldExportMark != null)
            {
                insert.Fields.Add(new bbDBSQLInsertField(table.FieldExportMark.Name, table.FieldExportMark.GetValue(targetObj), table.FieldExportMark.ValueType));
            }

            ExecuteCommand(insert);

            // id musi byt nullable, jinak tu padne!!!



            if (table.FieldPrimaryKey != null)
            {
                // The generated value is converted to the key field's ValueType so that SetValue
                // receives the declared type. The converted value is also what the method returns;
                // tables without a key return null.
                id = bbDBConvert.ConvertToType(table.FieldPrimaryKey.ValueType, id);
                table.FieldPrimaryKey.SetValue(targetObj, id);
            }
            return id;
        }



        /// <summary>
        /// Writes every field in FieldsAll, including the key, exactly as the object holds it.
        /// There is no DBSGenerateID call, no change-date stamping, and the object itself is not
        /// modified.
        /// </summary>
        public virtual void InsertManualIdentity(object targetObj)
        {
            var table = bbDBS.FindTable(targetObj);
            var ins = new bbDBSQLInsert();

            ins.Table.TableName = table.TableName;

            foreach (var fld in table.FieldsAll)
            {
                ins.Fields.AddField(fld.Name, fld.GetInsertUpdateValue(targetObj), fld.ValueType);
            }
            ExecuteCommand(ins);
        }



        /// <summary>
        /// Each name is resolved through the table metadata, so the SET list uses the field's own
        /// Name and ValueType. The condition is applied as given and can update many rows.
        /// </summary>
        public virtual void Update(bbDBSTable table, bbDBSQLCondition cnd, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            foreach (var f in fields)
            {
                bbDBSField ff = table.FindFieldByName(f.FieldName, true);
                upd.Fields.AddValue(ff.Name, f.Value, ff.ValueType);
            }

            // Copy mode is rejected with the message dp.Vysavač because this overload has no
            // object to take a change date from. The check runs after the fields have been
            // resolved, so an unknown field name is reported first.
            if (updateMode == bbDBUpdateMode.Copy) throw new Exception(dp.Vysavač);

            // In MarkDatChange mode the change-date column gets DateTime.UtcNow. Any other mode
            // except Copy leaves that column untouched.
            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, DateTime.UtcNow, typeof(DateTime));

            upd.Condition = cnd;

            ExecuteCommand(upd);
        }



        public virtual void Update(Type t, bbDBSQLCondition cnd, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(t);
            Update(table, cnd, fields, updateMode);
        }




        public virtual void Update<T>(bbDBSQLCondition cnd, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Update(table, cnd, fields, updateMode);
        }



        /// <summary>
        /// Same as the condition overload, except that the WHERE clause is built on the primary key
        /// equal to ID. The table must have a primary key.
        /// </summary>
        public virtual void Update(bbDBSTable table, long ID, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            foreach (var f in fields)
            {
                bbDBSField ff = table.FindFieldByName(f.FieldName, true);
                upd.Fields.AddValue(ff.Name, f.Value, ff.ValueType);
            }

            if (updateMode == bbDBUpdateMode.Copy) throw new Exception(dp.Vysavač);

            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, DateTime.UtcNow, typeof(DateTime));

            upd.Condition.AndEqualsRef(table.FieldPrimaryKey.Name, ID);


            ExecuteCommand(upd);
        }




        public virtual void Update(Type t, long ID, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(t);
            Update(table, ID, fields, updateMode);
        }





        public virtual void Update<T>(long ID, bbDBUpdateField[] fields, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Update(table, ID, fields, updateMode);
        }



        /// <summary>
        /// The single-field form uses fieldName as passed for the SET column and takes only its
        /// ValueType from the lookup. The Copy and MarkDatChange handling is the same as in the
        /// array overloads.
        /// </summary>
        public virtual void Update(bbDBSTable table, bbDBSQLCondition cnd, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            var fld = table.FindFieldByName(fieldName, true);

            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            upd.Fields.AddValue(fieldName, value, fld.ValueType);

            if (updateMode == bbDBUpdateMode.Copy) throw new Exception(dp.Vysavač);

            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, DateTime.UtcNow, typeof(DateTime));

            upd.Condition = cnd;
            ExecuteCommand(upd);
        }



        public virtual void Update(Type t, bbDBSQLCondition cnd, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(t);
            Update(table, cnd, fieldName, value, updateMode);
        }




        public virtual void Update<T>(bbDBSQLCondition cnd, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Update(table, cnd, fieldName, value, updateMode);
        }



        /// <summary>
        /// The single-field form filtered by primary key. The key condition is added before the
        /// Copy check, which still throws with dp.Vysavač.
        /// </summary>
        public virtual void Update(bbDBSTable table, long ID, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            var fld = table.FindFieldByName(fieldName, true);

            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            upd.Fields.AddValue(fieldName, value, fld.ValueType);

            upd.Condition.AndEqualsRef(table.FieldPrimaryKey.Name, ID);

            if (updateMode == bbDBUpdateMode.Copy) throw new Exception(dp.Vysavač);

            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, DateTime.UtcNow, typeof(DateTime));


            ExecuteCommand(upd);
        }




        public virtual void Update(Type t, long ID, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(t);
            Update(table, ID, fieldName, value, updateMode);
        }




        public virtual void Update<T>(long ID, string fieldName, object value, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Update(table, ID, fieldName, value, updateMode);
        }



        /// <summary>
        /// Writes every reference and value field except those marked NoUpdate. When blobs is
        /// false, byte[] fields are also skipped. The primary key is never in the SET list; it only
        /// forms the WHERE clause, through FieldPrimaryKeyNotNull.
        /// </summary>
        public virtual void Update(object targetObj, bool blobs = true, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(targetObj);
            var keyf = table.FieldPrimaryKeyNotNull;

            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;


            foreach (var f in table.FieldReferences)
            {
                if (f.NoUpdate) continue;
                upd.Fields.AddValue(f.Name, f.GetInsertUpdateValue(targetObj), f.ValueType);
            }

            foreach (var f in table.FieldValues)
            {
                if (f.NoUpdate) continue;
                if (!blobs && f.ValueType == typeof(byte[])) continue;

                upd.Fields.AddValue(f.Name, f.GetInsertUpdateValue(targetObj), f.ValueType);
            }

            // MarkDatChange stores UtcNow in the object and the row together, so the in-memory
            // copy matches the database after the command.
            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null)
                {
                    DateTime date_change = DateTime.UtcNow;
                    table.FieldDatChange.SetValue(targetObj, date_change);
                    upd.Fields.AddValue(table.FieldDatChange.Name, date_change, typeof(DateTime));
                }



            // Copy writes the object's existing change date unchanged, which keeps the timestamp
            // of copied data. Any other mode leaves the column as it is.
            if (updateMode == bbDBUpdateMode.Copy)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, table.FieldDatChange.GetValue(targetObj), typeof(DateTime));

            // The export mark is always written from the object in this full update, whatever the
            // mode.
            if (table.FieldExportMark != null)
            {
                upd.Fields.AddValue(table.FieldExportMark.Name, table.FieldExportMark.GetValue(targetObj), table.FieldExportMark.ValueType);
            }

            upd.Condition.AndEquals(keyf.Name, keyf.GetValue(targetObj), keyf.ValueType);
            ExecuteCommand(upd);
        }



        /// <summary>
        /// Updates one column of the row identified by the object's primary key, using the object's
        /// current value. Unlike the full update, the export mark is not written.
        /// </summary>
        public virtual void Update(object targetObj, string fieldName, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(targetObj);
            var keyf = table.FieldPrimaryKeyNotNull;
            var work_fld = table.FindFieldByName(fieldName, true);

            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            upd.Fields.AddValue(fieldName, work_fld.GetInsertUpdateValue(targetObj), work_fld.ValueType);

            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null)
                {
                    DateTime date_change = DateTime.UtcNow;
                    table.FieldDatChange.SetValue(targetObj, date_change);
                    upd.Fields.AddValue(table.FieldDatChange.Name, date_change, typeof(DateTime));
                }



            if (updateMode == bbDBUpdateMode.Copy)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, table.FieldDatChange.GetValue(targetObj), typeof(DateTime));

            upd.Condition.AndEquals(keyf.Name, keyf.GetValue(targetObj), keyf.ValueType);
            ExecuteCommand(upd);
        }




        /// <summary>
        /// Like the single-field form, but with several columns in one UPDATE. Each name is checked
        /// against the table metadata before any SQL runs.
        /// </summary>
        public virtual void Update(object targetObj, string[] fieldNames, bbDBUpdateMode updateMode = bbDBUpdateMode.MarkDatChange)
        {
            bbDBSTable table = bbDBS.FindTable(targetObj);
            var keyf = table.FieldPrimaryKeyNotNull;


            bbDBSQLUpdate upd = new bbDBSQLUpdate();
            upd.Table.TableName = table.TableName;

            foreach (string fieldName in fieldNames)
            {
                var work_fld = table.FindFieldByName(fieldName, true);
                upd.Fields.AddValue(fieldName, work_fld.GetInsertUpdateValue(targetObj), work_fld.ValueType);
            }

            if (updateMode == bbDBUpdateMode.MarkDatChange)
                if (table.FieldDatChange != null)
                {
                    DateTime date_change = DateTime.UtcNow;
                    table.FieldDatChange.SetValue(targetObj, date_change);
                    upd.Fields.AddValue(table.FieldDatChange.Name, date_change, typeof(DateTime));
                }



            if (updateMode == bbDBUpdateMode.Copy)
                if (table.FieldDatChange != null) upd.Fields.AddValue(table.FieldDatChange.Name, table.FieldDatChange.GetValue(targetObj), typeof(DateTime));

            upd.Condition.AndEquals(keyf.Name, keyf.GetValue(targetObj), keyf.ValueType);
            ExecuteCommand(upd);
        }



        /// <summary>
        /// Deletes every row matching cnd in a single command.
        /// </summary>
        public virtual void Delete(bbDBSTable table, bbDBSQLCondition cnd)
        {
            bbDBSQLDelete cmd = new bbDBSQLDelete();
            cmd.Table.TableName = table.TableName;
            cmd.Condition = cnd;
            ExecuteCommand(cmd);
        }

        public virtual void Delete(Type t, bbDBSQLCondition cnd)
        {
            bbDBSTable table = bbDBS.FindTable(t);
            Delete(table, cnd);
        }

        public virtual void Delete<T>(bbDBSQLCondition cnd)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Delete(table, cnd);
        }



        /// <summary>
        /// The condition holds only the primary key; the table must have one, because
        /// FieldPrimaryKeyNotNull is used.
        /// </summary>
        public virtual void Delete(bbDBSTable table, long ID)
        {
            bbDBSQLDelete cmd = new bbDBSQLDelete();
            cmd.Table.TableName = table.TableName;
            // pouzije se jen "where", pro access otestovano, ze funguje i bez tabulkoveho prefixu
            cmd.Condition.AndEqualsRef(table.FieldPrimaryKeyNotNull.Name, ID);
            ExecuteCommand(cmd);
        }

        public virtual void Delete(Type t, long ID)
        {
            // test ze to je lornerex object na konci, opravdu zadana trida
            bbDBSTable table = bbDBS.FindTable(t);

            Delete(table, ID);
        }

        public virtual void Delete<T>(long ID)
        {
            bbDBSTable table = bbDBS.FindTable(typeof(T));
            Delete(table, ID);
        }



        /// <summary>
        /// The WHERE value comes from the object's key field with its declared type, rather than
        /// being passed as a long.
        /// </summary>
        public virtual void Delete(object targetObj)
        {
            bbDBSTable table = bbDBS.FindTable(targetObj);
            var keyf = table.FieldPrimaryKeyNotNull;


            bbDBSQLDelete cmd = new bbDBSQLDelete();
            cmd.Table.TableName = table.TableName;
            cmd.Condition.AndEquals(keyf.Name, keyf.GetValue(targetObj), keyf.ValueType);
            ExecuteCommand(cmd);
        }



        public void DeleteCascade(object targetObj)
        {
            // Delegates to DB.Administration with this commander and a progress object labelled
            // dp.MlynářKazisvět. After Dispose the DB reference is null, so this cannot be used
            // once the commander is disposed.
            DB.Administration.DeleteCascade(this,new bbAppProgress_ths(dp.MlynářKazisvět, null),targetObj);
        }


        public void DeleteCascade<T>(long ID) where T:class
        {
            // Loads the object first, with blobs and auto-joins on by default. When no row has
            // that ID, nothing is deleted.
            T obj = SelectFirst<T>(ID);
            if (obj == null) return;

            DeleteCascade(obj);
        }



        public void DeleteCascade<T>(bbDBSelectParams prms) where T:class
        {
            using (var rd=SelectReader<T>(prms))
            {
                // Each object is cascade-deleted while the reader is still open, so the deletes
                // run on this commander in the middle of reading the select.
                T obj = rd.ReadObject<T>();
                while (obj != null)
                {
                    DeleteCascade(obj);      
                    obj = rd.ReadObject<T>();
                }
            }

        }




        public void DeleteCascade(bbDBSTable t, bbDBSelectParams prms)
        {
            using (var rd=SelectReader(t, prms))
            {
                // Same loop as the generic form, with the object type taken from t.TableType.
                object obj = rd.ReadObject(t, t.TableType);
                while (obj != null)
                {
                    DeleteCascade(obj);        
                    obj = rd.ReadObject(t, t.TableType);
                }
            }

        }








        //--- Read BLOB


        public byte[] ReadBlob(object targetObj, string field)
        {
            // Selects just the one column, under the alias dp.Vyvolávač, for the row whose key
            // equals the object's key, and returns null when no row comes back.
            bbDBSTable table = bbDBS.FindTable(targetObj);
            var keyf = table.FieldPrimaryKeyNotNull;


            bbDBSQLSelect c = new bbDBSQLSelect();
            c.Table.TableName = table.TableName;
            c.Fields.AddField(field, dp.Vyvolávač);
            // pouzije se jen "where", pro access otestovano, ze funguje i bez tabulkoveho prefixu
            c.Condition.AndEquals(keyf.Name, keyf.GetValue(targetObj), keyf.ValueType);

            using (bbDBReader rd = ExecuteReader(c))
            {
                if (rd.Read(true) != null)
                    return rd.LastRow.AsByteArray(dp.Vyvolávač);
                else
                    return null;
            }

        }



        /// <summary>
        /// Both durations are measured from CreationTime, which the constructor sets, so they show
        /// the time since this commander was created.
        /// </summary>
        public double ConnectionDurationMinutes { get { return (DateTime.UtcNow - CreationTime).TotalMinutes; } }


        public double ConnectionDurationSeconds { get { return (DateTime.UtcNow - CreationTime).TotalSeconds; } }



        //----
        // IDisposable
        //----



        public void Dispose()
        {
            // Finalization is suppressed because after Dispose(true) the finalizer would have
            // nothing left to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This base only drops the bbDB reference. Subclasses can override to release their own
        /// resources; DB and DeleteCascade stop working afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.da = null;
        }

        ~bbDBCommander()
        {
            // The finalizer calls Dispose(false), which clears the same reference.
            Dispose(false);
        }

    }

}
