/*
 * Checks that bbDBAdministration.DeleteCascade sends no nulling UPDATE for a reference whose
 * cascade mode is None, but still deletes the row itself. A stub commander records each command it
 * is asked to execute instead of running it. Its Select answers with an empty array of the table's
 * row type, so the walk finds no referencing rows to recurse into. The test first confirms the
 * reference's mode in the schema built for _VERSION, then runs the delete on a driver and inspects
 * the recorded commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbDBAdministrationTests
    {
        // Records the commands the delete walk sends; finds no referencing rows to recurse into.
        internal class Recorder : bbDBCommander
        {
            /// <summary>
            /// Filled by ExecuteCommand in call order; the assertions filter it by command type.
            /// </summary>
            public List<bbDBSQLCommand> Sent = new List<bbDBSQLCommand>();
            /// <summary>
            /// No connection is passed; the overrides below answer without one.
            /// </summary>
            public Recorder() : base(null!) { }
            public override void ExecuteCommand(bbDBSQLCommand command) => Sent.Add(command);
            /// <summary>
            /// The empty array is created with the table's own row type, so a caller that casts it
            /// to that type still works and simply sees zero rows.
            /// </summary>
            public override Array Select(bbDBSTable table, bbDBSelectParams prms, int rowcount = -1) => Array.CreateInstance(table.TableType, 0);
            /// <summary>
            /// The transaction calls are accepted and do nothing.
            /// </summary>
            public override void BeginTran() { }
            public override void Rollback() { }
            public override void Commit() { }
            /// <summary>
            /// Members the delete walk is not expected to use throw, so any unexpected call fails
            /// the test.
            /// </summary>
            public override void ExecuteScript(string sql) => throw new NotSupportedException();
            public override bbDBReader ExecuteReader(string sql, bbDBSQLParamList plist = null!) => throw new NotSupportedException();
            public override bbDBReader ExecuteReader(bbDBSQLSelect select) => throw new NotSupportedException();
            public override T[] ExecuteSelect<T>(bbDBSQLSelect select, int rowCount) => throw new NotSupportedException();
            public override bbDBSQLResult ExecuteSelect(bbDBSQLSelect select, int rowcount) => throw new NotSupportedException();
            public override bbDBSVersionDatabase DBSGetDatabaseVersion() => throw new NotSupportedException();
            public override string[] DBSGetTables() => throw new NotSupportedException();
            public override void DBSCreateGenerator() => throw new NotSupportedException();
            public override object DBSGenerateID() => throw new NotSupportedException();
            public override void DBSInitializeIdentity(bool ifNeedeedOnly) => throw new NotSupportedException();
            public override void DBSCreateTable(bbDBSVersionTable table) => throw new NotSupportedException();
            public override void DBSDropTable(bbDBSVersionTable table) => throw new NotSupportedException();
            public override void DBSCreateIndex(bbDBSVersionIndex index) => throw new NotSupportedException();
            public override void DBSDropIndex(bbDBSVersionIndex index) => throw new NotSupportedException();
            public override void DBSCreateForeignKey(bbDBSVersionForeignKey fk) => throw new NotSupportedException();
            public override void DBSDropForeignKey(bbDBSVersionForeignKey fk) => throw new NotSupportedException();
            public override void DBSCreateField(bbDBSVersionField field, bool createNOT_NULL) => throw new NotSupportedException();
            public override void DBSSetNOT_NULL(bbDBSVersionField field) => throw new NotSupportedException();
            public override void DBSDropField(bbDBSVersionField field) => throw new NotSupportedException();
            public override bbDBSQLDialect Dialect => bbDBSQLDialect.MSSQL;
        }

        // Driver records: CALIBRATION.ID_RIDICI is a no-cascade reference in the objects,
        // so deleting a driver leaves calibrations alone (no UPDATE ... SET ID_RIDICI = NULL);
        // the driver's own row is still deleted.
        [Fact]
        public void DeleteCascade_LeavesNoCascadeReferencesAlone()
        {
            // Builds the schema from _VERSION so that FindTable below can locate the calibration
            // and driver tables.
            bbDBS.GetDatabase(new _VERSION());
            var fr = (bbDBSFieldReference)bbDBS.FindTable(typeof(bbCALIBRATION), true).FindFieldByName("ID_RIDICI", true);
            Assert.Equal(bbDBCascadeDeleteMode.None, fr.CascadeDeleteMode);

            var cmd = new Recorder();
            var ridici = bbDBS.FindTable(typeof(bbRIDIC), true);
            new bbDBAdministration(null!).DeleteCascade(cmd, new bbAppProgress_ths("test"), ridici, new bbRIDIC());
            // The check matches by table name, so any UPDATE of the calibration table fails the
            // test, not only one that sets ID_RIDICI.
            Assert.DoesNotContain(cmd.Sent.OfType<bbDBSQLUpdate>(), u => u.Table.TableName == fr.Table.TableName);
            // The DELETE for the driver table's own row must still be among the sent commands.
            Assert.Contains(cmd.Sent.OfType<bbDBSQLDelete>(), d => d.Table.TableName == ridici.TableName);
        }
    }
}
