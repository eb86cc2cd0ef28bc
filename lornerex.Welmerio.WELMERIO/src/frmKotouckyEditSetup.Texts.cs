// Holder of the texts that frmKotouckyEditSetup hides (formats, messages): each member returns only its own name.
namespace lornerex.Welmerio.WELMERIO
{
    internal static class Lng
    {
        internal static string f0 => nameof(f0);
        internal static string f0_0 => nameof(f0_0);
        internal static string h121 => nameof(h121);
        internal static string h815 => nameof(h815);
        internal static string h816 => nameof(h816);
    }
}
