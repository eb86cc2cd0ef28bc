// Hidden-string holders named by the violation, check and chart reports (each member returns its own name; a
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
        // Event code r713IPChecksSum raises to have its host print it.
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

    partial class rXXXForm
    {
        // r916 reads the row numbers of its add/no items as linesize[1]..linesize[10]; each hidden
        // entry returns the holder's own name.
        public static readonly string[] linesize = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(nameof(linesize), 11));
    }

    partial class ReportText
    {
        // r916: the text of a picked defect as it goes into the report item, without surrounding blanks.
        public static string Prepare(string text) => text.Trim();
    }

    partial class Resource
    {
        // r915CEL1: its icon.
        public static System.Drawing.Image report_ => null;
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

namespace lornerex.Welmerio.Reports
{
    // r957CarAnalysis: the hidden code of a vehicle whose tachograph is not analysed.
    internal static class bbEnums
    {
        internal static class CarTachoAnalyse
        {
            public const string NO = nameof(NO);
        }
    }
}

namespace lornerex.Welmerio.Loger
{
    // r957CarAnalysis: item names and separators of its error lines (hidden: own names).
    internal static class bbSearchText
    {
        public static string CarEvasErrorLine2() => nameof(CarEvasErrorLine2);
        public static string CarEvasErrorLineEqua() => nameof(CarEvasErrorLineEqua);
        public static string CarEvasErrorLineFrom() => nameof(CarEvasErrorLineFrom);
        public static string CarEvasErrorLineTo() => nameof(CarEvasErrorLineTo);
        public static string CarEvasErrorLineType() => nameof(CarEvasErrorLineType);
        public static string CarEvasErrorTime() => nameof(CarEvasErrorTime);
    }
}

namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class RP
    {
        // r927DRZT: its hidden template.
        public static byte[] s002 => null;
    }
}
