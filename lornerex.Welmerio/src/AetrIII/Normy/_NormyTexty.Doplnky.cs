/*
 * Adds members to partial text classes of the norms. Most members return only their own bare name
 * through nameof, with no class prefix. A few instead return an activity code from AetrItem or
 * AetrAnalyzer, so that text and code compare equal.
 */
using lornerex.Welmerio.AetrIII.Core;

// Members of the norms' text classes that the first commit names but does not hold. Texts return
// only their own name (nameof); the activity codes are the AetrAnalyzer codes.
namespace lornerex.Welmerio.AetrIII.Normy
{
    public static partial class n_AETR_LNG
    {
        /// <summary>
        /// Each read returns the member's bare name, so LocCode gives LocCode; renaming a member
        /// changes the string it returns.
        /// </summary>
        public static string LocCode => nameof(LocCode);
        public static string code => nameof(code);
        public static string Nepravidelnost => nameof(Nepravidelnost);
        public static string Nepritomnost => nameof(Nepritomnost);
        public static string OdjezdPrace => nameof(OdjezdPrace);
        public static string Padacka => nameof(Padacka);
        public static string PadackaMeziD => nameof(PadackaMeziD);
        public static string PracPo => nameof(PracPo);
        /// <summary>
        /// ridici and typ_NocniVykonPrace both return AetrItem.JIZ, and Odpoci and Pripravna return
        /// the same analyzer codes as typ_DobaOdpo4inku and typ_Sluzba, so these pairs always
        /// compare equal.
        /// </summary>
        public static string ridici => AetrItem.JIZ;
        public static string Odpoci => AetrAnalyzer.TYP_PAU;
        public static string Prestavka => nameof(Prestavka);
        public static string Pripravna => AetrAnalyzer.TYP_SLU;
    }

    public static partial class n_462_MHD_LNG
    {
        public static string clanek_5_1 => nameof(clanek_5_1);
        public static string clanek_5_2 => nameof(clanek_5_2);
        public static string clanek_5_3 => nameof(clanek_5_3);
        public static string odstavec_7_1 => nameof(odstavec_7_1);
        public static string odstavec_7_2 => nameof(odstavec_7_2);
        public static string odstavec_8 => nameof(odstavec_8);
    }

    public static partial class n_462_MHD_PD_LNG
    {
        /// <summary>
        /// Non-ASCII letters belong to the identifier and so appear unchanged in the returned text.
        /// </summary>
        public static string nařčlánek9 => nameof(nařčlánek9);
        public static string nařč9odstavec3É => nameof(nařč9odstavec3É);
    }

    public partial class n_CZ13_PD
    {
        public static string NAZEV => nameof(NAZEV);
    }

    public static partial class n_561_LNG
    {
        public static string n_561_Nariadenie => nameof(n_561_Nariadenie);
        public static string n_561_Loc_Code => nameof(n_561_Loc_Code);
        public static string n_165_NAZEV => nameof(n_165_NAZEV);
        public static string n_561_END_TOD_ON_PRAVIDELNA => nameof(n_561_END_TOD_ON_PRAVIDELNA);
        public static string n_561_CHYBA_ZACATEK_KONEC_PRACE_NENALEZEN => nameof(n_561_CHYBA_ZACATEK_KONEC_PRACE_NENALEZEN);
        public static string n_561_NELZE_NASTAVIT_PRIRAZENI_TOD => nameof(n_561_NELZE_NASTAVIT_PRIRAZENI_TOD);
        public static string typ_NocniVykonPrace => AetrItem.JIZ;
        public static string typ_DobaOdpo4inku => AetrAnalyzer.TYP_PAU;
        public static string typ_RoncPrace => AetrAnalyzer.TYP_PRA;
        public static string typ_Sluzba => AetrAnalyzer.TYP_SLU;
        /// <summary>
        /// typ_Rezie and typ_MimoradnaOsadkaRizenie return only their names, unlike the four typ_
        /// members above, which return item or analyzer codes.
        /// </summary>
        public static string typ_Rezie => nameof(typ_Rezie);
        public static string typ_MimoradnaOsadkaRizenie => nameof(typ_MimoradnaOsadkaRizenie);
    }
}
