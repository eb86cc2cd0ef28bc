using System.Drawing;

// Plan icons frmPlanovaniVozidel draws that the first commit's resources do not hold: blank 16x16 placeholders.
namespace lornerex.Welmerio.WELMERIO.Properties
{
    internal static class Resources
    {
        internal static readonly Image hideinfoplan = new Bitmap(16, 16);
        internal static readonly Image hidewarnplan = new Bitmap(16, 16);
    }
}
