// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Langs
{
    public static class bbCommonDictionary
    {
        public static string bbEngRus => nameof(bbEngRus);
        public static string bbActive => nameof(bbActive);
    }
}
