namespace lornerex.Welmerio.Reports
{
    // rCalc (r012, r401): hidden text.
    internal static class rCalc
    {
        public static string Version() => nameof(Version);
        public static string CerPO() => nameof(CerPO);
    }

    // r810DriversNoData: document type codes it leaves out (hidden text).
    internal static class bbDokladDataTyp
    {
        public const string At = nameof(At);
        public const string Vt = nameof(Vt);
        public const string Ne = nameof(Ne);
    }

    // r810DriversNoData: the key and value of its "first run" mark (hidden text).
    public partial class r810DriversNoData
    {
        static class bbStorage
        {
            public const string Checked = nameof(Checked);
            public const string True = nameof(True);
        }
    }

    // frmReportConfig: the default extension of the dial program (hidden text).
    internal static class aAIPCa
    {
        public const string EXTN_EXE = nameof(EXTN_EXE);
    }
}

namespace a
{
    // frmReportConfig: names of its tab pages, which the reports pass to rXXX.XSet (hidden text).
    internal static partial class bm
    {
        public static string 춫춒() => nameof(춫춒);
        public static string 춫춝() => nameof(춫춝);
        public static string 춫춢() => nameof(춫춢);
        public static string 춫춸() => nameof(춫춸);
        public static string 춫췈() => nameof(춫췈);
        public static string 춫췙() => nameof(춫췙);
        public static string 춫췣() => nameof(춫췣);
        public static string 춫췩() => nameof(춫췩);
        public static string 춫췺() => nameof(춫췺);
        public static string 춫췼() => nameof(춫췼);
    }
}

namespace lornerex.Properties
{
    // R1052OZNPRSTTSK: its template and icon (hidden resources).
    internal static partial class Resources
    {
        public static byte[] r1052OZNPRSTTSK => null;
        public static System.Drawing.Image pcr => null;
    }
}

namespace Resource
{
    // r984DRZN13, r985WeightS: their templates and icon (hidden resources).
    internal static partial class Resource
    {
        public static byte[] r984_DRZN_13 => null;
        public static byte[] r985_Weight_13 => null;
    }

    internal static partial class PIC
    {
        public static System.Drawing.Image mat_r984() => null;
    }
}
