// Hidden names r1011ORVNEOD reads on its own class (the first commit holds none of them):
// each text returns its own name; a template or image is a hidden resource and returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1011ORVNEOD
    {
        /// <summary>
        /// Has no access modifier, so it is private to r1011ORVNEOD, and its cs_CZ is visible only
        /// inside this class's partial parts.
        /// </summary>
        static class lang
        {
            /// <summary>
            /// nameof keeps the underscore, so the value is exactly "cs_CZ".
            /// </summary>
            public const string cs_CZ = nameof(cs_CZ);
        }
        /// <summary>
        /// Each constant's value is its own identifier, so ADD_USR3 holds "ADD_USR3". Renaming one
        /// changes the string that every lookup uses. Because these are const, the value is
        /// compiled into each caller, and a caller must be rebuilt to see a change.
        /// </summary>
        public const string ADD_USR3 = nameof(ADD_USR3);
        public const string ADRESA = nameof(ADRESA);
        public const string ADR_MU = nameof(ADR_MU);
        public const string ADR_PROVOZOVATELE = nameof(ADR_PROVOZOVATELE);
        /// <summary>
        /// The single letter gives the value "B". Here it is a string constant, not a byte array.
        /// </summary>
        public const string B = nameof(B);
        public const string CHECKBOX = nameof(CHECKBOX);
        public const string CHECKEND = nameof(CHECKEND);
        public const string CHECKEND_ISDATE = nameof(CHECKEND_ISDATE);
        public const string CISLOVIN = nameof(CISLOVIN);
        public const string DATNAROZ = nameof(DATNAROZ);
        public const string DO_ORGANIZACE = nameof(DO_ORGANIZACE);
        public const string DO_VNE = nameof(DO_VNE);
        public const string INIT_TEXT = nameof(INIT_TEXT);
        public const string KONTROLNIH = nameof(KONTROLNIH);
        public const string KRIZOVE_POJISTENI_DO = nameof(KRIZOVE_POJISTENI_DO);
        public const string KRIZOVE_POJISTENI_JINE = nameof(KRIZOVE_POJISTENI_JINE);
        public const string NEOVERENEPODPISU = nameof(NEOVERENEPODPISU);
        public const string OBYCAJNE_POJISTENI = nameof(OBYCAJNE_POJISTENI);
        /// <summary>
        /// The value is "OBYCAJNE_POJISTENI_text" with its lowercase suffix, so it is a different
        /// key from OBYCAJNE_POJISTENI above.
        /// </summary>
        public const string OBYCAJNE_POJISTENI_text = nameof(OBYCAJNE_POJISTENI_text);
        public const string OPAKOVANE_POJISTENI = nameof(OPAKOVANE_POJISTENI);
        public const string OVERENEPODPISU = nameof(OVERENEPODPISU);
        public const string POMOC = nameof(POMOC);
        public const string POMOC_INTERVAL = nameof(POMOC_INTERVAL);
        public const string POMOC_USR3 = nameof(POMOC_USR3);
        public const string POMOC_UZIV_INTERVAL = nameof(POMOC_UZIV_INTERVAL);
        public const string POMOC_ZACATEK_ABACH = nameof(POMOC_ZACATEK_ABACH);
        public const string PRVNI_POJISTENI = nameof(PRVNI_POJISTENI);
        public const string REMOVE_USR3 = nameof(REMOVE_USR3);
        public const string RODNECISLO = nameof(RODNECISLO);
        /// <summary>
        /// This is a property, not a constant. Every read returns null, so code that reads Temp
        /// gets no bytes and must accept a null array.
        /// </summary>
        public static byte[] Temp => null;
        public const string USR1 = nameof(USR1);
        public const string USR2 = nameof(USR2);
        public const string USR3 = nameof(USR3);
        public const string USR_FULLNAME = nameof(USR_FULLNAME);
        public const string VALUE = nameof(VALUE);
        public const string VLSTJMENO = nameof(VLSTJMENO);
        public const string VLSTSLINI = nameof(VLSTSLINI);
        public const string VLSTSPZ = nameof(VLSTSPZ);
        public const string VYDAVA_POJISTENI = nameof(VYDAVA_POJISTENI);
        public const string ZASTUPCI = nameof(ZASTUPCI);
        public const string ZASTUPEN = nameof(ZASTUPEN);
    }
}
