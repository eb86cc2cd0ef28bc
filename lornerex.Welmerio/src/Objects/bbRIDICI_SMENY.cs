/*
 * Maps rows of RIDICI_SMENY. Each row is a timestamped shift event, whose kind is held in TYP, for
 * a driver (ID_RIDICI) and a KONTROLA record, with state, region and odometer reading. Import
 * calls AllreadyExists to detect duplicates. Export pairs GetCount with ExportSelectInterval over
 * the same time window. The static Load reads the events of one driver and KONTROLA. Driver name
 * fields come from the joined RIDICI row and are combined by RIDIC_STR, while TYP_STR turns the
 * stored code into display text through TYP_STR_STAT.
 */
namespace lornerex.Welmerio.Objects
{
    using System;
    using System.ComponentModel;
    using lornerex.DBII;
    using lornerex.Libs.DataModel;

    [bbDBTable("RIDICI_SMENY")]
    public class bbRIDICI_SMENY : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable
    {
        /// <summary>
        /// Backing fields start at zero, MinValue or empty strings, so a new instance can be read
        /// at once; the string getters that call Trim depend on these fields not being null.
        /// </summary>
        private long _ID_RIDICI_SMENY = 0;
        private long _ID_RIDICI = 0;
        private long _ID_KONTROLA;
        private DateTime _CAS = DateTime.MinValue;
        private string _TYP = String.Empty;
        private string _STAT = String.Empty;
        private string _REGION = String.Empty;
        private int _TACHOMETR;
        private string _RIDIC_JMENO = String.Empty;
        private string _RIDIC_PRIJMENI = String.Empty;
        private string _RIDIC_PRIPIS = String.Empty;

        /// <summary>
        /// A row counts as a duplicate only when driver, KONTROLA, time and type all match, so two
        /// events of different TYP at the same instant are both kept as separate rows.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            var p = new bbDBSelectParams();
            p.Condition.AndEqualsRef(bbRIDICI_SMENY_LNG.ID_RIDICI, ID_RIDICI);
            p.Condition.AndEqualsRef(bbRIDICI_SMENY_LNG.ID_KONTROLA, ID_KONTROLA);
            p.Condition.AndEquals(bbRIDICI_SMENY_LNG.CAS, CAS);
            p.Condition.AndEquals(bbRIDICI_SMENY_LNG.TYP, TYP);
            return cmd.SelectFirst<bbRIDICI_SMENY>(p);
        }

