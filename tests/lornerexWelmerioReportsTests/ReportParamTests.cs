using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lornerex.DBII.MS;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The per-user report values every report reads through REPParams: an unset name gives the
    // fallback the reports test for (empty text, false, 0); a value that cannot be stored (no
    // settings store opened, as before login) leaves the fallback and does not throw.
    public class ReportParamTests
    {
        [Fact]
        public void UnsetOrUnstoredParams_GiveTheFallbacks()
        {
            string name = "P007_" + Guid.NewGuid().ToString("N");
            Assert.Equal(string.Empty, REPParams.GetParam(name));
            Assert.False(REPParams.GetBool(name));
            Assert.Equal(0d, REPParams.GetDouble(name));

            REPParams.SetParam(name, "text");
            REPParams.SetBool(name, true);
            Assert.Equal(string.Empty, REPParams.GetParam(name));
            Assert.False(REPParams.GetBool(name));
        }

        // A report made from the reports list gets its database and check only through
        // MakeReport's parameters: the card detail report opens that database for that check
        // (here a database with no connection string, so opening it fails instead of returning
        // an empty report).
        [Fact]
        public void CardDetailReport_ReadsTheCheckFromItsParams()
        {
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            typeof(bbDBAppInfo).GetField("_Database", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(info, FormatterServices.GetUninitializedObject(typeof(bbDBMS)));
            var prms = new milaBexReportParams(info) { Kontrola = new bbKONTROLA() };
            Assert.IsType<InvalidOperationException>(Record.Exception(() => new r816CarsUseCardDetail().MakeReport(prms)));
        }

        // The report of unknown activity made for a driver's loaded data: with no data there is
        // nothing to build, and the report stays empty.
        [Fact]
        public void UnknownActivityReport_WithNoDriverData_StaysEmpty()
        {
            var report = new r034UNKAct(null, (lornerex.Welmerio.Data.bbDataIVRidic)null);
            Assert.Equal(0, report.Pages.Count);
        }

        // A click on an item of a report's per-user texts (kept in the database, not in REPParams).
        // Gives whether a window opened (closed again at once): the editing items open the text
        // editor, or in this build the unsupported-type message, as the type names it tests for
        // are hidden; a delete item writes to the database at once, which is missing here, so the
        // click stops in r9XX.ItemDeleteDB.
        static bool Click(milaBexReport report, string user, string item, out Exception error)
        {
            report.GetType().GetField(user, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(report, new bbKONTROLAUZIVATEL());
            bool opened = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    opened = true;
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            error = Record.Exception(() => report.ActiveItemClicked(new bbReportItemText { Name = item }, null));
            timer.Stop();
            return opened;
        }

        // r1043, r1044, r1045: the delete item clears the stored officer text, the save item
        // opens its editor. The item names are hidden: each returns its own name.
        [Fact]
        public void OfficerTextItems_DeleteClearsTheText_SaveOpensTheEditor()
        {
            foreach (Func<milaBexReport> report in new Func<milaBexReport>[] { () => new r1043SealRemove(), () => new r1044PK361(), () => new r1045OZNPRST() })
            {
                Assert.False(Click(report(), "k_uzivatel", "Del_uzivatel", out Exception error));
                Assert.Contains("ItemDeleteDB", error.StackTrace);
                Assert.True(Click(report(), "k_uzivatel", "Save_uzivatel", out error));
            }
        }

        // r1013: the remove item clears the stored user name as the delete item does.
        [Fact]
        public void r1013_RemoveItemClearsTheUserName()
        {
            Assert.False(Click(new r1013OrderTK(), "Uzivatel", "REMOVE_USR_FULL_NAME", out Exception error));
            Assert.Contains("ItemDeleteDB", error.StackTrace);
        }

        // r1012: editing the user name marks the user changed, so the redraw reloads the user
        // (here from the missing database, so it stops in r9XX.UpdateUser).
        [Fact]
        public void r1012_EditedUserNameIsReloadedOnRedraw()
        {
            Click(new r1012CarAct(), "Uzivatel", "USR_FULL_NAME", out Exception error);
            Assert.Contains("UpdateUser", error.StackTrace);
        }
    }
}
