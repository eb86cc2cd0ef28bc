using System.Drawing;

namespace lornerex.Libs.Ctrls
{
    /// <summary>
    /// Images of the TreeList group rows. The first commit carries no image resources, so both are
    /// null (TreeList.PaintImage draws nothing for null).
    /// </summary>
    internal static class Resources
    {
        internal static Image opened => null;
        internal static Image closed => null;
    }
}
