// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App.Web
{
    public static class bbTag
    {
        public static class Result
        {
            public static string bbHttpAPIErr_BadResponse => nameof(bbHttpAPIErr_BadResponse);
            public static string bbHttpAPIErr_EmptyHttpResponse => nameof(bbHttpAPIErr_EmptyHttpResponse);
            public static string bbHttpAPIErr_NullResponse => nameof(bbHttpAPIErr_NullResponse);
        }
    }
}
