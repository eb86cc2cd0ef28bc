using System.Drawing;

// r017, r018 and r019: templates and icons are hidden resources (null); InfoText is hidden text.
namespace ReportKit
{
    internal static class Templates
    {
        public static byte[] AllPD() => null;
        public static byte[] AllPDNight() => null;
        public static byte[] PlanPraceRid() => null;
    }

    internal static class Icons
    {
        public static Image Header() => null;
        public static Image DriverGroup() => null;
    }

    internal static class PDCalc
    {
        public static bool IsActive() => default;
        public static string InfoText() => nameof(InfoText);
    }
}
