// Text holders of the card and vehicle-unit code (their texts are not in the first commit): each member is only its own qualified name; a hidden resource is null.
// The card activity codes (Nula, Jednicka, Dvojka, Trojka: rest, availability, work, driving) are the AetrAnalyzer codes the evaluation compares.
// Empty and Space say what they are: "" and " ".
namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// The class name is a single underscore, so callers write _.CZ_hi, _.Nula and so on. Apart
    /// from Empty, Space and the four activity codes, each of its members is the prefix "__"
    /// followed by the member's own name.
    /// </summary>
    public static class _
    {
        /// <summary>
        /// nameof gives the member's simple name at compile time, so this value is the literal
        /// "__CZ_hi". As a const it is copied into each calling assembly when that assembly is
        /// compiled, so a change here reaches callers only after they are rebuilt.
        /// </summary>
        public const string CZ_hi = "__" + nameof(CZ_hi);
        /// <summary>
        /// The CZ_ members differ only in their two-letter suffix. A rename changes the value with
        /// it: renaming CZ_js to CZ_jx turns "__CZ_js" into "__CZ_jx", and any text kept under the
        /// old value stops matching.
        /// </summary>
        public const string CZ_js = "__" + nameof(CZ_js);
        public const string CZ_ju = "__" + nameof(CZ_ju);
        public const string CZ_kh = "__" + nameof(CZ_kh);
        public const string CZ_ko = "__" + nameof(CZ_ko);
        public const string CZ_kr = "__" + nameof(CZ_kr);
        public const string CZ_ku = "__" + nameof(CZ_ku);
        public const string CZ_lb = "__" + nameof(CZ_lb);
        public const string CZ_li = "__" + nameof(CZ_li);
        public const string CZ_ok = "__" + nameof(CZ_ok);
        public const string CZ_pa = "__" + nameof(CZ_pa);
        public const string CZ_pj = "__" + nameof(CZ_pj);
        public const string CZ_ro = "__" + nameof(CZ_ro);
        public const string CZ_st = "__" + nameof(CZ_st);
        public const string CZ_us = "__" + nameof(CZ_us);
        public const string CZ_vi = "__" + nameof(CZ_vi);
        public const string CZ_zl = "__" + nameof(CZ_zl);
        /// <summary>
        /// Long names give long values: this one is "__ChronologickaChybaPozadi", just the name
        /// with the two underscores put in front.
        /// </summary>
        public const string ChronologickaChybaPozadi = "__" + nameof(ChronologickaChybaPozadi);
        public const string ChybaPritomnostiPracePoZaveru = "__" + nameof(ChybaPritomnostiPracePoZaveru);
        public const string CinnostNenactena = "__" + nameof(CinnostNenactena);
        /// <summary>
        /// Holds "__CountryStr". It is text only and carries no country data of its own.
        /// </summary>
        public const string CountryStr = "__" + nameof(CountryStr);
        /// <summary>
        /// This is static readonly rather than const, so the value is read from
        /// AetrAnalyzer.TYP_PRA when _ is initialised and follows that field without callers being
        /// recompiled. Unlike the const members, it cannot be a case label, an attribute argument
        /// or a default parameter value.
        /// </summary>
        public static readonly string Dvojka = AetrIII.Core.AetrAnalyzer.TYP_PRA;
        public const string Empty = "";
        public const string FormaceDatumuSCasem = "__" + nameof(FormaceDatumuSCasem);
        /// <summary>
        /// Like Dvojka, Jednicka is taken from AetrAnalyzer (here TYP_SLU). The four activity codes
        /// are the only members of _ whose values are not fixed at compile time.
        /// </summary>
        public static readonly string Jednicka = AetrIII.Core.AetrAnalyzer.TYP_SLU;
        public const string NeznamaCinnost = "__" + nameof(NeznamaCinnost);
        public const string NeznamySlot = "__" + nameof(NeznamySlot);
        public const string NeznamyStavKarty = "__" + nameof(NeznamyStavKarty);
        /// <summary>
        /// A static field of _ is set no later than the first read of any of its static fields. So
        /// Nula already holds AetrAnalyzer.TYP_PAU when a caller first reads it, even though Nula
        /// is declared after other members.
        /// </summary>
        public static readonly string Nula = AetrIII.Core.AetrAnalyzer.TYP_PAU;
        public const string Space = " ";
        public const string TecarkaSMezerama = "__" + nameof(TecarkaSMezerama);
        /// <summary>
        /// On strings, == compares content. A code string built elsewhere therefore equals Trojka
        /// whenever its text equals AetrAnalyzer.TYP_JIZ, whether or not it is the same instance.
        /// </summary>
        public static readonly string Trojka = AetrIII.Core.AetrAnalyzer.TYP_JIZ;
        /// <summary>
        /// The class prefix "__" plus a name that itself starts with an underscore puts three
        /// underscores at the front: _J is "___J" and _N is "___N".
        /// </summary>
        public const string _J = "__" + nameof(_J);
        public const string _N = "__" + nameof(_N);
        /// <summary>
        /// The dtdw members share their names with members of ValbevoEntryTypeDailyWorkPeriodValue,
        /// but they hold strings such as "__dtdwBeginByVU", not that enum's byte values
        /// (dtdwBeginByVU is 4 there). No cast turns one into the other.
        /// </summary>
        public const string dtdwBeginByVU = "__" + nameof(dtdwBeginByVU);
        public const string dtdwBeginCard = "__" + nameof(dtdwBeginCard);
        /// <summary>
        /// This name lacks the "By" of the enum member dtdwBeginByGNSS. "__" +
        /// nameof(ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS) gives "__dtdwBeginByGNSS",
        /// which is not this value "__dtdwBeginGNSS". The same holds for dtdwEndGNSS.
        /// </summary>
        public const string dtdwBeginGNSS = "__" + nameof(dtdwBeginGNSS);
        public const string dtdwBeginManually = "__" + nameof(dtdwBeginManually);
        public const string dtdwEndByVU = "__" + nameof(dtdwEndByVU);
        public const string dtdwEndCard = "__" + nameof(dtdwEndCard);
        public const string dtdwEndGNSS = "__" + nameof(dtdwEndGNSS);
        public const string dtdwEndManually = "__" + nameof(dtdwEndManually);
        /// <summary>
        /// These four names are those of ValbevoSpecificConditionType values 1 to 4. In that enum,
        /// value 3 is also named FERRY_TRAIN, and Enum.ToString on a value with several names may
        /// return any of them. A name taken from a condition value by ToString therefore need not
        /// match these constants.
        /// </summary>
        public const string dtstLodVlak = "__" + nameof(dtstLodVlak);
        public const string dtstLodVlakEnd = "__" + nameof(dtstLodVlakEnd);
        public const string dtstNevyzadujeSeBegin = "__" + nameof(dtstNevyzadujeSeBegin);
        public const string dtstNevyzadujeSeEnd = "__" + nameof(dtstNevyzadujeSeEnd);
        /// <summary>
        /// The x members hold "__x09", "__x0A", "__x0B" and "__x0D". The digits come from the name
        /// and stay text; no byte is stored.
        /// </summary>
        public const string x09 = "__" + nameof(x09);
        public const string x0A = "__" + nameof(x0A);
        public const string x0B = "__" + nameof(x0B);
        public const string x0D = "__" + nameof(x0D);
    }
    /// <summary>
    /// Cnst uses the prefix "Cnst_". So Cnst.ERROR is "Cnst_ERROR" while dtConstants.ERROR is
    /// "dtConstants_ERROR": members of the same name in different classes never compare equal.
    /// </summary>
    public static class Cnst
    {
        /// <summary>
        /// One class cannot declare two members of the same name, and every member here adds the
        /// same prefix to its own name. So no two values in Cnst are equal, and the same holds in
        /// each of the other holder classes.
        /// </summary>
        public const string APPLICATION_IDENTIFICATION_EMPTY = "Cnst_" + nameof(APPLICATION_IDENTIFICATION_EMPTY);
        public const string APPLICATION_IDENTIFICATION_NOT_FOUND = "Cnst_" + nameof(APPLICATION_IDENTIFICATION_NOT_FOUND);
        public const string DRIVER = "Cnst_" + nameof(DRIVER);
        public const string EFF_FORMAT = "Cnst_" + nameof(EFF_FORMAT);
        public const string EFF_FORMAT_EXT = "Cnst_" + nameof(EFF_FORMAT_EXT);
        public const string ERROR = "Cnst_" + nameof(ERROR);
        public const string HEX = "Cnst_" + nameof(HEX);
        public const string MASKA_PRO_TEMP_LOG = "Cnst_" + nameof(MASKA_PRO_TEMP_LOG);
        public const string NULA_KOMA_NULA_HVEZDNA = "Cnst_" + nameof(NULA_KOMA_NULA_HVEZDNA);
        public const string PCA_CERTIFICATE_NEOTEVREN = "Cnst_" + nameof(PCA_CERTIFICATE_NEOTEVREN);
        public const string PCA_CERTIFICATE_PRAZDNY = "Cnst_" + nameof(PCA_CERTIFICATE_PRAZDNY);
        /// <summary>
        /// Digits in a name pass into the value unchanged: "Cnst_ERROR_3806" is a string and holds
        /// no number a caller could read.
        /// </summary>
        public const string ERROR_3806 = "Cnst_" + nameof(ERROR_3806);
        public const string PREK = "Cnst_" + nameof(PREK);
        public const string TEMPLOG_TEMPLATE = "Cnst_" + nameof(TEMPLOG_TEMPLATE);
        public const string TRETI_SEKTOR = "Cnst_" + nameof(TRETI_SEKTOR);
        public const string UNKNOWN_CARD_TYPE = "Cnst_" + nameof(UNKNOWN_CARD_TYPE);
    }
    /// <summary>
    /// CardIIStrings follows the pattern of Cnst, LNG, Texts, dtReportPlug,
    /// ValbevoCardListFilenames and dtConstants: the class name plus one underscore in front of the
    /// member name. Only _ uses "__" instead.
    /// </summary>
    public static class CardIIStrings
    {
        /// <summary>
        /// As const strings, these values may appear where a compile-time constant is required,
        /// such as case labels. This one is "CardIIStrings_CardSignCertificateIssuerMismatch".
        /// </summary>
        public const string CardSignCertificateIssuerMismatch = "CardIIStrings_" + nameof(CardSignCertificateIssuerMismatch);
        public const string CardSignCertificateMissing = "CardIIStrings_" + nameof(CardSignCertificateMissing);
        public const string CardSignCertificateNotLoaded = "CardIIStrings_" + nameof(CardSignCertificateNotLoaded);
        /// <summary>
        /// Each value has only identifier characters, for example
        /// "CardIIStrings_FileNameSeparator". Text built from FileNamePrefix, FileNameSeparator and
        /// FileNameSuffix therefore gets no dot, slash or space from them.
        /// </summary>
        public const string DriverCardDisplayPrefix = "CardIIStrings_" + nameof(DriverCardDisplayPrefix);
        public const string FileNamePrefix = "CardIIStrings_" + nameof(FileNamePrefix);
        public const string FileNameSeparator = "CardIIStrings_" + nameof(FileNameSeparator);
        public const string FileNameSuffix = "CardIIStrings_" + nameof(FileNameSuffix);
        public const string MemberStateCertificateIssuerMismatch = "CardIIStrings_" + nameof(MemberStateCertificateIssuerMismatch);
        public const string MemberStateCertificateMissing = "CardIIStrings_" + nameof(MemberStateCertificateMissing);
        public const string MissingFirstNameInitial = "CardIIStrings_" + nameof(MissingFirstNameInitial);
    }
    /// <summary>
    /// LNG uses the prefix "LNG_"; each of its members is a name-valued string.
    /// </summary>
    public static class LNG
    {
        public const string CARDIW = "LNG_" + nameof(CARDIW);
        /// <summary>
        /// COMMASPACE is "LNG_COMMASPACE", which begins "LNG_COMMASPACEMINUS". A StartsWith test
        /// against COMMASPACE also matches COMMASPACEMINUS, while == tells the two apart.
        /// </summary>
        public const string COMMASPACE = "LNG_" + nameof(COMMASPACE);
        public const string COMMASPACEMINUS = "LNG_" + nameof(COMMASPACEMINUS);
        public const string LOCKINR = "LNG_" + nameof(LOCKINR);
        /// <summary>
        /// The same holds here: "LNG_UNKNOWN" is a prefix of "LNG_UNKNOWNNVALUE". Only a
        /// whole-string comparison separates them.
        /// </summary>
        public const string UNKNOWN = "LNG_" + nameof(UNKNOWN);
        public const string UNKNOWNNVALUE = "LNG_" + nameof(UNKNOWNNVALUE);
    }
    /// <summary>
    /// Texts uses the prefix "Texts_". ReaderVersionName and ReaderVersionNumber hold
    /// "Texts_ReaderVersionName" and "Texts_ReaderVersionNumber", so neither carries a number.
    /// </summary>
    public static class Texts
    {
        public const string CardIcFile = "Texts_" + nameof(CardIcFile);
        public const string NoTachographApplication = "Texts_" + nameof(NoTachographApplication);
        public const string ReaderVersionName = "Texts_" + nameof(ReaderVersionName);
        public const string ReaderVersionNumber = "Texts_" + nameof(ReaderVersionNumber);
        /// <summary>
        /// "Texts_TachographApplication" is a prefix of "Texts_TachographApplicationG2". Telling
        /// the two generations apart needs equality, not StartsWith or Contains.
        /// </summary>
        public const string TachographApplication = "Texts_" + nameof(TachographApplication);
        public const string TachographApplicationG2 = "Texts_" + nameof(TachographApplicationG2);
    }
    /// <summary>
    /// The underscore inside member names survives: TachographCard_Id becomes
    /// "dtReportPlug_TachographCard_Id", with two underscores in the value.
    /// </summary>
    public static class dtReportPlug
    {
        public const string TachographCard_Id = "dtReportPlug_" + nameof(TachographCard_Id);
        public const string VuConvolute_Id = "dtReportPlug_" + nameof(VuConvolute_Id);
    }
    /// <summary>
    /// Neither value is a path. Path.Combine(CA_PKCS_Location, CA_PKCS_FileName) on Windows gives
    /// the relative
    /// "ValbevoCardListFilenames_CA_PKCS_Location\ValbevoCardListFilenames_CA_PKCS_FileName", which
    /// is resolved against the current directory.
    /// </summary>
    public static class ValbevoCardListFilenames
    {
        public const string CA_PKCS_FileName = "ValbevoCardListFilenames_" + nameof(CA_PKCS_FileName);
        public const string CA_PKCS_Location = "ValbevoCardListFilenames_" + nameof(CA_PKCS_Location);
    }
    public static class dtDigitachResource
    {
        /// <summary>
        /// Being expression-bodied, this property evaluates its body on each read and allocates no
        /// array. Reading its Length throws NullReferenceException, so a null test has to come
        /// before any use.
        /// </summary>
        public static byte[] dtEccRootCertificate => null;
    }
    /// <summary>Nation codes (NationNumeric, the byte its name ends in) and the texts of the card data (each only its own name).</summary>
    public static class dtConstants
    {
        /// <summary>
        /// The five code-page texts all begin "dtConstants_DT_StringCodePage". A StartsWith test on
        /// that text selects exactly these five and no other member of dtConstants.
        /// </summary>
        public const string DT_StringCodePageAll = "dtConstants_" + nameof(DT_StringCodePageAll);
        public const string DT_StringCodePageComponent = "dtConstants_" + nameof(DT_StringCodePageComponent);
        public const string DT_StringCodePageControl = "dtConstants_" + nameof(DT_StringCodePageControl);
        public const string DT_StringCodePageDriver = "dtConstants_" + nameof(DT_StringCodePageDriver);
        public const string DT_StringCodePageWorkshop = "dtConstants_" + nameof(DT_StringCodePageWorkshop);
        /// <summary>
        /// dtConstants holds both string and byte constants. Code that walks its fields by
        /// reflection meets both types and has to check each field's type.
        /// </summary>
        public const string ERROR = "dtConstants_" + nameof(ERROR);
        /// <summary>
        /// Each NationNumeric byte equals the two hex digits that end its name, from 0x00 upward.
        /// The run 00 to 38 is unbroken, 57 values in all.
        /// </summary>
        public const byte NationNumeric00 = 0x00;
        public const byte NationNumeric01 = 0x01;
        public const byte NationNumeric02 = 0x02;
        public const byte NationNumeric03 = 0x03;
        public const byte NationNumeric04 = 0x04;
        public const byte NationNumeric05 = 0x05;
        public const byte NationNumeric06 = 0x06;
        public const byte NationNumeric07 = 0x07;
        public const byte NationNumeric08 = 0x08;
        public const byte NationNumeric09 = 0x09;
        public const byte NationNumeric0A = 0x0A;
        public const byte NationNumeric0B = 0x0B;
        public const byte NationNumeric0C = 0x0C;
        public const byte NationNumeric0D = 0x0D;
        public const byte NationNumeric0E = 0x0E;
        public const byte NationNumeric0F = 0x0F;
        /// <summary>
        /// The suffix is hexadecimal: NationNumeric10 is 0x10, decimal 16, not ten. Likewise
        /// NationNumeric1A is 26.
        /// </summary>
        public const byte NationNumeric10 = 0x10;
        public const byte NationNumeric11 = 0x11;
        public const byte NationNumeric12 = 0x12;
        public const byte NationNumeric13 = 0x13;
        public const byte NationNumeric14 = 0x14;
        public const byte NationNumeric15 = 0x15;
        public const byte NationNumeric16 = 0x16;
        public const byte NationNumeric17 = 0x17;
        public const byte NationNumeric18 = 0x18;
        public const byte NationNumeric19 = 0x19;
        public const byte NationNumeric1A = 0x1A;
        public const byte NationNumeric1B = 0x1B;
        public const byte NationNumeric1C = 0x1C;
        public const byte NationNumeric1D = 0x1D;
        public const byte NationNumeric1E = 0x1E;
        public const byte NationNumeric1F = 0x1F;
        public const byte NationNumeric20 = 0x20;
        public const byte NationNumeric21 = 0x21;
        public const byte NationNumeric22 = 0x22;
        public const byte NationNumeric23 = 0x23;
        public const byte NationNumeric24 = 0x24;
        public const byte NationNumeric25 = 0x25;
        public const byte NationNumeric26 = 0x26;
        public const byte NationNumeric27 = 0x27;
        public const byte NationNumeric28 = 0x28;
        public const byte NationNumeric29 = 0x29;
        public const byte NationNumeric2A = 0x2A;
        public const byte NationNumeric2B = 0x2B;
        public const byte NationNumeric2C = 0x2C;
        public const byte NationNumeric2D = 0x2D;
        public const byte NationNumeric2E = 0x2E;
        public const byte NationNumeric2F = 0x2F;
        /// <summary>
        /// NationNumeric30 is 0x30, decimal 48.
        /// </summary>
        public const byte NationNumeric30 = 0x30;
        public const byte NationNumeric31 = 0x31;
        public const byte NationNumeric32 = 0x32;
        public const byte NationNumeric33 = 0x33;
        public const byte NationNumeric34 = 0x34;
        public const byte NationNumeric35 = 0x35;
        public const byte NationNumeric36 = 0x36;
        public const byte NationNumeric37 = 0x37;
        /// <summary>
        /// NationNumeric38 is 0x38, decimal 56, the last of the unbroken run. No member has a value
        /// from 0x39 through 0xFC, so a byte in that range equals none of these constants.
        /// </summary>
        public const byte NationNumeric38 = 0x38;
        /// <summary>
        /// The three remaining bytes sit at the top of the byte range: 0xFD, 0xFE and 0xFF are 253,
        /// 254 and 255. No text member ends in FD, FE or FF.
        /// </summary>
        public const byte NationNumericFD = 0xFD;
        public const byte NationNumericFE = 0xFE;
        /// <summary>
        /// 0xFF equals byte.MaxValue. As const byte members, these can be case labels in a switch
        /// on a byte, and comparing a byte with them needs no cast.
        /// </summary>
        public const byte NationNumericFF = 0xFF;
        /// <summary>
        /// The StateCode texts have the same 57 suffixes as the bytes 00 to 38. For such a byte b,
        /// "dtConstants_NationNumericTextStateCode" + b.ToString("X2") rebuilds the matching value:
        /// 0x1A gives "dtConstants_NationNumericTextStateCode1A".
        /// </summary>
        public const string NationNumericTextStateCode00 = "dtConstants_" + nameof(NationNumericTextStateCode00);
        public const string NationNumericTextStateCode01 = "dtConstants_" + nameof(NationNumericTextStateCode01);
        public const string NationNumericTextStateCode02 = "dtConstants_" + nameof(NationNumericTextStateCode02);
        public const string NationNumericTextStateCode03 = "dtConstants_" + nameof(NationNumericTextStateCode03);
        public const string NationNumericTextStateCode04 = "dtConstants_" + nameof(NationNumericTextStateCode04);
        public const string NationNumericTextStateCode05 = "dtConstants_" + nameof(NationNumericTextStateCode05);
        public const string NationNumericTextStateCode06 = "dtConstants_" + nameof(NationNumericTextStateCode06);
        public const string NationNumericTextStateCode07 = "dtConstants_" + nameof(NationNumericTextStateCode07);
        public const string NationNumericTextStateCode08 = "dtConstants_" + nameof(NationNumericTextStateCode08);
        public const string NationNumericTextStateCode09 = "dtConstants_" + nameof(NationNumericTextStateCode09);
        public const string NationNumericTextStateCode0A = "dtConstants_" + nameof(NationNumericTextStateCode0A);
        public const string NationNumericTextStateCode0B = "dtConstants_" + nameof(NationNumericTextStateCode0B);
        public const string NationNumericTextStateCode0C = "dtConstants_" + nameof(NationNumericTextStateCode0C);
        public const string NationNumericTextStateCode0D = "dtConstants_" + nameof(NationNumericTextStateCode0D);
        public const string NationNumericTextStateCode0E = "dtConstants_" + nameof(NationNumericTextStateCode0E);
        public const string NationNumericTextStateCode0F = "dtConstants_" + nameof(NationNumericTextStateCode0F);
        public const string NationNumericTextStateCode10 = "dtConstants_" + nameof(NationNumericTextStateCode10);
        public const string NationNumericTextStateCode11 = "dtConstants_" + nameof(NationNumericTextStateCode11);
        public const string NationNumericTextStateCode12 = "dtConstants_" + nameof(NationNumericTextStateCode12);
        public const string NationNumericTextStateCode13 = "dtConstants_" + nameof(NationNumericTextStateCode13);
        public const string NationNumericTextStateCode14 = "dtConstants_" + nameof(NationNumericTextStateCode14);
        public const string NationNumericTextStateCode15 = "dtConstants_" + nameof(NationNumericTextStateCode15);
        public const string NationNumericTextStateCode16 = "dtConstants_" + nameof(NationNumericTextStateCode16);
        public const string NationNumericTextStateCode17 = "dtConstants_" + nameof(NationNumericTextStateCode17);
        public const string NationNumericTextStateCode18 = "dtConstants_" + nameof(NationNumericTextStateCode18);
        public const string NationNumericTextStateCode19 = "dtConstants_" + nameof(NationNumericTextStateCode19);
        public const string NationNumericTextStateCode1A = "dtConstants_" + nameof(NationNumericTextStateCode1A);
        public const string NationNumericTextStateCode1B = "dtConstants_" + nameof(NationNumericTextStateCode1B);
        public const string NationNumericTextStateCode1C = "dtConstants_" + nameof(NationNumericTextStateCode1C);
        public const string NationNumericTextStateCode1D = "dtConstants_" + nameof(NationNumericTextStateCode1D);
        public const string NationNumericTextStateCode1E = "dtConstants_" + nameof(NationNumericTextStateCode1E);
        public const string NationNumericTextStateCode1F = "dtConstants_" + nameof(NationNumericTextStateCode1F);
        public const string NationNumericTextStateCode20 = "dtConstants_" + nameof(NationNumericTextStateCode20);
        public const string NationNumericTextStateCode21 = "dtConstants_" + nameof(NationNumericTextStateCode21);
        public const string NationNumericTextStateCode22 = "dtConstants_" + nameof(NationNumericTextStateCode22);
        public const string NationNumericTextStateCode23 = "dtConstants_" + nameof(NationNumericTextStateCode23);
        public const string NationNumericTextStateCode24 = "dtConstants_" + nameof(NationNumericTextStateCode24);
        public const string NationNumericTextStateCode25 = "dtConstants_" + nameof(NationNumericTextStateCode25);
        public const string NationNumericTextStateCode26 = "dtConstants_" + nameof(NationNumericTextStateCode26);
        public const string NationNumericTextStateCode27 = "dtConstants_" + nameof(NationNumericTextStateCode27);
        public const string NationNumericTextStateCode28 = "dtConstants_" + nameof(NationNumericTextStateCode28);
        public const string NationNumericTextStateCode29 = "dtConstants_" + nameof(NationNumericTextStateCode29);
        public const string NationNumericTextStateCode2A = "dtConstants_" + nameof(NationNumericTextStateCode2A);
        public const string NationNumericTextStateCode2B = "dtConstants_" + nameof(NationNumericTextStateCode2B);
        public const string NationNumericTextStateCode2C = "dtConstants_" + nameof(NationNumericTextStateCode2C);
        public const string NationNumericTextStateCode2D = "dtConstants_" + nameof(NationNumericTextStateCode2D);
        public const string NationNumericTextStateCode2E = "dtConstants_" + nameof(NationNumericTextStateCode2E);
        public const string NationNumericTextStateCode2F = "dtConstants_" + nameof(NationNumericTextStateCode2F);
        public const string NationNumericTextStateCode30 = "dtConstants_" + nameof(NationNumericTextStateCode30);
        public const string NationNumericTextStateCode31 = "dtConstants_" + nameof(NationNumericTextStateCode31);
        public const string NationNumericTextStateCode32 = "dtConstants_" + nameof(NationNumericTextStateCode32);
        public const string NationNumericTextStateCode33 = "dtConstants_" + nameof(NationNumericTextStateCode33);
        public const string NationNumericTextStateCode34 = "dtConstants_" + nameof(NationNumericTextStateCode34);
        public const string NationNumericTextStateCode35 = "dtConstants_" + nameof(NationNumericTextStateCode35);
        public const string NationNumericTextStateCode36 = "dtConstants_" + nameof(NationNumericTextStateCode36);
        public const string NationNumericTextStateCode37 = "dtConstants_" + nameof(NationNumericTextStateCode37);
        /// <summary>
        /// The last StateCode suffix is 38, matching NationNumeric38. X2 formatting pads 0x05 to
        /// "05", which matches the two-digit suffixes below 0x10.
        /// </summary>
        public const string NationNumericTextStateCode38 = "dtConstants_" + nameof(NationNumericTextStateCode38);
        /// <summary>
        /// The TachoCode texts mirror the StateCode ones one for one. For a given suffix the two
        /// values differ only in the word StateCode or TachoCode.
        /// </summary>
        public const string NationNumericTextTachoCode00 = "dtConstants_" + nameof(NationNumericTextTachoCode00);
        public const string NationNumericTextTachoCode01 = "dtConstants_" + nameof(NationNumericTextTachoCode01);
        public const string NationNumericTextTachoCode02 = "dtConstants_" + nameof(NationNumericTextTachoCode02);
        public const string NationNumericTextTachoCode03 = "dtConstants_" + nameof(NationNumericTextTachoCode03);
        public const string NationNumericTextTachoCode04 = "dtConstants_" + nameof(NationNumericTextTachoCode04);
        public const string NationNumericTextTachoCode05 = "dtConstants_" + nameof(NationNumericTextTachoCode05);
        public const string NationNumericTextTachoCode06 = "dtConstants_" + nameof(NationNumericTextTachoCode06);
        public const string NationNumericTextTachoCode07 = "dtConstants_" + nameof(NationNumericTextTachoCode07);
        public const string NationNumericTextTachoCode08 = "dtConstants_" + nameof(NationNumericTextTachoCode08);
        public const string NationNumericTextTachoCode09 = "dtConstants_" + nameof(NationNumericTextTachoCode09);
        public const string NationNumericTextTachoCode0A = "dtConstants_" + nameof(NationNumericTextTachoCode0A);
        public const string NationNumericTextTachoCode0B = "dtConstants_" + nameof(NationNumericTextTachoCode0B);
        public const string NationNumericTextTachoCode0C = "dtConstants_" + nameof(NationNumericTextTachoCode0C);
        public const string NationNumericTextTachoCode0D = "dtConstants_" + nameof(NationNumericTextTachoCode0D);
        public const string NationNumericTextTachoCode0E = "dtConstants_" + nameof(NationNumericTextTachoCode0E);
        public const string NationNumericTextTachoCode0F = "dtConstants_" + nameof(NationNumericTextTachoCode0F);
        public const string NationNumericTextTachoCode10 = "dtConstants_" + nameof(NationNumericTextTachoCode10);
        public const string NationNumericTextTachoCode11 = "dtConstants_" + nameof(NationNumericTextTachoCode11);
        public const string NationNumericTextTachoCode12 = "dtConstants_" + nameof(NationNumericTextTachoCode12);
        public const string NationNumericTextTachoCode13 = "dtConstants_" + nameof(NationNumericTextTachoCode13);
        public const string NationNumericTextTachoCode14 = "dtConstants_" + nameof(NationNumericTextTachoCode14);
        public const string NationNumericTextTachoCode15 = "dtConstants_" + nameof(NationNumericTextTachoCode15);
        public const string NationNumericTextTachoCode16 = "dtConstants_" + nameof(NationNumericTextTachoCode16);
        public const string NationNumericTextTachoCode17 = "dtConstants_" + nameof(NationNumericTextTachoCode17);
        public const string NationNumericTextTachoCode18 = "dtConstants_" + nameof(NationNumericTextTachoCode18);
        public const string NationNumericTextTachoCode19 = "dtConstants_" + nameof(NationNumericTextTachoCode19);
        public const string NationNumericTextTachoCode1A = "dtConstants_" + nameof(NationNumericTextTachoCode1A);
        public const string NationNumericTextTachoCode1B = "dtConstants_" + nameof(NationNumericTextTachoCode1B);
        public const string NationNumericTextTachoCode1C = "dtConstants_" + nameof(NationNumericTextTachoCode1C);
        public const string NationNumericTextTachoCode1D = "dtConstants_" + nameof(NationNumericTextTachoCode1D);
        public const string NationNumericTextTachoCode1E = "dtConstants_" + nameof(NationNumericTextTachoCode1E);
        public const string NationNumericTextTachoCode1F = "dtConstants_" + nameof(NationNumericTextTachoCode1F);
        public const string NationNumericTextTachoCode20 = "dtConstants_" + nameof(NationNumericTextTachoCode20);
        public const string NationNumericTextTachoCode21 = "dtConstants_" + nameof(NationNumericTextTachoCode21);
        public const string NationNumericTextTachoCode22 = "dtConstants_" + nameof(NationNumericTextTachoCode22);
        public const string NationNumericTextTachoCode23 = "dtConstants_" + nameof(NationNumericTextTachoCode23);
        public const string NationNumericTextTachoCode24 = "dtConstants_" + nameof(NationNumericTextTachoCode24);
        public const string NationNumericTextTachoCode25 = "dtConstants_" + nameof(NationNumericTextTachoCode25);
        public const string NationNumericTextTachoCode26 = "dtConstants_" + nameof(NationNumericTextTachoCode26);
        public const string NationNumericTextTachoCode27 = "dtConstants_" + nameof(NationNumericTextTachoCode27);
        public const string NationNumericTextTachoCode28 = "dtConstants_" + nameof(NationNumericTextTachoCode28);
        public const string NationNumericTextTachoCode29 = "dtConstants_" + nameof(NationNumericTextTachoCode29);
        public const string NationNumericTextTachoCode2A = "dtConstants_" + nameof(NationNumericTextTachoCode2A);
        public const string NationNumericTextTachoCode2B = "dtConstants_" + nameof(NationNumericTextTachoCode2B);
        public const string NationNumericTextTachoCode2C = "dtConstants_" + nameof(NationNumericTextTachoCode2C);
        public const string NationNumericTextTachoCode2D = "dtConstants_" + nameof(NationNumericTextTachoCode2D);
        public const string NationNumericTextTachoCode2E = "dtConstants_" + nameof(NationNumericTextTachoCode2E);
        public const string NationNumericTextTachoCode2F = "dtConstants_" + nameof(NationNumericTextTachoCode2F);
        public const string NationNumericTextTachoCode30 = "dtConstants_" + nameof(NationNumericTextTachoCode30);
        public const string NationNumericTextTachoCode31 = "dtConstants_" + nameof(NationNumericTextTachoCode31);
        public const string NationNumericTextTachoCode32 = "dtConstants_" + nameof(NationNumericTextTachoCode32);
        public const string NationNumericTextTachoCode33 = "dtConstants_" + nameof(NationNumericTextTachoCode33);
        public const string NationNumericTextTachoCode34 = "dtConstants_" + nameof(NationNumericTextTachoCode34);
        public const string NationNumericTextTachoCode35 = "dtConstants_" + nameof(NationNumericTextTachoCode35);
        public const string NationNumericTextTachoCode36 = "dtConstants_" + nameof(NationNumericTextTachoCode36);
        public const string NationNumericTextTachoCode37 = "dtConstants_" + nameof(NationNumericTextTachoCode37);
        /// <summary>
        /// The last TachoCode suffix is 38; the run covers the same 00 to 38 as the StateCode texts
        /// and the bytes.
        /// </summary>
        public const string NationNumericTextTachoCode38 = "dtConstants_" + nameof(NationNumericTextTachoCode38);
        /// <summary>
        /// This member has no hex suffix. For 0xFD, 0xFE and 0xFF, the X2 rebuild gives names such
        /// as "dtConstants_NationNumericTextStateCodeFD", which no member holds; this is the only
        /// nation text outside the 00 to 38 runs.
        /// </summary>
        public const string NationNumericTextUnknown = "dtConstants_" + nameof(NationNumericTextUnknown);
        /// <summary>
        /// Holds "dtConstants_TextDownloadablePeriod", the name after the class prefix.
        /// </summary>
        public const string TextDownloadablePeriod = "dtConstants_" + nameof(TextDownloadablePeriod);
        /// <summary>
        /// These names begin in lower case, and the values keep it, for example
        /// "dtConstants_exceptFromByte". Because == on strings is case-sensitive,
        /// "dtConstants_ExceptFromByte" would not match.
        /// </summary>
        public const string exceptCastingToDataVal = "dtConstants_" + nameof(exceptCastingToDataVal);
        public const string exceptFromByte = "dtConstants_" + nameof(exceptFromByte);
    }
}
