// Resource class of the group objects (its .resx is not in the first commit): the text returns its own name.
namespace lornerex.Welmerio.Resources
{
    internal static class cz
    {
        internal static string SKUPINA => nameof(SKUPINA);
    }
}
