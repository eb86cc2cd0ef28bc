using System.Drawing;

// Button images of frmFastIISkupiny that the first commit's resources do not hold: each is null (the buttons show their text).
namespace lornerex.Welmerio.WELMERIO.FastII
{
    internal static class Resources
    {
        internal static class bbIcon
        {
            internal static Image bbColoredIcon_NewRed => null;
            internal static Image bbColoredIcon_Delete => null;
            internal static Image bbColoredIcon_Refresh => null;
        }
    }
}
