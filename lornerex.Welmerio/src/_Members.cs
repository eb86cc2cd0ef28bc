// Static members of the objects that the first commit names but does not hold (names, codes and
// texts): each is only its own qualified name (nameof).
namespace lornerex.Welmerio.AetrIII.Core
{
    partial class AetrItems
    {
        /// <summary>
        /// Each value is "AetrItems_" plus the member name, so cActivityValue_1210 is
        /// "AetrItems_cActivityValue_1210". The numeric suffix lives only inside the text, and no
        /// member yields it as a number. All twelve values differ, so equality tests among them
        /// still tell them apart.
        /// </summary>
        public const string cActivityValue_1210 = "AetrItems_" + nameof(cActivityValue_1210);
        public const string cActivityValue_1211 = "AetrItems_" + nameof(cActivityValue_1211);
        public const string cActivityValue_1212 = "AetrItems_" + nameof(cActivityValue_1212);
        public const string cActivityValue_1214 = "AetrItems_" + nameof(cActivityValue_1214);
        public const string cActivityValue_1351 = "AetrItems_" + nameof(cActivityValue_1351);
        public const string cActivityValue_1352 = "AetrItems_" + nameof(cActivityValue_1352);
        public const string cActivityValue_1353 = "AetrItems_" + nameof(cActivityValue_1353);
        public const string cActivityValue_1354 = "AetrItems_" + nameof(cActivityValue_1354);
        public const string cActivityValue_1510 = "AetrItems_" + nameof(cActivityValue_1510);
        public const string cActivityValue_1530 = "AetrItems_" + nameof(cActivityValue_1530);
        public const string cActivityValue_1540 = "AetrItems_" + nameof(cActivityValue_1540);
        /// <summary>
        /// cCommentVoid is the non-empty "AetrItems_cCommentVoid", so string.IsNullOrEmpty returns
        /// false for it.
        /// </summary>
        public const string cCommentVoid = "AetrItems_" + nameof(cCommentVoid);
    }
    partial class AetrSmena
    {
        /// <summary>
        /// The two values differ only in their last word, for example "AetrSmena_SmenaTypeStart"
        /// against "AetrSmena_SmenaTypeEnd".
        /// </summary>
        public const string SmenaTypeEnd = "AetrSmena_" + nameof(SmenaTypeEnd);
        public const string SmenaTypeStart = "AetrSmena_" + nameof(SmenaTypeStart);
    }
}
namespace lornerex.Welmerio.Data
{
    static partial class bbDataIVLNG
    {
        /// <summary>
        /// Every const here is "bbDataIVLNG_" plus its name; adNemoc, for example, is
        /// "bbDataIVLNG_adNemoc". Being const, each value is fixed into the code at every place
        /// that uses it.
        /// </summary>
        public const string adCinnostNepodlehajiciNormam = "bbDataIVLNG_" + nameof(adCinnostNepodlehajiciNormam);
        public const string adDigital = "bbDataIVLNG_" + nameof(adDigital);
        public const string adDovolena = "bbDataIVLNG_" + nameof(adDovolena);
        public const string adJinaCinnost = "bbDataIVLNG_" + nameof(adJinaCinnost);
        public const string adNemoc = "bbDataIVLNG_" + nameof(adNemoc);
        public const string adNoTOD = "bbDataIVLNG_" + nameof(adNoTOD);
        public const string adNovyStat = "bbDataIVLNG_" + nameof(adNovyStat);
        public const string adProdlouzenyDojezd = "bbDataIVLNG_" + nameof(adProdlouzenyDojezd);
        public const string adRezimOut = "bbDataIVLNG_" + nameof(adRezimOut);
        public const string adStaty1 = "bbDataIVLNG_" + nameof(adStaty1);
        public const string adTrajekt = "bbDataIVLNG_" + nameof(adTrajekt);
        public const string adTrajektStorno = "bbDataIVLNG_" + nameof(adTrajektStorno);
        public const string adVolno = "bbDataIVLNG_" + nameof(adVolno);
        /// <summary>
        /// The five msgNeznamaDoba values are distinct, for example "bbDataIVLNG_msgNeznamaDoba3".
        /// They contain no braces, so string.Format with any of them as the format returns the text
        /// unchanged.
        /// </summary>
        public const string msgNeznamaDoba1 = "bbDataIVLNG_" + nameof(msgNeznamaDoba1);
        public const string msgNeznamaDoba2 = "bbDataIVLNG_" + nameof(msgNeznamaDoba2);
        public const string msgNeznamaDoba3 = "bbDataIVLNG_" + nameof(msgNeznamaDoba3);
        public const string msgNeznamaDoba4 = "bbDataIVLNG_" + nameof(msgNeznamaDoba4);
        public const string msgNeznamaDoba5 = "bbDataIVLNG_" + nameof(msgNeznamaDoba5);
        /// <summary>
        /// The a and d members run in pairs from 00 to 05, twelve in all, each with its own value
        /// such as "bbDataIVLNG_strDataIV02d".
        /// </summary>
        public const string strDataIV00a = "bbDataIVLNG_" + nameof(strDataIV00a);
        public const string strDataIV00d = "bbDataIVLNG_" + nameof(strDataIV00d);
        public const string strDataIV01a = "bbDataIVLNG_" + nameof(strDataIV01a);
        public const string strDataIV01d = "bbDataIVLNG_" + nameof(strDataIV01d);
        public const string strDataIV02a = "bbDataIVLNG_" + nameof(strDataIV02a);
        public const string strDataIV02d = "bbDataIVLNG_" + nameof(strDataIV02d);
        public const string strDataIV03a = "bbDataIVLNG_" + nameof(strDataIV03a);
        public const string strDataIV03d = "bbDataIVLNG_" + nameof(strDataIV03d);
        public const string strDataIV04a = "bbDataIVLNG_" + nameof(strDataIV04a);
        public const string strDataIV04d = "bbDataIVLNG_" + nameof(strDataIV04d);
        public const string strDataIV05a = "bbDataIVLNG_" + nameof(strDataIV05a);
        public const string strDataIV05d = "bbDataIVLNG_" + nameof(strDataIV05d);
        public const string strDobaNeznama = "bbDataIVLNG_" + nameof(strDobaNeznama);
        public const string strExporter = "bbDataIVLNG_" + nameof(strExporter);
        public const string strImportLzePouzitPouzePoPojezduKartou = "bbDataIVLNG_" + nameof(strImportLzePouzitPouzePoPojezduKartou);
        public const string strImportNeloReprezentovanTypem = "bbDataIVLNG_" + nameof(strImportNeloReprezentovanTypem);
        public const string strNeznamy = "bbDataIVLNG_" + nameof(strNeznamy);
        // The source of the norm records that the norms test loads: the main list of AetrNormyRidice.
        public static string strNormyTypeTC => a.cz.뉸뉾();
        /// <summary>
        /// This value differs from strPredLoadRidicVozidlo only in Po against Pred:
        /// "bbDataIVLNG_strPoLoadRidicVozidlo" against "bbDataIVLNG_strPredLoadRidicVozidlo".
        /// </summary>
        public const string strPoLoadRidicVozidlo = "bbDataIVLNG_" + nameof(strPoLoadRidicVozidlo);
        public const string strPouzeProKontrolniKartu = "bbDataIVLNG_" + nameof(strPouzeProKontrolniKartu);
        public const string strPredLoadRidicVozidlo = "bbDataIVLNG_" + nameof(strPredLoadRidicVozidlo);
        public const string strTest = "bbDataIVLNG_" + nameof(strTest);
        public const string strZakladniNormaCinnostiRidice = "bbDataIVLNG_" + nameof(strZakladniNormaCinnostiRidice);
    }
}
namespace lornerex.Welmerio.Design.DataIV
{
    static partial class DataIVTimelineLNG
    {
        /// <summary>
        /// This evaluates to "DataIVTimelineLNG_strPolohaTelematikou", which differs from
        /// strPolohaUzel only in its last word.
        /// </summary>
        public const string strPolohaTelematikou = "DataIVTimelineLNG_" + nameof(strPolohaTelematikou);
        public const string strPolohaUzel = "DataIVTimelineLNG_" + nameof(strPolohaUzel);
    }
}
namespace lornerex.Welmerio.Objects
{
    partial class bbDKEYDATA
    {
        /// <summary>
        /// Most members take the prefix "bbDKEYDATA_", so TYP_KARTA, for example, is
        /// "bbDKEYDATA_TYP_KARTA". The members ending in _FLD and TableName instead hold literal
        /// text that need not match their own names.
        /// </summary>
        public const string CALCULATE_RATING_NEKONTROLOVANO = "bbDKEYDATA_" + nameof(CALCULATE_RATING_NEKONTROLOVANO);
        public const string CALCULATE_RATING_ROZPRACOVANO = "bbDKEYDATA_" + nameof(CALCULATE_RATING_ROZPRACOVANO);
        public const string CALCULATE_RATING_ZKONTROLOVANO = "bbDKEYDATA_" + nameof(CALCULATE_RATING_ZKONTROLOVANO);
        /// <summary>
        /// CAS_DO_FLD and CAS_OD_FLD hold "CAS_DO" and "CAS_OD" literally, with no class prefix.
        /// </summary>
        public const string CAS_DO_FLD = "CAS_DO";
        public const string CAS_OD_FLD = "CAS_OD";
        public const string DATA_ALIAS = "bbDKEYDATA_" + nameof(DATA_ALIAS);
        /// <summary>
        /// ID_FLD is "ID_DKEYDATA", not "ID": a caller gets this literal, whatever the member name
        /// suggests.
        /// </summary>
        public const string ID_FLD = "ID_DKEYDATA";
        public const string ID_KONTROLA_FLD = "ID_KONTROLA";
        public const string ID_RIDICI_FLD = "ID_RIDICI";
        public const string ID_VOZIDLA_FLD = "ID_VOZIDLA";
        public const string RIDICI_VOZIDLA_FIELD = "bbDKEYDATA_" + nameof(RIDICI_VOZIDLA_FIELD);
        public const string RIDICI_VOZIDLA_TABLE = "bbDKEYDATA_" + nameof(RIDICI_VOZIDLA_TABLE);
        public const string ST_NEZPRACOVANO = "bbDKEYDATA_" + nameof(ST_NEZPRACOVANO);
        public const string SUBSELECT_ALIAS = "bbDKEYDATA_" + nameof(SUBSELECT_ALIAS);
        /// <summary>
        /// TYP_FLD is the plain "TYP", while every TYP_ member below carries the "bbDKEYDATA_"
        /// prefix, so TYP_FLD never equals any of them.
        /// </summary>
        public const string TYP_FLD = "TYP";
        public const string TYP_KARTA = "bbDKEYDATA_" + nameof(TYP_KARTA);
        public const string TYP_KEY = "bbDKEYDATA_" + nameof(TYP_KEY);
        public const string TYP_KK = "bbDKEYDATA_" + nameof(TYP_KK);
        public const string TYP_KKARTA = "bbDKEYDATA_" + nameof(TYP_KKARTA);
        public const string TYP_NEURCEN = "bbDKEYDATA_" + nameof(TYP_NEURCEN);
        /// <summary>
        /// TYP_NULL is the non-empty text "bbDKEYDATA_TYP_NULL", not a null reference, so comparing
        /// it with null gives false.
        /// </summary>
        public const string TYP_NULL = "bbDKEYDATA_" + nameof(TYP_NULL);
        public const string TYP_OZ = "bbDKEYDATA_" + nameof(TYP_OZ);
        public const string TYP_RIDIC = "bbDKEYDATA_" + nameof(TYP_RIDIC);
        public const string TYP_STAZENI = "bbDKEYDATA_" + nameof(TYP_STAZENI);
        public const string TYP_VOZIDLO = "bbDKEYDATA_" + nameof(TYP_VOZIDLO);
        public const string VOZIDLA_RIDICI_FIELD = "bbDKEYDATA_" + nameof(VOZIDLA_RIDICI_FIELD);
        public const string VOZIDLA_RIDICI_TABLE = "bbDKEYDATA_" + nameof(VOZIDLA_RIDICI_TABLE);
        /// <summary>
        /// Each member from CAS_FLD to ID_WEBGROUP_FLD equals its own name without "_FLD";
        /// FILEDATA_FLD, for example, is "FILEDATA".
        /// </summary>
        public const string CAS_FLD = "CAS";
        public const string DOWNLOADDATE_FLD = "DOWNLOADDATE";
        public const string DSID_FLD = "DSID";
        public const string EXPORTMARK_FLD = "EXPORTMARK";
        public const string FILEDATA_FLD = "FILEDATA";
        public const string HASH_FLD = "HASH";
        public const string ID_KKARTY_FLD = "ID_KKARTY";
        public const string ID_WEBGROUP_FLD = "ID_WEBGROUP";
        /// <summary>
        /// TableName is "DKEYDATA", which is the class name without its "bb", and it carries no
        /// prefix.
        /// </summary>
        public const string TableName = "DKEYDATA";
        public const string ERROR_REZ = "bbDKEYDATA_" + nameof(ERROR_REZ);
        public const string ERR_FILE = "bbDKEYDATA_" + nameof(ERR_FILE);
        public const string ERR_FLDATA = "bbDKEYDATA_" + nameof(ERR_FLDATA);
        public const string ERR_RECOERR_LOAD = "bbDKEYDATA_" + nameof(ERR_RECOERR_LOAD);
        public const string ERR_USER = "bbDKEYDATA_" + nameof(ERR_USER);
        /// <summary>
        /// HASH_CANCEL and HASH_NAN are prefixed texts, so neither equals HASH_FLD ("HASH").
        /// </summary>
        public const string HASH_CANCEL = "bbDKEYDATA_" + nameof(HASH_CANCEL);
        public const string HASH_NAN = "bbDKEYDATA_" + nameof(HASH_NAN);
        public const string STAV_KONTROLA_PROBIHA = "bbDKEYDATA_" + nameof(STAV_KONTROLA_PROBIHA);
        public const string STAV_KONTROLOVANO = "bbDKEYDATA_" + nameof(STAV_KONTROLOVANO);
        public const string STAV_NKONTROLOVANO = "bbDKEYDATA_" + nameof(STAV_NKONTROLOVANO);
        /// <summary>
        /// The separator members hold the full prefixed text, not a short mark. For example,
        /// string.Join(STR_SEPARATOR, "a", "b") gives "abbDKEYDATA_STR_SEPARATORb".
        /// </summary>
        public const string STR_INTERVAL_SEPARATOR = "bbDKEYDATA_" + nameof(STR_INTERVAL_SEPARATOR);
        public const string STR_NONE = "bbDKEYDATA_" + nameof(STR_NONE);
        public const string STR_SEPARATOR = "bbDKEYDATA_" + nameof(STR_SEPARATOR);
        /// <summary>
        /// TYP_TACHO stands apart from the other TYP_ members but follows the same pattern and
        /// evaluates to "bbDKEYDATA_TYP_TACHO".
        /// </summary>
        public const string TYP_TACHO = "bbDKEYDATA_" + nameof(TYP_TACHO);
    }
    partial class bbPRAVA
    {
        /// <summary>
        /// All 25 rights codes are "bbPRAVA_" plus their name, for example PR_TABLE_B1 is
        /// "bbPRAVA_PR_TABLE_B1", so each one is distinct from the others.
        /// </summary>
        public const string PR_BBTABLE_CRN = "bbPRAVA_" + nameof(PR_BBTABLE_CRN);
        public const string PR_BBTABLE_DB = "bbPRAVA_" + nameof(PR_BBTABLE_DB);
        public const string PR_BBTABLE_FIR = "bbPRAVA_" + nameof(PR_BBTABLE_FIR);
        public const string PR_BBTABLE_FOR = "bbPRAVA_" + nameof(PR_BBTABLE_FOR);
        public const string PR_BBTABLE_LOG = "bbPRAVA_" + nameof(PR_BBTABLE_LOG);
        public const string PR_BBTABLE_PRV = "bbPRAVA_" + nameof(PR_BBTABLE_PRV);
        public const string PR_BBTABLE_SKP = "bbPRAVA_" + nameof(PR_BBTABLE_SKP);
        public const string PR_BBTABLE_UZV = "bbPRAVA_" + nameof(PR_BBTABLE_UZV);
        public const string PR_BBTABLE_WEB = "bbPRAVA_" + nameof(PR_BBTABLE_WEB);
        public const string PR_BBTABLE_ZAK = "bbPRAVA_" + nameof(PR_BBTABLE_ZAK);
        public const string PR_TABLE_B1 = "bbPRAVA_" + nameof(PR_TABLE_B1);
        public const string PR_TABLE_B2 = "bbPRAVA_" + nameof(PR_TABLE_B2);
        public const string PR_TABLE_B3 = "bbPRAVA_" + nameof(PR_TABLE_B3);
        public const string PR_TABLE_B4 = "bbPRAVA_" + nameof(PR_TABLE_B4);
        public const string PR_TABLE_B5 = "bbPRAVA_" + nameof(PR_TABLE_B5);
        public const string PR_TABLE_B8 = "bbPRAVA_" + nameof(PR_TABLE_B8);
        public const string PR_TABLE_B9 = "bbPRAVA_" + nameof(PR_TABLE_B9);
        public const string PR_TABLE_C1 = "bbPRAVA_" + nameof(PR_TABLE_C1);
        public const string PR_TABLE_C2 = "bbPRAVA_" + nameof(PR_TABLE_C2);
        public const string PR_TABLE_C3 = "bbPRAVA_" + nameof(PR_TABLE_C3);
        public const string PR_TABLE_C4 = "bbPRAVA_" + nameof(PR_TABLE_C4);
        public const string PR_TABLE_C5 = "bbPRAVA_" + nameof(PR_TABLE_C5);
        public const string PR_TABLE_C6 = "bbPRAVA_" + nameof(PR_TABLE_C6);
        public const string PR_TABLE_C7 = "bbPRAVA_" + nameof(PR_TABLE_C7);
        public const string PR_TABLE_C9 = "bbPRAVA_" + nameof(PR_TABLE_C9);
    }
    partial class bbDESTINACE
    {
        /// <summary>
        /// ADRESA_STR_SPACE holds "bbDESTINACE_ADRESA_STR_SPACE", not whitespace, and the BREAK
        /// members hold no line break. Text joined with any of them gets that whole string
        /// inserted.
        /// </summary>
        public const string ADRESA_STR_BREAK = "bbDESTINACE_" + nameof(ADRESA_STR_BREAK);
        public const string ADRESA_STR_SPACE = "bbDESTINACE_" + nameof(ADRESA_STR_SPACE);
        public const string DESTINACE_POZNAMKA_BREAK = "bbDESTINACE_" + nameof(DESTINACE_POZNAMKA_BREAK);
        public const string DESTINACE_POZNAMKA_SPACE = "bbDESTINACE_" + nameof(DESTINACE_POZNAMKA_SPACE);
        /// <summary>
        /// The four road types are distinct prefixed texts; DALNICE, for example, evaluates to
        /// "bbDESTINACE_TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE".
        /// </summary>
        public const string TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE = "bbDESTINACE_" + nameof(TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE);
        public const string TYP_SILNICE_MISTNI_KOMUNIKACE = "bbDESTINACE_" + nameof(TYP_SILNICE_MISTNI_KOMUNIKACE);
        public const string TYP_SILNICE_OSTATNI = "bbDESTINACE_" + nameof(TYP_SILNICE_OSTATNI);
        public const string TYP_SILNICE_SILNICE_I_TRIDY = "bbDESTINACE_" + nameof(TYP_SILNICE_SILNICE_I_TRIDY);
    }
    partial class bbUZIVATEL
    {
        /// <summary>
        /// The nested class uses the prefix "bbUZIVATEL_Fields_", so Fields.GUID is
        /// "bbUZIVATEL_Fields_GUID" and differs from bbSNAPSHOTS.ColumnNames.GUID
        /// ("bbSNAPSHOTS_ColumnNames_GUID").
        /// </summary>
        public static class Fields
        {
            public const string GUID = "bbUZIVATEL_Fields_" + nameof(GUID);
            public const string ID_FIRMY = "bbUZIVATEL_Fields_" + nameof(ID_FIRMY);
            public const string ID_SKUPINA = "bbUZIVATEL_Fields_" + nameof(ID_SKUPINA);
            public const string ID_UZIVATEL = "bbUZIVATEL_Fields_" + nameof(ID_UZIVATEL);
            public const string ID_WEBGROUP = "bbUZIVATEL_Fields_" + nameof(ID_WEBGROUP);
            public const string LOGIN = "bbUZIVATEL_Fields_" + nameof(LOGIN);
            /// <summary>
            /// PASS evaluates to "bbUZIVATEL_Fields_PASS", which differs from KeyPASSWORD
            /// ("bbUZIVATEL_KeyPASSWORD").
            /// </summary>
            public const string PASS = "bbUZIVATEL_Fields_" + nameof(PASS);
            public const string VISIBLE = "bbUZIVATEL_Fields_" + nameof(VISIBLE);
        }
        /// <summary>
        /// Outside Fields the prefix has no "Fields_", so KeyLOGIN is "bbUZIVATEL_KeyLOGIN" and
        /// never equals Fields.LOGIN.
        /// </summary>
        public const string KeyLOGIN = "bbUZIVATEL_" + nameof(KeyLOGIN);
        public const string KeyPASSWORD = "bbUZIVATEL_" + nameof(KeyPASSWORD);
        public const string TblName = "bbUZIVATEL_" + nameof(TblName);
    }
    static partial class bbRIDICI_SMENY_LNG
    {
        /// <summary>
        /// The trailing underscore is part of the name and so of the value:
        /// "bbRIDICI_SMENY_LNG_BeginCard_".
        /// </summary>
        public const string BeginCard_ = "bbRIDICI_SMENY_LNG_" + nameof(BeginCard_);
        public const string BeginManually_ = "bbRIDICI_SMENY_LNG_" + nameof(BeginManually_);
        public const string BeginVehicleUnit_ = "bbRIDICI_SMENY_LNG_" + nameof(BeginVehicleUnit_);
        /// <summary>
        /// CAS here is "bbRIDICI_SMENY_LNG_CAS", distinct from bbDKEYDATA.CAS_FLD ("CAS") and from
        /// bbSNAPSHOTS.ColumnNames.CAS. The same holds for ID_KONTROLA, ID_RIDICI and TYP.
        /// </summary>
        public const string CAS = "bbRIDICI_SMENY_LNG_" + nameof(CAS);
        public const string EndCard_ = "bbRIDICI_SMENY_LNG_" + nameof(EndCard_);
        public const string EndManually_ = "bbRIDICI_SMENY_LNG_" + nameof(EndManually_);
        public const string EndVehicleUnit_ = "bbRIDICI_SMENY_LNG_" + nameof(EndVehicleUnit_);
        public const string ID_KONTROLA = "bbRIDICI_SMENY_LNG_" + nameof(ID_KONTROLA);
        public const string ID_RIDICI = "bbRIDICI_SMENY_LNG_" + nameof(ID_RIDICI);
        public const string TYP = "bbRIDICI_SMENY_LNG_" + nameof(TYP);
        public const string Unknown = "bbRIDICI_SMENY_LNG_" + nameof(Unknown);
    }
    partial class bbSNAPSHOTS
    {
        /// <summary>
        /// The column names take the prefix "bbSNAPSHOTS_ColumnNames_"; PNG, for example, is
        /// "bbSNAPSHOTS_ColumnNames_PNG".
        /// </summary>
        public static class ColumnNames
        {
            public const string CAS = "bbSNAPSHOTS_ColumnNames_" + nameof(CAS);
            public const string GUID = "bbSNAPSHOTS_ColumnNames_" + nameof(GUID);
            public const string ID_KONTROLA = "bbSNAPSHOTS_ColumnNames_" + nameof(ID_KONTROLA);
            public const string ID_RIDICI = "bbSNAPSHOTS_ColumnNames_" + nameof(ID_RIDICI);
            public const string ID_UZIVATEL = "bbSNAPSHOTS_ColumnNames_" + nameof(ID_UZIVATEL);
            public const string ID_VOZIDLA = "bbSNAPSHOTS_ColumnNames_" + nameof(ID_VOZIDLA);
            public const string PNG = "bbSNAPSHOTS_ColumnNames_" + nameof(PNG);
        }
    }
    partial class bbSKUPINA_LNG
    {
        /// <summary>
        /// ID_SKUPINA and ID_SKUPINA_IN stay distinct. _TABNAME_ becomes "bbSKUPINA_LNG__TABNAME_",
        /// with a doubled underscore where the prefix meets the leading underscore of the name.
        /// </summary>
        public const string CannotRename = "bbSKUPINA_LNG_" + nameof(CannotRename);
        public const string ID_SKUPINA = "bbSKUPINA_LNG_" + nameof(ID_SKUPINA);
        public const string ID_SKUPINA_IN = "bbSKUPINA_LNG_" + nameof(ID_SKUPINA_IN);
        public const string IsProtected = "bbSKUPINA_LNG_" + nameof(IsProtected);
        public const string NAZEV = "bbSKUPINA_LNG_" + nameof(NAZEV);
        public const string _TABNAME_ = "bbSKUPINA_LNG_" + nameof(_TABNAME_);
    }
    partial class bbZAKAZKY_DATA
    {
        /// <summary>
        /// The two values differ only in their last word: "bbZAKAZKY_DATA_TYP_NAKLADKA" against
        /// "bbZAKAZKY_DATA_TYP_VYKLADKA".
        /// </summary>
        public const string TYP_NAKLADKA = "bbZAKAZKY_DATA_" + nameof(TYP_NAKLADKA);
        public const string TYP_VYKLADKA = "bbZAKAZKY_DATA_" + nameof(TYP_VYKLADKA);
    }
    partial class bbDATABLOCK
    {
        /// <summary>
        /// The four AKCE_ values are distinct prefixed texts, such as "bbDATABLOCK_AKCE_RIDENI".
        /// </summary>
        public const string AKCE_ODPOCINEK = "bbDATABLOCK_" + nameof(AKCE_ODPOCINEK);
        public const string AKCE_PRACE = "bbDATABLOCK_" + nameof(AKCE_PRACE);
        public const string AKCE_REZERVA = "bbDATABLOCK_" + nameof(AKCE_REZERVA);
        public const string AKCE_RIDENI = "bbDATABLOCK_" + nameof(AKCE_RIDENI);
        public const string strTyp_Aplikace = "bbDATABLOCK_" + nameof(strTyp_Aplikace);
        public const string strTyp_Kotouc = "bbDATABLOCK_" + nameof(strTyp_Kotouc);
    }
    partial class bbKKARTY
    {
        /// <summary>
        /// These are private, so only the other parts of the partial class bbKKARTY can read them.
        /// </summary>
        private const string strNO_LNG = "bbKKARTY_" + nameof(strNO_LNG);
        /// <summary>
        /// strSPACE is a real single space of length 1. strSPACEx2 is "bbKKARTY_strSPACEx2", of
        /// length 19, not strSPACE twice, so the two are not interchangeable.
        /// </summary>
        private const string strSPACE = " ";
        private const string strSPACEx2 = "bbKKARTY_" + nameof(strSPACEx2);
    }

