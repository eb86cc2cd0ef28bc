// Hidden-string holder of obj_normy.cs: each member returns only its own name (nameof).
namespace language
{
    /// <summary>
    /// Each method returns a compile-time constant equal to its own identifier. Calls never
    /// allocate or fail, and renaming a method also changes the text it returns. For example,
    /// renaming CAS to Cas makes it return "Cas".
    /// </summary>
    internal static class cz
    {
        public static string AdministratorskaPrava() => nameof(AdministratorskaPrava);
        public static string CAS() => nameof(CAS);
        public static string CASOVE_PASMO() => nameof(CASOVE_PASMO);
        public static string EXPORTMARK() => nameof(EXPORTMARK);
        public static string ID_KONTROLA() => nameof(ID_KONTROLA);
        public static string ID_RIDICI() => nameof(ID_RIDICI);
        public static string KOD_NORMY() => nameof(KOD_NORMY);
        public static string NORMY_RIDICU() => nameof(NORMY_RIDICU);
        public static string OchranaOsobnichUdaju() => nameof(OchranaOsobnichUdaju);
        public static string PovoleniEditaceDigitalnichDat() => nameof(PovoleniEditaceDigitalnichDat);
        public static string PovoleniEditaceDokladu() => nameof(PovoleniEditaceDokladu);
        public static string PovoleniEditaceFirem() => nameof(PovoleniEditaceFirem);
        public static string PovoleniEditaceKotoucku() => nameof(PovoleniEditaceKotoucku);
        public static string PovoleniEditaceRidicu() => nameof(PovoleniEditaceRidicu);
        public static string PovoleniEditaceSvatku() => nameof(PovoleniEditaceSvatku);
        public static string PovoleniEditaceVozidel() => nameof(PovoleniEditaceVozidel);
        public static string PravoNaVsechnaVozidla() => nameof(PravoNaVsechnaVozidla);
        public static string PravoNaVsechnyRidice() => nameof(PravoNaVsechnyRidice);
        public static string PravoPorizovatKontroly() => nameof(PravoPorizovatKontroly);
        public static string ProhlizeniKontrolStrediska() => nameof(ProhlizeniKontrolStrediska);
        public static string ProhlizeniVsechKontrol() => nameof(ProhlizeniVsechKontrol);
        public static string SKUPINA() => nameof(SKUPINA);
        public static string SKUPINA_NOREM() => nameof(SKUPINA_NOREM);
        /// <summary>
        /// This returns the word "Separator" itself, not any separator character, so code that
        /// splits or joins with it uses that whole word.
        /// </summary>
        public static string Separator() => nameof(Separator);
        public static string SkupinaMain() => nameof(SkupinaMain);
        public static string SkupinaOut() => nameof(SkupinaOut);
        /// <summary>
        /// Like every member here, this returns its name, "UnknownNormaGroup", not a message text.
        /// </summary>
        public static string UnknownNormaGroup() => nameof(UnknownNormaGroup);
        public static string UnknownTimeZone() => nameof(UnknownTimeZone);
        public static string WebPravoAdministraceWebu() => nameof(WebPravoAdministraceWebu);
        public static string WebPravoKontrolovatFiremniData() => nameof(WebPravoKontrolovatFiremniData);
        public static string WebPravoUkladatFiremniData() => nameof(WebPravoUkladatFiremniData);
        public static string ZakazEditaceDigitalnichDat() => nameof(ZakazEditaceDigitalnichDat);
        public static string ZakazEditaceDokladu() => nameof(ZakazEditaceDokladu);
        public static string ZakazEditaceFirem() => nameof(ZakazEditaceFirem);
        public static string ZakazEditaceKotoucku() => nameof(ZakazEditaceKotoucku);
        public static string ZakazEditaceRidicu() => nameof(ZakazEditaceRidicu);
        public static string ZakazEditaceSvatku() => nameof(ZakazEditaceSvatku);
        public static string ZakazEditaceVozidel() => nameof(ZakazEditaceVozidel);
        public static string ZakazUpravyAPorizovaniDat() => nameof(ZakazUpravyAPorizovaniDat);
        /// <summary>
        /// These short identifiers are returned unchanged, so _() gives "_" and _m() gives "_m".
        /// </summary>
        public static string _() => nameof(_);
        public static string _0() => nameof(_0);
        public static string _2() => nameof(_2);
        public static string _m() => nameof(_m);
    }
}
