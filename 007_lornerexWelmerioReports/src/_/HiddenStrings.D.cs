// Hidden-string holders named by the reports of part 007d (each member returns its own name; a
// hidden image or resource returns null). Written from the callers: only the members they call.

namespace lornerex.Welmerio.Reports
{
    partial class r906
    {
        // r906VYH reads its title, work group and parameter keys from r906.b.
        public static class b
        {
            public const string str906_vyhodnoceninorem_06_07_19 = nameof(str906_vyhodnoceninorem_06_07_19);
            public const string projekt_gps_rx = nameof(projekt_gps_rx);
            public const string param_txt = nameof(param_txt);
            public const string TimeZone = nameof(TimeZone);
        }
    }
}

namespace Report815_IPCheckSum.Properties
{
    // Hidden images of r815IPCheckSum (its icon and logo): returned as null.
    internal static partial class Resources
    {
        public static System.Drawing.Image IPSumT => null;
        public static System.Drawing.Image logo1 => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    partial class bbReport
    {
        // Event code z.R.r713IPChecksSum raises to have its host print it.
        public const string ReportPrint = nameof(ReportPrint);
    }

    partial class milaBexReport
    {
        // r946CarFaultEvent: the stored control text of the user.
        public const string TXT_OVLADANI = nameof(TXT_OVLADANI);
    }

    partial class milaBexReportParams
    {
        // r946CarFaultEvent: keys of its stored parameters.
        public static class ReportStringParam
        {
            public const string DateTime = nameof(DateTime);
            public const string UTC = nameof(UTC);
            public const string FaultList2 = nameof(FaultList2);
            public const string EventList2 = nameof(EventList2);
            public const string OverSpeedList2 = nameof(OverSpeedList2);
        }
    }

    partial class Resources
    {
        // r923VYHSTR: an image from the hidden resource set, by its key.
        public static System.Drawing.Image GetImage(string name) => null;
    }
}

// r958BODYS: its hidden template.
internal static partial class Localization
{
    public static byte[] r958BODYS => null;
}