    partial class bbKONTROLAVOZIDLA
    {
        /// <summary>
        /// Unlike most members here, these are literal names rather than their own names:
        /// _tableVOZIDLO, for example, holds "VOZIDLA".
        /// </summary>
        private const string _tableKONTROLA = "KONTROLA";
        private const string _tableKONTROLAVOZIDLA = "KONTROLAVOZIDLA";
        private const string _tableVOZIDLO = "VOZIDLA";
    }

    static partial class bbKONTROLA_LNG
    {
        /// <summary>
        /// This strNO_LNG is public and evaluates to "bbKONTROLA_LNG_strNO_LNG", distinct from the
        /// private one in bbKKARTY.
        /// </summary>
        public const string strNO_LNG = "bbKONTROLA_LNG_" + nameof(strNO_LNG);
        /// <summary>
        /// Each remaining member copies a member of cz. Because these are const, those members must
        /// be compile-time constants, and the copied value is fixed into every place that uses it.
        /// </summary>
        public const string strTYP_KONTROLY_FIRMA = cz.FIREMNI;
        public const string strTYP_KONTROLY_SILNIC = cz.SILNICNI;
        public const string strSTAV_KONTROLY_ROZPRACOVANA = cz.ROZP;
        public const string strSTAV_KONTROLY_SYNCHRO = cz.SYNCH;
        public const string strSTAV_KONTROLY_UZAMCENA = cz.ZAMK;
        public const string strKONTROLA_FIR_ZEME_EU = cz.U;
        public const string strKONTROLA_FIR_ZEME_ZEME = cz.D;
        /// <summary>
        /// The mapping stands as written: strTYP_SILNICE_DALNICE takes cz.SILNICE and
        /// strTYP_SILNICE_SILNICE takes cz.TRIDNI, so the names here and in cz do not pair up one
        /// to one.
        /// </summary>
        public const string strTYP_SILNICE_DALNICE = cz.SILNICE;
        public const string strTYP_SILNICE_MISTNI = cz.MSTNI;
        public const string strTYP_SILNICE_OSTATNI = cz.OSTATNI;
        public const string strTYP_SILNICE_SILNICE = cz.TRIDNI;
    }
}
