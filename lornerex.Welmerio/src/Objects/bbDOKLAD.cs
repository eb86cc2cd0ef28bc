/*
 * Maps one row of the DOKLAD table to an object, using attributes to give each property's column,
 * size, null rule, display caption and foreign key. The driver and user name fields are not stored
 * in DOKLAD; they are filled from the RIDICI and UZIVATEL joins and combined into the display
 * strings STR_RIDIC and STR_UZIVATEL. TYP_STR and TYP_STR_KOD turn the short type code into
 * readable text, adding the norm description for a ZMN change. The import check, the interval
 * export with its matching row count, and the static loaders all build a bbDBSelectParams
 * condition and pass it to a bbDBCommander. RidicKDispozici uses the same query style to find
 * documents that block a driver in a time interval.
 */
using lornerex.DBII;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.DataModel;
using System;
using System.Linq;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Binds the class to the DOKLAD table; the two interfaces let the import and interval-export
    /// code call AllreadyExists, ExportSelectInterval and GetCount.
    /// </summary>
    [bbDBTable("DOKLAD")]
    public class bbDOKLAD : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable
    {
        // Type code of an empty-run document (the evaluation creates it); like the other hidden codes, its own name.
        public const string T_NAPRAZDNO = nameof(T_NAPRAZDNO);
        string _TYP = string.Empty;		
        /// <summary>
        /// NORMA and the two place fields start at bbCS.c_null instead of string.Empty, and their
        /// column attributes allow null.
        /// </summary>
        string _NORMA = bbCS.c_null;		
        /// <summary>
        /// All four dates start at DateTime.MinValue; the null defaults in the attributes are
        /// 1990-01-01 for the interval pair and 1900-01-01 for the creation and signature dates.
        /// </summary>
        DateTime _CAS_OD = DateTime.MinValue;		
        DateTime _CAS_DO = DateTime.MinValue;		
        DateTime _DAT_VYTVORENI = DateTime.MinValue;		
        DateTime _DAT_PODPISU = DateTime.MinValue;		
        string _MISTO_VYTVORENI = bbCS.c_null;		
        string _MISTO_PODPISU = bbCS.c_null;		
        string _POZNAMKA = string.Empty;

        /// <summary>
        /// These six joined fields are filled only by selects that join RIDICI or UZIVATEL;
        /// otherwise they stay empty and the STR_ properties return only separators.
        /// </summary>
        string _RIDIC_JMENO = string.Empty;
        string _RIDIC_PRIJMENI = string.Empty;
        string _RIDIC_PRIPIS = string.Empty;

        string _UZIVATEL_JMENO = string.Empty;
        string _UZIVATEL_PRIJMENI = string.Empty;
        string _UZIVATEL_PRIPIS = string.Empty;

        /// <summary>
        /// Backing field of the identity column that the database assigns.
        /// </summary>
        long _ID_DOKLAD;

        /// <summary>
        /// Automaticky generovane ID radky
        /// </summary>
        [bbDBFieldIdentity()]
        [System.ComponentModel.Category("ID")]
        public long ID_DOKLAD
        {
            get { return _ID_DOKLAD; }
            set { _ID_DOKLAD = value; }
        }



        /// <summary>
        /// Driver reference; Load, AllreadyExists and RidicKDispozici filter on it.
        /// </summary>
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_DOKLAD_RIDICI", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(bbRIDIC), "ID_RIDICI")]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("ID")]
        public long ID_RIDICI { get; set; }



        /// <summary>
        /// ExportSelectInterval and GetCount select only rows where this is 0, and the caller of
        /// Load usually passes 0.
        /// </summary>
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_DOKLAD_KONTROLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_KONTROLA { get; set; }

        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_DOKLAD_UZIVATEL", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(bbUZIVATEL), "ID_UZIVATEL")]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("ID")]
        public long ID_UZIVATEL { get; set; }

        /// <summary>
        /// The Load overload that takes bbDBAppInfo limits results to the logged-in user's webgroup
        /// through this column.
        /// </summary>
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_DOKLAD_WEBGROUP", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_WEBGROUP { get; set; }
        /// <summary>
        /// Typ dokladu
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING_ASCII, false)]
        [bbDMCaption("Typ dokladu")]
        [bbDMMeasureValue("Jiná práce (nepodléhající normám EU)")]
        [bbDMDokladTypCombo]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("Main")]
        public string TYP
        {
            // TYP holds a code of at most three ASCII characters; TYP_STR_KOD, TYP_STR and
            // RidicKDispozici compare it against bbDOKLAD_TYP constants.
            get { return _TYP; }
            set { _TYP = value; }
        }

        [bbDBFieldValue(32, bbDBStringType.STRING, true)]
        [bbDMCaption("Norma změněna na")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX nepravidelna doprava")]
        [bbDMReference(typeof(bbNORMA), "Name")]
        [System.ComponentModel.Category("Main")]
        public string NORMA
        {
            // NORMA appears in TYP_STR only when TYP is ZMN, and then through NORMA_STR.
            get { return _NORMA; }
            set { _NORMA = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas od")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01")]
        [bbDMLocalizeDateTime]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_OD
        {
            // CAS_OD and CAS_DO bound the document's interval; the loaders test both ends, but the
            // export selects on CAS_DO alone.
            get { return _CAS_OD; }
            set { _CAS_OD = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas do")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01")]
        [bbDMLocalizeDateTime]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_DO
        {
            // The export window is matched against this end time, so a document is exported in the
            // window in which it ends.
            get { return _CAS_DO; }
            set { _CAS_DO = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum vytvoření")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1900-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01")]
        [bbDMLocalizeDateTime]
        [System.ComponentModel.Category("Main")]
        public DateTime DAT_VYTVORENI
        {
            // Date-only value, displayed and validated from 1900 onward.
            get { return _DAT_VYTVORENI; }
            set { _DAT_VYTVORENI = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum podpisu")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1900-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01")]
        [bbDMLocalizeDateTime]
        [System.ComponentModel.Category("Main")]
        public DateTime DAT_PODPISU
        {
            get { return _DAT_PODPISU; }
            set { _DAT_PODPISU = value; }
        }

        [bbDBFieldValue(100, bbDBStringType.STRING, true)]
        [bbDMCaption("Místo vytvoření")]
        [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
        [bbDMValueSizeAttibute(100)]
        [System.ComponentModel.Category("Main")]
        public string MISTO_VYTVORENI
        {
            // Limited to 100 characters by both the column and the value-size attribute.
            get { return _MISTO_VYTVORENI; }
            set { _MISTO_VYTVORENI = value; }
        }

        [bbDBFieldValue(100, bbDBStringType.STRING, true)]
        [bbDMCaption("Místo podpisu")]
        [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
        [bbDMValueSizeAttibute(100)]
        [System.ComponentModel.Category("Main")]
        public string MISTO_PODPISU
        {
            get { return _MISTO_PODPISU; }
            set { _MISTO_PODPISU = value; }
        }

        [bbDBFieldValue(256, bbDBStringType.STRING, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("nejaka akorat dlouha uplne bezpredmetna poznamcicka u dokladu")]
        [bbDMValueSizeAttibute(256)]
        [System.ComponentModel.Category("Main")]
        public string POZNAMKA
        {
            // Part of the duplicate key in AllreadyExists, so two imported documents that differ
            // only in note are stored separately.
            get { return _POZNAMKA; }
            set { _POZNAMKA = value; }
        }

        [bbDBJoinedField("RIDICI", "JMENO")]
        public string RIDIC_JMENO
        {
            // Read-only copy of RIDICI.JMENO from the join; writing it does not change the driver
            // row.
            get { return _RIDIC_JMENO; }
            set { _RIDIC_JMENO = value; }
        }

        [bbDBJoinedField("RIDICI", "PRIJMENI")]
        public string RIDIC_PRIJMENI
        {
            get { return _RIDIC_PRIJMENI; }
            set { _RIDIC_PRIJMENI = value; }
        }

        [bbDBJoinedField("RIDICI", "PRIPIS")]
        public string RIDIC_PRIPIS
        {
            get { return _RIDIC_PRIPIS; }
            set { _RIDIC_PRIPIS = value; }
        }

        [bbDBJoinedField("UZIVATEL", "JMENO")]
        public string UZIVATEL_JMENO
        {
            get { return _UZIVATEL_JMENO; }
            set { _UZIVATEL_JMENO = value; }
        }

        [bbDBJoinedField("UZIVATEL", "PRIJMENI")]
        public string UZIVATEL_PRIJMENI
        {
            get { return _UZIVATEL_PRIJMENI; }
            set { _UZIVATEL_PRIJMENI = value; }
        }

        [bbDBJoinedField("UZIVATEL", "PRIPIS")]
        public string UZIVATEL_PRIPIS
        {
            get { return _UZIVATEL_PRIPIS; }
            set { _UZIVATEL_PRIPIS = value; }
        }

        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [System.ComponentModel.Category("ID")]
        public string STR_RIDIC
        {
            // Puts the surname first, then the first name and PRIPIS, separated by bbCS.c_mezera:
            // surname A, first name B and an empty PRIPIS give A + space + B + space. The setter
            // writes only the surname field.
            get { return RIDIC_PRIJMENI + bbCS.c_mezera + RIDIC_JMENO + bbCS.c_mezera + RIDIC_PRIPIS; }
            set { RIDIC_PRIJMENI = value; }
        }

        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [System.ComponentModel.Category("ID")]
        public string STR_UZIVATEL
        {
            // Unlike STR_RIDIC, the first name comes before the surname here.
            get { return UZIVATEL_JMENO + bbCS.c_mezera + UZIVATEL_PRIJMENI + bbCS.c_mezera + UZIVATEL_PRIPIS; }
            set { UZIVATEL_PRIJMENI = value; }
        }
        /// <summary>
        /// Typ dokladu popisny
        /// </summary>
        [bbDMCaption("Typ dokladu")]
        [bbDMMeasureValue("Změna normy - CZE 478/2000(čl. 13) XXX nepravidelna doprava")]
        [System.ComponentModel.Category("Main")]
        public string TYP_STR
        {
            get 
            {
                // Only the ZMN type gets bbCS.c_tecka and the norm description appended; every
                // other code gives the text from TYP_STR_KOD alone.
                if (TYP == bbDOKLAD_TYP.ZMN)
                { return TYP_STR_KOD(TYP) + bbCS.c_tecka + NORMA_STR; }
                else
                { return TYP_STR_KOD(TYP); }
            }
        }
        /// <summary>
        /// norma do ktere zmena prepina
        /// </summary>
        [bbDMCaption("Norma změněna na")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX nepravidelna doprava")]
        [bbDMReference(typeof(bbNORMA), "Name")]
        [System.ComponentModel.Category("Main")]
        public string NORMA_STR
        {
            get
            { return AetrManager.NormaDescription(NORMA); }
        }

        /// <summary>
        /// Konverze kodu typu dokladu na retezec
        /// </summary>
        /// <param name="kod">kod</param>
        /// <returns>popisny text</returns>
        public static string TYP_STR_KOD(string kod)
        {
            // Tests the twelve known codes one after another and returns the first matching text;
            // any other code, including null, gives bbDOKLAD_LNG.unknown.
            if (kod == bbDOKLAD_TYP.NMC) return bbDOKLAD_LNG.typ_NMC;
            if (kod == bbDOKLAD_TYP.DVL) return bbDOKLAD_LNG.typ_DVL;
            if (kod == bbDOKLAD_TYP.VLN) return bbDOKLAD_LNG.typ_VLN;
            if (kod == bbDOKLAD_TYP.OUT) return bbDOKLAD_LNG.typ_OUT;
            if (kod == bbDOKLAD_TYP.OUX) return bbDOKLAD_LNG.typ_OUX;
            if (kod == bbDOKLAD_TYP.CNN) return bbDOKLAD_LNG.typ_CNN;
            if (kod == bbDOKLAD_TYP.SLU) return bbDOKLAD_LNG.typ_SLU;
            if (kod == bbDOKLAD_TYP.TRJ) return bbDOKLAD_LNG.typ_TRJ;
            if (kod == bbDOKLAD_TYP.TRX) return bbDOKLAD_LNG.typ_TRX;
            if (kod == bbDOKLAD_TYP.TOX) return bbDOKLAD_LNG.typ_TOX;
            if (kod == bbDOKLAD_TYP.ZMN) return bbDOKLAD_LNG.typ_ZMN;
            if (kod == bbDOKLAD_TYP.DOJ) return bbDOKLAD_LNG.typ_DOJ;
            return bbDOKLAD_LNG.unknown;
        }
        #region IbbDBIIImportable Members

        /// <summary>
        /// Import duplicate check: a row counts as existing when driver, control, type, both times
        /// and note all match; the first match is returned, and null when none is found, which is
        /// the result RidicKDispozici tests for.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(bbFLD.ID_RIDICI, ID_RIDICI);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, ID_KONTROLA);
            sp.Condition.AndEquals(bbFLD.TYP, TYP);
            sp.Condition.AndEquals(bbFLD.CAS_OD, CAS_OD);
            sp.Condition.AndEquals(bbFLD.CAS_DO, CAS_DO);
            sp.Condition.AndEquals(bbFLD.POZNAMKA, POZNAMKA);
            return cmd.SelectFirst<bbDOKLAD>(sp);
        }

        #endregion
        #region IbbDBIIExportable Members

        /// <summary>
        /// The CAS_OD and CAS_DO parameters hide the properties of the same name, so the window
        /// comes from the caller. The window is half-open, (CAS_OD, CAS_DO]: for the window 1.1
        /// 00:00 to 2.1 00:00, a row ending at 1.1 00:00 is left out and one ending at 2.1 00:00 is
        /// included, so back-to-back windows never return the same row twice.
        /// </summary>
        public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, false);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, 0);
            // Rows already carrying this EXPORTMARK are skipped; passing bbCS.c_null turns the
            // mark filter off.
            if (EXPORTMARK != bbCS.c_null)
                sp.Condition.AndNotEquals(bbFLD.EXPORTMARK, EXPORTMARK);


            sp.Condition.AndGreater(bbFLD.CAS_DO, CAS_OD);
            sp.Condition.AndLowerEquals(bbFLD.CAS_DO, CAS_DO);

            // maxRows goes straight to cmd.Select, which limits how many rows come back.
            object[] res = cmd.Select<bbDOKLAD>(sp, maxRows);

            return res;
        }

        /// <summary>
        /// Builds the same condition as ExportSelectInterval so the count matches the rows that
        /// export returns; a change to one must be made in the other.
        /// </summary>
        public long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData)
        {
            bbDBSQLCondition c = new bbDBSQLCondition();
            c.AndEqualsRef(bbFLD.ID_KONTROLA, 0);
            if (EXPORTMARK != bbCS.c_null)
                c.AndNotEquals(bbFLD.EXPORTMARK, EXPORTMARK);

            c.AndGreater(bbFLD.CAS_DO, CAS_OD);
            c.AndLowerEquals(bbFLD.CAS_DO, CAS_DO);

            // The instance is passed only to tell SelectCount which table to count.
            return cmd.SelectCount(this, c).AsLong;
        }

        #endregion
        public static bbDOKLAD LoadByID(bbDBCommander cmd, long ID_DOKLAD)
        {
            // Loads a single document by its identity value.
            return cmd.SelectFirst<bbDOKLAD>(ID_DOKLAD, true, true);
        }

        /// <summary>
        /// Vyhleda doklady v databazi
        /// </summary>
        /// <param name="cmd">sql prikazovy objekt</param>
        /// <param name="info">inforace o prihlasenem uzvateli</param>
        /// <param name="CAS_OD">cas datumu OD</param>
        /// <param name="CAS_DO">cas datumu DO</param>
        /// <param name="ID_RIDICI">ID ridice 0 - neomezuje</param>
        /// <param name="TYP">typ dokladu, nebo NULL</param>
        /// <param name="ID_KONTROLA">ID kontroly, nejcasteji 0</param>
        /// <param name="MaxRows">maximolani pocet radku, -1 - bez omezeni</param>
        public static bbDOKLAD[] Load(bbDBCommander cmd, bbDBAppInfo info, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, string TYP, long ID_KONTROLA, int MaxRows)
        {
            // Filters by the caller's webgroup and the exact control ID, and by driver only when
            // ID_RIDICI is positive, so 0 or less means any driver. The type filter applies only
            // when TYP differs from bbCS.c_null.
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(bbFLD.ID_WEBGROUP, info.Uzivatel.ID_WEBGROUP);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, ID_KONTROLA);
            if (ID_RIDICI > 0)
                sp.Condition.AndEqualsRef(bbFLD.ID_RIDICI, ID_RIDICI);

            if (TYP != bbCS.c_null)
                sp.Condition.AndEquals(bbFLD.TYP, TYP);

            // The time filter is added only when CAS_OD is after DateTime.MinValue and before
            // CAS_DO; equal or reversed bounds, such as CAS_OD equal to CAS_DO, leave the result
            // unrestricted in time.
            if (CAS_OD > DateTime.MinValue && CAS_OD < CAS_DO)
                sp.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbFLD.CAS_OD, CAS_OD, bbFLD.CAS_DO, CAS_DO));

            // Users without the right to see all drivers get an inner join to RIDICI. This keeps
            // only documents whose driver belongs to the user's group and drops any document with
            // no matching driver row.
            if (!bbPRAVA.PravoNaVsechnyRidice(info))
            {
                // rozsiruje condition opet o RIDICI
                sp.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, bbTAB.RIDICI, bbCS.c_null, bbFLD.ID_RIDICI, bbTAB.DOKLAD, bbFLD.ID_RIDICI);
                sp.Condition.AndEquals(bbTAB.RIDICI, bbFLD.ID_SKUPINA, info.Skupina.ID_SKUPINA);

            }

            return cmd.Select<bbDOKLAD>(sp, MaxRows);
        }
        /// <summary>
        /// Vyhleda doklady v databazi
        /// </summary>
        public static bbDOKLAD[] Load(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, string TYP, long ID_KONTROLA, int MaxRows)
        {
            // Unlike the overload above, there is no webgroup or rights filter, and the driver
            // filter is applied even when ID_RIDICI is 0 or negative.
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, ID_KONTROLA);
            sp.Condition.AndEqualsRef(bbFLD.ID_RIDICI, ID_RIDICI);
            if (TYP != bbCS.c_null)
                sp.Condition.AndEquals(bbFLD.TYP, TYP);

            if (CAS_OD > DateTime.MinValue && CAS_OD < CAS_DO)
                sp.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbFLD.CAS_OD, CAS_OD, bbFLD.CAS_DO, CAS_DO));

            return cmd.Select<bbDOKLAD>(sp, MaxRows);
        }
        /// <summary>
        /// Over, zda je ridic v danem intervalu v dispozici
        /// </summary>
        /// <param name="cmd">commander</param>
        /// <param name="ID_RIDICI">kandidat na vyřazení</param>
        /// <param name="CAS_OD">od</param>
        /// <param name="CAS_DO">do</param>
        /// <returns>true pokud je řidič v daném intervalu k dispozici</returns>
        public static bool RidicKDispozici(bbDBCommander cmd, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO)
        {
            // A driver counts as unavailable when any document of type NMC, DVL or VLN matches the
            // interval condition built by CreateIntervalCondition. The type alternatives are
            // gathered in a separate OR condition and then ANDed, so the OR cannot widen the
            // driver and interval filters.
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEquals(bbFLD.ID_RIDICI, ID_RIDICI);
            sp.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbFLD.CAS_OD, CAS_OD, bbFLD.CAS_DO, CAS_DO));
            bbDBSQLCondition c = new bbDBSQLCondition();
            c.OrEquals(bbFLD.TYP, bbDOKLAD_TYP.NMC);
            c.OrEquals(bbFLD.TYP, bbDOKLAD_TYP.DVL);
            c.OrEquals(bbFLD.TYP, bbDOKLAD_TYP.VLN);
            sp.Condition.AndCondition(c);
            // Finding no such document means the driver is available.
            return cmd.SelectFirst<bbDOKLAD>(sp) == null;
        }

        /// <summary>
        /// delete the record in database
        /// </summary>
        /// <param name="cmd">sql command object</param>
        public void Delete(bbDBCommander cmd, bool Cascade)
        {
            // Removes the row through cmd.DeleteCascade.
            cmd.DeleteCascade(this);
        }
    }
}
