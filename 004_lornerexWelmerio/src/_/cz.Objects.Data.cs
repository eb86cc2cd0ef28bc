// Hidden-string holders of the objects and the data code (table, index and column names, codes and
// messages): each member is only its own name (nameof); constants, as attributes take them.
namespace lornerex.Welmerio.Objects
{
    internal static class cz
    {
        public const string ANO = nameof(ANO);
        public const string CARD = nameof(CARD);
        public const string CAS = nameof(CAS);
        public const string CAS_DO = nameof(CAS_DO);
        public const string CAS_OD = nameof(CAS_OD);
        public const string CISTY_STIT_ANO = nameof(CISTY_STIT_ANO);
        public const string COMMA = nameof(COMMA);
        public const string COMMA_SPACE = nameof(COMMA_SPACE);
        public const string CZKLWEN = nameof(CZKLWEN);
        public const string D = nameof(D);
        public const string DATA = nameof(DATA);
        public const string DKEYDATA = nameof(DKEYDATA);
        public const string DUVOD = nameof(DUVOD);
        public const string EMPTY = nameof(EMPTY);
        public const string EXPORTMARK = nameof(EXPORTMARK);
        public const string FILE_HASH = nameof(FILE_HASH);
        public const string FIREMNI = nameof(FIREMNI);
        public const string FK_KEYEVENTS_KONTROLA = nameof(FK_KEYEVENTS_KONTROLA);
        public const string FK_KEYEVENTS_RIDICI_BEG = nameof(FK_KEYEVENTS_RIDICI_BEG);
        public const string FK_KEYEVENTS_RIDICI_END = nameof(FK_KEYEVENTS_RIDICI_END);
        public const string FK_KEYEVENTS_RIDICI_SBEG = nameof(FK_KEYEVENTS_RIDICI_SBEG);
        public const string FK_KEYEVENTS_RIDICI_SEND = nameof(FK_KEYEVENTS_RIDICI_SEND);
        public const string FK_KEYEVENTS_WEBGROUP = nameof(FK_KEYEVENTS_WEBGROUP);
        public const string FK_KEYEVENT_DKEYDATA = nameof(FK_KEYEVENT_DKEYDATA);
        public const string FK_KEYEVENT_UZIVATEL = nameof(FK_KEYEVENT_UZIVATEL);
        public const string FK_KEYEVENT_VOZIDLA = nameof(FK_KEYEVENT_VOZIDLA);
        public const string FK_KEYOS_DKEYDATA = nameof(FK_KEYOS_DKEYDATA);
        public const string FK_KEYOS_KONTROLA = nameof(FK_KEYOS_KONTROLA);
        public const string FK_KEYOS_RIDICI = nameof(FK_KEYOS_RIDICI);
        public const string FK_KEYOS_UZIVATEL = nameof(FK_KEYOS_UZIVATEL);
        public const string FK_KEYOS_VOZIDLA = nameof(FK_KEYOS_VOZIDLA);
        public const string FK_KEYOS_WEBGROUP = nameof(FK_KEYOS_WEBGROUP);
        public const string Filename_cannot_be_null_or_empty = nameof(Filename_cannot_be_null_or_empty);
        public const string GUID = nameof(GUID);
        public const string ID_DKEYDATA = nameof(ID_DKEYDATA);
        public const string ID_FIRMY = nameof(ID_FIRMY);
        public const string ID_KONTROLA = nameof(ID_KONTROLA);
        public const string ID_KONTROLARIDICI = nameof(ID_KONTROLARIDICI);
        public const string ID_RIDICI = nameof(ID_RIDICI);
        public const string ID_RIDIC_BEGIN = nameof(ID_RIDIC_BEGIN);
        public const string ID_RIDIC_END = nameof(ID_RIDIC_END);
        public const string ID_SPOLU_BEGIN = nameof(ID_SPOLU_BEGIN);
        public const string ID_SPOLU_END = nameof(ID_SPOLU_END);
        public const string ID_STREDISKA = nameof(ID_STREDISKA);
        public const string ID_UZIVATEL = nameof(ID_UZIVATEL);
        public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
        public const string ID_WEBGROUP = nameof(ID_WEBGROUP);
        public const string IMPORT_GUID = nameof(IMPORT_GUID);
        public const string IMPORT_HISTORY = nameof(IMPORT_HISTORY);
        public const string IMPORT_INFO = nameof(IMPORT_INFO);
        public const string JMENO = nameof(JMENO);
        public const string KC = nameof(KC);
        public const string KEYEVENTS = nameof(KEYEVENTS);
        public const string KEYOVERSPEEDS = nameof(KEYOVERSPEEDS);
        public const string KONTROLA = nameof(KONTROLA);
        public const string KONTROLARIDICI_TABLE = nameof(KONTROLARIDICI_TABLE);
        public const string KONTROLA_TABLE = nameof(KONTROLA_TABLE);
        public const string KONTROLA_V000_DATUM = nameof(KONTROLA_V000_DATUM);
        public const string KONTROLA_V000_POPIS = nameof(KONTROLA_V000_POPIS);
        public const string KONTROLA_V001_DATUM = nameof(KONTROLA_V001_DATUM);
        public const string KONTROLA_V001_POPIS = nameof(KONTROLA_V001_POPIS);
        public const string LAST_IMPORT_START_UTC = nameof(LAST_IMPORT_START_UTC);
        public const string MESSAGE_CANT_SAVE_BY_LOCK = nameof(MESSAGE_CANT_SAVE_BY_LOCK);
        public const string MESSAGE_CAPTION = nameof(MESSAGE_CAPTION);
        public const string MEZERA = nameof(MEZERA);
        public const string MSTNI = nameof(MSTNI);
        public const string NE = nameof(NE);
        public const string OSTATNI = nameof(OSTATNI);
        public const string PRIJMENI = nameof(PRIJMENI);
        public const string PRIPIS = nameof(PRIPIS);
        public const string RIDICI = nameof(RIDICI);
        public const string RIDICI_BEGIN = nameof(RIDICI_BEGIN);
        public const string RIDICI_END = nameof(RIDICI_END);
        public const string ROZP = nameof(ROZP);
        public const string SEMICOLON_SPACE = nameof(SEMICOLON_SPACE);
        public const string SILNICE = nameof(SILNICE);
        public const string SILNICNI = nameof(SILNICNI);
        public const string SPACE = nameof(SPACE);
        public const string SPOLU_BEGIN = nameof(SPOLU_BEGIN);
        public const string SPOLU_END = nameof(SPOLU_END);
        public const string SPZ = nameof(SPZ);
        public const string STAV = nameof(STAV);
        public const string STEJNYCH = nameof(STEJNYCH);
        public const string SYNCH = nameof(SYNCH);
        public const string SYS_CHANGED = nameof(SYS_CHANGED);
        public const string T = nameof(T);
        public const string TRIDNI = nameof(TRIDNI);
        public const string TYP = nameof(TYP);
        public const string U = nameof(U);
        public const string UQ_IMPORT_HISTORY_FILE_HASH = nameof(UQ_IMPORT_HISTORY_FILE_HASH);
        public const string UQ_IMPORT_INFO_GUID = nameof(UQ_IMPORT_INFO_GUID);
        public const string USER_NOT_FOUND = nameof(USER_NOT_FOUND);
        public const string UTC_IMPORT_DATE = nameof(UTC_IMPORT_DATE);
        public const string UZIVATEL = nameof(UZIVATEL);
        public const string UZIVATEL_SPOLUPRACOVNIK_TABLE = nameof(UZIVATEL_SPOLUPRACOVNIK_TABLE);
        public const string UZIVATEL_TABLE = nameof(UZIVATEL_TABLE);
        public const string UZIVATEL_UZIVATEL_TABLE = nameof(UZIVATEL_UZIVATEL_TABLE);
        public const string VOZIDLA = nameof(VOZIDLA);
        public const string VU = nameof(VU);
        public const string WEBGROUP = nameof(WEBGROUP);
        public const string ZAMK = nameof(ZAMK);
        public const string dash = nameof(dash);
        public const string empty = nameof(empty);
        public const string slash = nameof(slash);
    }
}
namespace lornerex.Welmerio.Data
{
    internal static class cz
    {
        public const string ADo = nameof(ADo);
        public const string CAS = nameof(CAS);
        public const string Chyba = nameof(Chyba);
        public const string ChybaBloku = nameof(ChybaBloku);
        public const string ChybaKotouce = nameof(ChybaKotouce);
        public const string ChybaNacteniAktivity = nameof(ChybaNacteniAktivity);
        public const string ChybiJeden = nameof(ChybiJeden);
        public const string Clean = nameof(Clean);
        public const string Mezera = nameof(Mezera);
        public const string NePodporovana = nameof(NePodporovana);
        public const string NeplatnyBlokKotouce = nameof(NeplatnyBlokKotouce);
        public const string NeznamyZdroj = nameof(NeznamyZdroj);
        public const string Nic = nameof(Nic);
        public const string OSADKA = nameof(OSADKA);
        public const string Radek = nameof(Radek);
        public const string TYP = nameof(TYP);
        public const string TabDelimiter = nameof(TabDelimiter);
        public const string VozidloNenalezeno = nameof(VozidloNenalezeno);
        public const string Vu = nameof(Vu);
        public const string v0_8_11 = nameof(v0_8_11);
        public const string v0_9_11 = nameof(v0_9_11);
        public const string v1_19_11 = nameof(v1_19_11);
        public const string v1_2_13 = nameof(v1_2_13);
        public const string v_1_0_11_1 = nameof(v_1_0_11_1);
        public const string v_1_0_11_11_06 = nameof(v_1_0_11_11_06);
        public const string v_1_0_11_11_15 = nameof(v_1_0_11_11_15);
        public const string v_1_0_11_11_27 = nameof(v_1_0_11_11_27);
        public const string v_1_0_11_11_29 = nameof(v_1_0_11_11_29);
        public const string v_1_0_11_13_1 = nameof(v_1_0_11_13_1);
    }
}
