// Holders of names and texts the first commit names but does not hold (hidden strings): each member
// is only its own qualified name (nameof); internal, so no other part sees them.
namespace lornerex.Welmerio
{
    /// <summary>
    /// Most texts here are built as the prefix bbCS_ followed by the member's own name, so Close
    /// yields bbCS_Close. Renaming a member with a refactoring tool changes its text through
    /// nameof, while renaming the class leaves the hand-typed prefix as it was.
    /// </summary>
    internal static class bbCS
    {
        /// <summary>
        /// As a const, the value is folded into each referencing expression at compile time, so it
        /// may serve as a switch case label or an attribute argument.
        /// </summary>
        public const string Close = "bbCS_" + nameof(Close);
        /// <summary>
        /// This member breaks the prefix pattern: its value is a single space, length one, so
        /// putting it between two texts inserts exactly one blank.
        /// </summary>
        public const string c_mezera = " ";
        /// <summary>
        /// Yields the ordinary non-null text bbCS_c_null, so comparing a null string reference
        /// against it with == gives false.
        /// </summary>
        public const string c_null = "bbCS_" + nameof(c_null);
        public const string c_tecka = "bbCS_" + nameof(c_tecka);
    }
}
namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Has no members of its own and only nests Version, whose texts carry both class names in
    /// their prefix.
    /// </summary>
    internal static class BBVersion
    {
        /// <summary>
        /// Callers reach these members through both class names, and the prefix BBVersion_Version_
        /// follows that path; for example, DollyVersionText yields
        /// BBVersion_Version_DollyVersionText.
        /// </summary>
        internal static class Version
        {
            /// <summary>
            /// nameof yields only the simple member name and not the nested path, so the outer and
            /// inner class names are spelled out in the prefix.
            /// </summary>
            public const string ApplicationVersionText = "BBVersion_Version_" + nameof(ApplicationVersionText);
            public const string DollyDatabaseDecVersion = "BBVersion_Version_" + nameof(DollyDatabaseDecVersion);
            public const string DollyVersionText = "BBVersion_Version_" + nameof(DollyVersionText);
        }
    }
    /// <summary>
    /// Each member is a const built as ext_ plus its own name, so texts that differ only by a
    /// suffix stay distinct: STR_APP_VERSION gives ext_STR_APP_VERSION and STR_APP_VERSION_EN gives
    /// ext_STR_APP_VERSION_EN.
    /// </summary>
    internal static class ext
    {
        public const string STR_E_HELP_PATHS = "ext_" + nameof(STR_E_HELP_PATHS);
        /// <summary>
        /// The LIC_PARAM_ members differ only in their last part, and nameof copies the whole
        /// identifier, so each yields its own text, such as ext_LIC_PARAM_DIG against
        /// ext_LIC_PARAM_DRI.
        /// </summary>
        public const string LIC_PARAM_DIG = "ext_" + nameof(LIC_PARAM_DIG);
        public const string LIC_PARAM_DRI = "ext_" + nameof(LIC_PARAM_DRI);
        public const string LIC_PARAM_LIM = "ext_" + nameof(LIC_PARAM_LIM);
        public const string LIC_PARAM_TAC = "ext_" + nameof(LIC_PARAM_TAC);
        public const string LIC_PARAM_TRUE = "ext_" + nameof(LIC_PARAM_TRUE);
        public const string STR_APP_SETTINGS_SET_FOR_ADMIN = "ext_" + nameof(STR_APP_SETTINGS_SET_FOR_ADMIN);
        public const string STR_APP_VERSION = "ext_" + nameof(STR_APP_VERSION);
        public const string STR_APP_VERSION_EN = "ext_" + nameof(STR_APP_VERSION_EN);
        public const string STR_CARD = "ext_" + nameof(STR_CARD);
        public const string STR_DATETIME_SQL = "ext_" + nameof(STR_DATETIME_SQL);
        public const string STR_DB_LOCATION = "ext_" + nameof(STR_DB_LOCATION);
        public const string STR_DB_LOCATION_EN = "ext_" + nameof(STR_DB_LOCATION_EN);
        public const string STR_DB_ONLY = "ext_" + nameof(STR_DB_ONLY);
        public const string STR_DB_ONLY_EN = "ext_" + nameof(STR_DB_ONLY_EN);
        public const string STR_DB_VERSION = "ext_" + nameof(STR_DB_VERSION);
        public const string STR_DB_VERSION_EN = "ext_" + nameof(STR_DB_VERSION_EN);
        public const string STR_ERRORS = "ext_" + nameof(STR_ERRORS);
        public const string STR_HELP_CHECK_INSTALLATION = "ext_" + nameof(STR_HELP_CHECK_INSTALLATION);
        public const string STR_HELP_ERROR = "ext_" + nameof(STR_HELP_ERROR);
        public const string STR_HELP_TITLE = "ext_" + nameof(STR_HELP_TITLE);
        public const string STR_IN_DATABASE = "ext_" + nameof(STR_IN_DATABASE);
        public const string STR_JPG = "ext_" + nameof(STR_JPG);
        public const string STR_LANG = "ext_" + nameof(STR_LANG);
        public const string STR_LAST_OPERATIONS_CSV = "ext_" + nameof(STR_LAST_OPERATIONS_CSV);
        public const string STR_LICENCE = "ext_" + nameof(STR_LICENCE);
        public const string STR_PATH_DOC = "ext_" + nameof(STR_PATH_DOC);
        public const string STR_PATH_HELP = "ext_" + nameof(STR_PATH_HELP);
        public const string STR_PATH_PLUGINS = "ext_" + nameof(STR_PATH_PLUGINS);
        public const string STR_PATH_SIGNATURES = "ext_" + nameof(STR_PATH_SIGNATURES);
        public const string STR_SCAN = "ext_" + nameof(STR_SCAN);
        /// <summary>
        /// The value is the thirteen-character text ext_STR_SLASH and not a slash character, so
        /// joining or splitting with it uses that whole text.
        /// </summary>
        public const string STR_SLASH = "ext_" + nameof(STR_SLASH);
        public const string STR_TATO_NENI_PRO_ANALOG = "ext_" + nameof(STR_TATO_NENI_PRO_ANALOG);
        public const string STR_TATO_NENI_PRO_DIGI = "ext_" + nameof(STR_TATO_NENI_PRO_DIGI);
        public const string STR_UKONCENO_PRIPOJENI = "ext_" + nameof(STR_UKONCENO_PRIPOJENI);
        public const string STR_VEHICLE = "ext_" + nameof(STR_VEHICLE);
        public const string UIMODE_STATION = "ext_" + nameof(UIMODE_STATION);
        public const string UIMODE_TRUCK = "ext_" + nameof(UIMODE_TRUCK);
    }
}
namespace lornerex.Welmerio.Data
{
    /// <summary>
    /// Unlike the const holders, AE2 exposes static methods. Each one returns the constant
    /// expression AE2_ plus the method name, so PLAN() returns AE2_PLAN and every call gives the
    /// same text.
    /// </summary>
    internal static class AE2
    {
        /// <summary>
        /// As a method, it must be called with parentheses, and it cannot appear where a constant
        /// is required, such as a switch case label.
        /// </summary>
        public static string PLAN() => "AE2_" + nameof(PLAN);
        public static string PRACE() => "AE2_" + nameof(PRACE);
        public static string PRENOS() => "AE2_" + nameof(PRENOS);
        public static string RIZENI() => "AE2_" + nameof(RIZENI);
    }
    /// <summary>
    /// Its one member's name also appears in PrenosEncodeLNG and PrenosResultLNG. The class prefix
    /// keeps the three apart: DBDataPrenosLNG_strSeparatorPartStart,
    /// PrenosEncodeLNG_strSeparatorPartStart and PrenosResultLNG_strSeparatorPartStart.
    /// </summary>
    internal static class DBDataPrenosLNG
    {
        public const string strSeparatorPartStart = "DBDataPrenosLNG_" + nameof(strSeparatorPartStart);
    }
    /// <summary>
    /// Each const is PrenosEncodeLNG_ plus its name. strSeparatorDokladsPart and
    /// strSeparatorResultPart also occur in PrenosFileLNG, where the different prefix makes them
    /// unequal texts.
    /// </summary>
    internal static class PrenosEncodeLNG
    {
        public const string strDateTimeFormatStandard = "PrenosEncodeLNG_" + nameof(strDateTimeFormatStandard);
        public const string strPrenosVersion11 = "PrenosEncodeLNG_" + nameof(strPrenosVersion11);
        public const string strSeparatorDokladsPart = "PrenosEncodeLNG_" + nameof(strSeparatorDokladsPart);
        public const string strSeparatorPartBePrestavky = "PrenosEncodeLNG_" + nameof(strSeparatorPartBePrestavky);
        public const string strSeparatorPartItem = "PrenosEncodeLNG_" + nameof(strSeparatorPartItem);
        public const string strSeparatorPartMessages = "PrenosEncodeLNG_" + nameof(strSeparatorPartMessages);
        public const string strSeparatorPartNahrady = "PrenosEncodeLNG_" + nameof(strSeparatorPartNahrady);
        public const string strSeparatorPartStart = "PrenosEncodeLNG_" + nameof(strSeparatorPartStart);
        public const string strSeparatorPartTods = "PrenosEncodeLNG_" + nameof(strSeparatorPartTods);
        public const string strSeparatorPartUmisteni = "PrenosEncodeLNG_" + nameof(strSeparatorPartUmisteni);
        public const string strSeparatorResultPart = "PrenosEncodeLNG_" + nameof(strSeparatorResultPart);
        public const string strUnknownTyp = "PrenosEncodeLNG_" + nameof(strUnknownTyp);
        public const string strValueRequest = "PrenosEncodeLNG_" + nameof(strValueRequest);
    }
    /// <summary>
    /// Follows the same scheme with the prefix PrenosFileLNG_, so strSeparatorNextPart yields
    /// PrenosFileLNG_strSeparatorNextPart. An ordinal comparison against a same-named
    /// PrenosEncodeLNG member returns false.
    /// </summary>
    internal static class PrenosFileLNG
    {
        public const string strSeparatorDokladsPart = "PrenosFileLNG_" + nameof(strSeparatorDokladsPart);
        public const string strSeparatorFilePart = "PrenosFileLNG_" + nameof(strSeparatorFilePart);
        public const string strSeparatorNextPart = "PrenosFileLNG_" + nameof(strSeparatorNextPart);
        public const string strSeparatorResultPart = "PrenosFileLNG_" + nameof(strSeparatorResultPart);
    }
    /// <summary>
    /// Both consts follow the prefix rule, giving PrenosResultLNG_strSeparatorPartStart and
    /// PrenosResultLNG_strSeparatorResultPart, which differ from the same-named members of the
    /// other Prenos holders.
    /// </summary>
    internal static class PrenosResultLNG
    {
        public const string strSeparatorPartStart = "PrenosResultLNG_" + nameof(strSeparatorPartStart);
        public const string strSeparatorResultPart = "PrenosResultLNG_" + nameof(strSeparatorResultPart);
    }
    /// <summary>
    /// Unlike its neighbours, this holder's only member carries no prefix and is not built from its
    /// name.
    /// </summary>
    internal static class bbDataString
    {
        public const string Empty = "";
    }
    /// <summary>
    /// Both consts follow the class-prefix rule, giving dktDataType_RIDIC and dktDataType_VOZIDLO.
    /// </summary>
    internal static class dktDataType
    {
        public const string RIDIC = "dktDataType_" + nameof(RIDIC);
        public const string VOZIDLO = "dktDataType_" + nameof(VOZIDLO);
    }
}
namespace lornerex.Welmerio.Design
{
    /// <summary>
    /// Like BBVersion, the outer class only nests another class, and the nested members spell out
    /// both names, as in AetrLocalization_LocalizationStrings_cdka.
    /// </summary>
    internal static class AetrLocalization
    {
        /// <summary>
        /// Reached as AetrLocalization.LocalizationStrings. The two members differ only in their
        /// last letter, and so do their texts: ..._cdka against ..._cdki.
        /// </summary>
        internal static class LocalizationStrings
        {
            public const string cdka = "AetrLocalization_LocalizationStrings_" + nameof(cdka);
            public const string cdki = "AetrLocalization_LocalizationStrings_" + nameof(cdki);
        }
    }
    /// <summary>
    /// Two consts with the prefix Texty_; SDataOutpus yields Texty_SDataOutpus, with the member
    /// name copied letter for letter by nameof.
    /// </summary>
    internal static class Texty
    {
        public const string SDataDetail = "Texty_" + nameof(SDataDetail);
        public const string SDataOutpus = "Texty_" + nameof(SDataOutpus);
    }
}
namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Only the class name goes into the prefix, not the namespace, so tsRidic_RSP yields
    /// DataIVActivityTypes_tsRidic_RSP.
    /// </summary>
    internal static class DataIVActivityTypes
    {
        /// <summary>
        /// nameof keeps the digits and underscores in the identifier, so this yields
        /// DataIVActivityTypes_tsRidic2_MSP.
        /// </summary>
        public const string tsRidic2_MSP = "DataIVActivityTypes_" + nameof(tsRidic2_MSP);
        public const string tsRidic_RSP = "DataIVActivityTypes_" + nameof(tsRidic_RSP);
    }
    /// <summary>
    /// These are string constants in a static class, not enum members, so callers compare them as
    /// strings; VJEZD_LODI yields EActivity_VJEZD_LODI.
    /// </summary>
    internal static class EActivity
    {
        public const string JIZDA = "EActivity_" + nameof(JIZDA);
        public const string VJEZD_LODI = "EActivity_" + nameof(VJEZD_LODI);
    }
    /// <summary>
    /// The member name already contains underscore-separated parts, and the text simply prefixes
    /// it: Vyrazy_DataIVTimeLineData_N_LineHeight.
    /// </summary>
    internal static class Vyrazy
    {
        public const string DataIVTimeLineData_N_LineHeight = "Vyrazy_" + nameof(DataIVTimeLineData_N_LineHeight);
    }
    /// <summary>
    /// Three consts, each WelmerioStrings_ plus its name; LongTime yields WelmerioStrings_LongTime.
    /// </summary>
    internal static class WelmerioStrings
    {
        public const string F2 = "WelmerioStrings_" + nameof(F2);
        public const string LongTime = "WelmerioStrings_" + nameof(LongTime);
        public const string Play = "WelmerioStrings_" + nameof(Play);
    }
    /// <summary>
    /// These are string constants, not enum values. Drive yields bbEnumTachographActivity_Drive and
    /// DriveR2 yields bbEnumTachographActivity_DriveR2, so the two never compare equal.
    /// </summary>
    internal static class bbEnumTachographActivity
    {
        public const string Drive = "bbEnumTachographActivity_" + nameof(Drive);
        public const string DriveR2 = "bbEnumTachographActivity_" + nameof(DriveR2);
    }
}
namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Two consts built as Chs_ plus the name, giving Chs_spec and Chs_time.
    /// </summary>
    internal static class Chs
    {
        public const string spec = "Chs_" + nameof(spec);
        public const string time = "Chs_" + nameof(time);
    }
    /// <summary>
    /// Each member is bbDigitachImportLNG_ plus its name; strAno and strNe give the pair
    /// bbDigitachImportLNG_strAno and bbDigitachImportLNG_strNe.
    /// </summary>
    internal static class bbDigitachImportLNG
    {
        public const string strAno = "bbDigitachImportLNG_" + nameof(strAno);
        public const string strKontrolniKartaNebylaUlozena = "bbDigitachImportLNG_" + nameof(strKontrolniKartaNebylaUlozena);
        public const string strLimitVozidel = "bbDigitachImportLNG_" + nameof(strLimitVozidel);
        public const string strNe = "bbDigitachImportLNG_" + nameof(strNe);
        public const string strNeniMistoProUlozeniRidice = "bbDigitachImportLNG_" + nameof(strNeniMistoProUlozeniRidice);
        public const string strNeniMistoProUlozeniVozidla = "bbDigitachImportLNG_" + nameof(strNeniMistoProUlozeniVozidla);
        public const string strNepodporovanyTypKarty = "bbDigitachImportLNG_" + nameof(strNepodporovanyTypKarty);
        /// <summary>
        /// The identifier contains a non-ASCII letter that nameof copies unchanged, so the text
        /// holds that character too, and any encoding that writes this text must handle characters
        /// outside ASCII.
        /// </summary>
        public const string strPřejeteSiUlozitVozidlo = "bbDigitachImportLNG_" + nameof(strPřejeteSiUlozitVozidlo);
        public const string strTentoSouborJeJizVDatabaziUlozen = "bbDigitachImportLNG_" + nameof(strTentoSouborJeJizVDatabaziUlozen);
    }
}
namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// The one const yields the full text bbRes_SEPARATOR rather than a single character, so
    /// splitting on it searches for that whole sequence.
    /// </summary>
    internal static class bbRes
    {
        public const string SEPARATOR = "bbRes_" + nameof(SEPARATOR);
    }
}
namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Two consts, AplikaceTextu_TV001 and AplikaceTextu_TV002; the leading zeros belong to the
    /// identifier and so to the text.
    /// </summary>
    internal static class AplikaceTextu
    {
        public const string TV001 = "AplikaceTextu_" + nameof(TV001);
        public const string TV002 = "AplikaceTextu_" + nameof(TV002);
    }
    /// <summary>
    /// Each const here is Cz_ plus its name; TYP yields Cz_TYP and VEHICLE_REGISTRATION_NUMBER
    /// yields Cz_VEHICLE_REGISTRATION_NUMBER.
    /// </summary>
    internal static class Cz
    {
        /// <summary>
        /// Yields the fourteen-character text Cz_DefaultText, which is never empty.
        /// </summary>
        public const string DefaultText = "Cz_" + nameof(DefaultText);
        public const string ID_DATABLOCK = "Cz_" + nameof(ID_DATABLOCK);
        public const string ID_KONTROLA = "Cz_" + nameof(ID_KONTROLA);
        public const string ID_RIDICI = "Cz_" + nameof(ID_RIDICI);
        public const string ID_VOZIDLA = "Cz_" + nameof(ID_VOZIDLA);
        public const string ID_WEBGROUP = "Cz_" + nameof(ID_WEBGROUP);
        public const string OLD_TIME_VALUE = "Cz_" + nameof(OLD_TIME_VALUE);
        public const string TIME = "Cz_" + nameof(TIME);
        public const string TYP = "Cz_" + nameof(TYP);
        public const string VEHICLE_IDENTIFICATION_NUMBER = "Cz_" + nameof(VEHICLE_IDENTIFICATION_NUMBER);
        public const string VEHICLE_REGISTRATION_NUMBER = "Cz_" + nameof(VEHICLE_REGISTRATION_NUMBER);
        /// <summary>
        /// Each numbered name is its own identifier and not an index. str32 yields Cz_str32, which
        /// has nothing to do with str3 or str2.
        /// </summary>
        public const string str0 = "Cz_" + nameof(str0);
        public const string str1 = "Cz_" + nameof(str1);
        public const string str2 = "Cz_" + nameof(str2);
        public const string str3 = "Cz_" + nameof(str3);
        public const string str32 = "Cz_" + nameof(str32);
        public const string str4 = "Cz_" + nameof(str4);
        public const string str5 = "Cz_" + nameof(str5);
        public const string str6 = "Cz_" + nameof(str6);
        public const string str7 = "Cz_" + nameof(str7);
    }
    /// <summary>
    /// Every member is a static method returning ObjectStrings_ plus its name, so the text is the
    /// same on each call but callers need call syntax; ObjectStrings.TimeColumn() returns
    /// ObjectStrings_TimeColumn.
    /// </summary>
    internal static class ObjectStrings
    {
        public static string AnySlot() => "ObjectStrings_" + nameof(AnySlot);
        public static string CardInsertedColumn() => "ObjectStrings_" + nameof(CardInsertedColumn);
        public static string CardRemovedColumn() => "ObjectStrings_" + nameof(CardRemovedColumn);
        public static string DriverIdColumn() => "ObjectStrings_" + nameof(DriverIdColumn);
        public static string InfoColumn() => "ObjectStrings_" + nameof(InfoColumn);
        /// <summary>
        /// Returns the whole text ObjectStrings_NameSeparator and not a single separator character,
        /// so joining two names with it puts that full text between them.
        /// </summary>
        public static string NameSeparator() => "ObjectStrings_" + nameof(NameSeparator);
        public static string ServiceDateColumn() => "ObjectStrings_" + nameof(ServiceDateColumn);
        /// <summary>
        /// The Code and Text methods for each slot are separate, with separate texts:
        /// SlotCodriverCode() returns ObjectStrings_SlotCodriverCode and SlotCodriverText() returns
        /// ObjectStrings_SlotCodriverText.
        /// </summary>
        public static string SlotCodriverCode() => "ObjectStrings_" + nameof(SlotCodriverCode);
        public static string SlotCodriverText() => "ObjectStrings_" + nameof(SlotCodriverText);
        public static string SlotColumn() => "ObjectStrings_" + nameof(SlotColumn);
        public static string SlotDriverCode() => "ObjectStrings_" + nameof(SlotDriverCode);
        public static string SlotDriverText() => "ObjectStrings_" + nameof(SlotDriverText);
        /// <summary>
        /// The three Source...Code methods each return a distinct text, so a comparison against one
        /// of them matches only that one.
        /// </summary>
        public static string SourceCardCode() => "ObjectStrings_" + nameof(SourceCardCode);
        public static string SourceManualCode() => "ObjectStrings_" + nameof(SourceManualCode);
        public static string SourceVehicleCode() => "ObjectStrings_" + nameof(SourceVehicleCode);
        public static string TimeColumn() => "ObjectStrings_" + nameof(TimeColumn);
        public static string VehicleIdColumn() => "ObjectStrings_" + nameof(VehicleIdColumn);
    }
    /// <summary>
    /// Only nests the two classes below. Their prefixes spell out Objects_FIELDS and the inner
    /// class name, because nameof returns just the simple member name.
    /// </summary>
    internal static class Objects_FIELDS
    {
        /// <summary>
        /// The prefix includes both class names, so KOD here yields
        /// Objects_FIELDS_KONTROLAVOZIDLA_PAR_KOD, which is unequal to bbKONTROLA_PAR_COL_KOD and
        /// bbLOG_COL_KOD.
        /// </summary>
        internal static class KONTROLAVOZIDLA_PAR
        {
            public const string ID_KONTROLAVOZIDLA = "Objects_FIELDS_KONTROLAVOZIDLA_PAR_" + nameof(ID_KONTROLAVOZIDLA);
            public const string KOD = "Objects_FIELDS_KONTROLAVOZIDLA_PAR_" + nameof(KOD);
        }
        /// <summary>
        /// Eight consts; CAS yields Objects_FIELDS_KONTROLA_ARCHIV_CAS. The ID_KONTROLAVOZIDLA here
        /// differs from its namesake in KONTROLAVOZIDLA_PAR because the inner class names differ.
        /// </summary>
        internal static class KONTROLA_ARCHIV
        {
            public const string CAS = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(CAS);
            public const string EXPORT_TYPE_EXT = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(EXPORT_TYPE_EXT);
            public const string FILE_DATA = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(FILE_DATA);
            public const string ID_KONTROLA = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(ID_KONTROLA);
            public const string ID_KONTROLARIDICI = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(ID_KONTROLARIDICI);
            public const string ID_KONTROLAVOZIDLA = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(ID_KONTROLAVOZIDLA);
            public const string KONTEXT_ID = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(KONTEXT_ID);
            public const string REP_ID = "Objects_FIELDS_KONTROLA_ARCHIV_" + nameof(REP_ID);
        }
    }
    /// <summary>
    /// Holds one unprefixed empty member and three prefixed ones.
    /// </summary>
    internal static class Objects_TEXTS
    {
        /// <summary>
        /// A zero-length text not built from its name, and the only member here that is not
        /// Objects_TEXTS_ plus its name.
        /// </summary>
        public const string EMPTY = "";
        /// <summary>
        /// The extension members hold prefixed texts such as Objects_TEXTS_PDF_EXTENSION, with no
        /// leading dot, so appending one to a file name adds that whole text.
        /// </summary>
        public const string PDF_EXTENSION = "Objects_TEXTS_" + nameof(PDF_EXTENSION);
        public const string XLS_EXTENSION = "Objects_TEXTS_" + nameof(XLS_EXTENSION);
        public const string XML_EXTENSION = "Objects_TEXTS_" + nameof(XML_EXTENSION);
    }
    /// <summary>
    /// Groups four nested classes. Each inner class prefixes its members with TableFields_, the
    /// inner class name and an underscore.
    /// </summary>
    internal static class TableFields
    {
        /// <summary>
        /// CAS_OD here yields TableFields_AETR_NOPRINT_CAS_OD. bbFLD also declares CAS_OD and
        /// CAS_DO, but there they yield bbFLD_CAS_OD and bbFLD_CAS_DO.
        /// </summary>
        internal static class AETR_NOPRINT
        {
            public const string CAS_DO = "TableFields_AETR_NOPRINT_" + nameof(CAS_DO);
            public const string CAS_OD = "TableFields_AETR_NOPRINT_" + nameof(CAS_OD);
            public const string ID_KONTROLA = "TableFields_AETR_NOPRINT_" + nameof(ID_KONTROLA);
            public const string ID_RIDICI = "TableFields_AETR_NOPRINT_" + nameof(ID_RIDICI);
            public const string KOD = "TableFields_AETR_NOPRINT_" + nameof(KOD);
        }
        /// <summary>
        /// ID_UZIVATEL also appears in APPSETTINGS below, but TableFields_AKCE_ID_UZIVATEL and
        /// TableFields_APPSETTINGS_ID_UZIVATEL differ through the inner class name.
        /// </summary>
        internal static class AKCE
        {
            public const string CAS = "TableFields_AKCE_" + nameof(CAS);
            public const string ID_UZIVATEL = "TableFields_AKCE_" + nameof(ID_UZIVATEL);
        }
        internal static class APPSETTINGS
        {
            public const string ID_UZIVATEL = "TableFields_APPSETTINGS_" + nameof(ID_UZIVATEL);
            public const string SKEY = "TableFields_APPSETTINGS_" + nameof(SKEY);
            public const string SVALUE = "TableFields_APPSETTINGS_" + nameof(SVALUE);
        }
        /// <summary>
        /// Three consts; ID_WEBGROUP yields TableFields_ARCHIVACE_ID_WEBGROUP, which is distinct
        /// from the bbFLD and bbLOG_COL members of the same name.
        /// </summary>
        internal static class ARCHIVACE
        {
            public const string ASEG = "TableFields_ARCHIVACE_" + nameof(ASEG);
            public const string ID_WEBGROUP = "TableFields_ARCHIVACE_" + nameof(ID_WEBGROUP);
            public const string TYP = "TableFields_ARCHIVACE_" + nameof(TYP);
        }
    }
    /// <summary>
    /// One const, Translations_RIDIC_NEEXISTUJE.
    /// </summary>
    internal static class Translations
    {
        public const string RIDIC_NEEXISTUJE = "Translations_" + nameof(RIDIC_NEEXISTUJE);
    }
    /// <summary>
    /// Holds one method that takes arguments and two parameterless ones, and all three return fixed
    /// texts built from their own names.
    /// </summary>
    internal static class bbConsts
    {
        /// <summary>
        /// The params array named _ is never read, so any arguments, no arguments or a null array
        /// give the same result: Var(1, "a") and Var() both return bbConsts_Var.
        /// </summary>
        public static string Var(params object[] _) => "bbConsts_" + nameof(Var);
        /// <summary>
        /// fsAGRA() and fsAGRE() differ in one letter, as do their texts bbConsts_fsAGRA and
        /// bbConsts_fsAGRE.
        /// </summary>
        public static string fsAGRA() => "bbConsts_" + nameof(fsAGRA);
        public static string fsAGRE() => "bbConsts_" + nameof(fsAGRE);
    }
    /// <summary>
    /// The single const is the string bbDICT_BOOLEAN_LNG_Disabled, not a bool, so it cannot stand
    /// where a bool is required.
    /// </summary>
    internal static class bbDICT_BOOLEAN_LNG
    {
        public const string Disabled = "bbDICT_BOOLEAN_LNG_" + nameof(Disabled);
    }
    /// <summary>
    /// Twelve three-letter members, each yielding bbDOKLAD_TYP_ plus the code. OUT gives
    /// bbDOKLAD_TYP_OUT and OUX gives bbDOKLAD_TYP_OUX, so codes that differ in one letter stay
    /// apart.
    /// </summary>
    internal static class bbDOKLAD_TYP
    {
        public const string CNN = "bbDOKLAD_TYP_" + nameof(CNN);
        public const string DOJ = "bbDOKLAD_TYP_" + nameof(DOJ);
        public const string DVL = "bbDOKLAD_TYP_" + nameof(DVL);
        public const string NMC = "bbDOKLAD_TYP_" + nameof(NMC);
        public const string OUT = "bbDOKLAD_TYP_" + nameof(OUT);
        public const string OUX = "bbDOKLAD_TYP_" + nameof(OUX);
        public const string SLU = "bbDOKLAD_TYP_" + nameof(SLU);
        public const string TOX = "bbDOKLAD_TYP_" + nameof(TOX);
        public const string TRJ = "bbDOKLAD_TYP_" + nameof(TRJ);
        public const string TRX = "bbDOKLAD_TYP_" + nameof(TRX);
        public const string VLN = "bbDOKLAD_TYP_" + nameof(VLN);
        public const string ZMN = "bbDOKLAD_TYP_" + nameof(ZMN);
    }
    /// <summary>
    /// Two consts, bbDOKUMENTY_LNG_OpeningError and bbDOKUMENTY_LNG_UnsupportedKey.
    /// </summary>
    internal static class bbDOKUMENTY_LNG
    {
        public const string OpeningError = "bbDOKUMENTY_LNG_" + nameof(OpeningError);
        public const string UnsupportedKey = "bbDOKUMENTY_LNG_" + nameof(UnsupportedKey);
    }
    /// <summary>
    /// NONE yields the ten-character text bbEOL_NONE, so an emptiness test on it returns false.
    /// </summary>
    internal static class bbEOL
    {
        public const string NONE = "bbEOL_" + nameof(NONE);
    }
    /// <summary>
    /// Each member is bbFLD_ plus its name; GUID yields the text bbFLD_GUID and not a System.Guid
    /// value.
    /// </summary>
    internal static class bbFLD
    {
        public const string CAS_DO = "bbFLD_" + nameof(CAS_DO);
        public const string CAS_OD = "bbFLD_" + nameof(CAS_OD);
        public const string EXPORTMARK = "bbFLD_" + nameof(EXPORTMARK);
        public const string GUID = "bbFLD_" + nameof(GUID);
        public const string ID_DOKUMENTY = "bbFLD_" + nameof(ID_DOKUMENTY);
        public const string ID_KONTROLA = "bbFLD_" + nameof(ID_KONTROLA);
        public const string ID_KONTROLARIDICI = "bbFLD_" + nameof(ID_KONTROLARIDICI);
        public const string ID_KONTROLAVOZIDLA = "bbFLD_" + nameof(ID_KONTROLAVOZIDLA);
        public const string ID_RIDICI = "bbFLD_" + nameof(ID_RIDICI);
        public const string ID_SKUPINA = "bbFLD_" + nameof(ID_SKUPINA);
        public const string ID_WEBGROUP = "bbFLD_" + nameof(ID_WEBGROUP);
        public const string POZNAMKA = "bbFLD_" + nameof(POZNAMKA);
        public const string TYP = "bbFLD_" + nameof(TYP);
    }
    /// <summary>
    /// Holds four methods and one const, so ID_RIDICI() needs call syntax while TABLE_NAME does
    /// not; all five use the bbKONTROLARIDICI_TAB_ prefix.
    /// </summary>
    internal static class bbKONTROLARIDICI_TAB
    {
        public static string CAS() => "bbKONTROLARIDICI_TAB_" + nameof(CAS);
        public static string ID_KONTROLA() => "bbKONTROLARIDICI_TAB_" + nameof(ID_KONTROLA);
        public static string ID_KONTROLARIDICI() => "bbKONTROLARIDICI_TAB_" + nameof(ID_KONTROLARIDICI);
        public static string ID_RIDICI() => "bbKONTROLARIDICI_TAB_" + nameof(ID_RIDICI);
        /// <summary>
        /// Unlike the methods above, TABLE_NAME is a const, so it may be used in constant contexts
        /// such as a switch label or another const initializer.
        /// </summary>
        public const string TABLE_NAME = "bbKONTROLARIDICI_TAB_" + nameof(TABLE_NAME);
    }
    /// <summary>
    /// Two consts, bbKONTROLA_PAR_COL_ID_KONTROLA and bbKONTROLA_PAR_COL_KOD.
    /// </summary>
    internal static class bbKONTROLA_PAR_COL
    {
        public const string ID_KONTROLA = "bbKONTROLA_PAR_COL_" + nameof(ID_KONTROLA);
        public const string KOD = "bbKONTROLA_PAR_COL_" + nameof(KOD);
    }
    /// <summary>
    /// Same mix as bbKONTROLARIDICI_TAB: ID_KONTROLA(), ID_UZIVATEL() and TYP() are methods and
    /// TABLE_NAME is a const, all prefixed bbKONTROLA_TAB_.
    /// </summary>
    internal static class bbKONTROLA_TAB
    {
        public static string ID_KONTROLA() => "bbKONTROLA_TAB_" + nameof(ID_KONTROLA);
        public static string ID_UZIVATEL() => "bbKONTROLA_TAB_" + nameof(ID_UZIVATEL);
        public const string TABLE_NAME = "bbKONTROLA_TAB_" + nameof(TABLE_NAME);
        public static string TYP() => "bbKONTROLA_TAB_" + nameof(TYP);
    }
    /// <summary>
    /// One const, bbKONTROLA_TYPY_MESICNI.
    /// </summary>
    internal static class bbKONTROLA_TYPY
    {
        public const string MESICNI = "bbKONTROLA_TYPY_" + nameof(MESICNI);
    }
    /// <summary>
    /// One const, bbKURZY_COL_KOD_PREVODU.
    /// </summary>
    internal static class bbKURZY_COL
    {
        public const string KOD_PREVODU = "bbKURZY_COL_" + nameof(KOD_PREVODU);
    }
    /// <summary>
    /// Four consts. CAS yields bbLOG_COL_CAS, which stays separate from TableFields_AKCE_CAS and
    /// bbKONTROLARIDICI_TAB_CAS despite the shared member name.
    /// </summary>
    internal static class bbLOG_COL
    {
        public const string CAS = "bbLOG_COL_" + nameof(CAS);
        public const string ID_UZIVATEL = "bbLOG_COL_" + nameof(ID_UZIVATEL);
        public const string ID_WEBGROUP = "bbLOG_COL_" + nameof(ID_WEBGROUP);
        public const string KOD = "bbLOG_COL_" + nameof(KOD);
    }
    /// <summary>
    /// One const, bbNetContext_DIN.
    /// </summary>
    internal static class bbNetContext
    {
        public const string DIN = "bbNetContext_" + nameof(DIN);
    }
    internal static class bbOBJECT
    {
        /// <summary>
        /// The identifier is written in Cyrillic letters, and nameof copies them verbatim after the
        /// Latin prefix bbOBJECT_. The text mixes two scripts, so any match against it must use
        /// those exact code points.
        /// </summary>
        public const string жсклмнЛлл = "bbOBJECT_" + nameof(жсклмнЛлл);
    }
    /// <summary>
    /// Four consts prefixed bbRIDICI_STATS_LNG_. ID_RIDICI here differs from the ID_RIDICI members
    /// of bbFLD, cDATABLOCK, cKONTROLA and cSKUPINA_RIDICI.
    /// </summary>
    internal static class bbRIDICI_STATS_LNG
    {
        public const string DAT_CHANGED = "bbRIDICI_STATS_LNG_" + nameof(DAT_CHANGED);
        public const string DAT_CLAIM = "bbRIDICI_STATS_LNG_" + nameof(DAT_CLAIM);
        public const string DAT_UPDATE_REQUEST = "bbRIDICI_STATS_LNG_" + nameof(DAT_UPDATE_REQUEST);
        public const string ID_RIDICI = "bbRIDICI_STATS_LNG_" + nameof(ID_RIDICI);
    }
    /// <summary>
    /// One const, bbRIDIC_LNG_EXPORTMARK, which is unequal to bbFLD_EXPORTMARK.
    /// </summary>
    internal static class bbRIDIC_LNG
    {
        public const string EXPORTMARK = "bbRIDIC_LNG_" + nameof(EXPORTMARK);
    }
    /// <summary>
    /// One const, bbRIDIC_TAB_TABLE_NAME; bbTAB.RIDICI yields the different text bbTAB_RIDICI.
    /// </summary>
    internal static class bbRIDIC_TAB
    {
        public const string TABLE_NAME = "bbRIDIC_TAB_" + nameof(TABLE_NAME);
    }
    /// <summary>
    /// Three consts. ID_SKUPINA_IN extends ID_SKUPINA, so a StartsWith test for
    /// bbSKUPINA_INHERIT_LNG_ID_SKUPINA also matches bbSKUPINA_INHERIT_LNG_ID_SKUPINA_IN.
    /// </summary>
    internal static class bbSKUPINA_INHERIT_LNG
    {
        public const string ID_SKUPINA = "bbSKUPINA_INHERIT_LNG_" + nameof(ID_SKUPINA);
        public const string ID_SKUPINA_IN = "bbSKUPINA_INHERIT_LNG_" + nameof(ID_SKUPINA_IN);
        /// <summary>
        /// The leading and trailing underscores belong to the identifier, so the text contains a
        /// double underscore: bbSKUPINA_INHERIT_LNG__TABNAME_.
        /// </summary>
        public const string _TABNAME_ = "bbSKUPINA_INHERIT_LNG_" + nameof(_TABNAME_);
    }
    /// <summary>
    /// All members are methods. Several names are one or two letters, and each still returns bbStr_
    /// plus that name, so D() returns bbStr_D.
    /// </summary>
    internal static class bbStr
    {
        public static string BIN() => "bbStr_" + nameof(BIN);
        /// <summary>
        /// D(), M(), MO(), O() and V() return separate texts. Because bbStr_M is a leading part of
        /// bbStr_MO, StartsWith tests between them do not keep them apart.
        /// </summary>
        public static string D() => "bbStr_" + nameof(D);
        public static string ID1() => "bbStr_" + nameof(ID1);
        public static string ID2() => "bbStr_" + nameof(ID2);
        public static string ID_DATABLOCK() => "bbStr_" + nameof(ID_DATABLOCK);
        /// <summary>
        /// The six Key... methods return distinct texts; KeyRidic() returns bbStr_KeyRidic.
        /// </summary>
        public static string KeyKarta() => "bbStr_" + nameof(KeyKarta);
        public static string KeyKotoucek() => "bbStr_" + nameof(KeyKotoucek);
        public static string KeyRidic() => "bbStr_" + nameof(KeyRidic);
        public static string KeyRucne() => "bbStr_" + nameof(KeyRucne);
        public static string KeySpolujezdec() => "bbStr_" + nameof(KeySpolujezdec);
        public static string KeyVozidlo() => "bbStr_" + nameof(KeyVozidlo);
        public static string LngModule() => "bbStr_" + nameof(LngModule);
        public static string M() => "bbStr_" + nameof(M);
        public static string MO() => "bbStr_" + nameof(MO);
        public static string O() => "bbStr_" + nameof(O);
        public static string TYP() => "bbStr_" + nameof(TYP);
        public static string TypValue2() => "bbStr_" + nameof(TypValue2);
        public static string TypValue3() => "bbStr_" + nameof(TypValue3);
        public static string V() => "bbStr_" + nameof(V);
    }
    /// <summary>
    /// Two consts, bbTAB_DOKLAD and bbTAB_RIDICI.
    /// </summary>
    internal static class bbTAB
    {
        public const string DOKLAD = "bbTAB_" + nameof(DOKLAD);
        public const string RIDICI = "bbTAB_" + nameof(RIDICI);
    }
    /// <summary>
    /// Two consts, bbTRIM_CONTROL_DATAS_PRESNE and bbTRIM_CONTROL_DATAS_SERVER_LAYER.
    /// </summary>
    internal static class bbTRIM_CONTROL_DATAS
    {
        public const string PRESNE = "bbTRIM_CONTROL_DATAS_" + nameof(PRESNE);
        public const string SERVER_LAYER = "bbTRIM_CONTROL_DATAS_" + nameof(SERVER_LAYER);
    }
    /// <summary>
    /// One const, cDATABLOCK_ID_RIDICI.
    /// </summary>
    internal static class cDATABLOCK
    {
        public const string ID_RIDICI = "cDATABLOCK_" + nameof(ID_RIDICI);
    }
    /// <summary>
    /// Three consts. TABLE yields cKONTROLA_TABLE, while the bb...TAB holders use the member name
    /// TABLE_NAME instead.
    /// </summary>
    internal static class cKONTROLA
    {
        public const string ID_KONTROLA = "cKONTROLA_" + nameof(ID_KONTROLA);
        public const string ID_RIDICI = "cKONTROLA_" + nameof(ID_RIDICI);
        public const string TABLE = "cKONTROLA_" + nameof(TABLE);
    }
    /// <summary>
    /// Static methods with the prefix cResources_. The double underscore after Get is part of each
    /// method name, and nameof keeps it.
    /// </summary>
    internal static class cResources
    {
        /// <summary>
        /// The one method that skips the prefix rule: it returns a zero-length text rather than
        /// cResources_GetString__EMPTY.
        /// </summary>
        public static string GetString__EMPTY() => "";
        /// <summary>
        /// Returns cResources_Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY, so the whole method name,
        /// Get__ included, ends up in the text.
        /// </summary>
        public static string Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY() => "cResources_" + nameof(Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY);
        public static string Get__DATABLOCK_EXPORTNUL() => "cResources_" + nameof(Get__DATABLOCK_EXPORTNUL);
        public static string Get__DATABLOCK_NEUZAVRENO_ANO() => "cResources_" + nameof(Get__DATABLOCK_NEUZAVRENO_ANO);
        /// <summary>
        /// OSADKA_ANO and OSADKA_NE are two methods with two texts,
        /// cResources_Get__DATABLOCK_OSADKA_ANO and cResources_Get__DATABLOCK_OSADKA_NE.
        /// </summary>
        public static string Get__DATABLOCK_OSADKA_ANO() => "cResources_" + nameof(Get__DATABLOCK_OSADKA_ANO);
        public static string Get__DATABLOCK_OSADKA_NE() => "cResources_" + nameof(Get__DATABLOCK_OSADKA_NE);
        public static string Get__DATABLOCK_OVERLAP() => "cResources_" + nameof(Get__DATABLOCK_OVERLAP);
        public static string Get__DATABLOCK_SLOT_RIDIC() => "cResources_" + nameof(Get__DATABLOCK_SLOT_RIDIC);
        public static string Get__DATABLOCK_SLOT_SPOLUJEZDEC() => "cResources_" + nameof(Get__DATABLOCK_SLOT_SPOLUJEZDEC);
        /// <summary>
        /// The four TYP_ methods each return their own text; Get__DATABLOCK_TYP_KARTA() returns
        /// cResources_Get__DATABLOCK_TYP_KARTA.
        /// </summary>
        public static string Get__DATABLOCK_TYP_KARTA() => "cResources_" + nameof(Get__DATABLOCK_TYP_KARTA);
        public static string Get__DATABLOCK_TYP_KOTOUC() => "cResources_" + nameof(Get__DATABLOCK_TYP_KOTOUC);
        public static string Get__DATABLOCK_TYP_RUCNE() => "cResources_" + nameof(Get__DATABLOCK_TYP_RUCNE);
        public static string Get__DATABLOCK_TYP_VOZIDLO() => "cResources_" + nameof(Get__DATABLOCK_TYP_VOZIDLO);
    }
    /// <summary>
    /// Three consts; TABLE yields cSKUPINA_RIDICI_TABLE and ID_SKUPINA yields
    /// cSKUPINA_RIDICI_ID_SKUPINA.
    /// </summary>
    internal static class cSKUPINA_RIDICI
    {
        public const string ID_RIDICI = "cSKUPINA_RIDICI_" + nameof(ID_RIDICI);
        public const string ID_SKUPINA = "cSKUPINA_RIDICI_" + nameof(ID_SKUPINA);
        public const string TABLE = "cSKUPINA_RIDICI_" + nameof(TABLE);
    }
    /// <summary>
    /// Thirty-four consts, all prefixed cryptlab_string_ and each followed by its own name.
    /// </summary>
    internal static class cryptlab_string
    {
        /// <summary>
        /// Names are copied with their case intact, so ANGLE yields cryptlab_string_ANGLE and Edge
        /// yields cryptlab_string_Edge.
        /// </summary>
        public const string ANGLE = "cryptlab_string_" + nameof(ANGLE);
        public const string CenterPixInt = "cryptlab_string_" + nameof(CenterPixInt);
        public const string CenterRadius = "cryptlab_string_" + nameof(CenterRadius);
        public const string Edge = "cryptlab_string_" + nameof(Edge);
        public const string EndOfPackage = "cryptlab_string_" + nameof(EndOfPackage);
        public const string GraphPixInt = "cryptlab_string_" + nameof(GraphPixInt);
        /// <summary>
        /// Image1 to Image6 are six separate identifiers, and the digit is part of each text, as in
        /// cryptlab_string_Image3.
        /// </summary>
        public const string Image1 = "cryptlab_string_" + nameof(Image1);
        public const string Image2 = "cryptlab_string_" + nameof(Image2);
        public const string Image3 = "cryptlab_string_" + nameof(Image3);
        public const string Image4 = "cryptlab_string_" + nameof(Image4);
        public const string Image5 = "cryptlab_string_" + nameof(Image5);
        public const string Image6 = "cryptlab_string_" + nameof(Image6);
        public const string KOT_EDIT_ACTIVITY = "cryptlab_string_" + nameof(KOT_EDIT_ACTIVITY);
        public const string KOT_EDIT_SETUP = "cryptlab_string_" + nameof(KOT_EDIT_SETUP);
        public const string KOT_GRAPH_POINT = "cryptlab_string_" + nameof(KOT_GRAPH_POINT);
        public const string KmRadiusEnd = "cryptlab_string_" + nameof(KmRadiusEnd);
        public const string KmRadiusStart = "cryptlab_string_" + nameof(KmRadiusStart);
        public const string MinJizda = "cryptlab_string_" + nameof(MinJizda);
        public const string MinPrace = "cryptlab_string_" + nameof(MinPrace);
        public const string MinSluzba = "cryptlab_string_" + nameof(MinSluzba);
        public const string ModeRadiusEnd = "cryptlab_string_" + nameof(ModeRadiusEnd);
        public const string ModeRadiusStart = "cryptlab_string_" + nameof(ModeRadiusStart);
        public const string PieMinTime = "cryptlab_string_" + nameof(PieMinTime);
        /// <summary>
        /// Pol50, Pol70 and Pol90 each have an On and a Radius member, and PolOn stands alone.
        /// cryptlab_string_PolOn is not a leading part of cryptlab_string_Pol50On, so prefix tests
        /// keep them apart.
        /// </summary>
        public const string Pol50On = "cryptlab_string_" + nameof(Pol50On);
        public const string Pol50Radius = "cryptlab_string_" + nameof(Pol50Radius);
        public const string Pol70On = "cryptlab_string_" + nameof(Pol70On);
        public const string Pol70Radius = "cryptlab_string_" + nameof(Pol70Radius);
        public const string Pol90On = "cryptlab_string_" + nameof(Pol90On);
        public const string Pol90Radius = "cryptlab_string_" + nameof(Pol90Radius);
        public const string PolOn = "cryptlab_string_" + nameof(PolOn);
        /// <summary>
        /// Yields the fixed text cryptlab_string_SignatureKeyword, like its neighbours.
        /// </summary>
        public const string SignatureKeyword = "cryptlab_string_" + nameof(SignatureKeyword);
        public const string StatePixInt = "cryptlab_string_" + nameof(StatePixInt);
        public const string TYP = "cryptlab_string_" + nameof(TYP);
        public const string VALUE = "cryptlab_string_" + nameof(VALUE);
    }
}
namespace lornerex.Welmerio.Services.Import
{
    /// <summary>
    /// Const holder prefixed thsStrings_. The digits in the BGJ names are text and not numbers, so
    /// BGJ1001 yields thsStrings_BGJ1001.
    /// </summary>
    internal static class thsStrings
    {
        public const string BGJ1001 = "thsStrings_" + nameof(BGJ1001);
        public const string BGJ1005 = "thsStrings_" + nameof(BGJ1005);
        public const string BGJ1006 = "thsStrings_" + nameof(BGJ1006);
        public const string BGJ1007 = "thsStrings_" + nameof(BGJ1007);
        public const string BGJ2000 = "thsStrings_" + nameof(BGJ2000);
        public const string BGJ2001 = "thsStrings_" + nameof(BGJ2001);
        public const string BGJ2002 = "thsStrings_" + nameof(BGJ2002);
        public const string BGJ2003 = "thsStrings_" + nameof(BGJ2003);
        public const string BGJ2004 = "thsStrings_" + nameof(BGJ2004);
        /// <summary>
        /// Every BGJ name here has four digits after the same prefix, so ordinal sorting of these
        /// texts follows their numeric order.
        /// </summary>
        public const string BGJ3000 = "thsStrings_" + nameof(BGJ3000);
        public const string BGJ3001 = "thsStrings_" + nameof(BGJ3001);
        public const string BGJ3002 = "thsStrings_" + nameof(BGJ3002);
        public const string BGJ4000 = "thsStrings_" + nameof(BGJ4000);
        public const string BGJ4001 = "thsStrings_" + nameof(BGJ4001);
        public const string BGJ4002 = "thsStrings_" + nameof(BGJ4002);
        public const string BGJ4003 = "thsStrings_" + nameof(BGJ4003);
        public const string BGJ4004 = "thsStrings_" + nameof(BGJ4004);
        public const string BGJ4005 = "thsStrings_" + nameof(BGJ4005);
        public const string BGJ5000 = "thsStrings_" + nameof(BGJ5000);
        /// <summary>
        /// Yields thsStrings_EndBGJ, which sorts ordinally after every thsStrings_BGJ text because
        /// E follows B.
        /// </summary>
        public const string EndBGJ = "thsStrings_" + nameof(EndBGJ);
        public const string ImportItems = "thsStrings_" + nameof(ImportItems);
        /// <summary>
        /// Import_Key and ImportItems both start with thsStrings_Import, so a prefix test on that
        /// text matches both.
        /// </summary>
        public const string Import_Key = "thsStrings_" + nameof(Import_Key);
    }
}
