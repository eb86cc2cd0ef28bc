// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class LocErr
    {
        public static string MEG_11 => nameof(MEG_11);
        public static string MEG_13 => nameof(MEG_13);
    }
}
