using System.Drawing;

namespace lornerex.Welmerio.AetrIII
{
    /// <summary>Images of the messages (their resource file is not in the first commit): none is held, each is null.</summary>
    internal static class Resources
    {
        internal static Image TMA_E => null;
        internal static Image TMA_EE => null;
        internal static Image TMA_I => null;
        internal static Image TMA_W => null;
        internal static Image TMA_WW => null;
        internal static Image TMA_unknown => null;
        internal static Image TMA_manualrest_sanction => null;
        internal static Image PRINTABLE_yes => null;
        internal static Image PRINTABLE_no => null;
    }
}
