/*
 * Marks and copies database rows described by a bbDBSDatabase schema and reports progress through
 * the OnMarkLog event. PrepareDatabase passes one mark string to cmd.Update for the export-mark
 * field of every row, in primary-key windows of 1000. MarkInterval starts from rows that do not
 * carry the dp.無[fd5e] mark, and through ExportLower and ExportUpper stamps each row, the rows it
 * references and the rows referring to it with that mark. MoveData copies rows with that mark to a
 * target database table by table, parking references to not-yet-copied tables in bbSYS_EXPORT and
 * restoring them at the end. MergeExportDays runs Export once per day of a date range, and one
 * SProcState per operation carries the counters and the Terminate flag.
 */
using System;
using System.Collections.Generic;
using lornerex.DBII;


namespace lornerex.Libs.DB
{
	public class bbDBIIExtExport
	{
		/// <summary>
		/// Progress callback: message is the current label, proc receives the table count and
		/// subproc the current table index; setting Terminate to true stops the running operation
		/// at its next check.
		/// </summary>
		public delegate void MarkLogMessage(string message, int proc, int subproc, ref bool Terminate);
		public event MarkLogMessage OnMarkLog;

		/// <summary>
		/// Zero of each listed numeric type, DateTime.MinValue and the empty string count as no
		/// value; any other type, such as decimal or bool, always returns false, and value must not
		/// be null because GetType is called on it.
		/// </summary>
		public bool IsNullValue(object value)
		{
			if (value.GetType() == typeof(byte))
				if ((byte)value == 0) return true;
			if (value.GetType() == typeof(DateTime))
				if ((DateTime)value == DateTime.MinValue) return true;
			if (value.GetType() == typeof(double))
				if ((double)value == 0) return true;
			if (value.GetType() == typeof(float))
				if ((float)value == 0) return true;
			if (value.GetType() == typeof(sbyte))
				if ((sbyte)value == 0) return true;
			if (value.GetType() == typeof(short))
				if ((short)value == 0) return true;
			if (value.GetType() == typeof(int))
				if ((int)value == 0) return true;
			if (value.GetType() == typeof(long))
				if ((long)value == 0) return true;
			if (value.GetType() == typeof(string))
				if ((string)value == string.Empty) return true;
			return false;

		}

