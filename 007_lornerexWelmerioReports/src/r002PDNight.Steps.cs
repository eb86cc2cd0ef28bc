using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    // The names r002 calls for what the other reports call in bbReport: they lead there.
    // HeadBoxVersion, SPECIALPARKING and CelkemDnu are hidden text.
    public partial class r002PDNight
    {
        private static class Licences
        {
            public static string ff(double minutes) => bbReport.GetDatUnitHodMin(minutes);
            public static string ffSum(double minutes) => bbReport.GetSumUnitHodMin(minutes);
            public static void CalcSum(ref double sum, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, work, standby, breaks);
            public static void CalcSum(ref double sum, double driving, double work, double standby, double breaks) => bbReport.GetDuty(ref sum, driving, work, standby, breaks);
            public static double GetNightIntervalsSum(AetrResult result, AetrIntervals intervals) => bbReport.GetBP(result, intervals);
            public static double GetNightIntervalsSum(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetPra(driver, intervals);
            public static double GetNightSatIntervalsSum(bbDataIVRidic driver, AetrIntervals intervals) => bbReport.GetSluzba(driver, intervals);

            /// <summary>The whole stretch from..to as one interval (used where no night-shift windows apply).</summary>
            public static AetrIntervals GetInterval(DateTime from, DateTime to)
            {
                AetrIntervals intervals = new AetrIntervals();
                intervals.AddInterval(new AetrInterval(from, to));
                return intervals;
            }

            public static string HeadBoxVersion() => nameof(HeadBoxVersion);
            public static string SPECIALPARKING() => nameof(SPECIALPARKING);
            public static string CelkemDnu() => nameof(CelkemDnu);
        }
    }
}
