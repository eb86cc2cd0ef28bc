// Codes the document forms compare with (hidden in the first commit): each is only its own name.
namespace lornerex.Welmerio.ENUM
{
    public static class BBENUM_DOKLAD
    {
        public const string TypSvozUzivatel = nameof(TypSvozUzivatel);
        public const string TypSvozDoTerminalu = nameof(TypSvozDoTerminalu);
    }
}
