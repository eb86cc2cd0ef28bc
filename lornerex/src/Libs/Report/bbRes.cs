// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Libs.Report
{
    public static class bbRes
    {
        public static string tCantAddPageToBlock => nameof(tCantAddPageToBlock);
        public static string tDocument => nameof(tDocument);
    }
}
