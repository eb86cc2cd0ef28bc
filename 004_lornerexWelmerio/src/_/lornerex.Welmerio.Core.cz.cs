// Hidden-string holder of the import and key-record objects (table, index and column names and
// messages): each member is only its own name (nameof); constants, as attributes take them.
namespace lornerex.Welmerio.Core
{
    internal static class cz
    {
        public const string CAS_DO = nameof(CAS_DO);
        public const string CAS_OD = nameof(CAS_OD);
        public const string DKEYDATA = nameof(DKEYDATA);
        public const string DUVOD = nameof(DUVOD);
        public const string FILE_HASH = nameof(FILE_HASH);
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
        public const string ID_DKEYDATA = nameof(ID_DKEYDATA);
        public const string ID_KONTROLA = nameof(ID_KONTROLA);
        public const string ID_RIDICI = nameof(ID_RIDICI);
        public const string ID_RIDIC_BEGIN = nameof(ID_RIDIC_BEGIN);
        public const string ID_RIDIC_END = nameof(ID_RIDIC_END);
        public const string ID_SPOLU_BEGIN = nameof(ID_SPOLU_BEGIN);
        public const string ID_SPOLU_END = nameof(ID_SPOLU_END);
        public const string ID_UZIVATEL = nameof(ID_UZIVATEL);
        public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
        public const string ID_WEBGROUP = nameof(ID_WEBGROUP);
        public const string IMPORT_GUID = nameof(IMPORT_GUID);
        public const string IMPORT_HISTORY = nameof(IMPORT_HISTORY);
        public const string IMPORT_INFO = nameof(IMPORT_INFO);
        public const string JMENO = nameof(JMENO);
        public const string KEYEVENTS = nameof(KEYEVENTS);
        public const string KEYOVERSPEEDS = nameof(KEYOVERSPEEDS);
        public const string KONTROLA = nameof(KONTROLA);
        public const string LAST_IMPORT_START_UTC = nameof(LAST_IMPORT_START_UTC);
        public const string PRIJMENI = nameof(PRIJMENI);
        public const string PRIPIS = nameof(PRIPIS);
        public const string RIDICI = nameof(RIDICI);
        public const string RIDICI_BEGIN = nameof(RIDICI_BEGIN);
        public const string RIDICI_END = nameof(RIDICI_END);
        public const string SPOLU_BEGIN = nameof(SPOLU_BEGIN);
        public const string SPOLU_END = nameof(SPOLU_END);
        public const string SPZ = nameof(SPZ);
        public const string STEJNYCH = nameof(STEJNYCH);
        public const string TYP = nameof(TYP);
        public const string UQ_IMPORT_HISTORY_FILE_HASH = nameof(UQ_IMPORT_HISTORY_FILE_HASH);
        public const string UQ_IMPORT_INFO_GUID = nameof(UQ_IMPORT_INFO_GUID);
        public const string UTC_IMPORT_DATE = nameof(UTC_IMPORT_DATE);
        public const string UZIVATEL = nameof(UZIVATEL);
        public const string VOZIDLA = nameof(VOZIDLA);
        public const string WEBGROUP = nameof(WEBGROUP);
        public const string dash = nameof(dash);
        public const string empty = nameof(empty);
        public const string slash = nameof(slash);
    }
}
