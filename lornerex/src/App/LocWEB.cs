// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class LocWEB
    {
        public static string PROCESSING_TRANS => nameof(PROCESSING_TRANS);
    }
}
