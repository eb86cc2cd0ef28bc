// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class R
    {
        public static string COMM_DATA_ERROR_NETOUT => nameof(COMM_DATA_ERROR_NETOUT);
        public static string NL => nameof(NL);
        public static string TRANSLATIONS => nameof(TRANSLATIONS);
        public static string UNKNOWN => nameof(UNKNOWN);
        public static string USER_AGENT => nameof(USER_AGENT);
    }
}
