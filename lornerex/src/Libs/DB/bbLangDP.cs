// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Libs.DB
{
    public static class bbLangDP
    {
        public static string DP(params object[] args) => nameof(DP);
    }
}
