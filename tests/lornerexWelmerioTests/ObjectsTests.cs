using System;
using System.Collections.Generic;
using System.Linq;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Objects;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    public class ObjectsTests
    {
        // Users: the administrator that the database version script creates can be neither
        // created again nor deleted, whatever the case of its login. Both guards run before the
        // commander is touched, so no database is needed.
        [Theory]
        [InlineData("SADMIN")]
        [InlineData("sadmin")]
        public void ProtectedAdministratorIsRefused(string login)
        {
            var u = new bbUZIVATEL { LOGIN = login, PASS = "x" };
            var del = Assert.ThrowsAny<Exception>(() => u.Delete(null!, true));
            Assert.IsNotType<NullReferenceException>(del);
            var ins = Assert.ThrowsAny<Exception>(() => u.Insert(null!, bbDBUpdateMode.MarkDatChange, false));
            Assert.IsNotType<NullReferenceException>(ins);
        }

        // Login: the stored password is the hash, recognised as such so that a save does not
        // hash it twice; an empty password stays empty.
        [Fact]
        public void PasswordHashIsStableAndRecognised()
        {
            string h = bbUZIVATEL.Hash("heslo");
            Assert.True(bbUZIVATEL.IsHashed(h));
            Assert.False(bbUZIVATEL.IsHashed("heslo"));
            Assert.Equal(h, bbUZIVATEL.Hash("heslo"));
            Assert.NotEqual(h, bbUZIVATEL.Hash("heslo2"));
            Assert.Equal(string.Empty, bbUZIVATEL.Hash(string.Empty));
        }

        // Services (watchdog): the date a message was last notified reads back as written,
        // here under an English culture, so the acknowledgement is not reset on the next run.
        [Fact]
        public void WatchdogStateDateReadsBack()
        {
            var kultura = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var stav = new lornerex.Welmerio.WatchDog.bbWDParams("");
                stav.SetDate("NOTIFIEDDATE", new DateTime(2024, 3, 16));
                var nacteny = new lornerex.Welmerio.WatchDog.bbWDParams(stav.SaveToString());
                Assert.Equal(new DateTime(2024, 3, 16), nacteny.GetDate("NOTIFIEDDATE", new DateTime(1990, 1, 1)));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = kultura;
            }
        }

        // Inspection picklists: each entry stores a code that its label lookup knows, so no label is
        // empty; the carrier origin picklist offers the third country in the middle.
        [Fact]
        public void InspectionPicklistsStoreCodesTheirLabelsKnow()
        {
            foreach (var combo in new bbDMComboValuesAttribute[] { new bbDMKontrolaTypCombo(), new bbDMKontrolaStavCombo(), new bbKontrolaFirZemeCombo(), new bbKontrolaTypSilniceCombo() })
            {
                var values = new List<bbDMComboValue>();
                combo.GetComboValues(values);
                Assert.All(values, v => Assert.NotEqual("", v.Value));
                if (combo is bbKontrolaFirZemeCombo)
                    Assert.Equal((string)bbKONTROLA_LNG.strFirZeme_TretiZeme, values[1].Value);
            }
        }

        // Records the select and the count a commander is asked for; finds no rows.
        class Recorder : WELMERIO.Tests.lornerexTests.bbDBAdministrationTests.Recorder
        {
            public bbDBSQLCondition Selected, Counted;
            public override T[] Select<T>(bbDBSelectParams prms, int rowcount = -1) { Selected = prms.Condition; return new T[0]; }
            public override bbDBSQLResultValue SelectCount(string tablename, bbDBSQLCondition condition) { Counted = condition; return new bbDBSQLResultValue("COUNT", 0L); }
            // A stored user with this login; a select asking for the login finds it.
            public string Login;
            public override T SelectFirst<T>(bbDBSelectParams prms) => prms.Condition.Any(i => i.RightSide is bbDBSQLValue v && Equals(v.Value, Login)) ? new bbUZIVATEL { ID_UZIVATEL = 1, LOGIN = Login } as T : null;
        }

        // Users: a new user whose login is taken is refused, though its GUID is new.
        [Fact]
        public void UserWithTakenLoginIsRefused()
        {
            var u = new bbUZIVATEL { LOGIN = "novak", PASS = "x" };
            var e = Assert.ThrowsAny<Exception>(() => u.Insert(new Recorder { Login = "novak" }, bbDBUpdateMode.MarkDatChange, true));
            Assert.Equal((string)bbUZIVATEL_LNG.strUzivatelSeStejnymLoginemNeboGUIDJizExistuje, e.Message);
        }

        // Users: a delete without cascade removes only the user's own row.
        [Fact]
        public void UserDeleteWithoutCascadeDeletesOnlyItsRow()
        {
            bbDBS.GetDatabase(new _VERSION());
            var cmd = new Recorder();
            new bbUZIVATEL { ID_UZIVATEL = 5, LOGIN = "novak" }.Delete(cmd, false);
            var delete = Assert.IsType<bbDBSQLDelete>(Assert.Single(cmd.Sent));
            Assert.Equal(bbDBS.FindTable(typeof(bbUZIVATEL), true).TableName, delete.Table.TableName);
        }

        // Interval export of shifts: the mark skips shifts already exported, by the shift's own
        // export mark, so a driver exported earlier still has new shifts exported; the count
        // asks the same.
        [Fact]
        public void ShiftIntervalExportSkipsByTheShiftsOwnMark()
        {
            bbDBS.GetDatabase(new _VERSION());
            string mark = bbDBS.FindTable(typeof(bbRIDICI_SMENY), true).FieldExportMarkNotNull.Name;
            var cmd = new Recorder();
            var smeny = new bbRIDICI_SMENY();
            smeny.ExportSelectInterval(cmd, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), "E", null, 1000);
            smeny.GetCount(cmd, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), "E", null);
            foreach (var condition in new[] { cmd.Selected, cmd.Counted })
            {
                var item = condition.Single(i => i.ComparisionType == bbDBSQLComparisonType.NotEquals);
                Assert.Equal(bbDBSQL.Name(mark), ((bbDBSQLField)item.LeftSide).FieldName);
            }
        }
    }
}
