// Hidden-string holders named by the reports (each member returns its own name; a hidden image or
// resource returns null). Written from the callers: only the members they call.

namespace lornerex.Welmerio.Reports
{
    partial class Fmt
    {
        /// <summary>
        /// Each const in this class holds exactly its own identifier, because nameof yields the
        /// member's simple name at compile time. For example, Fmt.BK88 is "BK88" and Fmt.Bool is
        /// "Bool". Renaming a member with a refactoring changes its value too, so any stored or
        /// compared text that used the old name would stop matching. Being const, the strings are
        /// copied into each calling assembly at build time, so another assembly sees a changed
        /// value only after it is rebuilt.
        /// </summary>
        public const string BK88 = nameof(BK88);
        public const string Bool = nameof(Bool);
        public const string FormB = nameof(FormB);
        public const string FormV = nameof(FormV);
        /// <summary>
        /// Holds the word "FormatLongDateAndTime", not a date or time pattern.
        /// </summary>
        public const string FormatLongDateAndTime = nameof(FormatLongDateAndTime);
        /// <summary>
        /// This is a method, not a const, yet nameof is still worked out at compile time, so every
        /// call returns the same literal "KlicDMSPDWString". Unlike the consts around it, a call
        /// cannot serve as a switch case label, an attribute argument or a const initializer.
        /// Changing it to a const or a property would also change the caller syntax, because the
        /// parentheses would have to go.
        /// </summary>
        public static string KlicDMSPDWString() => nameof(KlicDMSPDWString);
        /// <summary>
        /// Returns "SumCaption" on every call. Like KlicDMSPDWString, callers invoke it as a
        /// method, so it cannot be used where C# demands a constant expression.
        /// </summary>
        public static string SumCaption() => nameof(SumCaption);
        /// <summary>
        /// The value is the word "TimeDivider" itself, not a separator character. Any code that
        /// splits or joins time text with it uses that whole eleven-letter word.
        /// </summary>
        public const string TimeDivider = nameof(TimeDivider);
        /// <summary>
        /// The five r1011ORVNEOD_POMOC members share a prefix, and each value is its full
        /// identifier. So "r1011ORVNEOD_POMOC" is a leading substring of the other four values: a
        /// StartsWith test with this member matches all five, while an ordinal equality test
        /// matches only this one.
        /// </summary>
        public const string r1011ORVNEOD_POMOC = nameof(r1011ORVNEOD_POMOC);
        public const string r1011ORVNEOD_POMOC_INTERVAL = nameof(r1011ORVNEOD_POMOC_INTERVAL);
        public const string r1011ORVNEOD_POMOC_USR3 = nameof(r1011ORVNEOD_POMOC_USR3);
        public const string r1011ORVNEOD_POMOC_UZIV_INTERVAL = nameof(r1011ORVNEOD_POMOC_UZIV_INTERVAL);
        public const string r1011ORVNEOD_POMOC_ZACATEK_ABACH = nameof(r1011ORVNEOD_POMOC_ZACATEK_ABACH);
        /// <summary>
        /// The three rTXT_ values begin with the same "rTXT_" text, so a StartsWith("rTXT_") test
        /// matches each of them and no other member of Fmt.
        /// </summary>
        public const string rTXT_NOLIMIT = nameof(rTXT_NOLIMIT);
        public const string rTXT_PARALIMIT = nameof(rTXT_PARALIMIT);
        public const string rTXT_TOTAL = nameof(rTXT_TOTAL);
    }
    partial class bbUNKact
    {
        /// <summary>
        /// In bbUNKact, as in Fmt, every value is the identifier itself: kActDrivAct is
        /// "kActDrivAct", kCAS is "kCAS" and kRidic is "kRidic". The comparison is case-sensitive
        /// under ordinal rules, so "kcas" would not equal kCAS.
        /// </summary>
        public const string kActDrivAct = nameof(kActDrivAct);
        public const string kCAS = nameof(kCAS);
        public const string kRidic = nameof(kRidic);
    }
    partial class bbReports
    {
        /// <summary>
        /// Several bbReports values are leading substrings of others. "fHeadDriver" starts both
        /// fHeadDriverPrevForename and fHeadDriverPrevNameSurname, and "fHeadVeh" starts
        /// fHeadVehTransp. A prefix test with the shorter member therefore also matches the longer
        /// ones, so an exact match needs equality rather than StartsWith.
        /// </summary>
        public const string fHeadDriver = nameof(fHeadDriver);
        public const string fHeadDriverPrevForename = nameof(fHeadDriverPrevForename);
        public const string fHeadDriverPrevNameSurname = nameof(fHeadDriverPrevNameSurname);
        public const string fHeadFirm = nameof(fHeadFirm);
        /// <summary>
        /// The eight fHeadInfo members all begin with "fHeadInfo". fHeadInfoOperatorA and
        /// fHeadInfoOperatorB differ only in their last character.
        /// </summary>
        public const string fHeadInfoDatum = nameof(fHeadInfoDatum);
        public const string fHeadInfoKonec = nameof(fHeadInfoKonec);
        public const string fHeadInfoOperatorA = nameof(fHeadInfoOperatorA);
        public const string fHeadInfoOperatorB = nameof(fHeadInfoOperatorB);
        public const string fHeadInfoPredchudce = nameof(fHeadInfoPredchudce);
        public const string fHeadInfoSignDriver = nameof(fHeadInfoSignDriver);
        public const string fHeadInfoTechCarticsa = nameof(fHeadInfoTechCarticsa);
        public const string fHeadInfoZnakRid = nameof(fHeadInfoZnakRid);
        public const string fHeadSelVeh = nameof(fHeadSelVeh);
        public const string fHeadVeh = nameof(fHeadVeh);
        public const string fHeadVehTransp = nameof(fHeadVehTransp);
        /// <summary>
        /// kHeadInfo and kHeadVisible use the k prefix, while the members above use f. Their values
        /// keep that prefix, so "kHeadInfo" and "fHeadInfoDatum" share no leading text.
        /// </summary>
        public const string kHeadInfo = nameof(kHeadInfo);
        public const string kHeadVisible = nameof(kHeadVisible);
        public const string kPrevNameMark = nameof(kPrevNameMark);
    }
    partial class r080CarAvgSpeed
    {
        /// <summary>
        /// The trailing underscore is part of the value: DA_ is the three-character string "DA_",
        /// and FA_ is "FA_".
        /// </summary>
        public const string DA_ = nameof(DA_);
        public const string FA_ = nameof(FA_);
    }
    partial class r082CarActivity
    {
        /// <summary>
        /// This is a separate const from r080CarAvgSpeed.DA_, but it has the same value, "DA_". The
        /// two compare equal as strings, so code given only the text cannot tell which class
        /// supplied it.
        /// </summary>
        public const string DA_ = nameof(DA_);
    }
    partial class r1046POD361
    {
        /// <summary>
        /// Off is "Off" and On is "On". r1047DrzRP declares its own Off and On with the same
        /// values, so comparing a value from one class with the other's gives equality.
        /// </summary>
        public const string Off = nameof(Off);
        public const string On = nameof(On);
    }
    partial class r1047DrzRP
    {
        /// <summary>
        /// These equal r1046POD361.Off and On character for character. By contrast, r9XX.ON is
        /// "ON", which differs from "On" under ordinal comparison and matches it only under a
        /// case-insensitive comparison such as OrdinalIgnoreCase.
        /// </summary>
        public const string Off = nameof(Off);
        public const string On = nameof(On);
    }
    partial class r1052OZNPRSTTSK
    {
        /// <summary>
        /// SPZPRIVESU here has the same value as r906.SPZPRIVESU, "SPZPRIVESU". SPZVOZIDEL is a
        /// different string and does not match r906.SPZKVOZIDLA.
        /// </summary>
        public const string SPZPRIVESU = nameof(SPZPRIVESU);
        public const string SPZVOZIDEL = nameof(SPZVOZIDEL);
        public const string USERS = nameof(USERS);
    }
    partial class r1064SOD
    {
        /// <summary>
        /// TabHodnota and TabLock both begin with "Tab", so a StartsWith("Tab") test matches both.
        /// </summary>
        public const string TabHodnota = nameof(TabHodnota);
        public const string TabLock = nameof(TabLock);
    }
    partial class r155DriversUNK
    {
        /// <summary>
        /// GrKn and GrTim hold their names as text, "GrKn" and "GrTim". Both start with "Gr".
        /// </summary>
        public const string GrKn = nameof(GrKn);
        public const string GrTim = nameof(GrTim);
        /// <summary>
        /// IMGgrp_Drivers, IMGgrp_RBList and RIDIC_IMG are string consts holding their own names,
        /// not image data. Any image must be loaded elsewhere under that text.
        /// </summary>
        public const string IMGgrp_Drivers = nameof(IMGgrp_Drivers);
        public const string IMGgrp_RBList = nameof(IMGgrp_RBList);
        public const string LastItemName = nameof(LastItemName);
        public const string OneDriverItemKnown = nameof(OneDriverItemKnown);
        public const string OneDriverItemName = nameof(OneDriverItemName);
        public const string OtherParamName = nameof(OtherParamName);
        public const string PTB = nameof(PTB);
        public const string PrefixName = nameof(PrefixName);
        public const string RIDIC_IMG = nameof(RIDIC_IMG);
        public const string RepID = nameof(RepID);
        /// <summary>
        /// The value keeps the spelling of the identifier, "ResfreshSourceName", letter for letter.
        /// Text spelled any other way will not match it.
        /// </summary>
        public const string ResfreshSourceName = nameof(ResfreshSourceName);
        public const string Rname = nameof(Rname);
        /// <summary>
        /// UsePREITEMS is the string "UsePREITEMS", not a bool. A test such as if (UsePREITEMS)
        /// would not compile.
        /// </summary>
        public const string UsePREITEMS = nameof(UsePREITEMS);
        /// <summary>
        /// All eleven bm members begin with "bm", so a StartsWith("bm") test matches each of them.
        /// Within this class, only OtherParamName and other non-bm names fall outside that test.
        /// </summary>
        public const string bmAlias = nameof(bmAlias);
        public const string bmBlank = nameof(bmBlank);
        public const string bmCaption = nameof(bmCaption);
        public const string bmEnabled = nameof(bmEnabled);
        public const string bmExpex = nameof(bmExpex);
        public const string bmFrom = nameof(bmFrom);
        public const string bmIndex = nameof(bmIndex);
        public const string bmName = nameof(bmName);
        public const string bmSource = nameof(bmSource);
        public const string bmString = nameof(bmString);
        public const string bmValue = nameof(bmValue);
    }
    partial class r350CarDataLoad
    {
        /// <summary>
        /// ShowExtra1Item and ShowExtra2Item differ only in the digit. An ordinal comparison of the
        /// two strings distinguishes them at that one position.
        /// </summary>
        public const string ShowExtra1Item = nameof(ShowExtra1Item);
        public const string ShowExtra2Item = nameof(ShowExtra2Item);
        /// <summary>
        /// Returns "UpdateReport" on every call. r945DataLoadCar.UpdateReport returns the identical
        /// text from a separate method, so the result alone does not show which class produced it.
        /// </summary>
        public static string UpdateReport() => nameof(UpdateReport);
    }
    partial class r352CarFaultEvent
    {
        internal static partial class LNG
        {
            /// <summary>
            /// LNG is an internal static nested class, so its members are reached as
            /// r352CarFaultEvent.LNG.AVG inside this assembly and are not visible to other
            /// assemblies. Every member except SPACE holds its own name.
            /// </summary>
            public const string AVG = nameof(AVG);
            /// <summary>
            /// BLANK is a leading substring of BLANK_E, BLANK_EI, BLANK_I, BLANK_O and BLANK_OI. A
            /// prefix test with BLANK matches all six, while equality matches only "BLANK".
            /// </summary>
            public const string BLANK = nameof(BLANK);
            public const string BLANK_E = nameof(BLANK_E);
            public const string BLANK_EI = nameof(BLANK_EI);
            public const string BLANK_I = nameof(BLANK_I);
            public const string BLANK_O = nameof(BLANK_O);
            public const string BLANK_OI = nameof(BLANK_OI);
            public const string CHECKED = nameof(CHECKED);
            public const string CLASS = nameof(CLASS);
            public const string COUNT = nameof(COUNT);
            /// <summary>
            /// DD and DD_SPOL share the prefix "DD". DD, DS, ED, ES and TD are two-letter strings
            /// equal to their names.
            /// </summary>
            public const string DD = nameof(DD);
            public const string DD_SPOL = nameof(DD_SPOL);
            public const string DEFAULT = nameof(DEFAULT);
            public const string DS = nameof(DS);
            public const string ED = nameof(ED);
            /// <summary>
            /// ENDL is the four-letter word "ENDL", not a line break. Appending it to text adds
            /// those letters, not a newline.
            /// </summary>
            public const string ENDL = nameof(ENDL);
            public const string ES = nameof(ES);
            public const string EVENT = nameof(EVENT);
            public const string FAULTS = nameof(FAULTS);
            public const string FORM = nameof(FORM);
            public const string HEAD = nameof(HEAD);
            public const string INTER = nameof(INTER);
            public const string INTER_I = nameof(INTER_I);
            /// <summary>
            /// INVISIBLE and VISIBLE are separate strings. "VISIBLE" is a substring of "INVISIBLE",
            /// so a Contains("VISIBLE") test matches both, while an equality test keeps them apart.
            /// </summary>
            public const string INVISIBLE = nameof(INVISIBLE);
            public const string LENGTH = nameof(LENGTH);
            public const string LOGO = nameof(LOGO);
            public const string MAX = nameof(MAX);
            public const string NODRIVER = nameof(NODRIVER);
            public const string NUMBERS = nameof(NUMBERS);
            public const string REPDESCRIPTION = nameof(REPDESCRIPTION);
            public const string REPID = nameof(REPID);
            public const string SEPARATION = nameof(SEPARATION);
            /// <summary>
            /// SPACE is the only member of this LNG class whose value is not its own name: it is a
            /// one-character string holding a space. For example, "A" + SPACE + "B" gives "A B".
            /// string.IsNullOrWhiteSpace(SPACE) is true, while string.IsNullOrEmpty(SPACE) is
            /// false.
            /// </summary>
            public const string SPACE = " ";
            public const string STRAP = nameof(STRAP);
            public const string TD = nameof(TD);
            public const string TIME = nameof(TIME);
            public const string USER = nameof(USER);
            public const string UTC = nameof(UTC);
            public const string VALUE = nameof(VALUE);
            public const string VISIBLE = nameof(VISIBLE);
        }
    }
    partial class r353CarSpeed
    {
        internal static partial class LNG
        {
            /// <summary>
            /// This LNG is a separate type from r352CarFaultEvent.LNG. Members with the same name
            /// in both, such as CHECKED, ENDL or REPID, are distinct consts with equal values. This
            /// class declares no SPACE member.
            /// </summary>
            public const string BLANK_I = nameof(BLANK_I);
            public const string CHART = nameof(CHART);
            public const string CHECKED = nameof(CHECKED);
            public const string COLORFORE = nameof(COLORFORE);
            /// <summary>
            /// DATETIME and FORMATFULLDATETIME hold those words as text, not date or time format
            /// patterns.
            /// </summary>
            public const string DATETIME = nameof(DATETIME);
            public const string ENDL = nameof(ENDL);
            public const string EVENT = nameof(EVENT);
            public const string FAULTS = nameof(FAULTS);
            public const string FORM = nameof(FORM);
            public const string FORMATFULLDATETIME = nameof(FORMATFULLDATETIME);
            public const string HEAD = nameof(HEAD);
            public const string INTER = nameof(INTER);
            public const string INTER_I = nameof(INTER_I);
            public const string LOGO = nameof(LOGO);
            public const string MULTI = nameof(MULTI);
            /// <summary>
            /// PNG is the three-letter word "PNG", not a file extension with a dot.
            /// </summary>
            public const string PNG = nameof(PNG);
            public const string REPDESCRIPTION = nameof(REPDESCRIPTION);
            public const string REPID = nameof(REPID);
            public const string SP = nameof(SP);
            public const string TIME = nameof(TIME);
            /// <summary>
            /// TIME_I starts with "TIME", as does TIME. INTER and INTER_I follow the same pattern,
            /// so a prefix test with the shorter name matches both of each pair.
            /// </summary>
            public const string TIME_I = nameof(TIME_I);
            public const string TYPE = nameof(TYPE);
            public const string USER = nameof(USER);
            public const string UTC = nameof(UTC);
            public const string VALUE = nameof(VALUE);
            public const string VISIBLE = nameof(VISIBLE);
            public const string XINTE = nameof(XINTE);
            /// <summary>
            /// Y1_DATE and Y1_Date are two members whose values differ only in letter case. With
            /// ordinal comparison they are different strings. With
            /// StringComparison.OrdinalIgnoreCase they compare equal, so a case-insensitive lookup
            /// cannot tell them apart. Y2_DATE and Y2_Date behave the same way.
            /// </summary>
            public const string Y1_DATE = nameof(Y1_DATE);
            public const string Y1_Date = nameof(Y1_Date);
            public const string Y2_DATE = nameof(Y2_DATE);
            public const string Y2_Date = nameof(Y2_Date);
        }
    }
    partial class r906
    {
        /// <summary>
        /// Each r906 member holds its own identifier, for example ALT is "ALT" and AllowDay is
        /// "AllowDay". Two exceptions are methods rather than consts: ReportID and
        /// r906_reportdescription.
        /// </summary>
        public const string ALT = nameof(ALT);
        public const string AllowDay = nameof(AllowDay);
        public const string AreGroups = nameof(AreGroups);
        public const string BACKCOL = nameof(BACKCOL);
        /// <summary>
        /// The B-prefixed capital names, from BHEADERLINEA to BVOZIDLO, all start with "B". A
        /// prefix test with "BPRIVES" matches both BPRIVES and BPRIVESU.
        /// </summary>
        public const string BHEADERLINEA = nameof(BHEADERLINEA);
        public const string BHODNOCENINORMA = nameof(BHODNOCENINORMA);
        public const string BMAPCHANGE = nameof(BMAPCHANGE);
        public const string BMAPSEND = nameof(BMAPSEND);
        public const string BMESSTABLE = nameof(BMESSTABLE);
        public const string BNORMAHEAD = nameof(BNORMAHEAD);
        public const string BPRIVES = nameof(BPRIVES);
        public const string BPRIVESU = nameof(BPRIVESU);
        public const string BPUV = nameof(BPUV);
        public const string BRECONSTRUCT = nameof(BRECONSTRUCT);
        public const string BTXT = nameof(BTXT);
        public const string BVOZIDLO = nameof(BVOZIDLO);
        public const string CBMainNormResult = nameof(CBMainNormResult);
        public const string CHL2TextDB = nameof(CHL2TextDB);
        public const string CONDITIONAL = nameof(CONDITIONAL);
        public const string CZbeta1 = nameof(CZbeta1);
        public const string ColDa = nameof(ColDa);
        public const string Debug906 = nameof(Debug906);
        /// <summary>
        /// DeleteStanovisteK and DeleteStanovistePO share the prefix "DeleteStanoviste", as do the
        /// matching TextDB members below. A StartsWith test needs the full value to tell them
        /// apart.
        /// </summary>
        public const string DeleteOkoli = nameof(DeleteOkoli);
        public const string DeleteStanovisteK = nameof(DeleteStanovisteK);
        public const string DeleteStanovistePO = nameof(DeleteStanovistePO);
        public const string Diagnostika = nameof(Diagnostika);
        public const string EditOkoli = nameof(EditOkoli);
        public const string EmptyItems = nameof(EmptyItems);
        public const string FORECOL = nameof(FORECOL);
        public const string FaultInfo = nameof(FaultInfo);
        public const string FixNauture = nameof(FixNauture);
        public const string HodnoceniNorem = nameof(HodnoceniNorem);
        /// <summary>
        /// The digits are part of the string: the value is "HodnoceniRidice_8595" exactly.
        /// </summary>
        public const string HodnoceniRidice_8595 = nameof(HodnoceniRidice_8595);
        public const string ImageMS95 = nameof(ImageMS95);
        public const string IndoorWifiInfo = nameof(IndoorWifiInfo);
        public const string KomentareTG = nameof(KomentareTG);
        public const string LINE2 = nameof(LINE2);
        public const string Langs = nameof(Langs);
        public const string MapChangeTime = nameof(MapChangeTime);
        public const string MapDesc = nameof(MapDesc);
        /// <summary>
        /// MapDesc is a leading substring of MapDesc1, so StartsWith("MapDesc") matches both, while
        /// equality matches one.
        /// </summary>
        public const string MapDesc1 = nameof(MapDesc1);
        public const string MapUpdateTimeIndent = nameof(MapUpdateTimeIndent);
        public const string Maps = nameof(Maps);
        /// <summary>
        /// NorFix is a leading substring of NorFixTimeIndent. NorTime starts with "Nor" but not
        /// with "NorFix".
        /// </summary>
        public const string NorFix = nameof(NorFix);
        public const string NorFixTimeIndent = nameof(NorFixTimeIndent);
        public const string NorTime = nameof(NorTime);
        public const string NormalniSkupina = nameof(NormalniSkupina);
        public const string OkoliTextDB = nameof(OkoliTextDB);
        public const string Option1 = nameof(Option1);
        public const string Option2 = nameof(Option2);
        public const string Pomoc = nameof(Pomoc);
        /// <summary>
        /// Returns "ReportID" on every call, not a number. Because it is a method, the value cannot
        /// be used in a switch case label. r9XX.reportID is a different const, "reportID", which
        /// differs in the case of its first letter.
        /// </summary>
        public static string ReportID() => nameof(ReportID);
        public const string ResNorBlockHead = nameof(ResNorBlockHead);
        public const string SPE = nameof(SPE);
        public const string SPZKVOZIDLA = nameof(SPZKVOZIDLA);
        /// <summary>
        /// Same value as r1052OZNPRSTTSK.SPZPRIVESU. SPZKVOZIDLA differs from
        /// r1052OZNPRSTTSK.SPZVOZIDEL.
        /// </summary>
        public const string SPZPRIVESU = nameof(SPZPRIVESU);
        public const string SatelitInfo = nameof(SatelitInfo);
        public const string StandardInfo = nameof(StandardInfo);
        public const string StanovisteKTextDB = nameof(StanovisteKTextDB);
        public const string StanovistePoTextDB = nameof(StanovistePoTextDB);
        public const string Stored = nameof(Stored);
        /// <summary>
        /// TimeZone here is a string const, "TimeZone". Inside r906 the simple name TimeZone binds
        /// to this member, so code in the class that means the System.TimeZone type has to write it
        /// with its namespace.
        /// </summary>
        public const string TimeZone = nameof(TimeZone);
        public const string XLANG = nameof(XLANG);
        public const string XTENDED906 = nameof(XTENDED906);
        /// <summary>
        /// The value is the one-character string "_".
        /// </summary>
        public const string _ = nameof(_);
        /// <summary>
        /// __1, __2 and __3 are "__1", "__2" and "__3", each with two leading underscores.
        /// </summary>
        public const string __1 = nameof(__1);
        public const string __2 = nameof(__2);
        public const string __3 = nameof(__3);
        /// <summary>
        /// fgsMessages is a leading substring of fgsMessagesDesc, fgsMessagesLocalDesc and
        /// fgsMessagesTextOnly, so a StartsWith test with it matches all four values.
        /// </summary>
        public const string fgsMessages = nameof(fgsMessages);
        public const string fgsMessagesDesc = nameof(fgsMessagesDesc);
        public const string fgsMessagesLocalDesc = nameof(fgsMessagesLocalDesc);
        public const string fgsMessagesTextOnly = nameof(fgsMessagesTextOnly);
        public const string gitlab = nameof(gitlab);
        /// <summary>
        /// Returns "r906_reportdescription" on every call, in lower case after the underscore.
        /// </summary>
        public static string r906_reportdescription() => nameof(r906_reportdescription);
    }
    partial class r945DataLoadCar
    {
        /// <summary>
        /// Returns "UpdateReport", the same text as r350CarDataLoad.UpdateReport, from a separate
        /// method.
        /// </summary>
        public static string UpdateReport() => nameof(UpdateReport);
    }
    partial class r946CarFaultEvent
    {
        /// <summary>
        /// The three _XCHECK members end in the same suffix, so an EndsWith("_XCHECK") test matches
        /// each of them. TIME_XCOMBO has a different suffix.
        /// </summary>
        public const string EVENTLIST_XCHECK = nameof(EVENTLIST_XCHECK);
        public const string FAULTLIST_XCHECK = nameof(FAULTLIST_XCHECK);
        public const string OVERSPEEDLIST_XCHECK = nameof(OVERSPEEDLIST_XCHECK);
        public const string TIME_XCOMBO = nameof(TIME_XCOMBO);
        /// <summary>
        /// TRUE is the string "TRUE", not a bool. bool.Parse ignores letter case, so
        /// bool.Parse(TRUE) gives true.
        /// </summary>
        public const string TRUE = nameof(TRUE);
        /// <summary>
        /// TXT_AUTOR, TXT_POZNAMKA and TXT_POZN_ZE_PROF share "TXT_". "TXT_POZN" is a prefix of
        /// both TXT_POZNAMKA and TXT_POZN_ZE_PROF.
        /// </summary>
        public const string TXT_AUTOR = nameof(TXT_AUTOR);
        public const string TXT_POZNAMKA = nameof(TXT_POZNAMKA);
        public const string TXT_POZN_ZE_PROF = nameof(TXT_POZN_ZE_PROF);
    }
    partial class r947CarDriveNoCard
    {
        /// <summary>
        /// The Tag_ members here and in r948CarSpeed overlap. Tag_CJkontroly, Tag_DATETIMELOC,
        /// Tag_Forma, Tag_Kontrola, Tag_Photo, Tag_SPZ, Tag_strCisCastiCelku, Tag_strUserFullText
        /// and Tag_text exist in both classes with equal values, so text from one matches the
        /// other's member.
        /// </summary>
        public const string Tag_CJkontroly = nameof(Tag_CJkontroly);
        public const string Tag_Cas = nameof(Tag_Cas);
        public const string Tag_DATETIMELOC = nameof(Tag_DATETIMELOC);
        public const string Tag_Driver = nameof(Tag_Driver);
        public const string Tag_Forma = nameof(Tag_Forma);
        /// <summary>
        /// Tag_Intervaly is a leading substring of Tag_IntervalyText. Likewise Tag_Norma starts
        /// Tag_NormaDo and Tag_NormaOd, so a prefix test with the shorter name matches several
        /// members.
        /// </summary>
        public const string Tag_Intervaly = nameof(Tag_Intervaly);
        public const string Tag_IntervalyText = nameof(Tag_IntervalyText);
        public const string Tag_Km = nameof(Tag_Km);
        public const string Tag_Kontrola = nameof(Tag_Kontrola);
        public const string Tag_NaKartu = nameof(Tag_NaKartu);
        public const string Tag_NoData = nameof(Tag_NoData);
        public const string Tag_Norma = nameof(Tag_Norma);
        public const string Tag_NormaDo = nameof(Tag_NormaDo);
        public const string Tag_NormaOd = nameof(Tag_NormaOd);
        public const string Tag_Photo = nameof(Tag_Photo);
        public const string Tag_SPZ = nameof(Tag_SPZ);
        public const string Tag_Soucet = nameof(Tag_Soucet);
        public const string Tag_SumMinut = nameof(Tag_SumMinut);
        public const string Tag_Udalost = nameof(Tag_Udalost);
        public const string Tag_VlozeniKarty = nameof(Tag_VlozeniKarty);
        public const string Tag_VyjmutiKarty = nameof(Tag_VyjmutiKarty);
        /// <summary>
        /// Tag_minus is the word "Tag_minus", not a minus sign.
        /// </summary>
        public const string Tag_minus = nameof(Tag_minus);
        public const string Tag_strCisCastiCelku = nameof(Tag_strCisCastiCelku);
        public const string Tag_strUserFullText = nameof(Tag_strUserFullText);
        public const string Tag_text = nameof(Tag_text);
        /// <summary>
        /// b_Edit is "b_Edit" and c_edit is "c_edit". They differ in prefix and in the case of the
        /// E, so neither ordinal nor case-insensitive equality joins them.
        /// </summary>
        public const string b_Edit = nameof(b_Edit);
        /// <summary>
        /// c_DB_TYPE1 and c_DB_TYPE2 differ only in the final digit.
        /// </summary>
        public const string c_DB_TYPE1 = nameof(c_DB_TYPE1);
        public const string c_DB_TYPE2 = nameof(c_DB_TYPE2);
        /// <summary>
        /// c_EDON, c_UTC, c_XFULLTEXT and c_XTAHO keep the capitals of their names. The last four
        /// c_ members shared with r948CarSpeed (c_UTC, c_XFULLTEXT, c_XTAHO, c_true) have equal
        /// values there.
        /// </summary>
        public const string c_EDON = nameof(c_EDON);
        public const string c_UTC = nameof(c_UTC);
        public const string c_XFULLTEXT = nameof(c_XFULLTEXT);
        public const string c_XTAHO = nameof(c_XTAHO);
        public const string c_dell_fulltext = nameof(c_dell_fulltext);
        public const string c_description = nameof(c_description);
        public const string c_edit = nameof(c_edit);
        /// <summary>
        /// Unlike every other member of r947CarDriveNoCard, its value is the literal "", not its
        /// own name, so it does not equal the text "c_empty_value".
        /// </summary>
        public const string c_empty_value = "";
        public const string c_first_init = nameof(c_first_init);
        public const string c_km = nameof(c_km);
        /// <summary>
        /// c_length_close and c_length_open share "c_length_" and differ after it.
        /// </summary>
        public const string c_length_close = nameof(c_length_close);
        public const string c_length_open = nameof(c_length_open);
        public const string c_report_id = nameof(c_report_id);
        public const string c_separator = nameof(c_separator);
        public const string c_true = nameof(c_true);
        public const string c_workgrp = nameof(c_workgrp);
    }
    partial class r948CarSpeed
    {
        /// <summary>
        /// Shares many members with r947CarDriveNoCard, all holding their own names. The members
        /// found only here include Tag_PrintGrphs, Tag_RRecord, Tag_RRecordCharter,
        /// Tag_SetInterval, Tag_ZOBRINT1, Tag_ZOBRINT2, Tag_color, Tag_nulls and Tag_value.
        /// </summary>
        public const string Tag_CJkontroly = nameof(Tag_CJkontroly);
        public const string Tag_DATETIMELOC = nameof(Tag_DATETIMELOC);
        public const string Tag_Forma = nameof(Tag_Forma);
        public const string Tag_Kontrola = nameof(Tag_Kontrola);
        public const string Tag_Photo = nameof(Tag_Photo);
        /// <summary>
        /// The value keeps the identifier's spelling, "Tag_PrintGrphs".
        /// </summary>
        public const string Tag_PrintGrphs = nameof(Tag_PrintGrphs);
        /// <summary>
        /// Tag_RRecord is a leading substring of Tag_RRecordCharter, so StartsWith("Tag_RRecord")
        /// matches both.
        /// </summary>
        public const string Tag_RRecord = nameof(Tag_RRecord);
        public const string Tag_RRecordCharter = nameof(Tag_RRecordCharter);
        public const string Tag_SPZ = nameof(Tag_SPZ);
        public const string Tag_SetInterval = nameof(Tag_SetInterval);
        /// <summary>
        /// Tag_ZOBRINT1 and Tag_ZOBRINT2 differ only in the last digit.
        /// </summary>
        public const string Tag_ZOBRINT1 = nameof(Tag_ZOBRINT1);
        public const string Tag_ZOBRINT2 = nameof(Tag_ZOBRINT2);
        public const string Tag_color = nameof(Tag_color);
        /// <summary>
        /// Tag_nulls is a non-null string, "Tag_nulls".
        /// </summary>
        public const string Tag_nulls = nameof(Tag_nulls);
        public const string Tag_strCisCastiCelku = nameof(Tag_strCisCastiCelku);
        public const string Tag_strUserFullText = nameof(Tag_strUserFullText);
        public const string Tag_text = nameof(Tag_text);
        public const string Tag_value = nameof(Tag_value);
        public const string b_Edit = nameof(b_Edit);
        /// <summary>
        /// c_DATE and c_datetimesecond are separate strings. Even a case-insensitive prefix test
        /// with "c_date" matches both.
        /// </summary>
        public const string c_DATE = nameof(c_DATE);
        public const string c_UTC = nameof(c_UTC);
        /// <summary>
        /// c_VDS and c_VUS differ only in the middle letter.
        /// </summary>
        public const string c_VDS = nameof(c_VDS);
        public const string c_VUS = nameof(c_VUS);
        public const string c_XFULLTEXT = nameof(c_XFULLTEXT);
        public const string c_XTAHO = nameof(c_XTAHO);
        public const string c_calendar = nameof(c_calendar);
        public const string c_data = nameof(c_data);
        public const string c_datetimesecond = nameof(c_datetimesecond);
        public const string c_dell_fulltext = nameof(c_dell_fulltext);
        public const string c_description = nameof(c_description);
        public const string c_first_init = nameof(c_first_init);
        public const string c_kontakt = nameof(c_kontakt);
        public const string c_report_id = nameof(c_report_id);
        public const string c_true = nameof(c_true);
        public const string c_workgrp = nameof(c_workgrp);
    }
    partial class r997ORV
    {
        /// <summary>
        /// Every r997ORV value includes the leading underscore of its name, for example _BINC is
        /// "_BINC". The values are text, so _TRUE holds "_TRUE" and _NIC holds "_NIC".
        /// </summary>
        public const string _BINC = nameof(_BINC);
        public const string _CHK = nameof(_CHK);
        public const string _DATK = nameof(_DATK);
        public const string _DELSTR = nameof(_DELSTR);
        /// <summary>
        /// _LNGCZ is the string "_LNGCZ", a single fixed value.
        /// </summary>
        public const string _LNGCZ = nameof(_LNGCZ);
        public const string _NIC = nameof(_NIC);
        /// <summary>
        /// The five _REPORT members share the prefix "_REPORT". "_REPORTCODE" and "_REPORTCONST"
        /// also share "_REPORTCO", so telling them apart takes more than a short prefix.
        /// </summary>
        public const string _REPORTCODE = nameof(_REPORTCODE);
        public const string _REPORTCONST = nameof(_REPORTCONST);
        public const string _REPORTDESCR = nameof(_REPORTDESCR);
        public const string _REPORTNAME = nameof(_REPORTNAME);
        public const string _REPORTWORKGROUP = nameof(_REPORTWORKGROUP);
        public const string _TRUE = nameof(_TRUE);
        public const string _TXT = nameof(_TXT);
        public const string _XTXT = nameof(_XTXT);
        /// <summary>
        /// _YMD holds the four characters "_YMD", not a date format pattern.
        /// </summary>
        public const string _YMD = nameof(_YMD);
        public const string _fxt = nameof(_fxt);
        /// <summary>
        /// The _r997ORV_s members are in ordinal text order, not numeric order. Each value is the
        /// whole identifier, so the text "_r997ORV_s" + 13 equals _r997ORV_s13. Numbers 100 through
        /// 208 each have a member. Below 100 the numbers are sparse, with no members for s2 through
        /// s7, so a key built from such a number matches no member here.
        /// </summary>
        public const string _r997ORV_s1 = nameof(_r997ORV_s1);
        public const string _r997ORV_s10 = nameof(_r997ORV_s10);
        public const string _r997ORV_s100 = nameof(_r997ORV_s100);
        public const string _r997ORV_s101 = nameof(_r997ORV_s101);
        public const string _r997ORV_s102 = nameof(_r997ORV_s102);
        public const string _r997ORV_s103 = nameof(_r997ORV_s103);
        public const string _r997ORV_s104 = nameof(_r997ORV_s104);
        public const string _r997ORV_s105 = nameof(_r997ORV_s105);
        public const string _r997ORV_s106 = nameof(_r997ORV_s106);
        public const string _r997ORV_s107 = nameof(_r997ORV_s107);
        public const string _r997ORV_s108 = nameof(_r997ORV_s108);
        public const string _r997ORV_s109 = nameof(_r997ORV_s109);
        public const string _r997ORV_s110 = nameof(_r997ORV_s110);
        public const string _r997ORV_s111 = nameof(_r997ORV_s111);
        public const string _r997ORV_s112 = nameof(_r997ORV_s112);
        public const string _r997ORV_s113 = nameof(_r997ORV_s113);
        public const string _r997ORV_s114 = nameof(_r997ORV_s114);
        public const string _r997ORV_s115 = nameof(_r997ORV_s115);
        public const string _r997ORV_s116 = nameof(_r997ORV_s116);
        public const string _r997ORV_s117 = nameof(_r997ORV_s117);
        public const string _r997ORV_s118 = nameof(_r997ORV_s118);
        public const string _r997ORV_s119 = nameof(_r997ORV_s119);
        public const string _r997ORV_s120 = nameof(_r997ORV_s120);
        public const string _r997ORV_s121 = nameof(_r997ORV_s121);
        public const string _r997ORV_s122 = nameof(_r997ORV_s122);
        public const string _r997ORV_s123 = nameof(_r997ORV_s123);
        public const string _r997ORV_s124 = nameof(_r997ORV_s124);
        public const string _r997ORV_s125 = nameof(_r997ORV_s125);
        public const string _r997ORV_s126 = nameof(_r997ORV_s126);
        public const string _r997ORV_s127 = nameof(_r997ORV_s127);
        public const string _r997ORV_s128 = nameof(_r997ORV_s128);
        public const string _r997ORV_s129 = nameof(_r997ORV_s129);
        /// <summary>
        /// Sits between s129 and s130 because the list sorts as text: "_r997ORV_s13" comes after
        /// "_r997ORV_s129" and before "_r997ORV_s130" in ordinal order.
        /// </summary>
        public const string _r997ORV_s13 = nameof(_r997ORV_s13);
        public const string _r997ORV_s130 = nameof(_r997ORV_s130);
        public const string _r997ORV_s131 = nameof(_r997ORV_s131);
        public const string _r997ORV_s132 = nameof(_r997ORV_s132);
        public const string _r997ORV_s133 = nameof(_r997ORV_s133);
        public const string _r997ORV_s134 = nameof(_r997ORV_s134);
        public const string _r997ORV_s135 = nameof(_r997ORV_s135);
        public const string _r997ORV_s136 = nameof(_r997ORV_s136);
        public const string _r997ORV_s137 = nameof(_r997ORV_s137);
        public const string _r997ORV_s138 = nameof(_r997ORV_s138);
        public const string _r997ORV_s139 = nameof(_r997ORV_s139);
        public const string _r997ORV_s140 = nameof(_r997ORV_s140);
        public const string _r997ORV_s141 = nameof(_r997ORV_s141);
        public const string _r997ORV_s142 = nameof(_r997ORV_s142);
        public const string _r997ORV_s143 = nameof(_r997ORV_s143);
        public const string _r997ORV_s144 = nameof(_r997ORV_s144);
        public const string _r997ORV_s145 = nameof(_r997ORV_s145);
        public const string _r997ORV_s146 = nameof(_r997ORV_s146);
        public const string _r997ORV_s147 = nameof(_r997ORV_s147);
        public const string _r997ORV_s148 = nameof(_r997ORV_s148);
        public const string _r997ORV_s149 = nameof(_r997ORV_s149);
        public const string _r997ORV_s150 = nameof(_r997ORV_s150);
        public const string _r997ORV_s151 = nameof(_r997ORV_s151);
        public const string _r997ORV_s152 = nameof(_r997ORV_s152);
        public const string _r997ORV_s153 = nameof(_r997ORV_s153);
        public const string _r997ORV_s154 = nameof(_r997ORV_s154);
        public const string _r997ORV_s155 = nameof(_r997ORV_s155);
        public const string _r997ORV_s156 = nameof(_r997ORV_s156);
        public const string _r997ORV_s157 = nameof(_r997ORV_s157);
        public const string _r997ORV_s158 = nameof(_r997ORV_s158);
        public const string _r997ORV_s159 = nameof(_r997ORV_s159);
        public const string _r997ORV_s160 = nameof(_r997ORV_s160);
        public const string _r997ORV_s161 = nameof(_r997ORV_s161);
        public const string _r997ORV_s162 = nameof(_r997ORV_s162);
        public const string _r997ORV_s163 = nameof(_r997ORV_s163);
        public const string _r997ORV_s164 = nameof(_r997ORV_s164);
        public const string _r997ORV_s165 = nameof(_r997ORV_s165);
        public const string _r997ORV_s166 = nameof(_r997ORV_s166);
        public const string _r997ORV_s167 = nameof(_r997ORV_s167);
        public const string _r997ORV_s168 = nameof(_r997ORV_s168);
        public const string _r997ORV_s169 = nameof(_r997ORV_s169);
        public const string _r997ORV_s170 = nameof(_r997ORV_s170);
        public const string _r997ORV_s171 = nameof(_r997ORV_s171);
        public const string _r997ORV_s172 = nameof(_r997ORV_s172);
        public const string _r997ORV_s173 = nameof(_r997ORV_s173);
        public const string _r997ORV_s174 = nameof(_r997ORV_s174);
        public const string _r997ORV_s175 = nameof(_r997ORV_s175);
        public const string _r997ORV_s176 = nameof(_r997ORV_s176);
        public const string _r997ORV_s177 = nameof(_r997ORV_s177);
        public const string _r997ORV_s178 = nameof(_r997ORV_s178);
        public const string _r997ORV_s179 = nameof(_r997ORV_s179);
        public const string _r997ORV_s180 = nameof(_r997ORV_s180);
        public const string _r997ORV_s181 = nameof(_r997ORV_s181);
        public const string _r997ORV_s182 = nameof(_r997ORV_s182);
        public const string _r997ORV_s183 = nameof(_r997ORV_s183);
        public const string _r997ORV_s184 = nameof(_r997ORV_s184);
        public const string _r997ORV_s185 = nameof(_r997ORV_s185);
        public const string _r997ORV_s186 = nameof(_r997ORV_s186);
        public const string _r997ORV_s187 = nameof(_r997ORV_s187);
        public const string _r997ORV_s188 = nameof(_r997ORV_s188);
        public const string _r997ORV_s189 = nameof(_r997ORV_s189);
        public const string _r997ORV_s190 = nameof(_r997ORV_s190);
        public const string _r997ORV_s191 = nameof(_r997ORV_s191);
        public const string _r997ORV_s192 = nameof(_r997ORV_s192);
        public const string _r997ORV_s193 = nameof(_r997ORV_s193);
        public const string _r997ORV_s194 = nameof(_r997ORV_s194);
        public const string _r997ORV_s195 = nameof(_r997ORV_s195);
        public const string _r997ORV_s196 = nameof(_r997ORV_s196);
        public const string _r997ORV_s197 = nameof(_r997ORV_s197);
        public const string _r997ORV_s198 = nameof(_r997ORV_s198);
        public const string _r997ORV_s199 = nameof(_r997ORV_s199);
        /// <summary>
        /// The same text ordering puts s20 after s199 and before s200.
        /// </summary>
        public const string _r997ORV_s20 = nameof(_r997ORV_s20);
        public const string _r997ORV_s200 = nameof(_r997ORV_s200);
        public const string _r997ORV_s201 = nameof(_r997ORV_s201);
        public const string _r997ORV_s202 = nameof(_r997ORV_s202);
        public const string _r997ORV_s203 = nameof(_r997ORV_s203);
        public const string _r997ORV_s204 = nameof(_r997ORV_s204);
        public const string _r997ORV_s205 = nameof(_r997ORV_s205);
        public const string _r997ORV_s206 = nameof(_r997ORV_s206);
        public const string _r997ORV_s207 = nameof(_r997ORV_s207);
        public const string _r997ORV_s208 = nameof(_r997ORV_s208);
        public const string _r997ORV_s23 = nameof(_r997ORV_s23);
        public const string _r997ORV_s24 = nameof(_r997ORV_s24);
        public const string _r997ORV_s26 = nameof(_r997ORV_s26);
        public const string _r997ORV_s28 = nameof(_r997ORV_s28);
        public const string _r997ORV_s29 = nameof(_r997ORV_s29);
        public const string _r997ORV_s31 = nameof(_r997ORV_s31);
        public const string _r997ORV_s40 = nameof(_r997ORV_s40);
        public const string _r997ORV_s41 = nameof(_r997ORV_s41);
        public const string _r997ORV_s42 = nameof(_r997ORV_s42);
        public const string _r997ORV_s43 = nameof(_r997ORV_s43);
        public const string _r997ORV_s44 = nameof(_r997ORV_s44);
        public const string _r997ORV_s47 = nameof(_r997ORV_s47);
        public const string _r997ORV_s48 = nameof(_r997ORV_s48);
        public const string _r997ORV_s49 = nameof(_r997ORV_s49);
        public const string _r997ORV_s50 = nameof(_r997ORV_s50);
        public const string _r997ORV_s54 = nameof(_r997ORV_s54);
        public const string _r997ORV_s55 = nameof(_r997ORV_s55);
        public const string _r997ORV_s57 = nameof(_r997ORV_s57);
        public const string _r997ORV_s59 = nameof(_r997ORV_s59);
        public const string _r997ORV_s60 = nameof(_r997ORV_s60);
        public const string _r997ORV_s61 = nameof(_r997ORV_s61);
        public const string _r997ORV_s63 = nameof(_r997ORV_s63);
        public const string _r997ORV_s64 = nameof(_r997ORV_s64);
        public const string _r997ORV_s65 = nameof(_r997ORV_s65);
        public const string _r997ORV_s66 = nameof(_r997ORV_s66);
        public const string _r997ORV_s67 = nameof(_r997ORV_s67);
        public const string _r997ORV_s70 = nameof(_r997ORV_s70);
        public const string _r997ORV_s72 = nameof(_r997ORV_s72);
        public const string _r997ORV_s73 = nameof(_r997ORV_s73);
        public const string _r997ORV_s74 = nameof(_r997ORV_s74);
        public const string _r997ORV_s75 = nameof(_r997ORV_s75);
        public const string _r997ORV_s76 = nameof(_r997ORV_s76);
        public const string _r997ORV_s77 = nameof(_r997ORV_s77);
        /// <summary>
        /// s8 follows s77 and s9 follows s87 for the same reason: the text "8" sorts after "77",
        /// and "9" after "87".
        /// </summary>
        public const string _r997ORV_s8 = nameof(_r997ORV_s8);
        public const string _r997ORV_s81 = nameof(_r997ORV_s81);
        public const string _r997ORV_s87 = nameof(_r997ORV_s87);
        public const string _r997ORV_s9 = nameof(_r997ORV_s9);
        public const string _r997ORV_s95 = nameof(_r997ORV_s95);
        public const string _r997ORV_s96 = nameof(_r997ORV_s96);
        public const string _r997ORV_s97 = nameof(_r997ORV_s97);
        public const string _r997ORV_s98 = nameof(_r997ORV_s98);
        /// <summary>
        /// _ujistotNum starts with a lowercase letter after the underscore, so it sorts after all
        /// the capital and digit-led names.
        /// </summary>
        public const string _ujistotNum = nameof(_ujistotNum);
    }
    partial class r9XX
    {
        /// <summary>
        /// The five Alarm members share "Alarm". _alarm further down is a different string,
        /// "_alarm", with an underscore and a lowercase a.
        /// </summary>
        public const string AlarmIndoor = nameof(AlarmIndoor);
        public const string AlarmNavigace = nameof(AlarmNavigace);
        public const string AlarmOutdoor = nameof(AlarmOutdoor);
        public const string AlarmPUV = nameof(AlarmPUV);
        public const string AlarmSatelit = nameof(AlarmSatelit);
        /// <summary>
        /// BTNstored is "BTNstored". r906.Stored is "Stored", a different string.
        /// </summary>
        public const string BTNstored = nameof(BTNstored);
        public const string HelpLock = nameof(HelpLock);
        /// <summary>
        /// No and Yes are "No" and "Yes". strYes is a third value, "strYes", which does not equal
        /// Yes.
        /// </summary>
        public const string No = nameof(No);
        /// <summary>
        /// ON is upper case, so it differs from On in r1046POD361 and r1047DrzRP unless the
        /// comparison ignores case.
        /// </summary>
        public const string ON = nameof(ON);
        /// <summary>
        /// RS_TPL is a static property, and every read returns null, not a byte array. Reading
        /// Length or indexing the result throws NullReferenceException, so callers need a null
        /// test, for example RS_TPL?.Length, which yields null.
        /// </summary>
        public static byte[] RS_TPL => null;
        /// <summary>
        /// Returns null on each read, the same as RS_TPL, so the same null handling applies.
        /// </summary>
        public static byte[] RS_TPL_ACTIVITY => null;
        public const string Yes = nameof(Yes);
        /// <summary>
        /// Zero is the word "Zero", not the digit "0".
        /// </summary>
        public const string Zero = nameof(Zero);
        /// <summary>
        /// The _165_ members all start with "_165_", so StartsWith("_165_") picks out exactly this
        /// group within r9XX. The numeric part is text, not a number the code reads.
        /// </summary>
        public const string _165_ChybnyPocetListu = nameof(_165_ChybnyPocetListu);
        public const string _165_ListPouzivanDeleJak24 = nameof(_165_ListPouzivanDeleJak24);
        public const string _165_NebylPoskytnutVytisk = nameof(_165_NebylPoskytnutVytisk);
        public const string _165_NebylVlozenSymbolZeme = nameof(_165_NebylVlozenSymbolZeme);
        public const string _165_NedoplnilZaznamyNaKartu = nameof(_165_NedoplnilZaznamyNaKartu);
        public const string _165_NeohlasenaZtrataKradez = nameof(_165_NeohlasenaZtrataKradez);
        public const string _165_NepouzityZaznamovyList = nameof(_165_NepouzityZaznamovyList);
        public const string _165_NevracenaPoskozenaKarta = nameof(_165_NevracenaPoskozenaKarta);
        public const string _165_NevyhotoveniVytisku = nameof(_165_NevyhotoveniVytisku);
        public const string _165_NevymenenaKarta = nameof(_165_NevymenenaKarta);
        public const string _165_PouzitiFalesneKarty = nameof(_165_PouzitiFalesneKarty);
        public const string _165_PouzitiNeschvalenehoVzoru = nameof(_165_PouzitiNeschvalenehoVzoru);
        public const string _165_PouzitiPoskozenychZaznamovychListu = nameof(_165_PouzitiPoskozenychZaznamovychListu);
        public const string _165_PrilisDlouhoPoskozenyTachograf = nameof(_165_PrilisDlouhoPoskozenyTachograf);
        public const string _165_VytiskyVeSpatnemStavu = nameof(_165_VytiskyVeSpatnemStavu);
        public const string _165_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju = nameof(_165_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju);
        /// <summary>
        /// The _561_ members start with "_561_", which separates them from the _165_ group and from
        /// the single _609_, _614_ and _618_ members below.
        /// </summary>
        public const string _561_ChybiRucneDuvodList = nameof(_561_ChybiRucneDuvodList);
        public const string _561_ChybiRucneDuvodVytisk = nameof(_561_ChybiRucneDuvodVytisk);
        public const string _561_DobaNaCesteJakoPrestavka = nameof(_561_DobaNaCesteJakoPrestavka);
        public const string _561_DobaOdpocinku30Pod9Hodin = nameof(_561_DobaOdpocinku30Pod9Hodin);
        /// <summary>
        /// The value is the identifier in full,
        /// "_561_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x", digits included.
        /// </summary>
        public const string _561_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x = nameof(_561_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x);
        public const string _561_DobaOdpocinkuPod9Hodin = nameof(_561_DobaOdpocinkuPod9Hodin);
        public const string _561_DobaRizeniDelsiJak10Hodin = nameof(_561_DobaRizeniDelsiJak10Hodin);
        public const string _561_DobaRizeniVTydnuViceNez56Hodin = nameof(_561_DobaRizeniVTydnuViceNez56Hodin);
        public const string _561_DobaRizeniVeDvouTydnechViceNez90Hodin = nameof(_561_DobaRizeniVeDvouTydnechViceNez90Hodin);
        public const string _561_DruhyRidicChybneVlozeni = nameof(_561_DruhyRidicChybneVlozeni);
        public const string _561_DvaZkraceneTOD = nameof(_561_DvaZkraceneTOD);
        public const string _561_JizdaOutNeniJinePrace = nameof(_561_JizdaOutNeniJinePrace);
        public const string _561_NebylySymbolyZemi = nameof(_561_NebylySymbolyZemi);
        public const string _561_NedodrzeniPrestavkyVRizeni = nameof(_561_NedodrzeniPrestavkyVRizeni);
        public const string _561_NedodrzeniPrestavkyVRizeniNepravidelna = nameof(_561_NedodrzeniPrestavkyVRizeniNepravidelna);
        public const string _561_NedostatecnaDobaTOD69 = nameof(_561_NedostatecnaDobaTOD69);
        public const string _561_NeinstalovanyNeaktivovanyTachograf = nameof(_561_NeinstalovanyNeaktivovanyTachograf);
        public const string _561_NeopravnenePouzitiKarty = nameof(_561_NeopravnenePouzitiKarty);
        public const string _561_NeopravneneVyjmutiKarty = nameof(_561_NeopravneneVyjmutiKarty);
        public const string _561_NepredlozeniZaznamuOPrestupku = nameof(_561_NepredlozeniZaznamuOPrestupku);
        public const string _561_NeprovedenRucniZapisAnalog = nameof(_561_NeprovedenRucniZapisAnalog);
        public const string _561_NeprovedenRucniZaznamDigi = nameof(_561_NeprovedenRucniZaznamDigi);
        public const string _561_NespravneKalibrovanyTachograf = nameof(_561_NespravneKalibrovanyTachograf);
        public const string _561_NespravneStredovePole = nameof(_561_NespravneStredovePole);
        public const string _561_NespravnyDruhCinnosti = nameof(_561_NespravnyDruhCinnosti);
        public const string _561_NespravnyTyptachografu = nameof(_561_NespravnyTyptachografu);
        public const string _561_OsadkaNespravnyList = nameof(_561_OsadkaNespravnyList);
        /// <summary>
        /// _561_PorusenaOsadkaRizenim and _561_PoruseniOsadkaRizenim are two members whose values
        /// differ by a single letter. They are separate strings under both ordinal and
        /// case-insensitive comparison.
        /// </summary>
        public const string _561_PorusenaOsadkaRizenim = nameof(_561_PorusenaOsadkaRizenim);
        public const string _561_PoruseniOsadkaRizenim = nameof(_561_PoruseniOsadkaRizenim);
        public const string _561_PouzitiZnecistenePoskozeneKarty = nameof(_561_PouzitiZnecistenePoskozeneKarty);
        /// <summary>
        /// _561_PrekrocenaDobaMeziTOD is a leading substring of
        /// _561_PrekrocenaDobaMeziTODnepravidelna. The same holds for
        /// _561_NedodrzeniPrestavkyVRizeni and its Nepravidelna variant.
        /// </summary>
        public const string _561_PrekrocenaDobaMeziTOD = nameof(_561_PrekrocenaDobaMeziTOD);
        public const string _561_PrekrocenaDobaMeziTODnepravidelna = nameof(_561_PrekrocenaDobaMeziTODnepravidelna);
        public const string _561_ProdlouzenaDobaRizeniViceNez2xVTydnu = nameof(_561_ProdlouzenaDobaRizeniViceNez2xVTydnu);
        public const string _561_RidicMaViceKaret = nameof(_561_RidicMaViceKaret);
        public const string _561_RidicNezajistilFungovaniAPouziti = nameof(_561_RidicNezajistilFungovaniAPouziti);
        public const string _561_RizeniBezKartyRidice = nameof(_561_RizeniBezKartyRidice);
        public const string _561_VekRidice = nameof(_561_VekRidice);
        /// <summary>
        /// _609_, _614_ and _618_ each start one member. A StartsWith test with any of these
        /// prefixes matches only that member.
        /// </summary>
        public const string _609_NespravnyCasTachografu = nameof(_609_NespravnyCasTachografu);
        public const string _614_NepredlozenaKartaRidiceDigi = nameof(_614_NepredlozenaKartaRidiceDigi);
        public const string _618_NebylVlozenSymbolZemeDigi = nameof(_618_NebylVlozenSymbolZemeDigi);
        public const string _alarm = nameof(_alarm);
        /// <summary>
        /// article_7_1 is "article_7_1". The underscores stay in the value.
        /// </summary>
        public const string article_7_1 = nameof(article_7_1);
        /// <summary>
        /// button is a leading substring of button2, so StartsWith("button") matches both.
        /// </summary>
        public const string button = nameof(button);
        public const string button2 = nameof(button2);
        /// <summary>
        /// Like r947CarDriveNoCard.c_empty_value, this member holds the literal "" and not its
        /// name, so it does not equal "femptystring".
        /// </summary>
        public const string femptystring = "";
        public const string fgSheet = nameof(fgSheet);
        public const string fmphasnodata = nameof(fmphasnodata);
        /// <summary>
        /// foRow and fpRow differ only in their second letter.
        /// </summary>
        public const string foRow = nameof(foRow);
        public const string fpRow = nameof(fpRow);
        public const string language = nameof(language);
        public const string reEditRidic = nameof(reEditRidic);
        /// <summary>
        /// reportDescription, reportID and reportName begin with a lowercase r. reportID is
        /// "reportID", not r906.ReportID().
        /// </summary>
        public const string reportDescription = nameof(reportDescription);
        public const string reportID = nameof(reportID);
        public const string reportName = nameof(reportName);
        public const string strYes = nameof(strYes);
    }
    partial class rXXX
    {
        /// <summary>
        /// Each rXXX const holds its own identifier. Three private static fields and four methods
        /// sit among them in text order.
        /// </summary>
        public const string ArilLabel = nameof(ArilLabel);
        public const string BulDate = nameof(BulDate);
        public const string CCardOverspeed = nameof(CCardOverspeed);
        public const string CDigitachOverspeed = nameof(CDigitachOverspeed);
        public const string Date = nameof(Date);
        public const string DateAxios = nameof(DateAxios);
        public const string DoCarAdd = nameof(DoCarAdd);
        public const string DoChangeDT = nameof(DoChangeDT);
        public const string DoKontrolaChange = nameof(DoKontrolaChange);
        public const string DoTrailerAdd = nameof(DoTrailerAdd);
        public const string DriverName = nameof(DriverName);
        /// <summary>
        /// The trailing digit is part of the text: "FIR_LastBlockResource0".
        /// </summary>
        public const string FIR_LastBlockResource0 = nameof(FIR_LastBlockResource0);
        /// <summary>
        /// The four Filter_ members share "Filter_", so StartsWith("Filter_") matches all of them.
        /// </summary>
        public const string Filter_Bzp = nameof(Filter_Bzp);
        public const string Filter_NRoz = nameof(Filter_NRoz);
        public const string Filter_Potom = nameof(Filter_Potom);
        public const string Filter_Vsem = nameof(Filter_Vsem);
        /// <summary>
        /// First is a leading substring of FirstInit, so a prefix test with First matches both.
        /// </summary>
        public const string First = nameof(First);
        public const string FirstInit = nameof(FirstInit);
        /// <summary>
        /// Returns "GetNepritomenText" on every call. GetNoprocedText and GetSumarLabel likewise
        /// each return their own name.
        /// </summary>
        public static string GetNepritomenText() => nameof(GetNepritomenText);
        public static string GetNoprocedText() => nameof(GetNoprocedText);
        public static string GetSumarLabel() => nameof(GetSumarLabel);
        /// <summary>
        /// The digits belong to the strings. "ID_REPORT_927_DRZT" and
        /// "ID_REPORT_928_OZNAMENINA_DOP" differ from the 928 position on.
        /// </summary>
        public const string ID_REPORT_927_DRZT = nameof(ID_REPORT_927_DRZT);
        public const string ID_REPORT_928_OZNAMENINA_DOP = nameof(ID_REPORT_928_OZNAMENINA_DOP);
        public const string LANG_LANGUAGE_CS_CZE = nameof(LANG_LANGUAGE_CS_CZE);
        public const string REPORT_ALREADY_OPENED = nameof(REPORT_ALREADY_OPENED);
        public const string SUMA = nameof(SUMA);
        /// <summary>
        /// Returns "VS" on every call. Since it is a method, it cannot appear in a switch case
        /// label.
        /// </summary>
        public static string VS() => nameof(VS);
        public const string WORK_GROUP_ZENVORA_SRO = nameof(WORK_GROUP_ZENVORA_SRO);
        /// <summary>
        /// b927001 through b929023_id_930013_firm_stamp all start with "b9". The longer ones carry
        /// their extra text in the value, for example "b929018_id_037_firm_img".
        /// </summary>
        public const string b927001 = nameof(b927001);
        public const string b928001 = nameof(b928001);
        public const string b928014 = nameof(b928014);
        public const string b928024 = nameof(b928024);
        public const string b928039 = nameof(b928039);
        /// <summary>
        /// The value is the full identifier, "b929002_id_929006_rodnecislo", including the inner id
        /// text.
        /// </summary>
        public const string b929002_id_929006_rodnecislo = nameof(b929002_id_929006_rodnecislo);
        public const string b929006_929007_c32E1Assignfoto = nameof(b929006_929007_c32E1Assignfoto);
        public const string b929012_929013_BAF473customlogo = nameof(b929012_929013_BAF473customlogo);
        public const string b929014_v928020_datum = nameof(b929014_v928020_datum);
        public const string b929015_v929027_noaddress = nameof(b929015_v929027_noaddress);
        public const string b929018_id_037_firm_img = nameof(b929018_id_037_firm_img);
        public const string b929021_id_037_signature = nameof(b929021_id_037_signature);
        public const string b929023_id_930013_firm_stamp = nameof(b929023_id_930013_firm_stamp);
        public const string cc032 = nameof(cc032);
        public const string de027P10_jmeno_uzivatele = nameof(de027P10_jmeno_uzivatele);
        public const string de027P10_letiste = nameof(de027P10_letiste);
        /// <summary>
        /// A private static bool with no initializer, so it starts false. Being static, there is
        /// one value for the whole rXXX type, shared by every caller in the process.
        /// </summary>
        private static bool fca;
        /// <summary>
        /// A private static AetrMessages instance created by this field initializer when rXXX's
        /// static fields are initialized, before the first access to a static field. There is one
        /// instance, shared by all static code of the class. If the AetrMessages constructor
        /// throws, the type initializer fails, and later uses of rXXX's static state raise
        /// TypeInitializationException. Across partial class parts, the order in which static field
        /// initializers run is not defined by the language.
        /// </summary>
        private static lornerex.Welmerio.AetrIII.Core.AetrMessages fcb = new lornerex.Welmerio.AetrIII.Core.AetrMessages();
        /// <summary>
        /// A private static int with no initializer, so it starts at 0, and one value is shared
        /// across the type.
        /// </summary>
        private static int fcc;
        /// <summary>
        /// fmtDateTime holds the word "fmtDateTime", not a date pattern.
        /// </summary>
        public const string fmtDateTime = nameof(fmtDateTime);
        /// <summary>
        /// The four id_034_ members share "id_034_". id_036_item_del and id_036_talon mirror two of
        /// them under "id_036_".
        /// </summary>
        public const string id_034_help = nameof(id_034_help);
        public const string id_034_item_del = nameof(id_034_item_del);
        public const string id_034_talon = nameof(id_034_talon);
        public const string id_034_text = nameof(id_034_text);
        public const string id_036_item_del = nameof(id_036_item_del);
        public const string id_036_talon = nameof(id_036_talon);
        /// <summary>
        /// The value "id_037_firm_img" also appears as the tail of sys_id_037_firm_img and
        /// b929018_id_037_firm_img. So EndsWith("id_037_firm_img") matches all three members, while
        /// equality matches only this one.
        /// </summary>
        public const string id_037_firm_img = nameof(id_037_firm_img);
        public const string id_037_firm_stamp = nameof(id_037_firm_stamp);
        public const string id_037_signature = nameof(id_037_signature);
        public const string id_037_visitcard = nameof(id_037_visitcard);
        /// <summary>
        /// The p910 and p921 members hold their identifiers as text, for example
        /// "p910C03_pruvodce". The characters after the p are read by no code here.
        /// </summary>
        public const string p910C03_pruvodce = nameof(p910C03_pruvodce);
        public const string p910E09B_datum_cas = nameof(p910E09B_datum_cas);
        public const string p910ED8_podpisv = nameof(p910ED8_podpisv);
        public const string p910F1D_tel = nameof(p910F1D_tel);
        public const string p910F3F_fax = nameof(p910F3F_fax);
        public const string p910FC2_strridic = nameof(p910FC2_strridic);
        public const string p92194F_cisloop = nameof(p92194F_cisloop);
        public const string p921EB5_podpisdne = nameof(p921EB5_podpisdne);
        public const string str_927_DRZT_DESCRIPTION = nameof(str_927_DRZT_DESCRIPTION);
        public const string str_928_OZNDOP_DESCRIPTION = nameof(str_928_OZNDOP_DESCRIPTION);
        public const string str_REPLNG_NV_927_DRZT = nameof(str_REPLNG_NV_927_DRZT);
        public const string str_REPLNG_TALON = nameof(str_REPLNG_TALON);
        /// <summary>
        /// The value is "sys_031c_022fotoridice", with the digits and lowercase c kept.
        /// </summary>
        public const string sys_031c_022fotoridice = nameof(sys_031c_022fotoridice);
        /// <summary>
        /// All six sys_f_ members begin with "sys_f_", so a StartsWith("sys_f_") test matches each
        /// of them.
        /// </summary>
        public const string sys_f_ACTIVE = nameof(sys_f_ACTIVE);
        public const string sys_f_HELP = nameof(sys_f_HELP);
        public const string sys_f_LAST_LOGIN = nameof(sys_f_LAST_LOGIN);
        public const string sys_f_STATE_NASR = nameof(sys_f_STATE_NASR);
        public const string sys_f_USER_PERS_NUMBER_MARK = nameof(sys_f_USER_PERS_NUMBER_MARK);
        public const string sys_f_VALUE = nameof(sys_f_VALUE);
        /// <summary>
        /// sys_id_033 is a leading substring of none of the sys_id_037_ members. A
        /// StartsWith("sys_id_037_") test matches exactly four members.
        /// </summary>
        public const string sys_id_033 = nameof(sys_id_033);
        public const string sys_id_037_firm_img = nameof(sys_id_037_firm_img);
        public const string sys_id_037_firm_stamp = nameof(sys_id_037_firm_stamp);
        public const string sys_id_037_signature = nameof(sys_id_037_signature);
        public const string sys_id_037_visitcard = nameof(sys_id_037_visitcard);
        /// <summary>
        /// v927 is a leading substring of every v927 member that follows it. So StartsWith("v927")
        /// matches fifteen members, while equality with v927 matches one. Numbers 001 through 013
        /// and 040 exist.
        /// </summary>
        public const string v927 = nameof(v927);
        public const string v927001 = nameof(v927001);
        public const string v927002 = nameof(v927002);
        public const string v927003 = nameof(v927003);
        public const string v927004 = nameof(v927004);
        public const string v927005 = nameof(v927005);
        public const string v927006 = nameof(v927006);
        public const string v927007 = nameof(v927007);
        public const string v927008 = nameof(v927008);
        public const string v927009 = nameof(v927009);
        public const string v927010 = nameof(v927010);
        public const string v927011 = nameof(v927011);
        public const string v927012 = nameof(v927012);
        public const string v927013 = nameof(v927013);
        public const string v927040 = nameof(v927040);
        /// <summary>
        /// The v928 members are sparse: there are none for v928006, v928011, v928014 or v928020.
        /// Text built for such a number matches no member here.
        /// </summary>
        public const string v928001 = nameof(v928001);
        public const string v928002 = nameof(v928002);
        public const string v928003 = nameof(v928003);
        public const string v928004 = nameof(v928004);
        public const string v928005 = nameof(v928005);
        public const string v928007 = nameof(v928007);
        public const string v928008 = nameof(v928008);
        public const string v928009 = nameof(v928009);
        public const string v928010 = nameof(v928010);
        public const string v928012 = nameof(v928012);
        public const string v928013 = nameof(v928013);
        public const string v928015 = nameof(v928015);
        public const string v928016 = nameof(v928016);
        public const string v928017 = nameof(v928017);
        public const string v928018 = nameof(v928018);
        public const string v928019 = nameof(v928019);
        public const string v928021 = nameof(v928021);
        public const string v928022 = nameof(v928022);
        public const string v928023 = nameof(v928023);
        public const string v928024 = nameof(v928024);
        public const string v928025 = nameof(v928025);
        public const string v928026 = nameof(v928026);
        public const string v928027 = nameof(v928027);
        public const string v928028 = nameof(v928028);
        public const string v928029 = nameof(v928029);
        public const string v928030 = nameof(v928030);
        public const string v928031 = nameof(v928031);
        public const string v928032 = nameof(v928032);
        public const string v928033 = nameof(v928033);
    }
    // The identifier of a message class rXXX.AddResultMess leaves out (hidden).
    internal static class MessageClassInfo
    {
        /// <summary>
        /// A nested internal static class whose single member is ID. It is reached as
        /// MessageClassInfo.n_61_msg_NEZADANA.ID inside this assembly only.
        /// </summary>
        internal static class n_61_msg_NEZADANA
        {
            /// <summary>
            /// nameof here names the enclosing class, so ID is "n_61_msg_NEZADANA", not "ID".
            /// Renaming the class changes this value, while renaming ID does not.
            /// </summary>
            public const string ID = nameof(n_61_msg_NEZADANA);
        }
    }
    // Report events r951CarPlace and r952DVehiclesUsed raise (hidden names).
    partial class milaBexReport
    {
        /// <summary>
        /// WelmerioCaption and WelmerioMenu are "WelmerioCaption" and "WelmerioMenu". They share
        /// the prefix "Welmerio", so a prefix test with that word matches both.
        /// </summary>
        public const string WelmerioCaption = nameof(WelmerioCaption);
        public const string WelmerioMenu = nameof(WelmerioMenu);
    }
    // A user option r934UNKAct reads (hidden setting: its default).
    internal static partial class bbUSEROPTIONS
    {
        /// <summary>
        /// Returns default(bool), which is false, on every call. Code that acts only when this is
        /// true does not take that path while the method stays as it is.
        /// </summary>
        public static bool UseManualNormChecking() => default;
    }
}

