/*
 * Tests the report catalogue and several report helpers. The catalogue tests read
 * milaBexReportsManager's report list, group and order reports, match work groups and check
 * parameter completeness. Some use milaBexReportInfo objects built without constructors. The
 * remaining tests check how a violation's time range is printed, which rule changes fall in a
 * period, minute formatting, font-tag removal and clipping of intervals to a period. Internal
 * classes are called by reflection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The reports list: reports are grouped by their group's name, the groups ordered by
    // Order; a report belongs to a work group by trimmed, case-blind name; a report's parameters
    // count as complete by the rules CompleteParams checks before any dialog; an unknown report
    // is refused.
    public class ReportListTests
    {
        /// <summary>
        /// GetUninitializedObject runs no constructor, so only the three fields set here have
        /// values and all other fields keep their zero or null defaults.
        /// </summary>
        static milaBexReportInfo Info(string id, milaBexReportGroupInfo group, params string[] workGroups)
        {
            var info = (milaBexReportInfo)FormatterServices.GetUninitializedObject(typeof(milaBexReportInfo));
            info.ReportID = id;
            info.ReportGroup = group;
            info.WorkGroups = workGroups;
            return info;
        }

        [Fact]
        public void ReportList_FromTheAssembly_GroupsEachReportUnderItsWorkGroup()
        {
            List<milaBexReportInfo> reports = milaBexReportsManager.Reports;
            Assert.NotEmpty(reports);
            milaBexReportInfo first = reports[0];
            // Looking a report up by its ID must give an entry with the same report type as the
            // list entry.
            Assert.Same(first.ReportType, milaBexReportsManager.FindByReportID(first.ReportID).ReportType);

            // The arguments are null, the work group, true for all reports, and an empty
            // configuration string.
            milaBexReportGroups grouped = milaBexReportsManager.GetGroupedReports(null, first.WorkGroups[0], true, string.Empty);
            Assert.Contains(grouped.Groups, g => g.Reports.Exists(r => r.ReportID == first.ReportID));
            // Only adjacent pairs are compared, so a non-decreasing Order passes, including equal
            // values.
            for (int i = 1; i < grouped.Groups.Count; i++)
                Assert.True(grouped.Groups[i - 1].Order <= grouped.Groups[i].Order);
            // Without "all", only the reports the configuration string names are listed.
            Assert.Empty(milaBexReportsManager.GetGroupedReports(null, first.WorkGroups[0], false, string.Empty).Groups);
        }

        [Fact]
        public void Reports_AreGroupedByGroup_AndGroupsSortedByOrder()
        {
            var groups = new milaBexReportGroups();
            groups.AddReport(Info("car1", new grpCar()));
            groups.AddReport(Info("drv", new grpDriver()));
            groups.AddReport(Info("car2", new grpCar()));
            // After sorting, the asserts expect the driver group (Order 10) to come before the car
            // group.
            groups.Groups.Sort();

            Assert.Equal(2, groups.Groups.Count);
            Assert.Equal(10, groups.Groups[0].Order);
            Assert.Equal(new[] { "drv" }, groups.Groups[0].Reports.ConvertAll(r => r.ReportID));
            // Reports keep their insertion order inside a group, car1 then car2, even though drv
            // was added between them.
            Assert.Equal(new[] { "car1", "car2" }, groups.Groups[1].Reports.ConvertAll(r => r.ReportID));
            Assert.Same(groups.Groups[1], groups.FindByName(new grpCar().GroupName));
        }

        [Fact]
        public void WorkGroup_MatchesTrimmedAndCaseBlind()
        {
            // The stored name differs from the query in spaces and case; a query that merely
            // begins with the stored name must not match.
            var info = Info("r", new grpDriver(), " Dispecink ", "OTHER");
            Assert.True(info.IsInWorkGroup("DISPECINK"));
            Assert.False(info.IsInWorkGroup("DISPECINK2"));
        }

        [Fact]
        public void Params_CompleteWithoutDialog_WhenIntervalAndDriverListAreGiven()
        {
            var prms = new milaBexReportParams();
            var needed = new[] { milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Ridic };
            Assert.False(prms.Completed(needed));

            prms.CAS_OD = new DateTime(2026, 1, 1);
            prms.CAS_DO = new DateTime(2026, 2, 1);
            prms.ListDrivers = new List<bbRIDIC>();
            // An empty driver list does not satisfy Ridic but does satisfy ListDrivers; once one
            // driver is added, the needed pair counts as complete.
            Assert.False(prms.CheckParam(milaBexReportParams.ReportParamType.Ridic));
            Assert.True(prms.CheckParam(milaBexReportParams.ReportParamType.ListDrivers));

            prms.ListDrivers.Add(new bbRIDIC());
            Assert.True(prms.Completed(needed));
            // Complete parameters need neither the database nor the selection dialog.
            Assert.True(prms.CompleteParams(needed));
        }

        [Fact]
        public void UnknownReport_IsRefused()
        {
            // An unknown ID gives null from the lookup but an exception from CreateReport.
            Assert.Null(milaBexReportsManager.FindByReportID("P007-none"));
            Assert.ThrowsAny<Exception>(() => milaBexReportsManager.CreateReport("P007-none", new milaBexReportParams()));
        }

        [Fact]
        public void ViolationTimeRange_IsPrintedAsDates()
        {
            // The KEU reports (r9XX.KodAddNew) print each violation's time range this way.
            var msg = new lornerex.Welmerio.AetrIII.Normy.n_462_msg_PracDobaVTydnuViceNez48Hodin(
                new DateTime(2024, 3, 5, 8, 0, 0, DateTimeKind.Utc), new DateTime(2024, 3, 9, 8, 0, 0, DateTimeKind.Utc), 3000);
            List<string> rows = r9XX.GetListErr(new lornerex.Welmerio.AetrIII.Core.AetrMessages { msg });
            Assert.Single(rows);
            // The pattern expects a start text containing the year, a space and a time part, then
            // a dash and the same for the end, then a closing bracket and a trailing space.
            Assert.Matches(@"^\S*2024\S* \S+ - \S*2024\S* \S+\] $", rows[0]);
        }

        [Fact]
        public void RuleChanges_OfAPeriod_AreThoseInItAndTheRuleInForceAtItsStart()
        {
            // The rule-change lists of the driver reports (rXXX.GetConfigList).
            var aetr = new lornerex.Welmerio.AetrIII.Aetr();
            // Three rule entries are loaded, with the AETR norm only in the middle year and the EU
            // norm in the others.
            string eu = new lornerex.Welmerio.AetrIII.Normy.n_561_2017().Name, aetrNorm = new lornerex.Welmerio.AetrIII.Normy.n_AETR().Name;
            aetr.NormyRidice.LoadBegin();
            foreach (int year in new[] { 2020, 2021, 2023 })
                aetr.NormyRidice.LoadItem(year, new DateTime(year, 6, 1), a.cz.뉸뉾(), year == 2021 ? aetrNorm : eu, "UTC");
            aetr.NormyRidice.LoadEnd();
            // The period covers the middle year only. The earlier entry is the rule in force at
            // its start, the middle year's entry lies inside it, and the last entry is left out,
            // giving 2020 and 2021.
            var changes = rXXX.GetConfigList(aetr, new DateTime(2021, 1, 1), new DateTime(2021, 12, 31));
            Assert.Equal(new[] { 2020, 2021 }, changes.ConvertAll(c => c.Cas.Year));
        }

        [Fact]
        public void MinutesAsDouble_PrintAsHoursAndMinutes_LikeTheOtherOverloads()
        {
            // The reports' sums and lengths (Fmt.DateTimeToHMString): 125 minutes give 2 and 05.
            Assert.Equal(Fmt.DateTimeToHMString(TimeSpan.FromMinutes(125)), Fmt.DateTimeToHMString(125d));
            // The int overload is compared too, so all three overloads must agree.
            Assert.Equal(Fmt.DateTimeToHMString(125), Fmt.DateTimeToHMString(125d));
        }

        [Fact]
        public void RemoveFonts_CutsAFontTagAtTheStartToo()
        {
            // bbReports is internal, so RemoveFonts is called by reflection.
            var remove = typeof(Fmt).Assembly.GetType("lornerex.Welmerio.Reports.bbReports").GetMethod("RemoveFonts");
            // A tag opened by KICK and closed by KICKL at the very start is cut out together with
            // the x between them, leaving ab.
            Assert.Equal("ab", remove.Invoke(null, new object[] { lornerex.App.bbLng.KICK + "x" + lornerex.App.bbLng.KICKL + "ab" }));
        }

        [Fact]
        public void ClipIntervals_AnIntervalCoveringThePeriod_GivesTheWholePeriod()
        {
            // ReportHelper is internal, so ClipIntervals is called by reflection.
            var clip = typeof(Fmt).Assembly.GetType("lornerex.Welmerio.Reports.ReportHelper").GetMethod("ClipIntervals");
            DateTime from = new DateTime(2026, 1, 5, 8, 0, 0), to = new DateTime(2026, 1, 5, 16, 0, 0);
            var intervals = new List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>
            {
                new lornerex.Welmerio.AetrIII.Libs.AetrInterval(from.AddHours(-2), from.AddHours(1)),
                new lornerex.Welmerio.AetrIII.Libs.AetrInterval(from.AddHours(-1), to.AddHours(2)),
            };
            var clipped = (List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>)clip.Invoke(null, new object[] { intervals, from, to });
            // The first interval starts before the period and ends inside it, so only its start
            // moves to from; the second covers the whole period and is clipped to exactly from
            // through to.
            Assert.Equal(new[] { from, from }, clipped.ConvertAll(i => i.CAS_OD));
            Assert.Equal(new[] { from.AddHours(1), to }, clipped.ConvertAll(i => i.CAS_DO));
        }
    }
}
