// Template of r945DataLoadCar (the first commit holds no resources; a hidden resource returns null).
namespace lornerex.Welmerio.Reports.Properties
{
    internal static partial class Resources
    {
        public static byte[] r945DataLoadCar_template => null;
    }
}
