// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class LocTRAN
    {
        public static string LANG_CODE_FROM => nameof(LANG_CODE_FROM);
        public static string SEP_KEY => nameof(SEP_KEY);
    }
}
