using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    // AetrCalc, rCalc (r012, r401), DateUtils and Date2 (r002, r012, r403, r931): the names these
    // reports use for the steps the other reports call in bbReport and reportpomoci; they lead
    // there. Version and CerPO are hidden text.
    internal static class rCalc
    {
        public static string Version() => nameof(Version);
        public static string CerPO() => nameof(CerPO);
        public static string MMSS(double minutes) => bbReport.GetSumUnitHodMin(minutes);
        public static string HHmm(double minutes) => bbReport.GetDatUnitHodMin(minutes);
        public static double JR(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetPra(driver, intervals);
        public static double JR(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetPra(driver, from, to);
        public static double JinR(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetSluzba(driver, intervals);
        public static double JinR(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetSluzba(driver, from, to);
        public static double PRR(AetrResult result, AetrIntervals intervals) => bbReport.GetBP(result, intervals);
        public static double SumBreaks(AetrResult result, AetrIntervals intervals) => bbReport.GetBP(result, intervals);
        public static AetrIntervals GetNightInterval(DateTime from, DateTime to) => bbReport.GetNightIntervals(from, to);
        public static void EncounterTime(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
        public static void EncounterTime(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
        public static void Total(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
        public static void Total(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
    }

    internal static class AetrCalc
    {
        public static string Version() => rCalc.Version();
        public static string MMSS(double minutes) => rCalc.MMSS(minutes);
        public static double JR(bbDataIVRidic driver, AetrIntervals intervals) => rCalc.JR(driver, intervals);
        public static double JR(bbDataIVRidic driver, DateTime from, DateTime to) => rCalc.JR(driver, from, to);
        public static double JinR(bbDataIVRidic driver, AetrIntervals intervals) => rCalc.JinR(driver, intervals);
        public static double JinR(bbDataIVRidic driver, DateTime from, DateTime to) => rCalc.JinR(driver, from, to);
        public static double PRR(AetrResult result, AetrIntervals intervals) => rCalc.PRR(result, intervals);
        public static AetrIntervals GetNightInterval(DateTime from, DateTime to) => rCalc.GetNightInterval(from, to);
        public static void EncounterTime(ref double sum, double driving, double work, double standby, double breaks) => rCalc.EncounterTime(ref sum, driving, work, standby, breaks);
    }

    internal static class DateUtils
    {
        public static DateTime Earlier(DateTime a, DateTime b) => reportpomoci.Min(a, b);
        public static DateTime Earliest(DateTime[] dates) => reportpomoci.Min(dates);
        public static DateTime GetMinimum(params DateTime[] dates) => reportpomoci.Min(dates);
        public static DateTime MinDateTime(params DateTime[] dates) => reportpomoci.Min(dates);
        public static NormInterval FindInterval(DateTime time, List<NormInterval> intervals) => reportpomoci.FindInterval(time, intervals);
        public static NormInterval GetNormIntervalRow(DateTime time, List<NormInterval> intervals) => reportpomoci.FindInterval(time, intervals);
    }

    internal static class Date2
    {
        public static DateTime Min(params DateTime[] dates) => reportpomoci.Min(dates);
        public static NormInterval GetNormInterval(DateTime time, List<NormInterval> intervals) => reportpomoci.FindInterval(time, intervals);
    }
}
