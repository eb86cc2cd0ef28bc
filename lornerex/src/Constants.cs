// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex
{
    /// <summary>
    /// Every member is a static property, so each read runs its getter again. The nameof members
    /// return text fixed when the code is compiled, so repeated reads compare equal.
    /// </summary>
    public static class Constants
    {
        public static string ADMIN_LEMAIL => nameof(ADMIN_LEMAIL);
        public static string EXPORT_EXPORTED => nameof(EXPORT_EXPORTED);
        public static string EXPORT_NOT_EXPORTED => nameof(EXPORT_NOT_EXPORTED);
        public static string FIELD_CAS => nameof(FIELD_CAS);
        public static string FIELD_COOKIE_GUID => nameof(FIELD_COOKIE_GUID);
        public static string FIELD_EMAIL => nameof(FIELD_EMAIL);
        public static string FIELD_EXPORTMARK => nameof(FIELD_EXPORTMARK);
        public static string FIELD_KOD => nameof(FIELD_KOD);
        /// <summary>
        /// Each SBSQL_ property returns exactly its own name. For example, SBSQL_SUM_LBRAC returns
        /// those fifteen characters.
        /// </summary>
        public static string SBSQL_AVG_LBRAC => nameof(SBSQL_AVG_LBRAC);
        public static string SBSQL_COUNT_LBRAC_1_RBRAC => nameof(SBSQL_COUNT_LBRAC_1_RBRAC);
        public static string SBSQL_MAX_LBRAC => nameof(SBSQL_MAX_LBRAC);
        public static string SBSQL_MIN_LBRAC => nameof(SBSQL_MIN_LBRAC);
        public static string SBSQL_SUM_LBRAC => nameof(SBSQL_SUM_LBRAC);
        public static string SBSQL_UPPER_LBRAC => nameof(SBSQL_UPPER_LBRAC);
        public static string STR_2APOSTROPHES => nameof(STR_2APOSTROPHES);
        public static string STR_APOSTROPHE => nameof(STR_APOSTROPHE);
        public static string STR_AS => nameof(STR_AS);
        public static string STR_ASC => nameof(STR_ASC);
        public static string STR_COMMA => nameof(STR_COMMA);
        public static string STR_COMMA_SPLIT => nameof(STR_COMMA_SPLIT);
        public static string STR_DESC => nameof(STR_DESC);
        public static string STR_DOT => nameof(STR_DOT);
        public static string STR_EMAIL_ADDRESS => nameof(STR_EMAIL_ADDRESS);
        public static string STR_EMAIL_ADDRESS_IS_EMPTY => nameof(STR_EMAIL_ADDRESS_IS_EMPTY);
        public static string STR_EMPTY => "";
        public static string STR_INCORRECT_USERNAME_OR_PASSWORD => nameof(STR_INCORRECT_USERNAME_OR_PASSWORD);
        public static string STR_IS_ALREADY_TAKEN => nameof(STR_IS_ALREADY_TAKEN);
        public static string STR_LBRAC => nameof(STR_LBRAC);
        public static string STR_LJOIN => nameof(STR_LJOIN);
        public static string STR_RBRAC => nameof(STR_RBRAC);
        /// <summary>
        /// TrueFalse builds a new two-element array on every read, so a caller that changes its
        /// copy does not affect later reads. Both elements hold the text TrueFalse.
        /// </summary>
        public static string[] TrueFalse => new[] { nameof(TrueFalse), nameof(TrueFalse) };
        /// <summary>
        /// cSpace returns one space character and STR_EMPTY a zero-length string. These two and
        /// TrueFalse are the only members here whose value is not their own name.
        /// </summary>
        public static string cSpace => " ";
    }
}
