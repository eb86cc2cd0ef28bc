using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Reports;

// r156 and rXXX call under hidden names the steps the other reports call in reportpomoci and bbReport; they
// lead there.
namespace 춧
{
    internal static partial class 췥
    {
        public static NormInterval 춧(DateTime time, List<NormInterval> intervals) => reportpomoci.FindInterval(time, intervals);
        public static DateTime 춧(DateTime[] dates) => reportpomoci.Min(dates);
    }

    internal static partial class 췾
    {
        public static double 춧(AetrResult result, AetrIntervals intervals) => bbReport.GetBP(result, intervals);
        public static void 춧(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
        public static void 춧(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
        public static string 춧(double minutes) => bbReport.GetSumUnitHodMin(minutes);
        public static AetrIntervals 췧(DateTime from, DateTime to) => bbReport.GetNightIntervals(from, to);
        public static List<string> 췓() => bbReport.GetGETName();
    }
}
