/*
 * Maps table RIDICI_PLAN, where each row assigns a driver and a vehicle to a span from CAS_OD to
 * CAS_DO. Driver names and the vehicle's SPZ are joined in for display. Insert and Update call
 * NemaPlan first and throw when another plan of the same driver overlaps the span; Update leaves
 * its own row out of that check. Load filters by driver, vehicle and span, applying each filter
 * only when its argument is set.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("RIDICI_PLAN")]
    public class bbRIDICI_PLAN : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// Returns the first plan of the same driver that starts at exactly CAS_OD, or null; unlike
        /// NemaPlan, it does not find a plan that merely overlaps.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, false);
            prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            prms.Condition.AndEquals(a.cz.닌뉯(), CAS_OD);
            return cmd.SelectFirst<bbRIDICI_PLAN>(prms);
        }

        private long idRidiciPlan;
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_RIDICI_PLAN { get { return idRidiciPlan; } set { idRidiciPlan = value; } }

        private long idRidici;
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_RPLAN_RIDICI", DBII.bbDBSQLJoinType.LeftJoin, false, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
        [bbDMReference(typeof(bbRIDIC), "ID_RIDICI_ACT")]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_RIDICI { get { return idRidici; } set { idRidici = value; } }

        private long idVozidla;
        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_RPLAN_VOZIDLA", DBII.bbDBSQLJoinType.LeftJoin, false, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
        [bbDMReference(typeof(bbVOZIDLO), "ID_VOZIDLA")]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("SPZ11223344")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_VOZIDLA { get { return idVozidla; } set { idVozidla = value; } }

        /// <summary>
        /// Defaults to DateTime.MinValue, which Load treats as no start given; the range attribute
        /// names 1990 to 2099.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Čas od")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS_OD { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas do")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS_DO { get; set; } = DateTime.MinValue;

        private long idWebgroup;
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_RPLAN_WEBGROUP", DBII.bbDBSQLJoinType.LeftJoin, false, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_WEBGROUP { get { return idWebgroup; } set { idWebgroup = value; } }

        [bbDBJoinedField("RIDICI", "JMENO")]
        public string RIDIC_JMENO { get; set; } = string.Empty;

        [bbDBJoinedField("RIDICI", "PRIJMENI")]
        public string RIDIC_PRIJMENI { get; set; } = string.Empty;

        [bbDBJoinedField("RIDICI", "PRIPIS")]
        public string RIDIC_PRIPIS { get; set; } = string.Empty;

        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string STR_RIDIC { get { return RIDIC_PRIJMENI + a.cz.닌늣() + RIDIC_JMENO + a.cz.닌늣() + RIDIC_PRIPIS; } set { RIDIC_PRIJMENI = value; } }

        [bbDBJoinedField("VOZIDLA", "SPZ")]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("01234567890")]
        [Category("ID")]
        public string STR_VOZIDLO { get; set; } = string.Empty;

        public static bbRIDICI_PLAN LoadByID(bbDBCommander cmd, long ID_RIDICI_PLAN)
        {
            return cmd.SelectFirst<bbRIDICI_PLAN>(ID_RIDICI_PLAN, true, true);
        }

        /// <summary>
        /// Builds the filter from whichever arguments are set: driver and vehicle when above 0, and
        /// the span only when CAS_OD is past MinValue and before CAS_DO. Example: if CAS_OD equals
        /// CAS_DO or is MinValue, the time filter is dropped and every plan of the chosen driver
        /// and vehicle is returned; with all arguments unset, every plan is returned.
        /// </summary>
        public static bbRIDICI_PLAN[] Load(bbDBCommander cmd, long ID_RIDICI, long ID_VOZIDLA, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, true);
            if (ID_RIDICI > 0) prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            if (ID_VOZIDLA > 0) prms.Condition.AndEqualsRef(a.cz.닌닏(), ID_VOZIDLA);
            if (CAS_OD > DateTime.MinValue && CAS_OD < CAS_DO)
            {
                prms.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(a.cz.닌뉯(), CAS_OD, a.cz.닌늘(), CAS_DO));
            }
            return cmd.Select<bbRIDICI_PLAN>(prms, -1);
        }

        /// <summary>
        /// Returns true when no plan of the driver matches the span under CreateIntervalCondition,
        /// using the same start and end columns as Load. A nonzero NOT_ID_RIDICI_PLAN excludes that
        /// row, so an updated plan does not collide with its stored self; 0 excludes nothing.
        /// </summary>
        public static bool NemaPlan(bbDBCommander cmd, long NOT_ID_RIDICI_PLAN, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, true);
            prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            if (NOT_ID_RIDICI_PLAN != 0) prms.Condition.AndNotEquals(a.cz.늪뉧(), NOT_ID_RIDICI_PLAN);
            prms.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(a.cz.닌뉯(), CAS_OD, a.cz.닌늘(), CAS_DO));
            return cmd.SelectFirst<bbRIDICI_PLAN>(prms) == null;
        }

        public void Insert(bbDBCommander cmd)
        {
            // Any overlap aborts the insert with the message from a.cz.늪닍(), and nothing is
            // written.
            if (!NemaPlan(cmd, 0, ID_RIDICI, CAS_OD, CAS_DO)) throw new Exception(a.cz.늪닍());
            cmd.Insert(this);
        }

        public void Update(bbDBCommander cmd)
        {
            // Passes its own identity, so only the driver's other plans count as overlapping.
            if (!NemaPlan(cmd, ID_RIDICI_PLAN, ID_RIDICI, CAS_OD, CAS_DO)) throw new Exception(a.cz.늪닍());
            cmd.Update(this, true);
        }
    }
}
