// Hidden-string holders named by the upper-numbered reports (r5xx-r10xx) and missing elsewhere.
// Each member returns only its own name; a hidden resource returns null.

namespace lornerex.Welmerio.Global
{
    internal static partial class Resources
    {
        public static byte[] r937NNKacts() => null;
        public static byte[] r938BAILInfo() => null;
    }
}

namespace lornerex.Welmerio.Ini
{
    internal static partial class milaBexBackupMonitorIni
    {
        public static string HELP_BUV => nameof(HELP_BUV);
    }
}

internal static partial class self
{
    internal static partial class LNG
    {
    }

    internal static partial class ICO3
    {
        public static System.Drawing.Image esipscol => null;
    }
}

namespace 춧
{
    internal static partial class 춌
    {
        public static System.Drawing.Image coview => null;
        public static System.Drawing.Image 춆() => null;
        public static System.Drawing.Image 축() => null;
        public static System.Drawing.Image 춣() => null;
        public static System.Drawing.Image 춤() => null;
        public static System.Drawing.Image 춳() => null;
        public static System.Drawing.Image 춴() => null;
        public static System.Drawing.Image 춶() => null;
        public static System.Drawing.Image 춻() => null;
        public static System.Drawing.Image 춽() => null;
        public static System.Drawing.Image 췆() => null;
        public static System.Drawing.Image 췇() => null;
        public static System.Drawing.Image 췊() => null;
        public static System.Drawing.Image 췌() => null;
        public static System.Drawing.Image 췎() => null;
        public static System.Drawing.Image 췔() => null;
        public static System.Drawing.Image 췡() => null;
        public static System.Drawing.Image 췭() => null;
        public static System.Drawing.Image 췰() => null;
        public static System.Drawing.Image 췱() => null;
        public static System.Drawing.Image 췽() => null;
    }
}

namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class Report
    {
        public static byte[] r816CarsUseCardDetail => null;
        public static byte[] r817VUseCardForeign => null;
    }
}

namespace lornerex.Welmerio
{
    internal static partial class Tepmlates
    {
        public static byte[] r812CarsDriveNoCard() => null;
        public static byte[] r813CarsFaults() => null;
    }
}

namespace lornerex.Welmerio.Properties
{
    internal static partial class Resources
    {
        public static System.Drawing.Image I025 => null;
        public static System.Drawing.Image root => null;
    }
}

namespace Welmerio.Reports
{
    internal static partial class Report1030
    {
        public static byte[] Report => null;
    }
}
