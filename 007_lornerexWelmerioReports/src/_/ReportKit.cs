using System.Collections.Generic;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Reports;

// The names r017, r018 and r019 call for what the other reports call in bbReport, reportpomoci and
// rXXX: they lead there. Templates and icons are hidden resources (null); InfoText is hidden text.
namespace ReportKit
{
    internal static class Templates
    {
        public static byte[] AllPD() => null;
        public static byte[] AllPDNight() => null;
        public static byte[] PlanPraceRid() => null;
    }

    internal static class Icons
    {
        public static Image Header() => null;
        public static Image DriverGroup() => null;
    }

    internal static class PDCalc
    {
        public static bool IsActive() => default;
        public static string InfoText() => nameof(InfoText);
        public static string Format(double minutes) => bbReport.GetSumUnitHodMin(minutes);
        public static AetrIntervals NightHours(DateTime from, DateTime to) => bbReport.GetNightIntervals(from, to);
        public static double Breaks(AetrResult result, AetrIntervals intervals) => bbReport.GetBP(result, intervals);
        public static double ExtraWork(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetPra(driver, intervals);
        public static double ExtraWork(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetPra(driver, from, to);
        public static double ExtraStandby(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetSluzba(driver, intervals);
        public static double ExtraStandby(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetSluzba(driver, from, to);
        public static void Total(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
        public static void Total(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
    }

    internal static class Periods
    {
        public static DateTime Earlier(DateTime a, DateTime b) => reportpomoci.Min(a, b);
        public static DateTime Earliest(DateTime[] dates) => reportpomoci.Min(dates);
        public static NormInterval IntervalAt(DateTime time, List<NormInterval> intervals) => reportpomoci.FindInterval(time, intervals);
    }

    internal static class ParamDialogs
    {
        public static void Edit(string[] tabs, ref bool noUpdate) => rXXX.XSet(tabs, ref noUpdate);
    }
}
