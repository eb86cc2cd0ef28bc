using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    // The second line of the wait window with its position between min and max (r042, r158), as
    // TG_WAIT.Log has it for the first line.
    internal static class TG_WAITExt
    {
        public static void Log2(this TG_WAIT wait, string text, double min, double max, double position)
            => wait.Log2(text, max > min ? (position - min) / (max - min) * 100 : 100);
    }
}
