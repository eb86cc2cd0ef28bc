using System.Drawing;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Expand/collapse images of FastIITreeList group rows. The code named the images of the
    /// lornerex.Welmerio assembly, which this base library cannot reference, and the first commit
    /// has no image resources: both are blank 16x16 placeholders.
    /// </summary>
    internal static class FastIIGroupImages
    {
        internal static readonly Image down = new Bitmap(16, 16);
        internal static readonly Image right = new Bitmap(16, 16);
    }
}
