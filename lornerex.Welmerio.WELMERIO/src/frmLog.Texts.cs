// Holder of the texts that frmLog hides: each member returns only its own name (nothing is decoded).
namespace lornerex.Welmerio.Consts
{
    internal static class TGL
    {
        internal static class bLOG
        {
            internal static string STR_USER => nameof(STR_USER);
            internal static string DT_DATE => nameof(DT_DATE);
        }

        internal static class LNG
        {
            internal static string _153_103 => nameof(_153_103);
            internal static string _153_114 => nameof(_153_114);
            internal static string _153_880 => nameof(_153_880);
            internal static string _5_48 => nameof(_5_48);
            internal static string _6_48 => nameof(_6_48);
        }
    }
}

namespace lornerex.Welmerio.WELMERIO
{
    internal static class TGL
    {
        internal static string _152_282 => nameof(_152_282);
        internal static string _152_283 => nameof(_152_283);
    }
}
