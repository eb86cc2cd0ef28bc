/*
 * Collects the string codes the norms use as item types and part names, plus a helper that turns
 * AXT_CAST members into codes. Most codes are made with nameof, so each value is exactly its field
 * name, and renaming a field changes the stored code. The first four activity codes of
 * n_561_2017_TYP instead reuse the codes of AetrItem and AetrAnalyzer.
 */
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    // Item type codes the norms write into and read from their result items. Each code is its own
    // name; the activities of the records are the AetrItem / AetrAnalyzer codes.

    /// <summary>Activities as the 561/2017 norm names them.</summary>
    public static class n_561_2017_TYP
    {
        /// <summary>
        /// These four are aliases that compare equal to the record codes, so items typed by the
        /// records match them directly.
        /// </summary>
        public static readonly string n_561_2017_ZAVAZEK = AetrItem.JIZ;
        public static readonly string n_561_2017_ODPOCINEK = AetrAnalyzer.TYP_PAU;
        public static readonly string n_561_2017_NAKLADKA = AetrAnalyzer.TYP_PRA;
        public static readonly string n_561_2017_CEKANI = AetrAnalyzer.TYP_SLU;
        /// <summary>
        /// These two have no record code of their own.
        /// </summary>
        public static readonly string n_561_2017_PREPRAVA_BEZ_RIZENI = nameof(n_561_2017_PREPRAVA_BEZ_RIZENI);
        public static readonly string n_561_2017_SACHOVANI = nameof(n_561_2017_SACHOVANI);
    }

    public static class AetrConsts
    {
        public static readonly string HOUR_START = nameof(HOUR_START);
        public static readonly string HOUR_END = nameof(HOUR_END);
        public static readonly string HOUR_END_TWOYEAR = nameof(HOUR_END_TWOYEAR);
        public static readonly string BE_BREAK = nameof(BE_BREAK);
        public static readonly string TR_BREAK = nameof(TR_BREAK);
        public static readonly string Odstavec1 = nameof(Odstavec1);
        public static readonly string Odstavec3 = nameof(Odstavec3);
        public static readonly string Odstavec4 = nameof(Odstavec4);
    }

    public static class AetrPolozkyTyp
    {
        public static readonly string PRACE = nameof(PRACE);
        public static readonly string OSADKA = nameof(OSADKA);
        public static readonly string PRESTAVKA = nameof(PRESTAVKA);
        public static readonly string ODPOCINEK = nameof(ODPOCINEK);
        public static readonly string KONEC = nameof(KONEC);
        public static readonly string PREJEZD = nameof(PREJEZD);
    }

    public static class AetrItemTypy
    {
        /// <summary>
        /// Mixed-case names stay as written, so Praxe is "Praxe" and not upper case.
        /// </summary>
        public static readonly string Praxe = nameof(Praxe);
        public static readonly string Prestavka = nameof(Prestavka);
        public static readonly string Dod = nameof(Dod);
        public static readonly string Cekani = nameof(Cekani);
        public static readonly string PauzaOdkladu = nameof(PauzaOdkladu);
        public static readonly string PauzaZPouzitelnosti = nameof(PauzaZPouzitelnosti);
    }

    /// <summary>
    /// Member names double as codes through Cast, so renaming a member changes the code it yields.
    /// </summary>
    public enum AXT_CAST
    {
        KALEND_NAHRADA,
        KONEC_KALEND_NAHRADA,
        ODPOCINEK,
        SAMOSTATNE_NEBO_VEDOUCI_PRACE,
        VYKON_PRACE
    }

    public static class AXT_CASTExtensions
    {
        /// <summary>The item type code of the part.</summary>
        public static string Cast(this AXT_CAST cast)
        {
            // Gives the member's name, so ODPOCINEK gives "ODPOCINEK". A value with no named
            // member gives its number as text.
            return cast.ToString();
        }
    }
}
