// Template of r943CardPlace (the first commit holds no resources; a hidden resource returns null).
namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class Resources
    {
        public static byte[] r943CardPlace_template => null;
    }
}
