using System;
using System.Reflection;
using System.Runtime.Serialization;
using lornerex.DBII.MS;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using Xunit;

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
    }
}
