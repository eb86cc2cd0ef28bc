namespace lornerex.Welmerio.Reports.My.Resources
{
    // Hidden resources of r008Kotoucek, r009EvidRid, r010EvidAktivRid (templates and images): returned as null.
    internal static partial class Resources
    {
        public static byte[] rep008 => null;
        public static byte[] rep009 => null;
        public static byte[] rep010 => null;
        public static System.Drawing.Image absence => null;
        public static System.Drawing.Image pro64 => null;
    }
}
