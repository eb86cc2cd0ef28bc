// Holder of the texts that frmDataKeKontrole hides: each member returns only its own name (nothing is decoded).
namespace lornerex.Welmerio.WELMERIO
{
    internal static class bbConst
    {
        internal static string cEmpty => nameof(cEmpty);
    }
}
