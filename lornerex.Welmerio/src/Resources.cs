using System.Drawing;

// Texts and images the first commit's resource files do not hold: a text is only its own name, an
// image is null.
namespace lornerex.Welmerio.Resources
{
    internal static class cz
    {
        internal static string SKUPINA => nameof(SKUPINA);
    }
}

namespace lornerex.Welmerio.Objects
{
    internal static class Resources
    {
        internal static string strSpace => " ";
        internal static Image logo16 => null;
        internal static Image logo_karta => null;
        internal static Image logo_vozidlo => null;
        internal static Image logo_runee => null;
        internal static Image elements => null;
        internal static Image skull => null;
    }
}
