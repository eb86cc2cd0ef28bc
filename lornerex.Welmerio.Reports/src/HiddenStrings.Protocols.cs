// Hidden holders named by the POL/ADR/protocol reports: each text returns its own name,
// each hidden image, template or document returns null.

// (global namespace)
internal static partial class valX
{
    public const string prostnadpceteneurkact = nameof(prostnadpceteneurkact);
}

internal static partial class RbGenereatePodezrelyReport
{
    internal static partial class r1065POL
    {
        public static byte[] ResourceInstance() => null;
    }
    internal static partial class ReportIcons
    {
        public static System.Drawing.Image Image() => null;
    }
}

namespace Reports
{
    internal static partial class Resource
    {
        public static byte[] r1021EVVINIA => null;
    }
    internal static partial class Icon1024
    {
        public static System.Drawing.Image icon => null;
    }
    internal static partial class REPLNGCZ
    {
        public const string UNKerr = nameof(UNKerr);
    }
}

namespace Reports.Properties
{
    internal static partial class Resources
    {
        // r968 reads this one resource both as its template and as its icon.
        public static HiddenResource BUSSREP_968_OZNAMENITSK => null;
    }

    /// <summary>A hidden resource read as a template (byte[]) and as an image: null either way.</summary>
    internal sealed class HiddenResource
    {
        public static implicit operator byte[](HiddenResource r) => null;
        public static implicit operator System.Drawing.Image(HiddenResource r) => null;
    }
}

namespace Main.Resources
{
    internal static partial class r962UNKact
    {
        public const string chk392cx = nameof(chk392cx);
    }
}

namespace lornerex.Welmerio
{
    internal static partial class rNvy
    {
        public const string GwksNovelli = nameof(GwksNovelli);
    }
}

namespace lornerex.Welmerio.Reports.Resx.Properties
{
    internal static partial class Resources
    {
        public static System.Drawing.Image report_rp926 => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    partial class rXXX
    {
        // r927 and r928 read makeVal as a holder of texts.
        public static partial class makeVal
        {
            public const string str_1_YES = nameof(str_1_YES);
            public const string str_2_BLANK_2 = nameof(str_2_BLANK_2);
            public const string str_3_DF_D = nameof(str_3_DF_D);
            public const string str_4_DF_T = nameof(str_4_DF_T);
        }
    }
}

namespace lornerex.Welmerio.Reports
{
    // r966 (and r967) name the work group and the driver-state combo texts on the namespace
    // Welmerio, where no holder can stand; r966 reads them from its holder target.
    internal static partial class target
    {
        public const string ENUM_DRIVERS_STATE = nameof(ENUM_DRIVERS_STATE);
        public const string ENUM_DRIVERS_STATE_VALUE = nameof(ENUM_DRIVERS_STATE_VALUE);
        public const string GRP_STRAZMISTR = nameof(GRP_STRAZMISTR);
    }
    internal static partial class Uzivatel
    {
        public const string CELE_JMENO = nameof(CELE_JMENO);
        public const string TEL = nameof(TEL);
    }
}

namespace lornerex.Welmerio.Reports
{
    partial class Fmt
    {
        public const string Text = nameof(Text);
    }
    internal static partial class REPPOL
    {
        public const string FIRM = nameof(FIRM);
        public const string KONTROLAMISTO = nameof(KONTROLAMISTO);
        public const string KRDC = nameof(KRDC);
        public const string KRDC02 = nameof(KRDC02);
        public const string KRDCPRIVES = nameof(KRDCPRIVES);
        public const string KRDCVOZIDLO = nameof(KRDCVOZIDLO);
    }
    internal static partial class REPUSER
    {
        public const string ADRESAUZIVATEL = nameof(ADRESAUZIVATEL);
    }
}
