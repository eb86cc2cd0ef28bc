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