		/// <summary>
		/// Progress for each table advances in key-range steps, so SubStateMax is the key span, not
		/// the row count.
		/// </summary>
		public void PrepareDatabase(bbDB db, bbDBSDatabase database)
		{
			SProcState state = new SProcState();
			state.numTables = database.Tables.Count;
			foreach (bbDBSTable table in database.Tables)
			{
				if (state.Terminate) return;

				string fkey = table.FieldPrimaryKeyNotNull.Name;
				object o = table.CreateTableObject(null);
				state.Table = table.TableName + bbLangDP.DP("dp.下式書の処理中");
				state.SubStateMax = 0;
				state.SubState = 0;
				Log(state, true);



				long min_key = 0;
				long max_key = 0;
				long i = 0;
				using (bbDBCommander cmd = db.CreateCommander())
				{
					// The minimum and maximum primary keys are read as long, so this path expects
					// numeric keys.
					min_key = cmd.SelectMin(o, fkey, null).AsLong;
					max_key = cmd.SelectMax(o, fkey, null).AsLong;
				}

				state.Table = table.TableName;
				state.SubStateMax = max_key - min_key;
				state.SubState = 0;

				Log(state, true);

				i = min_key;
				// Updates run in windows [i, i+1000); e.g. keys 5..2300 give windows starting at
				// 5, 1005 and 2005, three updates in all, whatever the number of rows in each.
				while (i <= max_key)
				{
					if (state.Terminate) break;

					bbDBSQLCondition condition = new bbDBSQLCondition();
					condition.AndGreaterEquals(fkey, i);
					condition.AndLower(fkey, i + 1000);


					using (bbDBCommander cmd = db.CreateCommander())
					{
						// Passes bbDBUpdateMode.Ignore, whereas the per-row stamp in ExportLower
						// passes MarkDatChange.
						cmd.Update(table, condition, table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.指示オーバーライド[3808]"), bbDBUpdateMode.Ignore);
					}
					i += 1000;

					state.SubState = i - min_key;
					Log(state, false);
				}
				state.numTablesAt++;
			}
		}

		/// <summary>
		/// Follows references that point at this table. For each referencing table that is not
		/// ExportFull, rows referring to obj and not yet carrying the mark are either bulk-updated
		/// to the mark when BlockMarkEnabled allows it for this table, or loaded and passed one by
		/// one to ExportLower, which then follows their own references too.
		/// </summary>
		private void ExportUpper(bbDBCommander cmd, bbDBSDatabase database, bbDBSTable table, object obj, bool Terminate, int recursion)
		{

			if (Terminate) return;
			if (!table.ExportUpper) return;

			foreach (bbDBSFieldReference rfield in table.ReferencedBy)
			{
				if (!rfield.Table.ExportFull)
				{
					bbDBSQLCondition c = new bbDBSQLCondition();
					c.AndEquals(rfield.Name, rfield.ReferencedField.GetValue(obj));
					c.AndNotEquals(rfield.Table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"));


					if (rfield.Table.BlockMarkEnabled(table))
					{
						cmd.Update(rfield.Table, c, rfield.Table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"), bbDBUpdateMode.Ignore);
					}
					else
					{
						bbDBSelectParams selectParams = new bbDBSelectParams(false, true);
						selectParams.AutoJoins = false;
						selectParams.ReadBlobs = false;
						selectParams.Condition = c;



						foreach (object o in (object[])cmd.Select(rfield.Table, selectParams, -1))
						{
							ExportLower(cmd, database, o, Terminate, recursion + 1);
						}
					}
				}
			}

		}

		/// <summary>
		/// Follows this table's outgoing references. For each referenced table that is not
		/// ExportFull, the first row whose referenced field equals the reference value and that
		/// lacks the mark is loaded and recursed into; zero or empty reference values are skipped
		/// through IsNullValue.
		/// </summary>
		private void ExportLower(bbDBCommander cmd, bbDBSDatabase database, bbDBSTable table, object obj, bool Terminate, int recursion)
		{

			foreach (bbDBSFieldReference field in table.FieldReferences)
			{
				if (!field.ReferencedTable.ExportFull)
				{
					object value = field.GetValue(obj);

					if (IsNullValue(value)) continue;

					object referenced = field.ReferencedTable.CreateTableObject(null);

					bbDBSelectParams selectParams = new bbDBSelectParams(false, true);
					selectParams.AutoJoins = false;
					selectParams.ReadBlobs = false;

					selectParams.Condition.AndEquals(field.ReferencedField.Name, value);
					selectParams.Condition.AndNotEquals(field.ReferencedTable.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"));

					object referencedObject = cmd.SelectFirst(field.ReferencedTable, selectParams);
					if (referencedObject != null) ExportLower(cmd, database, referencedObject, Terminate, recursion + 1);

				}
			}
		}


		/// <summary>
		/// Core step: a row that already carries the mark returns at once; otherwise it is marked
		/// by primary key and then its outgoing and incoming references are followed. Depth beyond
		/// 1024 throws instead of recursing further.
		/// </summary>
		private void ExportLower(bbDBCommander cmd, bbDBSDatabase database, object obj, bool Terminate, int recursion)
		{
			if (recursion > 1024)
			{
				throw new Exception(bbLangDP.DP("dp.バグあり[ad8a]"));
			}

			bbDBSTable table = database.FindTable(obj, true);
			if (table.FieldExportMarkNotNull.GetStringValue(obj) == bbLangDP.DP("dp.無[fd5e]")) return;

			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEquals(table.FieldPrimaryKeyNotNull.Name, table.FieldPrimaryKeyNotNull.GetValue(obj));
			// The mark has to be written before the recursive calls so that a row reached again
			// through a reference cycle returns at the mark check instead of looping.
			cmd.Update(table, c, table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"), bbDBUpdateMode.MarkDatChange);

			ExportLower(cmd, database, table, obj, Terminate, recursion);
			ExportUpper(cmd, database, table, obj, Terminate, recursion);
		}

		private void ExportLower(bbDBCommander cmd, bbDBSDatabase database, object obj, bool Terminate)
		{
			ExportLower(cmd, database, obj, Terminate, 0);
		}

		/// <summary>
		/// Each object gets its own commander for the object and everything reached from it;
		/// Terminate is checked before each object and SubState counts the objects done.
		/// </summary>
		private void ExportBucket(bbDB db, bbDBSDatabase database, bbDBSTable table, object[] o, SProcState state)
		{
			foreach (object loop in o)
			{
				using (bbDBCommander cmd = db.CreateCommander())
				{
					if (state.Terminate) break;

					ExportLower(cmd, database, loop, false);
					state.SubState++;
					Log(state, false);
				}
			}

		}

		/// <summary>
		/// Tables that are not ExportFull are seeded from every row lacking the mark; ExportFull
		/// tables implementing IbbDBIIIntervalExportable are seeded from rows in the CAS_OD..CAS_DO
		/// interval in batches of 1000; other ExportFull tables only produce a progress message.
		/// </summary>
		public void MarkInterval(bbDB db, bbDBSDatabase database, DateTime CAS_OD, DateTime CAS_DO)
		{
			SProcState state = new SProcState();
			state.numTables = database.Tables.Count;

			foreach (bbDBSTable table in database.Tables)
			{
				if (state.Terminate) return;

				object o = table.CreateTableObject(null);
				state.numTablesAt++;
				state.Table = table.TableName;
				state.SubStateMax = 0;
				state.SubState = 0;
				Log(state, true);

				if (!table.ExportFull)
				{
					bbDBSelectParams selectParams = new bbDBSelectParams(false, true);
					selectParams.AutoJoins = false;
					selectParams.ReadBlobs = false;
					selectParams.Condition.AndNotEquals(table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"));
					object[] objList;
					using (bbDBCommander cmd = db.CreateCommander())
					{
						objList = (object[])cmd.Select(table, selectParams, -1);
					}

					state.SubStateMax = objList.Length;
					ExportBucket(db, database, table, objList, state);
				}
				else
					if (o is IbbDBIIIntervalExportable)
				{
					IbbDBIIIntervalExportable itf = o as IbbDBIIIntervalExportable;
					state.Table = table.TableName + bbLangDP.DP("dp.下式書の処理中");
					Log(state, true);
					using (bbDBCommander cmd = db.CreateCommander())
					{
						state.SubStateMax = itf.GetCount(cmd, CAS_OD, CAS_DO, bbLangDP.DP("dp.無[fd5e]"), null);
					}
					state.Table = table.TableName;

					object[] objList;

					// Repeats while a full batch of 1000 comes back, and a shorter batch ends the
					// loop; ExportSelectInterval gets the same arguments on every call, so the
					// loop only moves forward if the rows just marked by ExportBucket drop out of
					// its result.
					do
					{
						using (bbDBCommander cmd = db.CreateCommander())
						{
							objList = itf.ExportSelectInterval(cmd, CAS_OD, CAS_DO, bbLangDP.DP("dp.無[fd5e]"), null, 1000);
						}
						ExportBucket(db, database, table, objList, state);
					} while (!state.Terminate && objList.Length == 1000);
				}
			}

		}

		/// <summary>
		/// Target tables are emptied in reverse of the copy order, then rows carrying the mark are
		/// copied table by table in schema order, and finally the deferred references recorded in
		/// bbSYS_EXPORT are written back.
		/// </summary>
		public void MoveData(bbDB db, bbDB target, bbDBSDatabase database)
		{
			SProcState state = new SProcState();

			state.numTables = database.Tables.Count;


			state.Table = bbLangDP.DP("dp.ターゲットDB[9de5]");
			Log(state, true);

			for (int i = database.Tables.Count - 1; i >= 0; i--)
			{
				using (bbDBCommander cmd = target.CreateCommander())
				{
					cmd.Delete(database.Tables[i], null);
				}
			}

			state.Table = bbLangDP.DP("dp.エクスポートトランクリニア[0384]");
			Log(state, true);

			using (bbDBCommander cmd = target.CreateCommander())
			{
				bbSYS_EXPORT.Clear(cmd);

			}

			// Tables already copied; a reference into any table not yet in this list is deferred.
			List<bbDBSTable> selected = new List<bbDBSTable>();

			foreach (bbDBSTable table in database.Tables)
			{
				if (state.Terminate) break;

				state.numTablesAt++;




				state.SubState = 0;
				state.SubStateMax = 0;
				string fkey = table.FieldPrimaryKeyNotNull.Name;
				object o = table.CreateTableObject(null);

				state.Table = bbLangDP.DP("dp.注釈の解析[64ec]");

				Log(state, true);

				using (bbDBCommander cmd = db.CreateCommander())
				{
					bbDBSQLCondition c = new bbDBSQLCondition();
					c.AndEquals(table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"));
					state.SubStateMax = cmd.SelectCount(o, c).AsLong;
				}

				bbDBSQLSelect s = new bbDBSQLSelect();
				s.Table.TableName = table.TableName;
				foreach (bbDBSField field in table.FieldsAll)
				{
					s.Fields.AddField(field.Name);
				}
				s.Condition.AndEquals(table.FieldExportMarkNotNull.Name, bbLangDP.DP("dp.無[fd5e]"));

				state.Table = table.TableName;
				Log(state, true);

				using (bbDBCommander cmd = db.CreateCommander())
				using (bbDBCommander targetcmd = target.CreateCommander())
				using (bbDBReader RD = cmd.ExecuteReader(s))
				{
					object obj = RD.ReadObject(table, table.TableType);
					while (obj != null && !state.Terminate)
					{
						foreach (bbDBSFieldReference field in table.FieldReferences)
						{
							// A reference to a table not yet copied, including the row's own
							// table, is recorded in bbSYS_EXPORT with the row's key, field name
							// and value, then nulled so the insert does not point at a missing
							// row; both casts to long require boxed long values.
							if (selected.IndexOf(field.ReferencedTable) == -1 && !IsNullValue(field.GetValue(obj)))
							{
								bbSYS_EXPORT.Insert(targetcmd, table.TableName, table.FieldPrimaryKeyNotNull.Name, (long)table.FieldPrimaryKeyNotNull.GetValue(obj), field.Name, (long)field.GetValue(obj));
								field.SetValue(obj, null);
							}
						}

						// InsertManualIdentity is used so the copied row keeps its source key,
						// which the deferred entries store as TABLEID and REF_OLD_VALUE.
						targetcmd.InsertManualIdentity(obj);
						obj = RD.ReadObject(table, table.TableType);
						state.SubState++;
						Log(state, false);
					}
				}
				selected.Add(table);
			}
			using (bbDBCommander cmd = target.CreateCommander())
			{
				state.Table = bbLangDP.DP("dp.クリーンアップデータ[01e8]");
				state.SubStateMax = bbSYS_EXPORT.Count(cmd);
				state.SubState = 0;

				bbSYS_EXPORT[] exports;

				exports = bbSYS_EXPORT.Load(cmd, bbLangDP.DP("dp.無[fd5e]"), 100);

				// Restores deferred references in pages of 100; the loop ends only when Load
				// returns nothing, so each entry must stop appearing in later loads once Unmark
				// has run.
				while ((exports != null) && (exports.Length != 0))
				{
					foreach (bbSYS_EXPORT export in exports)
					{
						bbDBSQLUpdate cmdUpdate = new bbDBSQLUpdate();
						cmdUpdate.Table.TableName = export.TABLENAME;
						cmdUpdate.Condition.AndEquals(export.TABLEIDFIELDNAME, export.TABLEID);
						cmdUpdate.Fields.Add(new bbDBSQLUpdateField(export.REF_FIELD, new bbDBSQLUpdateValue(export.REF_OLD_VALUE, typeof(long))));
						cmd.ExecuteCommand(cmdUpdate);
						export.Unmark(cmd);
						state.SubState++;
						Log(state, true);
					}

					exports = bbSYS_EXPORT.Load(cmd, bbLangDP.DP("dp.無[fd5e]"), 100);
				}


				state.Table = bbLangDP.DP("dp.エクスポートトランクリニア[0384]");
				Log(state, true);

				bbSYS_EXPORT.Clear(cmd);

				state.Table = bbLangDP.DP("dp.末日[80e3]");
				Log(state, true);

				// Runs last, after every insert with a manual identity.
				cmd.DBSInitializeIdentity(false);
			}






		}

		/// <summary>
		/// The first pass sums interval row counts over the IbbDBIIIntervalExportable tables for
		/// the progress total; the second feeds every such row into one bbDBIIExport, whose
		/// ExportedList is then loaded into the target by bbDBIIImport using both commanders.
		/// </summary>
		private void Export(bbDBCommander cmd, bbDBCommander cmdTarget, bbDBSDatabase database, DateTime CAS_OD, DateTime CAS_DO, SProcState state)
		{
			state.SubStateMax = 0;
			state.SubState = 0;
			// The caller's label, the day in MergeExportDays, is kept so every message here starts
			// with it.
			string mTable = state.Table;
			foreach (bbDBSTable table in database.Tables)
			{
				if (state.Terminate) break;
				object o = table.CreateTableObject(null);
				if (o is IbbDBIIIntervalExportable)
				{
					IbbDBIIIntervalExportable itf = o as IbbDBIIIntervalExportable;
					state.Table = mTable + bbLangDP.DP("dp.ステージング[0907]") + table.TableName + bbLangDP.DP("dp.下式書の処理中");
					Log(state, true);
					state.SubStateMax += itf.GetCount(cmd, CAS_OD, CAS_DO, bbLangDP.DP("dp.指示[d0da]"), null);
				}
			}

			bbDBIIExport export = new bbDBIIExport(database);

			foreach (bbDBSTable table in database.Tables)
			{
				if (state.Terminate) break;
				object o = table.CreateTableObject(null);
				if (o is IbbDBIIIntervalExportable)
				{
					IbbDBIIIntervalExportable itf = o as IbbDBIIIntervalExportable;
					state.Table = mTable + bbLangDP.DP("dp.ステージング[0907]") + table.TableName;
					Log(state, true);
					object[] l = itf.ExportSelectInterval(cmd, CAS_OD, CAS_DO, bbLangDP.DP("dp.指示[d0da]"), null, 0);
					foreach (object obj in l)
					{
						export.ExportObject(cmd, obj);
						state.SubState++;
						Log(state, false);
					}
				}
			}

			state.Table = mTable + bbLangDP.DP("dp.圧縮[8e2c]");
			state.SubStateMax = export.ExportedList.Values.Count;
			state.SubState = 0;
			Log(state, true);

			bbDBIIImport import = new bbDBIIImport(database);

			{
				import.LoadFromExportList(cmd, cmdTarget, export.ExportedList);
			}
		}

		/// <summary>
		/// After both dates pass through bbDateTime.StartOfTheDay, the loop runs from CAS_OD to
		/// CAS_DO inclusive in one-day steps: CAS_OD on the 3rd and CAS_DO on the 5th give three
		/// Export calls, each for [loop, loop + 1 day).
		/// </summary>
		public void MergeExportDays(bbDBCommander cmd, bbDBCommander cmdTarget, bbDBSDatabase database, DateTime CAS_OD, DateTime CAS_DO)
		{
			SProcState state = new SProcState();
			CAS_OD = bbDateTime.StartOfTheDay(CAS_OD);
			CAS_DO = bbDateTime.StartOfTheDay(CAS_DO);

			DateTime loop = CAS_OD;
			TimeSpan numLoops = (CAS_DO - CAS_OD);
			state.numTables = (int)numLoops.TotalDays;
			while ((!state.Terminate) && (loop <= CAS_DO))
			{
				state.Table = loop.ToShortDateString();
				Export(cmd, cmdTarget, database, loop, loop.AddDays(1), state);
				loop = loop.AddDays(1);
				state.numTablesAt++;
				Log(state, false);
			}
		}


		/// <summary>
		/// Mutable progress record shared by reference through one operation; the OnMarkLog handler
		/// writes Terminate through the ref argument in Log.
		/// </summary>
		private class SProcState
		{
			public int numTables;
			public int numTablesAt = 0;
			public long SubStateMax = 0;
			public long SubState = 0;
			public string Table;
			public bool Terminate = false;
			/// <summary>
			/// Time of the last report that was sent, used by Log to throttle messages.
			/// </summary>
			public DateTime start_time = DateTime.Now;
		}

		/// <summary>
		/// Non-forced messages within 250 ms of the previous report are dropped, while forced ones
		/// always go out and reset the timer; with no handler attached, Terminate never becomes
		/// true.
		/// </summary>
		private void Log(SProcState state, bool force)
		{
			TimeSpan ts = DateTime.Now - state.start_time;
			if ((!force) && (ts.TotalMilliseconds < 250)) return;
			state.start_time = DateTime.Now;

			if (OnMarkLog != null) OnMarkLog(state.Table, state.numTables, state.numTablesAt, ref state.Terminate);
		}
	}
}
