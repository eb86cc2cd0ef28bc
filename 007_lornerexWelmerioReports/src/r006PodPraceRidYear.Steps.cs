namespace lornerex.Welmerio.Reports
{
    // The names r006 calls for what the other reports call in bbReport and rXXX: they lead there.
    // ReportNote is hidden text.
    public partial class r006PodPraceRidYear
    {
        private static class xRFmt
        {
            public static string ss(double minutes) => bbReport.GetSumUnitHodMin(minutes);
            public static void WorkTime(ref double sum, double day, double night, double standby, double other) => bbReport.GetDuty(ref sum, day, night, standby, other);
            public static string ReportNote() => nameof(ReportNote);
        }

        private static class xRYears
        {
            public static void XPrintPage(string[] tabs, ref bool noUpdate) => rXXX.XSet(tabs, ref noUpdate);
        }
    }
}
