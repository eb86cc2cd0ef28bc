// Holder of the texts that frmDataKeKontrole hides (nothing is decoded): cEmpty is, as its name says, the empty string.
namespace lornerex.Welmerio.WELMERIO
{
    internal static class bbConst
    {
        internal static string cEmpty => "";
    }
}
