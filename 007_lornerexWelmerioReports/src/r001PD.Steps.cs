using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    // The names r001 calls for what the other reports call in bbReport: they lead there.
    // BezPrace and TotalTitle are hidden text.
    public partial class r001PD
    {
        private static class PDHelper
        {
            public static string Hod(double minutes) => bbReport.GetDatUnitHodMin(minutes);
            public static string HodTotal(double minutes) => bbReport.GetSumUnitHodMin(minutes);
            public static void Total(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
            public static void Total(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
            public static double GetSumIN(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetPra(driver, from, to);
            public static double GetSumIT(bbDataIVRidic driver, DateTime from, DateTime to) => bbReport.GetSluzba(driver, from, to);
            public static double GetNightSumIN(bbDataIVRidic driver, AetrIntervals night) => bbReport.GetPra(driver, night);
            public static double GetNightSumIT(bbDataIVRidic driver, AetrIntervals night) => bbReport.GetSluzba(driver, night);
            public static double GetNightDenniSum(AetrResult result, AetrIntervals night) => bbReport.GetBP(result, night);
            public static AetrIntervals GetNightInterval(DateTime from, DateTime to) => bbReport.GetNightIntervals(from, to);
            public static string BezPrace() => nameof(BezPrace);
            public static string TotalTitle() => nameof(TotalTitle);
        }
    }
}
