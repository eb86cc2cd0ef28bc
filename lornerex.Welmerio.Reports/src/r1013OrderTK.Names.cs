// Hidden names r1013OrderTK reads on its own class (the first commit holds none of them):
// each text returns its own name; a template or image is a hidden resource and returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1013OrderTK
    {
        /// <summary>
        /// No modifier is given, so this nested class is private, and its cs_CZ constant is
        /// reachable only from within r1013OrderTK.
        /// </summary>
        static class lang
        {
            public const string cs_CZ = nameof(cs_CZ);
        }
        /// <summary>
        /// Every constant here equals its identifier. For example, DATE_FORMAT is the text
        /// "DATE_FORMAT", not a format pattern. Since these are const, callers compile the value in
        /// and need rebuilding after a rename.
        /// </summary>
        public const string ADD_USR_FULL_NAME = nameof(ADD_USR_FULL_NAME);
        public const string ADRESA = nameof(ADRESA);
        public const string B = nameof(B);
        public const string CAS = nameof(CAS);
        public const string CHECKBOX = nameof(CHECKBOX);
        public const string DATE_FORMAT = nameof(DATE_FORMAT);
        public const string DATE_FORMAT_TIME_SHIFT = nameof(DATE_FORMAT_TIME_SHIFT);
        public const string DATE_RIDIC = nameof(DATE_RIDIC);
        public const string DATUM_CAS_RESENI = nameof(DATUM_CAS_RESENI);
        public const string DATUM_CAS_RESENI_INDIKATOR = nameof(DATUM_CAS_RESENI_INDIKATOR);
        public const string DATUM_NAROZENI = nameof(DATUM_NAROZENI);
        public const string DELETE_USR_FULL_NAME = nameof(DELETE_USR_FULL_NAME);
        public const string MENO = nameof(MENO);
        public const string MISTO_CONTROLU = nameof(MISTO_CONTROLU);
        public const string NAME_COMPLEX = nameof(NAME_COMPLEX);
        /// <summary>
        /// NOW is only the text "NOW" and carries no time value.
        /// </summary>
        public const string NOW = nameof(NOW);
        public const string PRIJMENI = nameof(PRIJMENI);
        public const string REDITEL = nameof(REDITEL);
        public const string REMOVE_USR_FULL_NAME = nameof(REMOVE_USR_FULL_NAME);
        public const string RIDIC_COUNT = nameof(RIDIC_COUNT);
        public const string RISIC_TK = nameof(RISIC_TK);
        public const string SPZ = nameof(SPZ);
        public const string STR_DATE_TIME_RESENI = nameof(STR_DATE_TIME_RESENI);
        /// <summary>
        /// A read-only static property that yields null on every access, unlike the string
        /// constants around it.
        /// </summary>
        public static byte[] Temp => null;
        public const string VALUE = nameof(VALUE);
        public const string VOZIDLO_SPZ = nameof(VOZIDLO_SPZ);
        public const string VOZIDLO_ZNAK_TYP = nameof(VOZIDLO_ZNAK_TYP);
    }
}
