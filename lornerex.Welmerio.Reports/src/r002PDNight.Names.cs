/*
 * Gives r002PDNight three private static text getters, each returning its own method name through
 * nameof, plus a report template property that always returns null.
 */
namespace lornerex.Welmerio.Reports
{
    // r002's hidden texts and its hidden template (null).
    public partial class r002PDNight
    {
        private static class Licences
        {
            public static string HeadBoxVersion() => nameof(HeadBoxVersion);
            public static string SPECIALPARKING() => nameof(SPECIALPARKING);
            public static string CelkemDnu() => nameof(CelkemDnu);
        }

        private static class Reports
        {
            public static byte[] Report002 => null;
        }
    }
}
