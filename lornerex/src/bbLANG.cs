// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex
{
    /// <summary>
    /// These are properties, not methods, so callers read them without parentheses, unlike bbLoc.
    /// Each getter returns nameof of itself, a compile-time constant, so the text is fixed by the
    /// identifier's spelling. Renaming a member changes the string callers receive, and no two
    /// members return the same text.
    /// </summary>
    public static class bbLANG
    {
        public static string Error0110_COMMUN_ERROR => nameof(Error0110_COMMUN_ERROR);
        public static string Error0128_THERE_IS_NO_PROPERTY => nameof(Error0128_THERE_IS_NO_PROPERTY);
        public static string Error0132_IS_NOT_EXISTENT_OF_TYPE_ => nameof(Error0132_IS_NOT_EXISTENT_OF_TYPE_);
        public static string Error0133_PROPERTY => nameof(Error0133_PROPERTY);
        public static string Error0152_COULD_NOT_CREATE_ENVIRONMENT => nameof(Error0152_COULD_NOT_CREATE_ENVIRONMENT);
        public static string Error0160_NO_LOCATION_SOURCE => nameof(Error0160_NO_LOCATION_SOURCE);
        public static string Error_JAPI_CALL_FAILED => nameof(Error_JAPI_CALL_FAILED);
        public static string Str0038_UNKNOWN_COMM_ERROR => nameof(Str0038_UNKNOWN_COMM_ERROR);
        public static string Str_JAPI_CONTENT_TYPE => nameof(Str_JAPI_CONTENT_TYPE);
        public static string Str_JAPI_ERROR_DETAILS => nameof(Str_JAPI_ERROR_DETAILS);
        /// <summary>
        /// Trailing underscores and letter case are part of the returned text, so str0007_ACCURACY_
        /// differs from the same name without its final underscore.
        /// </summary>
        public static string str0007_ACCURACY_ => nameof(str0007_ACCURACY_);
        public static string str0008_TIME_ => nameof(str0008_TIME_);
        public static string str0009_ALTITUDE_ => nameof(str0009_ALTITUDE_);
        public static string str0010_NumberFormat6 => nameof(str0010_NumberFormat6);
        public static string str0014_BEARING_ => nameof(str0014_BEARING_);
        public static string str0015_SPEED_ => nameof(str0015_SPEED_);
        public static string str0016_COORDIN_ => nameof(str0016_COORDIN_);
        public static string str0110_NumberFormat12 => nameof(str0110_NumberFormat12);
        public static string str0111_NumberFormat8 => nameof(str0111_NumberFormat8);
    }
}