        /// <summary>
        /// The window excludes CAS_OD and includes CAS_DO. Back-to-back windows such as (8:00,
        /// 9:00] and (9:00, 10:00] therefore give an event stamped exactly 9:00 to the first window
        /// only. With a non-empty EXPORTMARK, rows whose SYS_EXPORT already equals that mark are
        /// skipped; an empty mark selects rows whatever their SYS_EXPORT holds.
        /// </summary>
        public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK,
                                             object SpecificConditionData, int maxRows)
        {
            var p = new bbDBSelectParams();
            if (EXPORTMARK != String.Empty)
                p.Condition.AndNotEquals(nameof(bbTABLE_BASE.SYS_EXPORT), EXPORTMARK); 
/*
             *  znacka smeny, ne ridice: 
             *  muze se stat, ze je jiz Ridic vyexportovany ale ne tato smena. 
*/
            p.Condition.AndGreater(bbRIDICI_SMENY_LNG.CAS, CAS_OD);
            p.Condition.AndLowerEquals(bbRIDICI_SMENY_LNG.CAS, CAS_DO);
            return cmd.Select<bbRIDICI_SMENY>(p, maxRows);
        }

        /// <summary>
        /// Counts with the same conditions as ExportSelectInterval but without its row limit. The
        /// two methods must be changed together, or the count will no longer match what export
        /// returns.
        /// </summary>
        public Int64 GetCount(bbDBCommander cmd, DateTime CAS_OD,
                              DateTime CAS_DO, string EXPORTMARK,
                              object SpecificConditionData)
        {
            var cnd = new bbDBSQLCondition();
            if (EXPORTMARK != String.Empty)
                cnd.AndNotEquals(nameof(bbTABLE_BASE.SYS_EXPORT), EXPORTMARK);
/*
             *  znacka smeny, ne ridice: 
             *  muze se stat, ze je jiz Ridic vyexportovany ale ne tato smena. 
*/
            cnd.AndGreater(bbRIDICI_SMENY_LNG.CAS, CAS_OD);
            cnd.AndLowerEquals(bbRIDICI_SMENY_LNG.CAS, CAS_DO);
            var result = cmd.SelectCount(this, cnd);
            return result.AsLong;
        }

        [bbDBFieldIdentity]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public Int64 ID_RIDICI_SMENY
        {
            get { return _ID_RIDICI_SMENY; }
            set { _ID_RIDICI_SMENY = value; }
        }

        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_RSMENY_RIDICI", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Řidič")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public Int64 ID_RIDICI
        {
            get { return _ID_RIDICI; }
            set { _ID_RIDICI = value; }
        }

        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_RSMENY_KONTROLA", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Kontrola")]
        [Category("ID")]
        public Int64 ID_KONTROLA
        {
            get { return _ID_KONTROLA; }
            set { _ID_KONTROLA = value; }
        }

        /// <summary>
        /// Časové razítko
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMEnableNull(false, "1990-01-01")]
        [Category("Main")]
        public DateTime CAS
        {
            get { return _CAS; }
            set { _CAS = value; }
        }

        /// <summary>
        /// Typ smeny
        /// B - zacatek smeny : BEGIN
        /// E - konec smeny : END
        /// b - zacatek manualni smeny : BEGIN Manually
        /// e - konec manualni smeny : END Manually     
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Typ")]
        [bbDMMeasureValue("TYP")]
        [bbDMValueSizeAttibute(3)]
        [bbDMEnableNull(false)]
        [bbDMRidici_smenyTypCombo]
        [Category("Main")]
        public string TYP
        {
            // Trimmed on read, so a stored code with trailing spaces still matches the constants
            // in TYP_STR_STAT and the equality test in AllreadyExists.
            get { return _TYP.Trim(); }
            set { _TYP = value; }
        }

        /// <summary>
        /// Stat outletu v datu vypusteni (zadava opersonal)
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMValueSizeAttibute(3)]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string STAT
        {
            get { return _STAT.Trim(); }
            set { _STAT = value; }
        }

        /// <summary>
        /// Region v datu vypusteni (zadava operator)
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Region")]
        [bbDMMeasureValue("REG")]
        [bbDMValueSizeAttibute(3)]
        [Category("Main")]
        public string REGION
        {
            get { return _REGION.Trim(); }
            set { _REGION = value; }
        }

        /// <summary>
        /// Tachometr
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Tachometr")]
        [bbDMMeasureValue("1234567")]
        [Category("Main")]
        public int TACHOMETR
        {
            get { return _TACHOMETR; }
            set { _TACHOMETR = value; }
        }

        /// <summary>
        /// Read from the JMENO column of the joined RIDICI row rather than stored in this table, so
        /// it stays empty unless the select brings that join in.
        /// </summary>
        [bbDBJoinedField("RIDICI", "JMENO")]
        public string RIDIC_JMENO
        {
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
            set
            {
                _RIDIC_PRIPIS = value;
            }
        }

        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string RIDIC_STR
        {
            // Joins surname, first name and note with ", " and does not check for empty parts, so
            // surname "X", name "Y" and an empty note give "X, Y, ".
            get { return RIDIC_PRIJMENI + ", " + RIDIC_JMENO + ", " + RIDIC_PRIPIS; }
            set { _RIDIC_PRIJMENI = value; }
        }

        [bbDMCaption("Typ")]
        [bbDMMeasureValue("TYP")]
        [Category("Main")]
        public string TYP_STR
        {
            get { return TYP_STR_STAT(TYP); }
        }

        /// <summary>
        /// Compares the code against six constants in turn and returns the paired text; null, empty
        /// or any other value falls through to Unknown. Being static, it can label raw codes
        /// without a loaded row.
        /// </summary>
        public static string TYP_STR_STAT(string value)
        {
            if (value == bbRIDICI_SMENY_LNG.BeginCard_) return bbRIDICI_SMENY_LNG.BeginCard;
            if (value == bbRIDICI_SMENY_LNG.EndCard_) return bbRIDICI_SMENY_LNG.EndCard;
            if (value == bbRIDICI_SMENY_LNG.BeginManually_) return bbRIDICI_SMENY_LNG.BeginManually;
            if (value == bbRIDICI_SMENY_LNG.EndManually_) return bbRIDICI_SMENY_LNG.EndManually;
            if (value == bbRIDICI_SMENY_LNG.BeginVehicleUnit_) return bbRIDICI_SMENY_LNG.BeginVehicleUnit;
            if (value == bbRIDICI_SMENY_LNG.EndVehicleUnit_) return bbRIDICI_SMENY_LNG.EndVehicleUnit;
            return bbRIDICI_SMENY_LNG.Unknown;
        }

        /// <summary>
        /// Natahne zaznamy z tabulky RIDICI_SMENY
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="ID_RIDICI"></param>
        /// <param name="ID_KONTROLA"></param>
        /// <param name="CAS_OD">Pokud je null all zaznamy, jinak natahne zaznamy v CAS rozpeti.</param>
        /// <param name="CAS_DO"></param>
        /// <returns></returns>
        public static bbRIDICI_SMENY[] Load(bbDBCommander cmd, Int64 ID_RIDICI, Int64 ID_KONTROLA, DateTime CAS_OD, DateTime CAS_DO)
        {
            var p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(bbRIDICI_SMENY_LNG.ID_RIDICI, ID_RIDICI);
            p.Condition.AndEqualsRef(bbRIDICI_SMENY_LNG.ID_KONTROLA, ID_KONTROLA);
            // A CAS_OD equal to DateTime.MinValue turns the time filter off entirely, and CAS_DO
            // is then ignored. Otherwise both bounds are inclusive, unlike the export window,
            // which excludes CAS_OD.
            if (CAS_OD != DateTime.MinValue)
            {
                p.Condition.AndGreaterEquals(bbRIDICI_SMENY_LNG.CAS, CAS_OD);
                p.Condition.AndLowerEquals(bbRIDICI_SMENY_LNG.CAS, CAS_DO);
            }
            var ret = cmd.Select<bbRIDICI_SMENY>(p, -1);

            return ret;
        }
    }
}
