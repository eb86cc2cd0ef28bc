namespace lornerex.Welmerio.Reports.My.Resources
{
    // Hidden resources of r008Kotoucek (template and image): returned as null.
    internal static partial class Resources
    {
        public static byte[] rep008 => null;
        public static System.Drawing.Image pro64 => null;
    }
}
